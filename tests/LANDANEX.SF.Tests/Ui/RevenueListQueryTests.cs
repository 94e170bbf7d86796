using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.SF.UI.QRY;
using Raltetec.Tools.DAC;
using Xunit;

namespace LANDANEX.SF.Tests.Ui
{
    /// <summary>The revenue bills' list query (menu REVLIST) as the start opens it.</summary>
    public class RevenueListQueryTests
    {
        /// <summary>The numbers of the bills in the grid (the sum row left out), sorted.</summary>
        private static List<string> GridBillNos(QryForm form, FpSpread grid)
        {
            int col = form.CurrFpStyle.GetFieldVColNo(1, "BILLNO");
            List<string> nos = new List<string>();
            for (int i = 0; i < grid.ActiveSheet.RowCount; i++)
            {
                if (!form.CurrFpStyle.IsSumRow(grid, i))
                    nos.Add(grid.ActiveSheet.Cells[i, col].Text);
            }
            nos.Sort(StringComparer.Ordinal);
            return nos;
        }

        /// <summary>The numbers of the revenue bills the seeded user may see through REVLIST (accounts 1 and 2), on that date when one is given.</summary>
        private static List<string> VisibleBillNos(string date)
        {
            DACParameters values = new DACParameters();
            string sql = "SELECT BILLNO FROM T_SFREVENUE WHERE SFACCOUNT IN (1, 2)";
            if (date != null)
            {
                sql += " AND BUSSIDATE = ?";
                values.Add(new OracleParameter("?", OracleDbType.VarChar) { Value = date });
            }
            List<string> nos = DBAccess.ExecuteDataTable(CommandType.Text, sql, values, "").Rows.Cast<DataRow>()
                .Select(r => Convert.ToString(r["BILLNO"])).ToList();
            nos.Sort(StringComparer.Ordinal);
            return nos;
        }

        [Fact]
        public void QueryShowsTheBillsTheUserMaySeeByTheFilterAndSavesThemAsExcel()
        {
            QryForm form = Assert.IsType<QryForm>(UiDriver.Open("REVLIST"));
            try
            {
                Assert.Equal("专户收入单-专户收入单查询", form.Text);
                FpSpread grid = UiDriver.Find<FpSpread>(form).Single();

                // An empty filter: every bill of the voucher the data rights let through, the seeded ones among them.
                UiDriver.Click(form, "查询");
                List<string> all = GridBillNos(form, grid);
                Assert.Equal(VisibleBillNos(null), all);
                Assert.Subset(new HashSet<string>(all), new HashSet<string> { "市收2026100001号", "市收2026110001号", "县收2026110001号" });
                Assert.True(form.CurrFpStyle.IsSumRow(grid, grid.ActiveSheet.RowCount - 1));
                int account = form.CurrFpStyle.GetFieldVColNo(1, "SFACCOUNT");
                Assert.Contains("[01]市级财政专户", Enumerable.Range(0, grid.ActiveSheet.RowCount).Select(i => grid.ActiveSheet.Cells[i, account].Text));

                // The business date in the filter panel narrows the list.
                DateTimePicker date = UiDriver.Find<DateTimePicker>(form.tlpQuery).Single();
                date.Value = new DateTime(2026, 11, 3);
                date.Checked = true;
                UiDriver.Click(form, "查询");
                Assert.Equal(VisibleBillNos("2026-11-03"), GridBillNos(form, grid));
                Assert.Contains("县收2026110001号", GridBillNos(form, grid));
                Assert.DoesNotContain("市收2026100001号", GridBillNos(form, grid));

                // SaveExcel writes the grid to the .xls file chosen in the save dialog.
                string file = Path.Combine(Path.GetTempPath(), "revqry-" + Guid.NewGuid().ToString("N") + ".xls");
                UiDriver.Click(form, "SaveExcel", dialog => UiDriver.AnswerFileDialog(dialog, file));
                Assert.True(File.Exists(file));
                FpSpread read = new FpSpread();
                read.OpenExcel(file);
                string[] cells = Enumerable.Range(0, read.ActiveSheet.RowCount)
                    .SelectMany(r => Enumerable.Range(0, read.ActiveSheet.ColumnCount).Select(c => read.ActiveSheet.Cells[r, c].Text)).ToArray();
                Assert.Contains("县收2026110001号", cells);
                File.Delete(file);

                // 帮助 says where the help file is missing; 关闭 closes the screen.
                UiDriver.Click(form, "帮助");
                Assert.Contains("帮助文件", UiDriver.Answered.Last());
                UiDriver.Click(form, "关闭");
                Assert.True(form.IsDisposed || !form.Visible);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
