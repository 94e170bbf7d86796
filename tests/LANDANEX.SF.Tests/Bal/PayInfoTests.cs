/*
 * Drives the PAYINFO form through UiDriver and checks the table T_SFREALPAYCRED after each step,
 * reading the grids by the column numbers the form's grid style gives. The first test walks one
 * outgo line through query, template export, import, editing in the detail grid, export,
 * delete-all and the All view. The second test checks that a wrongly named sheet and a save that
 * fails partway both leave the table's row count unchanged. Each test opens its own form and
 * temporary folder, and its finally block closes the form and deletes the folder even when an
 * assertion fails.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using LANDANEX.SF.DAL.TargetPayInfo;
using LANDANEX.SF.UI.PayInfo;
using Raltetec.Tools.DAC;
using Xunit;

namespace LANDANEX.SF.Tests.Bal
{
    /// <summary>The pay info of the outgo lines (menu PAYINFO, voucher 070204) as the start opens it.</summary>
    public class PayInfoTests
    {
        /// <summary>
        /// Binds every value as VarChar, in argument order, one per `?` marker, so the number of
        /// values must match the markers in the SQL.
        /// </summary>
        internal static DataTable Sql(string sql, params object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
                parameters.Add(new OracleParameter("?", OracleDbType.VarChar) { Value = value });
            return DBAccess.ExecuteDataTable(CommandType.Text, sql, parameters, "");
        }

        /// <summary>
        /// Reads the first cell of the first row; a COUNT(*) query always returns one row, but a
        /// query that returns none would throw here.
        /// </summary>
        internal static int Count(string sql, params object[] values)
        {
            return Convert.ToInt32(Sql(sql, values).Rows[0][0]);
        }

        /// <summary>Answers a file or folder dialog with the path, and every question with No.</summary>
        internal static Func<Form, DialogResult> Answer(string path)
        {
            // The callback tells dialogs apart by shape: a private field owner holding a
            // FolderBrowserDialog marks a folder dialog, and a form with a ComboBox and an
            // AcceptButton is taken as a file dialog. Any other form, such as a yes/no question,
            // gets No.
            return dialog =>
            {
                if (dialog.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) != null
                    && dialog.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog) is FolderBrowserDialog)
                    return UiDriver.AnswerFolderDialog(dialog, path);
                if (UiDriver.Find<ComboBox>(dialog).Any() && dialog.AcceptButton != null)
                    return UiDriver.AnswerFileDialog(dialog, path);
                return DialogResult.No;
            };
        }

        internal static T Named<T>(Form form, string name) where T : Control
        {
            // Single throws when no control or more than one control has the name, so a renamed or
            // duplicated control fails the test at once.
            return UiDriver.Find<T>(form).Single(c => c.Name == name);
        }

        /// <summary>The row of the main grid that shows the outgo line.</summary>
        private static int RowOf(PayInfoForm form, int outgoId)
        {
            // The OUTGOID column comes from the form's grid style, so the lookup follows the style
            // if columns move.
            int col = form.CurrFpStyle.GetFieldVColNo(1, "OUTGOID");
            SheetView sheet = Named<FpSpread>(form, "fpMainVoucher").ActiveSheet;
            for (int r = 0; r < sheet.RowCount; r++)
            {
                // Sum rows are skipped so that their text can never match an id; the method
                // returns -1 when no data row shows the line.
                if (!form.CurrFpStyle.IsSumRow(Named<FpSpread>(form, "fpMainVoucher"), r) && sheet.Cells[r, col].Text == outgoId.ToString())
                    return r;
            }
            return -1;
        }

        private static string Total(PayInfoForm form)
        {
            // Searches every ToolStrip on the form for the item payAmtSum; Single fails on none or
            // several.
            return UiDriver.Find<ToolStrip>(form).SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Name == "payAmtSum").Text;
        }

        [Fact]
        public void RecordsPaymentsThroughTheTemplateAndTheGrid()
        {
            PayInfoForm form = Assert.IsType<PayInfoForm>(UiDriver.Open("PAYINFO"));
            // A GUID in the folder name keeps runs apart; the folder and its files are deleted in
            // the finally block.
            string dir = Path.Combine(Path.GetTempPath(), "payinfo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Assert.Equal("专户支出信息-补充专户支出信息", form.Text);
                SheetView main = Named<FpSpread>(form, "fpMainVoucher").ActiveSheet, detail = Named<FpSpread>(form, "fpDetailVoucher").ActiveSheet;

                // Unregistered (the default): the seeded lines among them, the first line's (empty) payments.
                UiDriver.Click(form, "查询");
                // Other tests' outgo lines show too: every line of the user's account sets, and a sum row.
                int lines = Count("SELECT COUNT(*) FROM T_SFOUTGO WHERE SFACCOUNT IN (1, 2)");
                // The grid shows every outgo line of account sets 1 and 2 plus one sum row, e.g. 5
                // lines give 6 rows with the sum row at index 5.
                Assert.Equal(lines + 1, main.RowCount);
                Assert.True(form.CurrFpStyle.IsSumRow(Named<FpSpread>(form, "fpMainVoucher"), lines));
                // Keeps only the seeded ids that have a row, so a failure shows which of them are
                // missing.
                Assert.Equal(new[] { 10001, 10002, 10003 }, new[] { 10001, 10002, 10003 }.Where(id => RowOf(form, id) >= 0).ToArray());
                Assert.Equal(0, detail.RowCount);
                main.ActiveRowIndex = 0;
                // OUTGOID, CCID and BILLNO of the first row identify the line in the template's
                // names and in the database checks below.
                int outgoId = Convert.ToInt32(main.Cells[0, form.CurrFpStyle.GetFieldVColNo(1, "OUTGOID")].Text);
                int ccid = Convert.ToInt32(main.Cells[0, form.CurrFpStyle.GetFieldVColNo(1, "CCID")].Text);
                string billNo = main.Cells[0, form.CurrFpStyle.GetFieldVColNo(1, "BILLNO")].Text;

                // The template: one sheet for the line, named outgoid-ccid-billno.
                UiDriver.Click(form, "模板", Answer(dir));
                // The file is named billno-outgoid, while the sheet inside is named
                // outgoid-ccid-billno.
                string template = Path.Combine(dir, billNo + "-" + outgoId + ".xls");
                Assert.True(File.Exists(template));
                FpSpread filled = new FpSpread();
                filled.OpenExcel(template, FarPoint.Excel.ExcelOpenFlags.DataAndFormulasOnly);
                Assert.Equal(outgoId + "-" + ccid + "-" + billNo, filled.Sheets[0].SheetName);
                Assert.Equal(1, filled.Sheets.Count);

                // Filled in and imported: its rows are registered against the line.
                filled.Sheets[0].Cells[0, 0].Text = "120.50";
                filled.Sheets[0].Cells[0, 1].Text = "首付款";
                filled.Sheets[0].Cells[0, 2].Text = "某设备公司";
                filled.Sheets[0].Cells[0, 7].Text = "2026-11-02";
                // Only amount and digest are filled in on the second row; the column meanings (0
                // amount, 1 digest, 2 receiver, 7 pay date) are those the assertions below read
                // back.
                filled.Sheets[0].Cells[1, 0].Text = "79.50";
                filled.Sheets[0].Cells[1, 1].Text = "尾款";
                string import = Path.Combine(dir, "filled.xls");
                // The copy is saved under a different file name, so the import can only find its
                // line through the sheet name.
                filled.SaveExcel(import, FarPoint.Excel.ExcelSaveFlags.DataOnly);
                UiDriver.Click(form, "导入", Answer(import));
                DataTable rows = Sql("SELECT AMT, DIGEST, RECINAME, PAYDATE, CCID, CREATEUSER FROM T_SFREALPAYCRED WHERE OUTGOID = ? ORDER BY ITEMID", outgoId);
                Assert.Equal(2, rows.Rows.Count);
                Assert.Equal(120.50m, Convert.ToDecimal(rows.Rows[0]["AMT"]));
                Assert.Equal("首付款", rows.Rows[0]["DIGEST"]);
                Assert.Equal("某设备公司", rows.Rows[0]["RECINAME"]);
                Assert.Equal("2026-11-02", rows.Rows[0]["PAYDATE"]);
                Assert.Equal(ccid, Convert.ToInt32(rows.Rows[0]["CCID"]));
                Assert.Equal(1, Convert.ToInt32(rows.Rows[0]["CREATEUSER"]));
                // After the import the form is on the registered option.
                Assert.True(Named<RadioButton>(form, "optYLR").Checked);

                // Registered: that line only, its payments in the detail grid and their total.
                UiDriver.Click(form, "查询");
                // In the registered view only this line has payments, so the grid holds it plus
                // the sum row.
                Assert.Equal(2, main.RowCount);
                Assert.Equal(0, RowOf(form, outgoId));
                Assert.Equal(2, detail.RowCount);
                // Trailing zeros are trimmed so that "120.50" and "120.5" both match.
                Assert.Equal("120.5", detail.Cells[0, 0].Text.TrimEnd('0'));
                Assert.Equal("系统管理员", detail.Cells[0, 8].Text);
                // 120.50 + 79.50 = 200.
                Assert.Contains("200", Total(form));

                // A row added and saved, the first one changed, the second deleted: one transaction.
                UiDriver.Click(form, "加行");
                Assert.Equal(3, detail.RowCount);
                // Column 9 of the new row is filled when the row is added.
                Assert.NotEqual("", detail.Cells[2, 9].Text);
                detail.Cells[2, 0].Text = "30";
                detail.Cells[2, 1].Text = "运费";
                // Row 0 goes from 120.50 to 100, row 1 (79.50) is deleted next, and the new row
                // holds 30. Ordered by ITEMID, the new row comes last, so the saved amounts are
                // 100, 30 and the total is 130.
                detail.Cells[0, 0].Text = "100";
                detail.ActiveRowIndex = 1;
                UiDriver.Click(form, "删行");
                Assert.Equal(2, detail.RowCount);
                UiDriver.Click(form, "保存", f => DialogResult.OK);
                rows = Sql("SELECT AMT, DIGEST FROM T_SFREALPAYCRED WHERE OUTGOID = ? ORDER BY ITEMID", outgoId);
                Assert.Equal(new[] { 100m, 30m }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["AMT"])).ToArray());
                Assert.Equal("运费", rows.Rows[1]["DIGEST"]);
                Assert.Equal(2, detail.RowCount);
                Assert.Contains("130", Total(form));

                // Exported: the detail grid as an .xls file.
                string export = Path.Combine(dir, "export.xls");
                UiDriver.Click(form, "导出", Answer(export));
                FpSpread read = new FpSpread();
                read.OpenExcel(export, FarPoint.Excel.ExcelOpenFlags.DataAndFormulasOnly);
                // Row 1 of the exported sheet is the added row, so its digest column holds 运费.
                Assert.Equal("运费", read.Sheets[0].Cells[1, 1].Text);

                // Deleted all for the line; another line's payment under the same CCID stays.
                SFTargetPayInfoDAL dal = new SFTargetPayInfoDAL();
                // A fresh line number from S_SFOUTGO with the same CCID shows that delete-all goes
                // by outgo line, not by CCID; that payment is removed again at the end.
                int otherLine = dal.GetSNO("S_SFOUTGO");
                int otherItem = dal.Insert(otherLine, ccid, 5m, "其它", "", "", "", "", "", "2026-11-02", 1, "2026-11-02");
                // The confirmation is answered Yes.
                UiDriver.Click(form, "全部删除", f => DialogResult.Yes);
                Assert.Equal(0, Count("SELECT COUNT(*) FROM T_SFREALPAYCRED WHERE OUTGOID = ?", outgoId));
                Assert.Equal(0, detail.RowCount);
                Assert.Equal(1, Count("SELECT COUNT(*) FROM T_SFREALPAYCRED WHERE ITEMID = ?", otherItem));
                dal.Delete(otherItem, ccid);

                // All: every line again.
                Named<RadioButton>(form, "optQB").Checked = true;
                UiDriver.Click(form, "查询");
                // The All option brings back every line and the sum row.
                Assert.Equal(lines + 1, main.RowCount);
            }
            finally
            {
                // Closes the form even after a failed assertion; OK is passed to UiDriver.Run for
                // the close.
                UiDriver.Run(() => form.Close(), DialogResult.OK);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ImportOfABadlyNamedSheetAndAFailingSaveLeaveNoRows()
        {
            PayInfoForm form = Assert.IsType<PayInfoForm>(UiDriver.Open("PAYINFO"));
            string dir = Path.Combine(Path.GetTempPath(), "payinfo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Both halves of the test compare against this count of all payment rows.
                int before = Count("SELECT COUNT(*) FROM T_SFREALPAYCRED");

                // A sheet whose name doesn't parse as outgoid-ccid-billno: refused, nothing imported.
                FpSpread bad = new FpSpread();
                bad.Sheets.Count = 1;
                // This sheet name lacks the outgoid-ccid-billno pattern.
                bad.Sheets[0].SheetName = "付款明细";
                bad.Sheets[0].RowCount = 1;
                bad.Sheets[0].ColumnCount = 8;
                bad.Sheets[0].Cells[0, 0].Text = "10";
                string file = Path.Combine(dir, "bad.xls");
                bad.SaveExcel(file, FarPoint.Excel.ExcelSaveFlags.DataOnly);
                // Clearing the answered messages means the check below sees only those raised by
                // this import.
                UiDriver.Answered.Clear();
                UiDriver.Click(form, "导入", Answer(file));
                Assert.Contains(UiDriver.Answered, a => a.Contains("工作表 付款明细 的名称格式错误"));
                Assert.Equal(before, Count("SELECT COUNT(*) FROM T_SFREALPAYCRED"));

                // A save that fails after its first insert: rolled back, the new row keeps no id.
                Named<RadioButton>(form, "optQB").Checked = true;
                UiDriver.Click(form, "查询");
                SheetView detail = Named<FpSpread>(form, "fpDetailVoucher").ActiveSheet;
                UiDriver.Click(form, "加行");
                UiDriver.Click(form, "加行");
                detail.Cells[0, 0].Text = "10";
                detail.Cells[1, 0].Text = "20";
                // Column 10 holds the row's id, so text that is no number makes the second row's
                // update fail after the first row's insert.
                detail.Cells[1, 10].Text = "x";   // an id that is no number: its update fails
                Assert.ThrowsAny<Exception>(() => UiDriver.Click(form, "保存"));
                // An unchanged count means the first row's insert was rolled back with the rest.
                Assert.Equal(before, Count("SELECT COUNT(*) FROM T_SFREALPAYCRED"));
                // The first row's id cell stays empty, so no id from the rolled-back insert was
                // written back to the grid.
                Assert.Equal("", detail.Cells[0, 10].Text);
            }
            finally
            {
                UiDriver.Run(() => form.Close(), DialogResult.OK);
                Directory.Delete(dir, true);
            }
        }
    }
}
