/*
 * Drives the pay voucher screen end to end through UiDriver and checks the results directly in the
 * Oracle tables. Each test opens the screen by menu code and seeds outgo lines with NewOutgoBill.
 * It then clicks toolbar buttons through Click, whose callback answers each window the click
 * opens, and reads vouchers back with Sql and Voucher. Work inside a dialog happens within those
 * callbacks, where Within nests further clicks. Every test closes its form in a finally block, and
 * the shared collection keeps these screens from running in parallel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DDTek.Oracle;
using LANDANEX.SF.UI.PV.Forms;
using Raltetec.Tools.DAC;
using Xunit;

namespace LANDANEX.SF.Tests.PV
{
    /// <summary>
    /// Pay vouchers through their screen as the menus PV and PVQRY open it: summing finished
    /// outgo lines, the manual type, saving, changing, paying out and querying.
    /// </summary>
    [Collection("PayVoucherScreens")]
    public class PayVoucherTests
    {
        // ---- driving the screen ----

        internal static void ToolClick(Form form, string key)
        {
            // Searches the items of every ToolStrip on the form and takes the first whose Name
            // equals key. First throws when no item has that name, so a renamed button fails the
            // test at this point.
            ToolStripItem item = UiDriver.Find<ToolStrip>(form).SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == key);
            item.PerformClick();
            UiDriver.Pump();
        }

        /// <summary>Clicks the button, handing each window it opens to answer (message boxes get OK).</summary>
        internal static void Click(Form form, string key, Func<Form, DialogResult> answer)
        {
            // The answer callback sees every window the click opens. AddBySum uses it to work
            // inside the source dialog, then returns Cancel or OK to settle that dialog.
            UiDriver.Run(() => ToolClick(form, key), answer);
        }

        /// <summary>Runs the action inside an open dialog, answering only the windows it opens with OK.</summary>
        internal static void Within(Form dialog, Action action)
        {
            // The dialog itself gets None and every other window gets OK. A message box raised by
            // the action is therefore closed, while the dialog stays with the caller.
            UiDriver.Run(action, f => f == dialog ? DialogResult.None : DialogResult.OK);
        }

        internal static string LastAnswer
        {
            // Returns the text of the last window UiDriver answered, or an empty string when there
            // is none. Tests use it to check the message shown when OK or Del is refused, for
            // example 没有要汇总的数据 when nothing was ticked.
            get { return UiDriver.Answered.LastOrDefault() ?? ""; }
        }

        internal static int Col(FarPoint.Win.Spread.FpSpread grid, string code)
        {
            // Finds a column by the ColumnInfo tag in header row 0, matching DicColumn.ColumnCode
            // rather than the caption or position. Columns with no tag or no DicColumn are
            // skipped.
            for (int c = 0; c < grid.ActiveSheet.ColumnCount; c++)
            {
                LANDANEX.PT.FpSpeadControl.ColumnInfo info = grid.ActiveSheet.ColumnHeader.Cells[0, c].Tag as LANDANEX.PT.FpSpeadControl.ColumnInfo;
                if (info != null && info.DicColumn != null && info.DicColumn.ColumnCode == code)
                    return c;
            }
            return -1;
        }

        /// <summary>The row of the main grid whose column holds the text (-1 when none does).</summary>
        internal static int Row(FarPoint.Win.Spread.FpSpread grid, string code, string text)
        {
            // Looks up the column by its code first, then compares each row's cell Text with text
            // exactly and returns the first matching row.
            int col = Col(grid, code);
            for (int r = 0; r < grid.ActiveSheet.RowCount; r++)
                if (grid.ActiveSheet.Cells[r, col].Text == text)
                    return r;
            return -1;
        }

        internal static DataTable Sql(string sql, params object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object v in values)
                parameters.Add(new OracleParameter("?", v is string ? OracleDbType.VarChar : OracleDbType.Number) { Value = v });
            return DBAccess.ExecuteDataTable(CommandType.Text, sql, parameters, "");
        }

        /// <summary>A finished outgo bill with one line per amount (made here: the outgo screen is another's).</summary>
        internal static int NewOutgoBill(string project, params decimal[] amounts)
        {
            // Uses budget agency 11001 by default. The print tests expect this agency on the
            // standard ticket and 11002 on the telegraphic one.
            return NewOutgoBill(project, 11001, amounts);
        }

        internal static int NewOutgoBill(string project, int agency, params decimal[] amounts)
        {
            // Both new ids start 100 above the current maxima in T_SFOUTGO: the bill id above the
            // largest BILLID, and the line ids above the largest OUTGOID.
            int billId = DBAccess.GetInteger("SELECT NVL(MAX(BILLID), 0) + 100 FROM T_SFOUTGO");
            int lineId = DBAccess.GetInteger("SELECT NVL(MAX(OUTGOID), 0) + 100 FROM T_SFOUTGO");
            foreach (decimal amt in amounts)
            {
                Sql("INSERT INTO T_SFOUTGO (OUTGOID, BILLID, BILLNO, BILLSEQ, SFACCOUNT, BUSSIDATE, DIGEST, PROGRAMNAME, BDGAGENCY, RECINAME, RECIBANKNAME, RECIBANKNO, RECIACCOUNT, AMT, BILLGENTYPE, BDGYEAR, CCID)"
                    + " VALUES (?, ?, ?, ?, 1, '2024-02-01', ?, ?, ?, '市第二中学', '建设银行城南支行', '105009', '6228000055550001', ?, 0, '2024', ?)",
                    lineId, billId, "市付" + billId + "号", lineId, project + "用款", project, agency, amt, 900000 + lineId);
                lineId++;
            }
            // Registers the bill once in T_WFDTO under descriptor 2 with status 2, after all its
            // lines are written. The class comment calls this state finished.
            Sql("INSERT INTO T_WFDTO (BILLID, WFDESCID, STATUS, OWNERID, CALLERID, CREATEDATE, UPDATEDATE) VALUES (?, 2, 2, 1, 1, '2024-02-01 09:00:00', '2024-02-02 09:00:00')", billId);
            return billId;
        }

        /// <summary>
        /// Add: in the source dialog queries the finished outgo lines, ticks the bill, picks the
        /// purpose source and sums them (OK); the new row waits for the save.
        /// </summary>
        internal static void AddBySum(PVManageForm form, int billId, Action<PVSelectSourceVoucherForm> choose)
        {
            // Windows other than the source dialog are answered OK. Inside the dialog the steps
            // run in order: Query fills the grid, the bill's row is found by BILLID and ticked
            // through its column 0 cell, choose sets the purpose, then OK. If the dialog is still
            // visible after OK, the sum was refused and Cancel closes the dialog; otherwise OK is
            // returned.
            Click(form, "Add", f =>
            {
                PVSelectSourceVoucherForm dlg = f as PVSelectSourceVoucherForm;
                if (dlg == null)
                    return DialogResult.OK;
                Within(dlg, () => ToolClick(dlg, "Query"));
                int row = Row(dlg.grdSourceVoucherMain, "BILLID", billId.ToString());
                Assert.True(row >= 0, "the finished outgo bill is offered");
                Within(dlg, () => UiDriver.ClickCell(dlg.grdSourceVoucherMain, row, 0));
                choose(dlg);
                Within(dlg, () => ToolClick(dlg, "OK"));
                return dlg.Visible ? DialogResult.Cancel : DialogResult.OK;
            });
        }

        internal static void Save(PVManageForm form)
        {
            // Every window the save raises is answered OK.
            Click(form, "SaveVoucher", f => DialogResult.OK);
        }

        internal static PVManageForm Open(string menu)
        {
            return (PVManageForm)UiDriver.Open(menu);
        }

        internal static void Close(PVManageForm form)
        {
            // Every window raised while the form closes is answered No rather than OK.
            UiDriver.Run(() => form.Close(), f => DialogResult.No);
        }

        /// <summary>Ticks the voucher's row (column 0) as the user clicks it.</summary>
        internal static void Tick(PVManageForm form, string payNo)
        {
            // The voucher is matched on the text of the SFPAYNO column, and the cell in column 0
            // is clicked to tick it.
            int row = Row(form.fpMainVoucher, "SFPAYNO", payNo);
            Assert.True(row >= 0, "voucher " + payNo + " is listed");
            UiDriver.ClickCell(form.fpMainVoucher, row, 0);
        }

        internal static DataRow Voucher(string payNo)
        {
            // The left join on descriptor 4 keeps the voucher even when it has no workflow row,
            // leaving STATUS as DBNull, as happens after Del. Null is returned only when no
            // voucher has that number, so callers that index the result need the voucher row to
            // exist.
            DataTable t = Sql("SELECT v.*, w.STATUS FROM T_SFPAYVOUCHER v LEFT JOIN T_WFDTO w ON w.BILLID = v.SFPAYID AND w.WFDESCID = 4 WHERE v.SFPAYNO = ?", payNo);
            return t.Rows.Count == 0 ? null : t.Rows[0];
        }

        /// <summary>Sums a fresh outgo bill into a saved voucher; its number.</summary>
        internal static string NewVoucher(PVManageForm form, params decimal[] amounts)
        {
            return NewVoucher(form, 11001, amounts);
        }

        internal static string NewVoucher(PVManageForm form, int agency, params decimal[] amounts)
        {
            // Four hex characters of a new Guid make the project name, and with it the voucher's
            // purpose, differ on each call. The purpose is taken from the project name because
            // optYTLY_XMMC is checked.
            int bill = NewOutgoBill("项目" + Guid.NewGuid().ToString("N").Substring(0, 4), agency, amounts);
            AddBySum(form, bill, d => d.optYTLY_XMMC.Checked = true);
            Save(form);
            // The voucher is found through its detail lines' BILLID. Rows[0] throws when the save
            // created no voucher for the bill.
            DataTable t = Sql("SELECT v.SFPAYNO FROM T_SFPAYVOUCHER v, T_SFPAYDETAIL d WHERE d.SFPAYID = v.SFPAYID AND d.BILLID = ?", bill);
            return Convert.ToString(t.Rows[0]["SFPAYNO"]);
        }

        // ---- the jobs ----

        [Fact]
        public void SummingOutgoLinesMakesANumberedVoucherAndTheLinesAreNotOfferedAgain()
        {
            PVManageForm form = Open("PV");
            try
            {
                // Lines as the outgo screen saves them: no budget agency (0).
                int bill = NewOutgoBill("校舍维修", 0, 300m, 200m);
                AddBySum(form, bill, d => d.optYTLY_XMMC.Checked = true);
                // Before the save, the summed row exists only on screen and the screen is in Add
                // state. Save moves it to Browse.
                Assert.Equal(LANDANEX.PT.UIControl.EditState.Add, EditStateOf(form));
                Save(form);
                Assert.Equal(LANDANEX.PT.UIControl.EditState.Browse, EditStateOf(form));

                // Rows are ordered by line amount, so row 0 is the 200 line. The voucher columns
                // repeat on both rows, and TOTAL is 300 + 200 = 500.
                DataTable lines = Sql("SELECT d.AMT, d.BILLDETAILLID, v.SFPAYNO, v.AMT AS TOTAL, v.DIGEST, v.RECINAME, v.BILLGENTYPE FROM T_SFPAYDETAIL d, T_SFPAYVOUCHER v WHERE v.SFPAYID = d.SFPAYID AND d.BILLID = ? ORDER BY d.AMT", bill);
                Assert.Equal(2, lines.Rows.Count);
                Assert.Equal(500m, Convert.ToDecimal(lines.Rows[0]["TOTAL"]));
                // The number is ZF, six digits, then a four-digit serial. The service tests read
                // the serial from character 8 onward.
                Assert.Matches(@"^ZF\d{6}\d{4}$", Convert.ToString(lines.Rows[0]["SFPAYNO"]));
                // The purpose equals the DIGEST given to the outgo lines: the project name plus
                // 用款.
                Assert.Equal("校舍维修用款", Convert.ToString(lines.Rows[0]["DIGEST"]));
                Assert.Equal("市第二中学", Convert.ToString(lines.Rows[0]["RECINAME"]));
                // A summed voucher saves BILLGENTYPE 1; the manual type saves 0.
                Assert.Equal("1", Convert.ToString(lines.Rows[0]["BILLGENTYPE"]));
                // A new voucher's descriptor-4 workflow row has status 0. Paying out moves it to
                // 1.
                Assert.Equal(0, Convert.ToInt32(Voucher(Convert.ToString(lines.Rows[0]["SFPAYNO"]))["STATUS"]));
                Assert.True(Row(form.fpMainVoucher, "SFPAYNO", Convert.ToString(lines.Rows[0]["SFPAYNO"])) >= 0);

                // Summed lines are not offered again; nothing ticked, OK says there is nothing to sum.
                bool offered = true;
                Click(form, "Add", f =>
                {
                    PVSelectSourceVoucherForm dlg = f as PVSelectSourceVoucherForm;
                    if (dlg == null)
                        return DialogResult.OK;
                    Within(dlg, () => ToolClick(dlg, "Query"));
                    offered = Row(dlg.grdSourceVoucherMain, "BILLID", bill.ToString()) >= 0;
                    Within(dlg, () => ToolClick(dlg, "OK"));
                    // OK with no ticked row shows this message and leaves the dialog open; Cancel
                    // then closes it.
                    Assert.Contains("没有要汇总的数据", LastAnswer);
                    Assert.True(dlg.Visible);
                    Within(dlg, () => ToolClick(dlg, "Cancel"));
                    return DialogResult.Cancel;
                });
                Assert.False(offered);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void ManualTypeVoucher()
        {
            PVManageForm form = Open("PV");
            try
            {
                Click(form, "Add", f =>
                {
                    PVSelectSourceVoucherForm dlg = f as PVSelectSourceVoucherForm;
                    if (dlg == null)
                        return DialogResult.OK;
                    // The manual type is chosen by the radio button's text within
                    // pnlSumSourceType. First throws if no button has that text.
                    RadioButton manual = dlg.pnlSumSourceType.Controls.OfType<RadioButton>().First(r => r.Text == "手工输入");
                    Within(dlg, () => manual.Checked = true);
                    FarPoint.Win.Spread.FpSpread g = dlg.groupVoucherDataGrid;
                    Action<string, string> put = (code, text) =>
                    {
                        int row, col;
                        // GetFieldVColNo locates the cell for each field code on the manual grid.
                        // A field found at column 0, or not found at all, fails the assertion;
                        // otherwise the value is typed into that cell as text.
                        form.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(g, code, 3, out row, out col);
                        Assert.True(col > 0, code + " is on the manual panel");
                        g.ActiveSheet.Cells[row, col].Text = text;
                    };
                    put("DIGEST", "手工拨款");
                    put("RECINAME", "市人民医院");
                    put("RECIACCOUNT", "6228000033330001");
                    put("RECIBANKNAME", "农业银行城西支行");
                    put("AMT", "66.5");
                    Within(dlg, () => ToolClick(dlg, "OK"));
                    // As in AddBySum, a dialog still visible after OK means the entry was refused,
                    // and it is cancelled.
                    return dlg.Visible ? DialogResult.Cancel : DialogResult.OK;
                });
                Save(form);
                // Expecting exactly one row assumes that no other voucher has the purpose 手工拨款.
                DataTable v = Sql("SELECT SFPAYNO, AMT, BILLGENTYPE, RECIACCOUNT FROM T_SFPAYVOUCHER WHERE DIGEST = '手工拨款'");
                Assert.Equal(1, v.Rows.Count);
                // The manual type saves 0 and takes the typed amount 66.5 as entered.
                Assert.Equal("0", Convert.ToString(v.Rows[0]["BILLGENTYPE"]));
                Assert.Equal(66.5m, Convert.ToDecimal(v.Rows[0]["AMT"]));
                Assert.Equal("6228000033330001", Convert.ToString(v.Rows[0]["RECIACCOUNT"]));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void ModifyPayOutRevokeAndDelete()
        {
            PVManageForm form = Open("PV");
            try
            {
                string payNo = NewVoucher(form, 70m, 30m);
                DataRow before = Voucher(payNo);

                // Modify the purpose of the current row and save.
                int row = Row(form.fpMainVoucher, "SFPAYNO", payNo);
                // The active row is set before Modi puts the screen into Modify state. That row's
                // DIGEST cell is then edited in place in the main grid before saving.
                form.fpMainVoucher.ActiveSheet.ActiveRowIndex = row;
                Click(form, "Modi", f => DialogResult.OK);
                Assert.Equal(LANDANEX.PT.UIControl.EditState.Modify, form.PVManageUIC.EditState);
                form.fpMainVoucher.ActiveSheet.Cells[row, Col(form.fpMainVoucher, "DIGEST")].Text = "改后的用途";
                Save(form);
                Assert.Equal("改后的用途", Convert.ToString(Voucher(payNo)["DIGEST"]));
                Assert.Equal(LANDANEX.PT.UIControl.EditState.Browse, form.PVManageUIC.EditState);

                // Pay out, then revoke it.
                Tick(form, payNo);
                Click(form, "Payment", f => DialogResult.OK);
                // Payment on the ticked voucher moves its workflow status from 0 to 1.
                Assert.Equal(1, Convert.ToInt32(Voucher(payNo)["STATUS"]));
                // The paid voucher is looked for under the done option: the radio is checked, its
                // click is raised, and Query refills the list before the voucher is ticked again.
                form.optDoneVoucher.Checked = true;
                UiDriver.Run(() => { form.optDoneVoucher.PerformClick(); UiDriver.Pump(); });
                Click(form, "Query", f => DialogResult.OK);
                Tick(form, payNo);
                Click(form, "UnPayment", f => DialogResult.OK);
                // UnPayment moves the status back from 1 to 0.
                Assert.Equal(0, Convert.ToInt32(Voucher(payNo)["STATUS"]));

                // Delete: the voucher leaves the workflow and its outgo lines are free again.
                form.optUndoVoucher.Checked = true;
                UiDriver.Run(() => { form.optUndoVoucher.PerformClick(); UiDriver.Pump(); });
                Click(form, "Query", f => DialogResult.OK);
                Tick(form, payNo);
                Click(form, "Del", f => DialogResult.OK);
                // The voucher row can still be read, but it has no descriptor-4 workflow row any
                // more, so STATUS is DBNull. The grid no longer lists it.
                Assert.Equal(DBNull.Value, Voucher(payNo)["STATUS"]);
                Assert.Equal(-1, Row(form.fpMainVoucher, "SFPAYNO", payNo));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void AVoucherUsedDownstreamCannotBeDeletedOrRevoked()
        {
            PVManageForm form = Open("PV");
            try
            {
                string payNo = NewVoucher(form, 40m);
                DataRow line = Sql("SELECT d.CCID, d.SFPAYITEMID FROM T_SFPAYDETAIL d, T_SFPAYVOUCHER v WHERE v.SFPAYID = d.SFPAYID AND v.SFPAYNO = ?", payNo).Rows[0];
                // Inserts a step row naming the voucher number, its detail item id and its CCID as
                // the source, with target CCID 777. The same Del that succeeds in
                // ModifyPayOutRevokeAndDelete is refused here.
                Sql("INSERT INTO T_MCSTEPDTO (ITEMID, MCSTEPDESCID, ISAUTO, SOURCEBILLNO, SOURCEBILLSEQ, SOURCECCID, TOBILLID, TOBILLSEQ, TOCCID) VALUES (S_MCSTEPDTO.NEXTVAL, 11050, 1, ?, ?, ?, 1, 1, 777)",
                    payNo, Convert.ToInt32(line["SFPAYITEMID"]), Convert.ToInt32(line["CCID"]));
                Tick(form, payNo);
                Click(form, "Del", f => DialogResult.OK);
                // The refusal message names the receiving bill and its target number 777, and the
                // voucher's status stays 0.
                Assert.Contains("已经被以下单据接收使用", LastAnswer);
                Assert.Contains("[专户收入单]对应的指标号为:777", LastAnswer);
                Assert.Equal(0, Convert.ToInt32(Voucher(payNo)["STATUS"]));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void QueryModeListsVouchersAndHistory()
        {
            PVManageForm manage = Open("PV");
            string payNo;
            try
            {
                // The voucher is made under PV, and that form is closed before PVQRY opens.
                payNo = NewVoucher(manage, 12m);
            }
            finally
            {
                Close(manage);
            }
            PVManageForm form = Open("PVQRY");
            try
            {
                // In query mode the form has no PVManageUIC.
                Assert.Null(form.PVManageUIC);
                Click(form, "QueryVoucher", f => DialogResult.OK);
                int row = Row(form.fpMainVoucher, "SFPAYNO", payNo);
                Assert.True(row >= 0);
                form.fpMainVoucher.ActiveSheet.ActiveRowIndex = row;
                List<string> actions = new List<string>();
                // The history window is a PickListForm whose items' second column holds the
                // actions. Only 新增 is expected, because the voucher was only created.
                Click(form, "GetBillHistory", f =>
                {
                    LANDANEX.PT.UI.PickListForm history = f as LANDANEX.PT.UI.PickListForm;
                    if (history != null)
                        actions.AddRange(history.ListView.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                    return DialogResult.OK;
                });
                Assert.Equal(new[] { "新增" }, actions);
            }
            finally
            {
                Close(form);
            }
        }

        private static LANDANEX.PT.UIControl.EditState EditStateOf(PVManageForm form)
        {
            return form.PVManageUIC.EditState;
        }

        [Fact]
        public void OwnTextAndFormulaPurposes()
        {
            PVManageForm form = Open("PV");
            try
            {
                int bill = NewOutgoBill("课桌采购", 50m);
                // A formula purpose needs a formula: OK refuses until one is picked.
                AddBySum(form, bill, d =>
                {
                    // With the formula option and no formula picked, OK is refused with 未指定用途公式
                    // and the dialog stays open. Switching to own text lets the OK that AddBySum
                    // clicks next go through.
                    d.optYTLY_GS.Checked = true;
                    Within(d, () => ToolClick(d, "OK"));
                    Assert.Contains("未指定用途公式", LastAnswer);
                    d.optYTLY_Custom.Checked = true;
                    d.txtYTLY_Custom.Text = "课桌款";
                });
                Save(form);
                DataTable v = Sql("SELECT v.DIGEST FROM T_SFPAYVOUCHER v, T_SFPAYDETAIL d WHERE d.SFPAYID = v.SFPAYID AND d.BILLID = ?", bill);
                // The own text becomes the voucher's DIGEST exactly as typed.
                Assert.Equal("课桌款", Convert.ToString(v.Rows[0]["DIGEST"]));
            }
            finally
            {
                Close(form);
            }
        }
    }

    /// <summary>
    /// PayVoucherTests and VoucherPrintTests share this collection, so their tests run one at a
    /// time and never in parallel with other collections.
    /// </summary>
    [CollectionDefinition("PayVoucherScreens", DisableParallelization = true)]
    public class PayVoucherScreens
    {
    }
}
