/*
 * Drives the balance-bill screen through its four menus against the shared test database, checking
 * both the grids and the stored rows. Col turns a field code into a column index, with level 1
 * used for the main grid and level 2 for the detail grid. RowOf and Act build on Col to find and
 * tick a bill by its number, and Status reads the bill's workflow state. The first test makes,
 * changes, exports and deletes its own bill. The second moves seeded bill 10001 through audit,
 * final approval and their revokes, so each state it asserts depends on the steps before it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using LANDANEX.SF.UI.BILL;
using LANDANEX.SF.UI.PayInfo;
using Xunit;

namespace LANDANEX.SF.Tests.Bal
{
    /// <summary>Balance bills (voucher 030907) from their menus BAL, BALCHK, BALFIN and BALQRY.</summary>
    public class BalanceBillTests
    {
        /// <summary>
        /// The column comes from FpStyleMain, so a field code missing at that level fails in
        /// GetFieldVColNo rather than here.
        /// </summary>
        private static int Col(BillBalanceForm form, int level, string code)
        {
            return form.FpStyleMain.GetFieldVColNo(level, code);
        }

        /// <summary>The main grid row of the bill with that number (-1 when it isn't listed).</summary>
        private static int RowOf(BillBalanceForm form, string billNo)
        {
            // The scan returns the first row whose bill-number cell matches; Act and the delete
            // step rely on the -1 it returns when no row matches.
            SheetView sheet = form.fpMainVoucher.ActiveSheet;
            for (int r = 0; r < sheet.RowCount; r++)
            {
                if (sheet.Cells[r, Col(form, 1, "BILLNO")].Text == billNo)
                    return r;
            }
            return -1;
        }

        /// <summary>
        /// State of the bill under WFDESCID 3, or -1 with no row. Traced through the tests: 0 after
        /// save or an audit revoke, 1 after audit, 2 after final approval, -1 after delete.
        /// </summary>
        private static int Status(int billId)
        {
            DataTable rows = PayInfoTests.Sql("SELECT STATUS FROM T_WFDTO WHERE BILLID = ? AND WFDESCID = 3", billId);
            return rows.Rows.Count == 0 ? -1 : Convert.ToInt32(rows.Rows[0]["STATUS"]);
        }

        /// <summary>Picks the source targets of the account set shown, ticking the rows of those CCIDs.</summary>
        private static Func<Form, DialogResult> PickTargets(params int[] ccids)
        {
            // The returned callback receives each dialog the click opens and gives back its
            // result.
            return dialog =>
            {
                BillBalanceSelectSourceForm select = dialog as BillBalanceSelectSourceForm;
                // Any other dialog, such as a confirmation, is answered OK.
                if (select == null)
                    return DialogResult.OK;
                // Query is clicked first so the source grid is filled before rows are ticked;
                // Single fails unless exactly one tool-strip item is named Query.
                UiDriver.Find<ToolStrip>(select).SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Name == "Query").PerformClick();
                SheetView source = select.grdSourceData.ActiveSheet;
                // The CCID column is found by its header text; Single fails if that header is
                // missing or repeated.
                int ccidCol = Enumerable.Range(0, source.ColumnCount).Single(c => source.ColumnHeader.Cells[0, c].Text == "指标");
                // Column 0 is the tick box. Every row is set true or false, so a target not asked
                // for is unticked, not left as it was; an empty CCID cell makes ToInt32 throw.
                for (int r = 0; r < source.RowCount; r++)
                    source.Cells[r, 0].Value = ccids.Contains(Convert.ToInt32(source.Cells[r, ccidCol].Text));
                return DialogResult.OK;
            };
        }

        [Fact]
        public void EntryAddsModifiesAndDeletesABill()
        {
            BillBalanceForm form = Assert.IsType<BillBalanceForm>(UiDriver.Open("BAL"));
            try
            {
                Assert.Equal("财政专户收支余单录入", form.Text);
                SheetView main = form.fpMainVoucher.ActiveSheet, detail = form.fpDetailVoucher.ActiveSheet;
                UiDriver.Click(form, "QueryBill");
                Assert.True(RowOf(form, "市余2026100001号") >= 0);
                // Kept so the Add step can check that exactly one row was appended.
                int listed = main.RowCount;

                // Add: a new row with the user's account set and the maker; the select-source window
                // opens at once and is left (a change to the main row would clear the lines picked).
                UiDriver.Click(form, "Add", f => DialogResult.Cancel);
                Assert.Equal(listed + 1, main.RowCount);
                int row = form.CurRow;
                Assert.Equal("[01]市级财政专户", main.Cells[row, Col(form, 1, "SFACCOUNT")].Text);
                Assert.Equal("系统管理员", main.Cells[row, Col(form, 1, "MAKEPER")].Text);
                // Filled in before SelectSourceVoucher, so no main-row edit comes after the lines
                // are picked.
                main.Cells[row, Col(form, 1, "BUSSIDATE")].Text = DateTime.Today.ToString("yyyy-MM-dd");
                main.Cells[row, Col(form, 1, "DIGEST")].Text = "结余调整";

                // Two city targets picked, carried over with their available balances.
                UiDriver.Click(form, "SelectSourceVoucher", PickTargets(10001, 10002));
                Assert.Equal(3, detail.RowCount);   // two lines and the sum row
                Assert.Equal("10001", detail.Cells[0, Col(form, 2, "CCID")].Text);
                // The line arrives carrying the target's available amount (4000.00 for 10001);
                // CURBAL shows the balance of the second target.
                Assert.Equal("4000.00", detail.Cells[0, Col(form, 2, "AMT")].Text);
                Assert.Equal("2000.00", detail.Cells[1, Col(form, 2, "CURBAL")].Text);

                // With the sum row active nothing is deleted; then the second line is deleted, the
                // first changed and the bill saved.
                detail.ActiveRowIndex = 2;
                // The row count stays at 3 because row 2 is the sum row.
                UiDriver.Click(form, "DeleteBudget");
                Assert.Equal(3, detail.RowCount);
                detail.ActiveRowIndex = 1;
                UiDriver.Click(form, "DeleteBudget");
                Assert.Equal(2, detail.RowCount);
                // Changed from 4000.00 to 1500, so the stored AMT proves that the edit, not the
                // carried balance, was saved.
                detail.Cells[0, Col(form, 2, "AMT")].Text = "1500";
                UiDriver.Click(form, "SaveBill");
                string billNo = main.Cells[row, Col(form, 1, "BILLNO")].Text;
                // On failure the message joins every dialog text answered so far, which shows why
                // the save was refused.
                Assert.True(billNo.Length > 0, string.Join(" // ", UiDriver.Answered));
                // The number is 市余, the year and month, four digits and 号, the same form as the
                // seeded 市余2026100001号.
                Assert.Matches("^市余" + DateTime.Today.ToString("yyyyMM") + @"\d{4}号$", billNo);
                int billId = Convert.ToInt32(main.Cells[row, Col(form, 1, "BILLID")].Text);
                DataTable lines = PayInfoTests.Sql("SELECT CCID, AMT, BILLNO, SFACCOUNT, DIGEST FROM T_SFBALANCE WHERE BILLID = ? ORDER BY BALANCEID", billId);
                // Only one row is stored, because the second line was deleted before saving.
                Assert.Single(lines.Rows.Cast<DataRow>());
                Assert.Equal(10001, Convert.ToInt32(lines.Rows[0]["CCID"]));
                Assert.Equal(1500m, Convert.ToDecimal(lines.Rows[0]["AMT"]));
                Assert.Equal(billNo, lines.Rows[0]["BILLNO"]);
                Assert.Equal("结余调整", lines.Rows[0]["DIGEST"]);
                Assert.Equal(0, Status(billId));
                // After saving, the detail line holds the new bill id, so later saves update this
                // bill instead of making another.
                Assert.Equal(billId.ToString(), detail.Cells[0, Col(form, 2, "BILLID")].Text);

                // Modify: the line is copied and the copy's amount changed.
                main.ActiveRowIndex = row;
                UiDriver.Click(form, "Modi");
                detail.ActiveRowIndex = 0;
                UiDriver.Click(form, "AddSourceVoucher");
                Assert.True(detail.RowCount > 1, string.Join(" // ", UiDriver.Answered));
                Assert.Equal("", detail.Cells[1, Col(form, 2, "BALANCEID")].Text);
                detail.Cells[1, Col(form, 2, "AMT")].Text = "250";
                UiDriver.Click(form, "SaveBill");
                lines = PayInfoTests.Sql("SELECT AMT FROM T_SFBALANCE WHERE BILLID = ? ORDER BY BALANCEID", billId);
                // Ordered by BALANCEID, the original 1500 comes before the copy's 250.
                Assert.Equal(new[] { 1500m, 250m }, lines.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["AMT"])).ToArray());
                Assert.Equal(billNo, main.Cells[row, Col(form, 1, "BILLNO")].Text);

                // Export: the bill's lines as an .xls file.
                string file = Path.Combine(Path.GetTempPath(), "bal-" + Guid.NewGuid().ToString("N") + ".xls");
                main.ActiveRowIndex = row;
                // Answer(file) is the callback used here to give the export its path.
                UiDriver.Click(form, "SaveExcelFile", PayInfoTests.Answer(file));
                FpSpread read = new FpSpread();
                read.OpenExcel(file, FarPoint.Excel.ExcelOpenFlags.DataAndFormulasOnly);
                // The two rows match the bill's two stored lines.
                Assert.Equal(2, read.Sheets[0].RowCount);
                File.Delete(file);

                // Delete: confirmed, the bill leaves the table, the workflow and the list.
                main.ActiveRowIndex = row;
                UiDriver.Click(form, "Del");
                Assert.Equal(0, PayInfoTests.Count("SELECT COUNT(*) FROM T_SFBALANCE WHERE BILLID = ?", billId));
                Assert.Equal(-1, Status(billId));
                Assert.Equal(-1, RowOf(form, billNo));
            }
            finally
            {
                // Closing runs through UiDriver.Run with OK, so any prompt raised on close is
                // answered.
                UiDriver.Run(() => form.Close(), DialogResult.OK);
            }
        }

        /// <summary>Ticks the bill's row in the list and clicks the workflow button, confirming.</summary>
        private static void Act(BillBalanceForm form, string billNo, string key)
        {
            int row = RowOf(form, billNo);
            // The bill must appear in the list currently shown; ShowDone picks that list.
            Assert.True(row >= 0, billNo + " is not listed");
            form.fpMainVoucher.ActiveSheet.Cells[row, 0].Value = true;
            // Cleared so a failure message lists only the dialogs of this click.
            UiDriver.Answered.Clear();
            UiDriver.Click(form, key);
            // After the action the bill moves to the other list, so it no longer appears in this
            // one.
            Assert.True(RowOf(form, billNo) == -1, key + ": " + string.Join(" // ", UiDriver.Answered));
        }

        /// <summary>
        /// Picks the done or waiting option and queries again, so the grid matches the option
        /// before Act looks for the bill.
        /// </summary>
        private static void ShowDone(BillBalanceForm form, bool done)
        {
            (done ? form.optDoneVoucher : form.optUndoVoucher).Checked = true;
            UiDriver.Click(form, "QueryBill");
        }

        [Fact]
        public void AuditFinalQueryHistoryAndPayInfoOfASeededBill()
        {
            const string billNo = "市余2026100001号";
            const int billId = 10001;
            BillBalanceForm check = Assert.IsType<BillBalanceForm>(UiDriver.Open("BALCHK"));
            try
            {
                // Audit and its revoke: the bill moves between the waiting and the done lists.
                ShowDone(check, false);
                // Check, UnCheck, Check leaves the bill at state 1, which BALFIN needs before
                // Down.
                Act(check, billNo, "Check");
                Assert.Equal(1, Status(billId));
                ShowDone(check, true);
                Act(check, billNo, "UnCheck");
                Assert.Equal(0, Status(billId));
                ShowDone(check, false);
                Act(check, billNo, "Check");
                Assert.Equal(1, Status(billId));
            }
            finally
            {
                UiDriver.Run(() => check.Close(), DialogResult.OK);
            }

            BillBalanceForm final = Assert.IsType<BillBalanceForm>(UiDriver.Open("BALFIN"));
            try
            {
                // Final approval and its revoke.
                ShowDone(final, false);
                Act(final, billNo, "Down");
                Assert.Equal(2, Status(billId));
                ShowDone(final, true);
                Act(final, billNo, "UnDown");
                // The final revoke returns the bill to 1, so it stays audited for the query that
                // follows.
                Assert.Equal(1, Status(billId));
            }
            finally
            {
                UiDriver.Run(() => final.Close(), DialogResult.OK);
            }

            BillBalanceForm query = Assert.IsType<BillBalanceForm>(UiDriver.Open("BALQRY"));
            try
            {
                // Query over the bills of the workflow made since October, then the bill's history
                // and its pay info: the outgo lines of that bill id, in a dialog.
                query.startdateText.DateTime = new DateTime(2026, 10, 1);
                UiDriver.Click(query, "QueryBill");
                int row = RowOf(query, billNo);
                Assert.True(row >= 0);
                Assert.Equal(2, query.fpDetailVoucher.ActiveSheet.RowCount);
                query.fpMainVoucher.ActiveSheet.ActiveRowIndex = row;
                // Both the sheet's active row and the form's CurRow are pointed at the bill before
                // the history and pay-info clicks.
                query.CurRow = row;
                int steps = 0;
                UiDriver.Click(query, "GetBillHistory", dialog =>
                {
                    // The history dialog holds a single ListView whose items are counted as
                    // workflow steps.
                    steps = UiDriver.Find<ListView>(dialog).Single().Items.Count;
                    return DialogResult.OK;
                });
                Assert.Equal(5, steps);   // check, uncheck, check, final, unfinal

                UiDriver.Answered.Clear();
                int payRows = -1;
                string payTitle = null;
                // Dialogs other than PayInfoForm are answered OK; the pay-info window's title and
                // grid row count are recorded, and it is closed with Cancel.
                UiDriver.Click(query, "SavePayInfoUI", dialog =>
                {
                    PayInfoForm pay = dialog as PayInfoForm;
                    if (pay == null)
                        return DialogResult.OK;
                    payTitle = pay.Text;
                    payRows = PayInfoTests.Named<FpSpread>(pay, "fpMainVoucher").ActiveSheet.RowCount;
                    return DialogResult.Cancel;
                });
                // payTitle stays null when no PayInfoForm opened, and the message then shows the
                // dialogs that did open.
                Assert.True(payTitle != null, string.Join(" // ", UiDriver.Answered));
                Assert.Equal("专户支出信息-收支余单查询", payTitle);
                Assert.Equal(3, payRows);   // outgo lines 10001 and 10002 and the sum row
            }
            finally
            {
                UiDriver.Run(() => query.Close(), DialogResult.OK);
            }
        }
    }
}
