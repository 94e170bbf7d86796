/*
 * Drives the outgo bill window through UiDriver, opened by menu code, against a live database and
 * its fixture data. It then checks the grids and the T_SFOUTGO and T_WFDTO rows the actions leave.
 * Open records each form, and Dispose closes it afterwards. Callbacks passed to UiDriver.Click or
 * UiDriver.Run answer the dialogs a form raises, such as PickTargets for the select-source window
 * and PickAccount for the list picker. Status reads the workflow state: the facts expect 0 after
 * entry, 1 after audit and 2 after final approval, with -1 when no workflow row exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using LANDANEX.PT.UI;
using LANDANEX.SF.UI.BILL;
using Raltetec.Tools.DAC;
using Xunit;

namespace LANDANEX.SF.Tests.Outgo
{
    /// <summary>
    /// Outgo bills with their budget targets picked in the select-source window, through
    /// the menus OUT (entry), OUTCHK (audit), OUTFIN (final approval) and OUTQRY (query).
    /// </summary>
    public class OutgoBillTests : IDisposable
    {
        /// <summary>
        /// Every form a fact opened, to be closed when the fact ends.
        /// </summary>
        private readonly List<Form> opened = new List<Form>();

        public void Dispose()
        {
            // xUnit calls Dispose after each fact, so the forms are closed and disposed even when
            // the fact failed.
            foreach (Form form in opened)
            {
                UiDriver.Run(() => form.Close());
                form.Dispose();
            }
        }

        private BillOutGoForm Open(string menuCode)
        {
            // The menu code must open a BillOutGoForm; any other form type fails the fact here.
            BillOutGoForm form = Assert.IsType<BillOutGoForm>(UiDriver.Open(menuCode));
            opened.Add(form);
            return form;
        }

        private static SheetView Main(BillOutGoForm form)
        {
            return form.fpMainVoucher.ActiveSheet;
        }

        private static SheetView Detail(BillOutGoForm form)
        {
            return form.fpDetailVoucher.ActiveSheet;
        }

        private static string Cell(BillOutGoForm form, int row, string column)
        {
            // GetFieldVColNo maps a field name to its column, with 1 for the main grid; SetDetail
            // passes 2 for the detail grid.
            return Main(form).Cells[row, form.FpStyleMain.GetFieldVColNo(1, column)].Text;
        }

        private static void SetDetail(BillOutGoForm form, int row, string column, string text)
        {
            Detail(form).Cells[row, form.FpStyleMain.GetFieldVColNo(2, column)].Text = text;
        }

        /// <summary>The detail rows (the sum row left out).</summary>
        private static int Lines(BillOutGoForm form)
        {
            int n = Detail(form).RowCount;
            // With three lines plus a sum row the grid has 4 rows and this returns 3; an empty
            // grid returns 0.
            return n > 0 && form.FpStyleMain.IsSumRow(form.fpDetailVoucher, n - 1) ? n - 1 : n;
        }

        private static int RowOf(BillOutGoForm form, int billId)
        {
            for (int row = 0; row < Main(form).RowCount; row++)
            {
                // The BILLID cell's text is compared, so -1 means the bill is not in the current
                // query result.
                if (Cell(form, row, "BILLID") == billId.ToString())
                    return row;
            }
            return -1;
        }

        /// <summary>Chooses the bill's row as a click on it does: the row becomes current and its lines are shown.</summary>
        private static void Choose(BillOutGoForm form, int billId)
        {
            int row = RowOf(form, billId);
            Assert.True(row >= 0, "bill " + billId + " is not listed");
            // The active row, CurRow and the detail query are all set, the three effects of a
            // click that later steps read.
            Main(form).ActiveRowIndex = row;
            form.CurRow = row;
            ((BillOutGoActionUIC)form.ActionUIC).QueryDetail(billId);
        }

        private static DataTable Query(string sql)
        {
            return DBAccess.ExecuteDataTable(CommandType.Text, sql);
        }

        private static int Status(int billId)
        {
            DataTable rows = Query("SELECT STATUS FROM T_WFDTO WHERE WFDESCID = 2 AND BILLID = " + billId);
            // -1 when the bill has no workflow row, as after a delete.
            return rows.Rows.Count == 0 ? -1 : Convert.ToInt32(rows.Rows[0][0]);
        }

        /// <summary>The CCIDs the select-source window lists.</summary>
        private static List<int> Targets(BillOutGoSelectSourceForm select)
        {
            SheetView source = select.grdSourceData.ActiveSheet;
            // The target column is found by its header text, and Single fails if that header is
            // missing or repeated.
            int col = Enumerable.Range(0, source.ColumnCount).Single(c => source.ColumnHeader.Cells[0, c].Text == "指标");
            // Each listed row's text is parsed as an int, giving one CCID per row in grid order.
            return Enumerable.Range(0, source.RowCount).Select(r => Convert.ToInt32(source.Cells[r, col].Text)).ToList();
        }

        /// <summary>In the select-source window: query, tick the targets' rows and press OK.</summary>
        private static Func<Form, DialogResult> PickTargets(params int[] ccids)
        {
            return dialog =>
            {
                BillOutGoSelectSourceForm select = (BillOutGoSelectSourceForm)dialog;
                UiDriver.Click(select, "Query");
                List<int> listed = Targets(select);
                for (int r = 0; r < listed.Count; r++)
                    select.grdSourceData.ActiveSheet.Cells[r, 0].Value = ccids.Contains(listed[r]);
                UiDriver.Click(select, "OK");
                return DialogResult.OK;
            };
        }

        /// <summary>Picks the receiving account with that code in the line's account cell (the picker opens as the cell goes into edit).</summary>
        private static void PickAccount(BillOutGoForm form, int row, string code)
        {
            UiDriver.Run(() =>
            {
                // Putting the account cell into edit mode opens the picker, and the second
                // callback answers it.
                Detail(form).SetActiveCell(row, form.FpStyleMain.GetFieldVColNo(2, "RECIACCOUNT"));
                form.fpDetailVoucher.EditMode = true;
                UiDriver.Pump();
            }, f =>
            {
                ListBox items = UiDriver.Find<ListBox>(f).Single();
                // The item whose text starts with the code in brackets is chosen; Single fails if
                // none or several match.
                items.SelectedItem = items.Items.Cast<object>().Single(i => i.ToString().StartsWith("[" + code + "]"));
                return DialogResult.OK;
            });
        }

        /// <summary>Add, pick the targets, give each line its amount, save; the new bill's id.</summary>
        private static int AddBill(BillOutGoForm form, int[] ccids, params string[] amounts)
        {
            // PickTargets answers the select-source window that Add opens; the amounts are then
            // given to the lines by position.
            UiDriver.Click(form, "Add", PickTargets(ccids));
            for (int i = 0; i < amounts.Length; i++)
                SetDetail(form, i, "AMT", amounts[i]);
            UiDriver.Click(form, "SaveBill");
            // After saving, the new bill is the current row, so its id is read from there.
            return Convert.ToInt32(Cell(form, form.CurRow, "BILLID"));
        }

        private static void TickAndClick(BillOutGoForm form, int billId, string key)
        {
            UiDriver.Click(form, "QueryBill");
            int row = RowOf(form, billId);
            Assert.True(row >= 0, "bill " + billId + " is not listed");
            // Column 0 of the main grid ticks the bill, so the action that follows applies to it.
            Main(form).Cells[row, 0].Value = true;
            UiDriver.Click(form, key);
        }

        [Fact]
        public void TargetsArePickedLinesAddedByHandWithTheirAccountAndTheBillIsSavedNumbered()
        {
            BillOutGoForm form = Open("OUT");
            Assert.Equal("财政专户专户支出单录入", form.Text);
            List<int> withAmount = null, all = null;
            // The callback queries twice: first with the checkbox as the window opens it, then
            // unticked, and the two lists are compared below.
            UiDriver.Click(form, "Add", dialog =>
            {
                BillOutGoSelectSourceForm select = (BillOutGoSelectSourceForm)dialog;
                // The account set comes from the new bill; the targets with an amount left are listed.
                UiDriver.Click(select, "Query");
                withAmount = Targets(select);
                UiDriver.Find<CheckBox>(select).Single().Checked = false;
                UiDriver.Click(select, "Query");
                all = Targets(select);
                select.grdSourceData.ActiveSheet.Cells[all.IndexOf(9001), 0].Value = true;
                select.grdSourceData.ActiveSheet.Cells[all.IndexOf(9003), 0].Value = true;
                UiDriver.Click(select, "OK");
                return DialogResult.OK;
            });
            // The test expects 9001 and 9002 listed with an amount left, 9003 only in the full
            // list, and 9004 in neither.
            Assert.Contains(9001, withAmount);
            Assert.Contains(9002, withAmount);
            Assert.DoesNotContain(9003, withAmount);
            Assert.DoesNotContain(9004, withAmount);
            Assert.Contains(9003, all);
            Assert.DoesNotContain(9004, all);

            // One line per ticked target, then a line added by hand with its receiving account.
            Assert.Equal(2, Lines(form));
            Assert.Equal("[01]市级财政专户", Cell(form, form.CurRow, "SFACCOUNT"));
            UiDriver.Click(form, "AddDetailRow");
            Assert.Equal(3, Lines(form));
            // Picking account 0002 fills the line's receiver name and account from that account's
            // record.
            PickAccount(form, 2, "0002");
            Assert.Equal("市人民医院", Detail(form).Cells[2, form.FpStyleMain.GetFieldVColNo(2, "RECINAME")].Text);
            Assert.Equal("6217000033334444", Detail(form).Cells[2, form.FpStyleMain.GetFieldVColNo(2, "RECIACCOUNT")].Text);
            SetDetail(form, 0, "AMT", "1200.5");
            SetDetail(form, 1, "AMT", "300");
            SetDetail(form, 2, "AMT", "45");
            UiDriver.Click(form, "SaveBill");

            int bill = Convert.ToInt32(Cell(form, form.CurRow, "BILLID"));
            // The bill number is expected to hold the current year and month and a four-digit
            // sequence between fixed text.
            Assert.Matches("^市付" + DateTime.Now.ToString("yyyyMM") + @"\d{4}号$", Cell(form, form.CurRow, "BILLNO"));
            DataTable saved = Query("SELECT CCID, AMT, BILLNO, SFACCOUNT, BUSSIDATE, RECIACCOUNTID, RECINAME, RECIACCOUNT, RECIBANKNAME FROM T_SFOUTGO WHERE BILLID = " + bill + " ORDER BY OUTGOID");
            Assert.Equal(3, saved.Rows.Count);
            // Rows come back in OUTGOID order, matching entry order, and the hand-added line is
            // saved with CCID 0.
            Assert.Equal(new[] { 9001, 9003, 0 }, saved.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["CCID"])));
            Assert.Equal(new[] { 1200.5m, 300m, 45m }, saved.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["AMT"])));
            Assert.All(saved.Rows.Cast<DataRow>(), r => Assert.Equal(Cell(form, form.CurRow, "BILLNO"), r["BILLNO"]));
            Assert.All(saved.Rows.Cast<DataRow>(), r => Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), r["BUSSIDATE"]));
            // The picked account's id is stored on the hand-added line along with its account and
            // bank name.
            Assert.Equal(9002, Convert.ToInt32(saved.Rows[2]["RECIACCOUNTID"]));
            Assert.Equal("6217000033334444", saved.Rows[2]["RECIACCOUNT"]);
            Assert.Equal("建设银行市分行", saved.Rows[2]["RECIBANKNAME"]);
            // A newly saved bill starts at workflow status 0.
            Assert.Equal(0, Status(bill));
        }

        [Fact]
        public void PickingNeedsTheAccountSetAndABillNeedsLines()
        {
            BillOutGoForm form = Open("OUT");
            bool stayedOpen = false;
            UiDriver.Click(form, "Add", dialog =>
            {
                BillOutGoSelectSourceForm select = (BillOutGoSelectSourceForm)dialog;
                // The account set condition cleared: OK refuses to return.
                SheetView conditions = select.groupVoucherDataGrid.ActiveSheet;
                // Clearing both the text and the Tag of the first condition cell removes the
                // account set.
                conditions.Cells[0, 1].Text = "";
                conditions.Cells[0, 1].Tag = null;
                UiDriver.Click(select, "OK");
                // A window still visible after OK shows that it refused to return; Cancel then
                // closes it.
                stayedOpen = select.Visible;
                UiDriver.Click(select, "Cancel");
                return DialogResult.Cancel;
            });
            Assert.True(stayedOpen);
            // UiDriver.Answered holds the messages the driver answered, and the refused OK must
            // have raised this one.
            Assert.Contains(UiDriver.Answered, a => a.Contains("返回前必须在查询条件中指定财政专户。"));
            Assert.Equal(0, Lines(form));

            // The table's row count before and after the save shows that the refused save wrote
            // nothing.
            int before = Query("SELECT OUTGOID FROM T_SFOUTGO").Rows.Count;
            UiDriver.Click(form, "SaveBill");
            Assert.Contains(UiDriver.Answered, a => a.Contains("请至少输入一条细单数据！"));
            Assert.Equal(before, Query("SELECT OUTGOID FROM T_SFOUTGO").Rows.Count);
            UiDriver.Click(form, "Cancel");
        }

        [Fact]
        public void ABillIsModified()
        {
            BillOutGoForm form = Open("OUT");
            int bill = AddBill(form, new[] { 9001, 9002 }, "100", "200");
            UiDriver.Click(form, "QueryBill");
            Choose(form, bill);
            UiDriver.Click(form, "Modi");
            Assert.Equal(2, Lines(form));
            SetDetail(form, 1, "AMT", "250");
            // The first row is made active, so DelDetailRow removes the 9001 line and leaves 9002
            // with its new amount of 250.
            Detail(form).ActiveRowIndex = 0;
            UiDriver.Click(form, "DelDetailRow");
            UiDriver.Click(form, "SaveBill");

            DataTable saved = Query("SELECT CCID, AMT FROM T_SFOUTGO WHERE BILLID = " + bill);
            Assert.Equal(1, saved.Rows.Count);
            Assert.Equal(9002, Convert.ToInt32(saved.Rows[0]["CCID"]));
            Assert.Equal(250m, Convert.ToDecimal(saved.Rows[0]["AMT"]));
            // Modifying a bill keeps it at status 0.
            Assert.Equal(0, Status(bill));
        }

        [Fact]
        public void ABillIsDeleted()
        {
            BillOutGoForm form = Open("OUT");
            int bill = AddBill(form, new[] { 9002 }, "10");
            UiDriver.Click(form, "QueryBill");
            Choose(form, bill);
            UiDriver.Click(form, "Del");

            Assert.Equal(-1, RowOf(form, bill));
            Assert.Equal(0, Query("SELECT OUTGOID FROM T_SFOUTGO WHERE BILLID = " + bill).Rows.Count);
            // Delete removes the workflow row too, so Status gives -1.
            Assert.Equal(-1, Status(bill));
        }

        [Fact]
        public void ABillIsAuditedAndRevokedWithItsHistory()
        {
            int bill = AddBill(Open("OUT"), new[] { 9001 }, "66");
            BillOutGoForm form = Open("OUTCHK");
            // The audit window is expected to open with the undone-bills option checked, so its
            // query lists the new bill.
            Assert.True(form.optUndoVoucher.Checked);
            TickAndClick(form, bill, "Check");
            Assert.Equal(1, Status(bill));

            // Revoking needs the done bills listed, so the option is switched before TickAndClick
            // queries.
            form.optDoneVoucher.Checked = true;
            TickAndClick(form, bill, "UnCheck");
            Assert.Equal(0, Status(bill));

            form.optUndoVoucher.Checked = true;
            UiDriver.Click(form, "QueryBill");
            Choose(form, bill);
            List<string> actions = null;
            UiDriver.Click(form, "GetBillHistory", f =>
            {
                // Column 1 of each history item holds the action's name.
                actions = ((HistoryForm)f).ListView.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList();
                return DialogResult.OK;
            });
            // Both sides are sorted, so the three actions are checked whatever order the history
            // lists them in.
            Assert.Equal(new[] { "取消审核", "审核", "新增" }.OrderBy(a => a), actions.OrderBy(a => a));
        }

        [Fact]
        public void ABillIsGivenFinalApprovalAndItIsRevoked()
        {
            int bill = AddBill(Open("OUT"), new[] { 9002 }, "77");
            // The bill is audited first, which takes it to status 1 before final approval.
            TickAndClick(Open("OUTCHK"), bill, "Check");
            BillOutGoForm form = Open("OUTFIN");
            TickAndClick(form, bill, "Down");
            Assert.Equal(2, Status(bill));

            form.optDoneVoucher.Checked = true;
            TickAndClick(form, bill, "UnDown");
            // Revoking final approval returns the bill to 1, not to 0.
            Assert.Equal(1, Status(bill));
        }

        [Fact]
        public void BillsAreQueriedAndABillIsExportedToExcel()
        {
            int bill = AddBill(Open("OUT"), new[] { 9001, 9002 }, "12", "34");
            BillOutGoForm form = Open("OUTQRY");
            Assert.True(form.txtStatus.Visible);
            UiDriver.Click(form, "QueryBill");
            Choose(form, bill);
            Assert.Equal(2, Lines(form));

            // A date range that ends before today lists no bill of today.
            form.startdateText.DateTime = DateTime.Today.AddDays(-10);
            // With the range ending five days ago, today's bill is not listed.
            form.enddateText.DateTime = DateTime.Today.AddDays(-5);
            UiDriver.Click(form, "QueryBill");
            Assert.Equal(-1, RowOf(form, bill));

            // Moving the end to today lists the bill again, and it is chosen so the export holds
            // its lines.
            form.enddateText.DateTime = DateTime.Today;
            UiDriver.Click(form, "QueryBill");
            Choose(form, bill);
            string file = Path.Combine(Path.GetTempPath(), "outgo-" + Guid.NewGuid().ToString("N") + ".xls");
            // The save dialog is answered with a temporary path that is unique to each run.
            UiDriver.Click(form, "SaveExcelFile", dialog => UiDriver.AnswerFileDialog(dialog, file));
            Assert.True(File.Exists(file));
            // The file is read back into a new FpSpread, and every cell's text is collected to
            // look for the bill number and both CCIDs.
            FpSpread read = new FpSpread();
            read.OpenExcel(file);
            List<string> texts = Enumerable.Range(0, read.ActiveSheet.RowCount)
                .SelectMany(r => Enumerable.Range(0, read.ActiveSheet.ColumnCount).Select(c => read.ActiveSheet.Cells[r, c].Text)).ToList();
            Assert.Contains(Cell(form, RowOf(form, bill), "BILLNO"), texts);
            Assert.Contains("9001", texts);
            Assert.Contains("9002", texts);
            File.Delete(file);
        }
    }
}
