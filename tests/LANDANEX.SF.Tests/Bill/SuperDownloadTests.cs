/*
 * Tests the download of the superior's vouchers into revenue lines against a real server process
 * started for them. SuperHost, a shared class fixture, finds a free loopback port, starts
 * VerificationHost.exe on it (through mono when running on Mono) with a connection to database
 * sf_super, and waits until the port accepts connections. It then swaps the SUPER port in
 * T_BCLOCALADDRESS and puts the old port back when it is disposed. The tests open REV, click 上级补助,
 * work the download window through a callback, and check what lands in the grid and in
 * T_SFREVENUE.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using LANDANEX.DC;
using LANDANEX.SF.UI.BILL;
using MySqlConnector;
using Raltetec.Tools.DAC;
using Xunit;

namespace LANDANEX.SF.Tests.Bill
{
    /// <summary>
    /// The superior's remoting server (stubs/Verification/Host) run as its own process on a port of
    /// its own for these tests, answering from database sf_super; the address the module reads
    /// (T_BCLOCALADDRESS) points at it meanwhile.
    /// </summary>
    public sealed class SuperHost : IDisposable
    {
        /// <summary>
        /// The host process, which Dispose kills if it is still running.
        /// </summary>
        private readonly Process process;
        /// <summary>
        /// The port that was stored before the swap, which Dispose writes back.
        /// </summary>
        private readonly int seededPort;

        public SuperHost()
        {
            // Binding to port 0 makes the system choose a free port, which is then released so the
            // host can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VerificationHost.exe");
            // The Mono.Runtime type exists only under Mono. There the exe, quoted for paths with
            // spaces, is passed to mono, and the port is the last argument either way.
            bool mono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // The host gets the tests' own connection string with only the database changed to
            // sf_super.
            start.EnvironmentVariables["SF_SUPER_DB"] = new MySqlConnectionStringBuilder(DBAccess.ConnectionString) { Database = "sf_super" }.ConnectionString;
            process = Process.Start(start);
            // A connection is tried every 200 ms. After 102 failures, about 20 seconds, or as soon
            // as the process has exited, startup is reported as failed.
            for (int i = 0; ; i++)
            {
                try
                {
                    // A connection that succeeds shows the host is listening, and it is closed at
                    // once.
                    using (new TcpClient("127.0.0.1", port))
                        break;
                }
                catch (SocketException)
                {
                    if (i > 100 || process.HasExited)
                        throw new InvalidOperationException("The superior's host did not start.");
                    System.Threading.Thread.Sleep(200);
                }
            }
            // The stored port is read before the swap so that Dispose can restore it.
            seededPort = Convert.ToInt32(DBAccess.GetScalar("SELECT PORT FROM T_BCLOCALADDRESS WHERE ADDRESSTYPE = 'SUPER'", null));
            SetPort(port);
        }

        private static void SetPort(int port)
        {
            DACParameters values = new DACParameters();
            values.Add(new OracleParameter("?", OracleDbType.Number) { Value = port });
            // The port is passed as a positional ? parameter.
            DBAccess.ExecuteNonQuery(CommandType.Text, "UPDATE T_BCLOCALADDRESS SET PORT = ? WHERE ADDRESSTYPE = 'SUPER'", values, false);
        }

        public void Dispose()
        {
            // The stored port is restored before the host is stopped.
            SetPort(seededPort);
            if (!process.HasExited)
                process.Kill();
            process.Dispose();
        }
    }

    /// <summary>
    /// 上级补助 on the revenue entry screen (REV) opens BillRevenueDownLoadForm, which asks the
    /// superior's server for its vouchers; the ticked ones become new revenue lines.
    /// </summary>
    public class SuperDownloadTests : IClassFixture<SuperHost>, IDisposable
    {
        private readonly List<Form> opened = new List<Form>();

        public void Dispose()
        {
            foreach (Form form in opened)
            {
                UiDriver.Run(() => form.Close());
                form.Dispose();
            }
        }

        private BillRevenueForm Open()
        {
            BillRevenueForm form = (BillRevenueForm)UiDriver.Open("REV");
            opened.Add(form);
            return form;
        }

        private static FpSpread Grid(Form form, string name)
        {
            // Single throws when no grid, or more than one, has this name.
            return UiDriver.Find<FpSpread>(form).Single(g => g.Name == name);
        }

        private static DataTable Query(string sql)
        {
            return DBAccess.ExecuteDataTable(CommandType.Text, sql);
        }

        /// <summary>Picks the revenue item type in the query panel as a user does: edit its cell, choose in the list.</summary>
        private static void PickItemType(BillRevenueDownLoadForm dialog, int itemId)
        {
            SheetView panel = Grid(dialog, "groupDataGrid").ActiveSheet;
            // The label 项目类型 sits in row 0, and its value cell is the next column. With the label
            // in column 2, column 3 is edited.
            int col = Enumerable.Range(0, panel.ColumnCount).Single(c => panel.Cells[0, c].Text == "项目类型") + 1;
            panel.SetActiveCell(0, col);
            // Turning on edit mode opens the item list, and the handler selects the item with the
            // given id. Single throws if the id is missing.
            UiDriver.Run(() => { Grid(dialog, "groupDataGrid").EditMode = true; UiDriver.Pump(); }, f =>
            {
                ListBox list = UiDriver.Find<ListBox>(f).Single();
                list.SelectedItem = list.Items.Cast<ElementItem>().Single(i => i.ElementItemID == itemId);
                return DialogResult.OK;
            });
        }

        /// <summary>The bill codes (grid column 2) of the superior's vouchers listed.</summary>
        private static List<string> Vouchers(BillRevenueDownLoadForm dialog)
        {
            SheetView sheet = Grid(dialog, "groupVoucherDataGrid").ActiveSheet;
            // One code per grid row, in the order the rows are listed.
            return Enumerable.Range(0, sheet.RowCount).Select(r => sheet.Cells[r, 2].Text).ToList();
        }

        /// <summary>
        /// Runs 上级补助; the download window is handed to use (and closed with Cancel when use
        /// leaves it open or fails), message boxes are answered OK.
        /// </summary>
        private static void Download(BillRevenueForm form, Action<BillRevenueDownLoadForm> use)
        {
            Exception failed = null;
            UiDriver.Click(form, "ReceiveSuperUI", f =>
            {
                // Dialogs other than the download window, such as message boxes, are answered OK.
                BillRevenueDownLoadForm dialog = f as BillRevenueDownLoadForm;
                if (dialog == null)
                    return DialogResult.OK;
                try
                {
                    // A failure inside the window would otherwise be lost in the dialog handler,
                    // so it is kept and rethrown after the window closes.
                    use(dialog);
                }
                catch (Exception ex)
                {
                    failed = ex;
                }
                return DialogResult.Cancel;
            });
            if (failed != null)
                throw new Exception("In the download window: " + failed.Message + " Answered: " + string.Join(" / ", UiDriver.Answered), failed);
        }

        [Fact]
        public void TheSuperiorsVouchersAreListedAndTheTickedOnesBecomeRevenueLines()
        {
            // The vouchers a run before received are the superior's again.
            DBAccess.ExecuteNonQuery("DELETE FROM T_SFREVENUE WHERE SOURCEBILLCODE LIKE 'SJBZ%'");
            BillRevenueForm form = Open();
            string file = Path.Combine(Path.GetTempPath(), "super-" + Guid.NewGuid().ToString("N") + ".xls");
            Download(form, dialog =>
            {
                // The item type must be picked before Query, because the list is filtered by it.
                PickItemType(dialog, 15001);
                UiDriver.Click(dialog, "Query");
                // Item 04 of this year for area 99010100: the other area, item and year stay out.
                Assert.Equal(new[] { "SJBZ2026001", "SJBZ2026002", "SJBZ2026003" }, Vouchers(dialog));
                SheetView vouchers = Grid(dialog, "groupVoucherDataGrid").ActiveSheet;
                // Column 8 holds the amount, shown with two decimals.
                Assert.Equal("50000.00", vouchers.Cells[0, 8].Text);


                // The save dialog titled 导出为 is given the temporary path, and any other prompt is
                // answered No.
                UiDriver.Click(dialog, "ExportToExcel", f => f.Text == "导出为" ? UiDriver.AnswerFileDialog(f, file) : DialogResult.No);
                Assert.True(File.Exists(file));

                // The first and third vouchers are ticked, and OK turns them into lines.
                vouchers.Cells[0, 0].Value = true;
                vouchers.Cells[2, 0].Value = true;
                UiDriver.Click(dialog, "OK");
            });
            File.Delete(file);

            List<int> rows = Enumerable.Range(0, form.fpMainVoucher.ActiveSheet.RowCount)
                .Where(r => form.fpMainVoucher.ActiveSheet.RowHeader.Cells[r, 0].Text == "*").ToList();
            // The lines are added unsaved, so they carry the "*" mark until SaveBill.
            Assert.Equal(2, rows.Count);
            Func<int, string, string> cell = (r, c) => form.fpMainVoucher.ActiveSheet.Cells[r, form.FpStyleMain.GetFieldVColNo(1, c)].Text;
            Assert.Equal(new[] { "SJBZ2026001", "SJBZ2026003" }, rows.Select(r => cell(r, "SOURCEBILLCODE")));
            UiDriver.Click(form, "SaveBill");

            DataTable saved = Query("SELECT SOURCEBILLCODE, AMT, BILLGENTYPE, SFITEMTYPE FROM T_SFREVENUE WHERE SOURCEBILLCODE LIKE 'SJBZ%' ORDER BY SOURCEBILLCODE");
            Assert.Equal(new[] { "SJBZ2026001", "SJBZ2026003" }, saved.Rows.Cast<DataRow>().Select(r => r["SOURCEBILLCODE"].ToString()));
            // The amounts come from the superior's vouchers: 50000 for the first, 8000 for the
            // third.
            Assert.Equal(new[] { 50000m, 8000m }, saved.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["AMT"])));
            // Made by download (BILLGENTYPE code 2), of the item type picked in the query panel.
            Assert.All(saved.Rows.Cast<DataRow>(), r => Assert.Equal(3, Convert.ToInt32(r["BILLGENTYPE"])));
            Assert.All(saved.Rows.Cast<DataRow>(), r => Assert.Equal(15001, Convert.ToInt32(r["SFITEMTYPE"])));

            // Received vouchers don't show again.
            Download(form, dialog =>
            {
                PickItemType(dialog, 15001);
                UiDriver.Click(dialog, "Query");
                // Only the voucher that was not ticked and saved is listed again.
                Assert.Equal(new[] { "SJBZ2026002" }, Vouchers(dialog));
                UiDriver.Click(dialog, "Cancel");
            });
        }

        [Fact]
        public void WithoutTheSuperiorsAccountOrItsAddressNothingIsListed()
        {
            BillRevenueForm form = Open();

            // Item 05 has an account item the superior doesn't know.
            UiDriver.Answered.Clear();
            // Item type 15002 leads to no superior account, so the list stays empty and a message
            // explains why.
            Download(form, dialog =>
            {
                PickItemType(dialog, 15002);
                UiDriver.Click(dialog, "Query");
                Assert.Empty(Vouchers(dialog));
                UiDriver.Click(dialog, "Cancel");
            });
            Assert.Contains(UiDriver.Answered, t => t.Contains("未找到对应的上级专户id"));

            // No address of the superior's server.
            DataTable address = Query("SELECT SERVERADDRESS, PORT FROM T_BCLOCALADDRESS WHERE ADDRESSTYPE = 'SUPER'");
            DBAccess.ExecuteNonQuery("DELETE FROM T_BCLOCALADDRESS WHERE ADDRESSTYPE = 'SUPER'");
            try
            {
                UiDriver.Answered.Clear();
                Download(form, dialog =>
                {
                    PickItemType(dialog, 15001);
                    UiDriver.Click(dialog, "Query");
                    Assert.Empty(Vouchers(dialog));
                    UiDriver.Click(dialog, "Cancel");
                });
                // Without an address the query fails, and the window shows its error text instead
                // of a list.
                Assert.Contains(UiDriver.Answered, t => t.Contains("查询数据时出现错误"));
            }
            finally
            {
                // The row is inserted again even when the assertions fail, so later tests still
                // find the host. The parameters follow the order of the ? placeholders.
                DACParameters values = new DACParameters();
                values.Add(new OracleParameter("?", OracleDbType.VarChar) { Value = address.Rows[0]["SERVERADDRESS"] });
                values.Add(new OracleParameter("?", OracleDbType.Number) { Value = address.Rows[0]["PORT"] });
                DBAccess.ExecuteNonQuery(CommandType.Text, "INSERT INTO T_BCLOCALADDRESS (ADDRESSTYPE, SERVERADDRESS, PORT) VALUES ('SUPER', ?, ?)", values, false);
            }
        }
    }
}
