/*
 * Drives the revenue bill screen end to end through UiDriver: it opens the screen under a menu
 * code, clicks its buttons by key, types into its FarPoint grid and answers the dialogs it raises,
 * then checks both the grid and the tables T_SFREVENUE and T_WFDTO. Each test opens its forms
 * through Open, which records them so that Dispose closes them after the test. Grid cells are
 * found by field name through FpStyleMain, and bills are found by BILLID, so the checks do not
 * depend on row positions. Workflow state comes from T_WFDTO: a saved bill is 0, an audited one 1
 * and a finally approved one 2, and each revoke steps back one. Export, import and print go
 * through temporary files that a test deletes once its checks pass.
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

namespace LANDANEX.SF.Tests.Bill
{
    /// <summary>
    /// Revenue bills and their import from Excel through the menus REV (entry), REVCHK
    /// (audit), REVFIN (final approval) and REVQRY (query), as a user drives them.
    /// </summary>
    public class RevenueBillTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so this list only holds the forms
        /// of the running test.
        /// </summary>
        private readonly List<Form> opened = new List<Form>();

        /// <summary>
        /// xUnit calls this after each test, so the forms one test opened don't carry over into the
        /// next.
        /// </summary>
        public void Dispose()
        {
            foreach (Form form in opened)
            {
                // Nothing is left being edited, so the screen closes without asking.
                UiDriver.Run(() => form.Close());
                // Close is run through the driver like every other UI action, and only then is the
                // form disposed.
                form.Dispose();
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException when the menu code opens some other kind of form.
        /// The form is recorded before it is returned, so it is closed even if the test fails
        /// later.
        /// </summary>
        private BillRevenueForm Open(string menuCode)
        {
            BillRevenueForm form = (BillRevenueForm)UiDriver.Open(menuCode);
            opened.Add(form);
            return form;
        }

        private static SheetView Sheet(BillRevenueForm form)
        {
            // Every read and write in these tests goes to the active sheet of the main voucher
            // grid.
            return form.fpMainVoucher.ActiveSheet;
        }

        private static string Cell(BillRevenueForm form, int row, string column)
        {
            // The field name is mapped to its visible column, and the displayed text is returned,
            // so comparisons are made on formatted text rather than on cell values.
            return Sheet(form).Cells[row, form.FpStyleMain.GetFieldVColNo(1, column)].Text;
        }

        /// <summary>The grid row of the bill (-1 when it is not listed).</summary>
        private static int RowOf(BillRevenueForm form, int billId)
        {
            // This is a linear scan from row 0, and the first match wins. The comparison is on
            // exact text, so bill 42 matches only a cell reading "42".
            for (int row = 0; row < Sheet(form).RowCount; row++)
            {
                if (Cell(form, row, "BILLID") == billId.ToString())
                    return row;
            }
            return -1;
        }

        private static DataTable Query(string sql)
        {
            // The SQL text is run as given and the whole result comes back as a DataTable.
            return DBAccess.ExecuteDataTable(CommandType.Text, sql);
        }

        private static int Status(int billId)
        {
            // Only the first matching row is read. The -1 for no row is what the delete test
            // expects once the workflow record is gone.
            DataTable rows = Query("SELECT STATUS FROM T_WFDTO WHERE WFDESCID = 1 AND BILLID = " + billId);
            return rows.Rows.Count == 0 ? -1 : Convert.ToInt32(rows.Rows[0][0]);
        }

        /// <summary>Add, type the amount and digest into the new line, save; the new bill's id.</summary>
        private static int AddBill(BillRevenueForm form, string amount, string digest)
        {
            // Add starts a new line at the current row, which CurRow then gives.
            UiDriver.Click(form, "Add");
            int row = form.CurRow;
            // A "*" in the row header marks the line as being edited, which shows that Add took
            // effect.
            Assert.Equal("*", Sheet(form).RowHeader.Cells[row, 0].Text);
            Sheet(form).Cells[row, form.FpStyleMain.GetFieldVColNo(1, "AMT")].Text = amount;
            Sheet(form).Cells[row, form.FpStyleMain.GetFieldVColNo(1, "DIGEST")].Text = digest;
            UiDriver.Click(form, "SaveBill");
            // The id is read from the same row after saving, so the save must have filled BILLID
            // there. An empty cell makes Convert.ToInt32 throw a FormatException.
            return Convert.ToInt32(Cell(form, row, "BILLID"));
        }

        /// <summary>Lists the bills (answering "nothing found" when so), ticks the bill's row and clicks the button.</summary>
        private static void TickAndClick(BillRevenueForm form, int billId, string key)
        {
            // QueryBill reloads the list under the form's current filters. Without it, a bill
            // saved on another form would not be in the grid.
            UiDriver.Click(form, "QueryBill");
            int row = RowOf(form, billId);
            Assert.True(row >= 0, "bill " + billId + " is not listed");
            // Column 0 holds the tick box that the workflow buttons act on.
            Sheet(form).Cells[row, 0].Value = true;
            UiDriver.Click(form, key);
        }

        [Fact]
        public void AddedLinesAreSavedAsBillsNumberedByTheRule()
        {
            BillRevenueForm form = Open("REV");
            Assert.Equal("财政专户收入单录入", form.Text);
            int first = AddBill(form, "1200.50", "上级拨入");
            int second = AddBill(form, "300", "利息收入");

            // The bill number must be the prefix, the current year and month, four digits and the
            // suffix. If the first bill gets sequence 0007, the second must get 0008.
            Regex rule = new Regex("^市收" + DateTime.Now.ToString("yyyyMM") + @"(\d{4})号$");
            Match a = rule.Match(Cell(form, RowOf(form, first), "BILLNO"));
            Match b = rule.Match(Cell(form, RowOf(form, second), "BILLNO"));
            // If either number fails the rule, the failure message shows the first bill's number.
            Assert.True(a.Success && b.Success, Cell(form, RowOf(form, first), "BILLNO"));
            Assert.Equal(int.Parse(a.Groups[1].Value) + 1, int.Parse(b.Groups[1].Value));

            // Ordering by BILLID puts the first bill in row 0 and the second in row 1.
            DataTable saved = Query("SELECT AMT, DIGEST, BILLNO, SFACCOUNT, BUSSIDATE FROM T_SFREVENUE WHERE BILLID IN (" + first + "," + second + ") ORDER BY BILLID");
            Assert.Equal(1200.50m, Convert.ToDecimal(saved.Rows[0]["AMT"]));
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), saved.Rows[0]["BUSSIDATE"]);   // the login day the new line takes
            Assert.Equal("利息收入", saved.Rows[1]["DIGEST"]);
            Assert.Equal(1, Convert.ToInt32(saved.Rows[0]["SFACCOUNT"]));
            // A bill that has only been saved is at workflow status 0.
            Assert.Equal(0, Status(first));
            Assert.Equal(0, Status(second));
        }

        [Fact]
        public void ABillIsModified()
        {
            BillRevenueForm form = Open("REV");
            int bill = AddBill(form, "80", "改前");
            // The list is reloaded so that the row holds the saved bill, then that row is made
            // active because Modi acts on the active row.
            UiDriver.Click(form, "QueryBill");
            int row = RowOf(form, bill);
            Sheet(form).ActiveRowIndex = row;
            UiDriver.Click(form, "Modi");
            Assert.Equal("*", Sheet(form).RowHeader.Cells[row, 0].Text);
            Sheet(form).Cells[row, form.FpStyleMain.GetFieldVColNo(1, "AMT")].Text = "95.5";
            Sheet(form).Cells[row, form.FpStyleMain.GetFieldVColNo(1, "DIGEST")].Text = "改后";
            UiDriver.Click(form, "SaveBill");

            DataTable saved = Query("SELECT AMT, DIGEST FROM T_SFREVENUE WHERE BILLID = " + bill);
            // A single row with this id shows that the save updated the bill rather than inserting
            // a second one.
            Assert.Equal(1, saved.Rows.Count);
            Assert.Equal(95.5m, Convert.ToDecimal(saved.Rows[0]["AMT"]));
            Assert.Equal("改后", saved.Rows[0]["DIGEST"]);
            // Once saved, the row is no longer marked as being edited.
            Assert.NotEqual("*", Sheet(form).RowHeader.Cells[row, 0].Text);
            Assert.Equal(0, Status(bill));
        }

        [Fact]
        public void ABillIsDeleted()
        {
            BillRevenueForm form = Open("REV");
            int bill = AddBill(form, "10", "删除");
            UiDriver.Click(form, "QueryBill");
            // Del acts on the active row, so the bill's row is selected first.
            Sheet(form).ActiveRowIndex = RowOf(form, bill);
            UiDriver.Click(form, "Del");

            // The bill must be gone from the grid, from T_SFREVENUE and from the workflow table
            // alike.
            Assert.Equal(-1, RowOf(form, bill));
            Assert.Equal(0, Query("SELECT REVENUEID FROM T_SFREVENUE WHERE BILLID = " + bill).Rows.Count);
            Assert.Equal(-1, Status(bill));
        }

        [Fact]
        public void ABillIsAuditedAndTheAuditRevoked()
        {
            int bill = AddBill(Open("REV"), "66", "审核");
            BillRevenueForm form = Open("REVCHK");
            // REVCHK opens with the pending option on, so the new bill is listed for the audit.
            Assert.True(form.optUndoVoucher.Checked);
            TickAndClick(form, bill, "Check");
            Assert.Equal(1, Status(bill));

            // An audited bill only appears once the done option is chosen, and UnCheck needs it
            // listed.
            form.optDoneVoucher.Checked = true;
            TickAndClick(form, bill, "UnCheck");
            Assert.Equal(0, Status(bill));

            // History: add, audit, revoke (the same second may list them in any order).
            form.optUndoVoucher.Checked = true;
            UiDriver.Click(form, "QueryBill");
            Sheet(form).ActiveRowIndex = RowOf(form, bill);
            List<string> actions = null;
            // The handler gets the history window, reads column 1 of each entry and answers OK to
            // close it.
            UiDriver.Click(form, "GetBillHistory", f =>
            {
                actions = ((HistoryForm)f).ListView.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList();
                return DialogResult.OK;
            });
            // Both sides are sorted, so the check is on the set of actions and not on their order.
            Assert.Equal(new[] { "取消审核", "审核", "新增" }.OrderBy(a => a), actions.OrderBy(a => a));
        }

        [Fact]
        public void ABillIsGivenFinalApprovalAndItIsRevoked()
        {
            int bill = AddBill(Open("REV"), "77", "终审");
            // The bill is audited first, so its status is 1 when REVFIN acts on it.
            TickAndClick(Open("REVCHK"), bill, "Check");
            BillRevenueForm form = Open("REVFIN");
            TickAndClick(form, bill, "Down");
            // Final approval raises the status from 1 to 2.
            Assert.Equal(2, Status(bill));

            form.optDoneVoucher.Checked = true;
            TickAndClick(form, bill, "UnDown");
            // Revoking the final approval returns the bill to audited (1), not to saved (0).
            Assert.Equal(1, Status(bill));
        }

        [Fact]
        public void BillsAreQueriedByStatusUserAndDateAndTickedAllOrNone()
        {
            // Each bill is made on its own REV form, and only the second one is audited.
            int pending = AddBill(Open("REV"), "11", "待审");
            int audited = AddBill(Open("REV"), "22", "已审");
            TickAndClick(Open("REVCHK"), audited, "Check");

            BillRevenueForm form = Open("REVQRY");
            // No status: every bill of the workflow made this month.
            UiDriver.Click(form, "QueryBill");
            Assert.True(RowOf(form, pending) >= 0 && RowOf(form, audited) >= 0);

            // Status picker: the bills the audit has been done on, by this user.
            Pick(form.txtStatus, f =>
            {
                ChooseBillStatusForm status = (ChooseBillStatusForm)f;
                status.ListView.Items.Cast<ListViewItem>().First(i => i.Text == "14").Selected = true;
                // The rdfinished option together with the chosen item filters on a step that is
                // done, and the box then reads 审核.
                status.rdfinished.Checked = true;
            });
            // The user picker shows the chosen user's name in the box, which the next checks
            // compare.
            Pick(form.txtUser, f => ((ChooseUserForm)f).ListView.Items.Cast<ListViewItem>().First(i => i.Text == "1").Selected = true);
            Assert.Equal("审核", form.txtStatus.Text);
            Assert.Equal("系统管理员", form.txtUser.Text);
            UiDriver.Click(form, "QueryBill");
            Assert.Equal(-1, RowOf(form, pending));
            Assert.True(RowOf(form, audited) >= 0);

            // Waiting for the audit instead.
            Pick(form.txtStatus, f =>
            {
                ChooseBillStatusForm status = (ChooseBillStatusForm)f;
                status.ListView.Items.Cast<ListViewItem>().First(i => i.Text == "14").Selected = true;
                // rdwaiting turns the same filter around, so only the bill still waiting for the
                // audit is listed.
                status.rdwaiting.Checked = true;
            });
            UiDriver.Click(form, "QueryBill");
            Assert.True(RowOf(form, pending) >= 0);
            Assert.Equal(-1, RowOf(form, audited));

            // A date range before the bills were made finds none.
            form.startdateText.DateTime = DateTime.Today.AddYears(-2);
            form.enddateText.DateTime = DateTime.Today.AddYears(-1);
            UiDriver.Click(form, "QueryBill");
            Assert.Equal(0, Sheet(form).RowCount);
            // An empty result is reported in a message box, which the driver records in Answered.
            Assert.Contains(UiDriver.Answered, t => t.Contains("没有查询到数据"));

            // Tick all, then none.
            form.startdateText.DateTime = DateTime.Today.AddDays(-1);
            form.enddateText.DateTime = DateTime.Today;
            UiDriver.Click(form, "QueryBill");
            UiDriver.Click(form, "SelectAllBill");
            // Convert.ToBoolean turns a null cell value into false, so cells that were never
            // ticked count as unticked.
            Assert.True(Enumerable.Range(0, Sheet(form).RowCount).All(r => Convert.ToBoolean(Sheet(form).Cells[r, 0].Value)));
            UiDriver.Click(form, "UnSelectAllBill");
            Assert.True(Enumerable.Range(0, Sheet(form).RowCount).All(r => !Convert.ToBoolean(Sheet(form).Cells[r, 0].Value)));
        }

        /// <summary>Clicks the editor button of the picker box and fills in the dialog it opens.</summary>
        private static void Pick(Control box, Action<Form> choose)
        {
            // This is the first button inside the picker box, its editor button.
            Button button = UiDriver.Find<Button>(box).First();
            // The click and the message pump let the dialog open. The handler then fills it
            // through choose and answers OK, which puts the choice into the box.
            UiDriver.Run(() => { button.PerformClick(); UiDriver.Pump(); }, f => { choose(f); return DialogResult.OK; });
        }

        [Fact]
        public void TheGridAndTheImportTemplateAreExportedToExcel()
        {
            BillRevenueForm form = Open("REV");
            int bill = AddBill(form, "345.6", "导出");
            UiDriver.Click(form, "QueryBill");

            // A Guid in "N" form makes the temporary name unique for each run.
            string grid = Path.Combine(Path.GetTempPath(), "rev-grid-" + Guid.NewGuid().ToString("N") + ".xls");
            // The file name is set in advance, so the save dialog only has to be confirmed.
            form.sfdExportExcel.FileName = grid;
            UiDriver.Click(form, "SaveExcelFile", SaveAs);
            // The sheet holds the listed bills' columns as the export query gives them (no header
            // row: the grid is saved as filtered data only), one row a bill.
            SheetView rows = Read(grid);
            // Rows with no BILLID are left out, so only the bills that are listed are counted.
            int listed = Enumerable.Range(0, Sheet(form).RowCount).Count(r => Cell(form, r, "BILLID") != "");
            Assert.Equal(listed, rows.RowCount);
            // Column 0 of the export holds the bill number, and the digest may be in any column.
            Assert.Contains(Enumerable.Range(0, rows.RowCount), r => rows.Cells[r, 0].Text == Cell(form, RowOf(form, bill), "BILLNO")
                && Enumerable.Range(0, rows.ColumnCount).Any(c => rows.Cells[r, c].Text == "导出"));

            // The template: the same columns and one blank row.
            string template = Path.Combine(Path.GetTempPath(), "rev-template-" + Guid.NewGuid().ToString("N") + ".xls");
            form.sfdExportExcel.FileName = template;
            // The confirmation box titled 询问 is answered Yes, and any other dialog is treated as
            // the save dialog.
            UiDriver.Click(form, "SaveModelFile", f => f.Text == "询问" ? DialogResult.Yes : SaveAs(f));
            SheetView blank = Read(template);
            Assert.Equal(1, blank.RowCount);
            // The template's single row must be blank in every column.
            Assert.All(Enumerable.Range(0, blank.ColumnCount), c => Assert.Equal("", blank.Cells[0, c].Text));
            File.Delete(grid);
            File.Delete(template);
        }

        /// <summary>Saves in the file dialog under the name it was given.</summary>
        private static DialogResult SaveAs(Form dialog)
        {
            // The Save button is matched by either caption.
            Button save = UiDriver.Find<Button>(dialog).FirstOrDefault(b => b.Text == "Save" || b.Text == "保存");
            // When no such button is found, the dialog is answered OK without a click.
            if (save != null)
                save.PerformClick();
            return DialogResult.OK;
        }

        private static SheetView Read(string file)
        {
            // The saved xls is read back into a new FpSpread, and its first active sheet is what
            // the checks look at.
            FpSpread book = new FpSpread();
            book.OpenExcel(file);
            return book.ActiveSheet;
        }

        [Fact]
        public void LinesAreImportedFromAnExcelFileAndSaved()
        {
            // 模板 writes the template (one blank row); two lines are typed into rows 2 and 3 under its
            // columns, named as the template's query names them.
            BillRevenueForm form = Open("REV");
            // Six hex characters of a Guid tag this run's digests, so the saved rows can be found
            // with LIKE even when earlier runs left rows behind.
            string run = Guid.NewGuid().ToString("N").Substring(0, 6);
            string file = Path.Combine(Path.GetTempPath(), "rev-import-" + run + ".xls");
            form.sfdExportExcel.FileName = file;
            UiDriver.Click(form, "SaveModelFile", f => f.Text == "询问" ? DialogResult.Yes : SaveAs(f));
            // The filter BILLID in(-1) returns no rows but gives the column names of the export
            // query. Those names match the template's columns, so the test can find each heading's
            // position.
            DataColumnCollection names = Query(((BillRevenueActionUIC)form.ActionUIC).DynamicSqlMainShow(form.MainBillTypeID, "t", " where BILLID in(-1)")).Columns;
            FpSpread book = new FpSpread();
            book.OpenExcel(file);
            SheetView sheet = book.ActiveSheet;
            Assert.Equal(names.Count, sheet.ColumnCount);
            // Three rows: the template's blank row 0, then the two lines at indexes 1 and 2, which
            // are rows 2 and 3 of the sheet.
            sheet.RowCount = 3;
            object[][] lines =
            {
                new object[] { "01", "2026-01-15", 500.25, "导入一" + run },
                new object[] { "01", "2026-01-16", 120.0, "导入二" + run },
            };
            string[] columns = { "专户账套编码", "业务日期", "金额", "摘要" };
            for (int r = 0; r < lines.Length; r++)
                for (int c = 0; c < columns.Length; c++)
                    sheet.Cells[r + 1, names.IndexOf(columns[c])].Value = lines[r][c];
            // DataOnly writes values only, which is the form the import reads back.
            book.SaveExcel(file, FarPoint.Excel.ExcelSaveFlags.DataOnly);

            // 导入 with the window's default column numbers and start row, rows 2 to 3.
            UiDriver.Click(form, "ImpExcelUI", f =>
            {
                BillImpExcelFileForm import = (BillImpExcelFileForm)f;
                import.txtPath.Text = file;
                import.numEndRow.Value = 3;
                import.rbImpSR.Checked = true;
                import.btnImport.PerformClick();
                return DialogResult.OK;
            });
            // The imported lines arrive unsaved, so they are the rows marked "*".
            List<int> rows = Enumerable.Range(0, Sheet(form).RowCount).Where(r => Sheet(form).RowHeader.Cells[r, 0].Text == "*").ToList();
            Assert.Equal(new[] { "导入一", "导入二" }.Select(d => d + run), rows.Select(r => Cell(form, r, "DIGEST")));
            Assert.Equal("2026-01-16", Cell(form, rows[1], "BUSSIDATE"));
            // E10 shows a name in the grid and is stored as the number checked below.
            Assert.Equal("本年收入", Cell(form, rows[0], "E10"));

            UiDriver.Click(form, "SaveBill");
            // The underscore in LIKE matches any one character, so both 导入一 and 导入二 with this
            // run's tag are found. The assertions expect 导入一 first.
            DataTable saved = Query("SELECT AMT, BUSSIDATE, E10, SFACCOUNT FROM T_SFREVENUE WHERE DIGEST LIKE '导入_" + run + "' ORDER BY DIGEST");
            Assert.Equal(new[] { 500.25m, 120m }, saved.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["AMT"])));
            // The business date comes from the file, not from the login day that Add uses.
            Assert.Equal("2026-01-15", saved.Rows[0]["BUSSIDATE"]);
            Assert.Equal(8006, Convert.ToInt32(saved.Rows[0]["E10"]));
            Assert.Equal(1, Convert.ToInt32(saved.Rows[0]["SFACCOUNT"]));
            // Saving clears every editing mark, so no imported line is left pending.
            Assert.DoesNotContain(Enumerable.Range(0, Sheet(form).RowCount), r => Sheet(form).RowHeader.Cells[r, 0].Text == "*");
            File.Delete(file);
        }

        [Fact]
        public void SavingWithNothingBeingEditedAndImportingWithoutAFileAreRefused()
        {
            BillRevenueForm form = Open("REV");
            int bills = Convert.ToInt32(Query("SELECT COUNT(*) FROM T_SFREVENUE").Rows[0][0]);
            // Answered is cleared so that only this test's messages are checked.
            UiDriver.Answered.Clear();
            UiDriver.Click(form, "SaveBill");
            // A save with nothing being edited answers with message INFO_10003.
            Assert.Contains(UiDriver.Answered, t => t.Contains(Resource.INFO_10003));

            // The import window with no file chosen: the import is refused and the window stays
            // open until it is closed; no line is added.
            UiDriver.Answered.Clear();
            // Counts how many times the import window has reached the handler.
            int windows = 0;
            UiDriver.Click(form, "ImpExcelUI", f =>
            {
                BillImpExcelFileForm import = f as BillImpExcelFileForm;
                // Message boxes raised in between are answered OK.
                if (import == null)
                    return DialogResult.OK;
                // The second time the import window reaches the handler, it is answered No, which
                // closes it.
                if (windows++ > 0)
                    return DialogResult.No;
                import.BeginInvoke((Action)(() => import.btnImport.PerformClick()));
                return DialogResult.None;
            });
            Assert.Contains(UiDriver.Answered, t => t.Contains("请选择要导入的收入文件！"));
            Assert.DoesNotContain(Enumerable.Range(0, Sheet(form).RowCount), r => Sheet(form).RowHeader.Cells[r, 0].Text == "*");
            // The table holds the same number of bills as before, so nothing was imported or
            // saved.
            Assert.Equal(bills, Convert.ToInt32(Query("SELECT COUNT(*) FROM T_SFREVENUE").Rows[0][0]));
        }

        /// <summary>REVCHK with three new bills listed, the first and last ticked; their ids.</summary>
        private int[] TickTwoOfThree(out BillRevenueForm form)
        {
            BillRevenueForm entry = Open("REV");
            int[] bills = { AddBill(entry, "10.5", "打印一"), AddBill(entry, "20.5", "打印二"), AddBill(entry, "30.5", "打印三") };
            form = Open("REVCHK");
            UiDriver.Click(form, "QueryBill");
            Sheet(form).Cells[RowOf(form, bills[0]), 0].Value = true;
            Sheet(form).Cells[RowOf(form, bills[2]), 0].Value = true;
            // The middle bill is the active row but is not ticked. This shows that preview and
            // print go by the ticks and not by the active row.
            Sheet(form).ActiveRowIndex = RowOf(form, bills[1]);
            return new[] { bills[0], bills[2] };
        }

        [Fact]
        public void ThePreviewShowsTheTickedBillsRows()
        {
            BillRevenueForm form;
            int[] ticked = TickTwoOfThree(out form);
            List<string> main = null, detail = null;
            UiDriver.Click(form, "Preview", f =>
            {
                // The handler must get the preview window, whose Main and Detail grids are then
                // read.
                Assert.Equal("BasePrintPreview", f.Name);
                main = UiDriver.Find<DataGridView>(f).First(g => g.Name == "Main").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["BILLID"].Value)).ToList();
                detail = UiDriver.Find<DataGridView>(f).First(g => g.Name == "Detail").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["BILLID"].Value)).ToList();
                // Cancel closes the preview without printing.
                return DialogResult.Cancel;
            });
            // Only the two ticked bills may appear, in the order they were listed.
            Assert.Equal(ticked.Select(b => b.ToString()), main);
            // The detail grid must list the same bill ids in the same order.
            Assert.Equal(main, detail);

            // On a bill being added, 预览 gives the screen's own refusal: no preview, no error.
            form = Open("REV");
            UiDriver.Click(form, "Add");
            // The count taken before the click is used to check for exactly one new message.
            int answered = UiDriver.Answered.Count;
            UiDriver.Click(form, "Preview", f => { Assert.NotEqual("BasePrintPreview", f.Name); return DialogResult.OK; });
            Assert.Equal(answered + 1, UiDriver.Answered.Count);
            // That one message must not be the screen's error text.
            Assert.DoesNotContain("出现错误", UiDriver.Answered.Last());
        }

        [Fact]
        public void PrintingWithNoPrinterWritesTheTickedBillsToAFile()
        {
            BillRevenueForm form;
            int[] ticked = TickTwoOfThree(out form);
            string file = Path.Combine(Path.GetTempPath(), "rev-print-" + Guid.NewGuid().ToString("N") + ".txt");
            // With no printer, a file dialog appears, and it is answered with this path.
            UiDriver.Click(form, "Print", f => UiDriver.AnswerFileDialog(f, file));
            string[] lines = File.ReadAllLines(file);
            // Only lines whose first tab field is all digits are bill rows. Distinct keeps the ids
            // in the order they first appear.
            List<string> billIds = lines.Select(l => l.Split('\t')[0]).Where(c => Regex.IsMatch(c, @"^\d+$")).Distinct().ToList();
            Assert.Equal(ticked.Select(b => b.ToString()), billIds);
            File.Delete(file);
        }
    }
}
