/*
 * Seeds revenue, outgo and balance bills that share the Marker value in E09, each with a pending
 * workflow row, then opens the SUMQRY form, queries, and checks the grouped sums of only those
 * marked rows. It then saves the grid to a temporary .xls file and reads it back, and checks the
 * help and close buttons. The marked bills are deleted before the test and again in the finally
 * block, so sums start from and leave no rows of this test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using LANDANEX.SF.UI.QRY;
using Raltetec.Tools.DAC;
using Xunit;

namespace LANDANEX.SF.Tests.Ui
{
    /// <summary>The summary query (menu SUMQRY) as the start opens it.</summary>
    public class SummaryQueryTests
    {
        private const int Marker = 13901;   // the E09 of this test's bills, and the first of their ids

        /// <summary>
        /// Binds the values to the ? placeholders in order; a string binds as VarChar and anything
        /// else, including decimal amounts, binds as Number.
        /// </summary>
        private static void Exec(string sql, params object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
                parameters.Add(new OracleParameter("?", value is string ? OracleDbType.VarChar : OracleDbType.Number) { Value = value });
            DBAccess.ExecuteNonQuery(CommandType.Text, sql, parameters, false);
        }

        /// <summary>A bill of one line in the table, in its workflow, waiting for its check.</summary>
        private static void Bill(string table, string key, int wfDescId, int id, int account, int itemType, string typeColumn, int type, decimal amt)
        {
            // The table, key column and type column are spliced into the SQL text, while the
            // values are bound; id fills the key, BILLID and BILLSEQ alike.
            Exec("INSERT INTO " + table + " (" + key + ", BILLID, BILLSEQ, SFACCOUNT, SFITEMTYPE, " + typeColumn + ", E09, BILLNO, BUSSIDATE, AMT, BILLSTATUS, BDGYEAR)"
                + " VALUES (?, ?, ?, ?, ?, ?, ?, ?, '2026-12-01', ?, 0, '2026')",
                id, id, id, account, itemType, type, Marker, "汇总测试" + id, amt);
            // The workflow row uses the bill's id as BILLID, which is why DeleteBills can clear
            // these rows by id range.
            Exec("INSERT INTO T_WFDTO (BILLID, WFDESCID, STATUS, OWNERID, CALLERID, CREATEDATE, UPDATEDATE) VALUES (?, ?, 0, 1, 1, '2026-12-01 09:00:00', '2026-12-01 09:00:00')",
                id, wfDescId);
        }

        private static void DeleteBills()
        {
            foreach (string table in new[] { "T_SFREVENUE", "T_SFOUTGO", "T_SFBALANCE" })
                Exec("DELETE FROM " + table + " WHERE E09 = ?", Marker);
            // The ids used run from Marker to Marker + 20, inside the deleted range of Marker to
            // Marker + 98.
            Exec("DELETE FROM T_WFDTO WHERE BILLID BETWEEN ? AND ?", Marker, Marker + 98);
        }

        [Fact]
        public void QuerySumsTheBillsByAccountAndItemTypeAndSavesThemAsExcel()
        {
            // Clears marked rows left by a run that stopped before its cleanup, which would
            // otherwise add to the sums.
            DeleteBills();
            // Revenue, outgo and balance bills of accounts 1 and 2 (item types 13001 and 13002, in-types
            // 0101 = 13011 and 0103 = 13013, out-types 0201 = 13021 and 0202 = 13022), and one of
            // account 3, which the user has no right to.
            Bill("T_SFREVENUE", "REVENUEID", 1, Marker,      1, 13001, "SFINTYPE", 13011, 100.00m);
            Bill("T_SFREVENUE", "REVENUEID", 1, Marker + 1,  1, 13001, "SFINTYPE", 13013, 50.25m);
            Bill("T_SFREVENUE", "REVENUEID", 1, Marker + 2,  2, 13001, "SFINTYPE", 13011, 30.00m);
            Bill("T_SFREVENUE", "REVENUEID", 1, Marker + 3,  3, 13001, "SFINTYPE", 13011, 999.00m);
            Bill("T_SFOUTGO",   "OUTGOID",   2, Marker + 10, 1, 13001, "SFOUTTYPE", 13021, 40.00m);
            Bill("T_SFOUTGO",   "OUTGOID",   2, Marker + 11, 2, 13002, "SFOUTTYPE", 13022, 20.00m);
            Bill("T_SFBALANCE", "BALANCEID", 3, Marker + 20, 1, 13001, "SFOUTTYPE", 13021, 5.00m);
            // The 999.00 bill of account 3 must appear in no expected row.
            QrySumForm form = Assert.IsType<QrySumForm>(UiDriver.Open("SUMQRY"));
            try
            {
                Assert.Equal("专户收支汇总-专户收支汇总查询", form.Text);
                FpSpread grid = UiDriver.Find<FpSpread>(form).Single();
                UiDriver.Click(form, "查询");

                // This test's groups: account, item type, then the sums in the grid's order.
                string[] columns = { "SFACCOUNT", "SFITEMTYPE", "INAMT", "IN0101AMT", "IN0103AMT", "OUTAMT", "OUT0201AMT", "OUT0202AMT", "USAMT", "JYAMT" };
                // Column positions come from field names, so the check does not depend on the
                // grid's column order.
                int[] cols = columns.Select(c => form.CurrFpStyle.GetFieldVColNo(1, c)).ToArray();
                int e09 = form.CurrFpStyle.GetFieldVColNo(1, "E09");
                // Keeps only rows whose E09 cell equals Marker, ignoring other data in the tables.
                // Amounts are parsed and reprinted with two decimals in the invariant culture, and
                // rows are sorted ordinally, so formatting and row order cannot fail the
                // comparison.
                List<string> rows = Enumerable.Range(0, grid.ActiveSheet.RowCount)
                    .Where(r => grid.ActiveSheet.Cells[r, e09].Text == Marker.ToString())
                    .Select(r => string.Join(" ", cols.Select((c, i) => i < 2 ? grid.ActiveSheet.Cells[r, c].Text
                        : decimal.Parse(grid.ActiveSheet.Cells[r, c].Text, CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture))))
                    .OrderBy(s => s, StringComparer.Ordinal).ToList();
                // For account 1, item type 13001: in 100.00 + 50.25 = 150.25, out 40.00, the
                // balance bill 5.00 in USAMT, and JYAMT 150.25 − 40.00 − 5.00 = 110.25. For
                // account 2, type 13002: 0 − 20.00 − 0 = −20.00.
                Assert.Equal(new List<string>
                {
                    "[01]市级财政专户 [01]行政事业性收费 150.25 100.00 50.25 40.00 40.00 0.00 5.00 110.25",
                    "[02]县级财政专户 [01]行政事业性收费 30.00 30.00 0.00 0.00 0.00 0.00 0.00 30.00",
                    "[02]县级财政专户 [02]政府性基金 0.00 0.00 0.00 20.00 0.00 20.00 0.00 -20.00",
                }, rows);
                // The last grid row must be the sum row.
                Assert.True(form.CurrFpStyle.IsSumRow(grid, grid.ActiveSheet.RowCount - 1));

                // SaveExcel writes the sums to the .xls file chosen in the save dialog.
                string file = Path.Combine(Path.GetTempPath(), "sumqry-" + Guid.NewGuid().ToString("N") + ".xls");
                UiDriver.Click(form, "SaveExcel", dialog => UiDriver.AnswerFileDialog(dialog, file));
                FpSpread read = new FpSpread();
                read.OpenExcel(file);
                Assert.Contains("[02]政府性基金", Enumerable.Range(0, read.ActiveSheet.RowCount)
                    .SelectMany(r => Enumerable.Range(0, read.ActiveSheet.ColumnCount).Select(c => read.ActiveSheet.Cells[r, c].Text)));
                File.Delete(file);

                // 帮助 says where the help file is missing; 关闭 closes the screen.
                UiDriver.Click(form, "帮助");
                // Answered holds the texts of the modal windows, so its last entry is the box the
                // help click opened.
                Assert.Contains("帮助文件", UiDriver.Answered.Last());
                UiDriver.Click(form, "关闭");
                Assert.True(form.IsDisposed || !form.Visible);
            }
            finally
            {
                form.Dispose();
                // Runs in finally, so the seeded bills are removed even when an assertion fails.
                DeleteBills();
            }
        }
    }
}
