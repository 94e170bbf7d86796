/*
 * Builds a minimal SFSingleVoucherForm subclass in code, grants its menu one workflow button in
 * the database, and checks two things. The toolbar shows exactly that button, and clicking it
 * checks the ticked revenue bill. RevenueScreen creates its grid and toolbar manager in the
 * constructor. It waits for Load to fill the toolbar, build the FpSpreadStyle and attach
 * RevenueCheckUIC, because MenuID and MainBillTypeID are only set by the object initializer after
 * construction. The test logs in, rewrites the grants, makes two workflow bills, loads them into
 * the grid by SQL and then clicks Check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.WFButtonCtrl;
using LANDANEX.SF.BLL;
using LANDANEX.SF.MODEL.SFBill;
using LANDANEX.SF.Tests.Services;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.WF;
using LANDANEX.WF.Model;
using Raltetec.Tools.DAC;
using Xunit;

namespace LANDANEX.SF.Tests.Ui
{
    /// <summary>
    /// The rules a single-voucher screen rests on: its toolbar is filled from the buttons granted to
    /// its menu, and a workflow button runs through its action controller's SFWFActionBaseUIC steps.
    /// The screen here is the smallest one a bill screen makes of SFSingleVoucherForm: a grid on the
    /// revenue voucher, a toolbar, and a controller whose Check steps are the base's Univ* steps.
    /// </summary>
    public class SingleVoucherBaseTests
    {
        /// <summary>
        /// GrantCheck deletes rows with these ids before inserting, so a rerun does not collide
        /// with rows from an earlier run.
        /// </summary>
        private const int MenuId = 7901;     // a menu of this test's own, granted the revenue bills' 审核 (action 14)
        private const int CheckButton = 7901;

        private class RevenueScreen : SFSingleVoucherForm
        {
            internal readonly FpSpread grid = new FpSpread();
            internal readonly UltraToolbarsManager utmMain = new UltraToolbarsManager(null);
            internal FpSpreadStyle Style;

            public RevenueScreen()
            {
                // The grid gets one sheet and fills the detail group box.
                grid.Sheets.AddRange(new SheetView[] { new SheetView() });
                grid.Dock = DockStyle.Fill;
                gbDetailRange.Controls.Add(grid);
                utmMain.DockWithinContainer = this;
                Load += delegate
                {
                    LoadToolBarButtons();
                    // The style is built on Load, after MenuID and MainBillTypeID are set. It also
                    // has to exist before the controller, whose constructor copies form.Style.
                    Style = new FpSpreadStyle(grid, null, null, 1, MainBillTypeID, MenuID);
                    ActionUIC = new RevenueCheckUIC(this);
                };
            }

            protected override UltraToolbarsManager UtmMain
            {
                get { return utmMain; }
            }
        }

        private class RevenueCheckUIC : SFWFActionBaseUIC
        {
            /// <summary>
            /// form.Style must already be built when this runs, which the order inside the Load
            /// handler ensures.
            /// </summary>
            public RevenueCheckUIC(RevenueScreen form) : base(form, form.grid, null)
            {
                CurrFpSpreadStyle = form.Style;
            }

            /// <summary>
            /// The three methods forward to the base's Univ* steps, passing the voucher caption and
            /// the action name. CheckBO ignores its BOInvokeResult and works from the current
            /// style.
            /// </summary>
            public bool PreCheckUI(WFActionDesc actionDesc)
            {
                return UnivPreCheckUI("专户收入单", actionDesc.Name);
            }

            public List<int> CheckBO(BOInvokeResult boInvokeResult)
            {
                return UnivCheckBO(CurrFpSpreadStyle);
            }

            public void CheckUI(WFActionDesc actionDesc)
            {
                UnivCheckUI(actionDesc.Name);
            }
        }

        private static void Execute(string sql, params object[] values)
        {
            // Int values are bound as Number and every other value as VarChar, in argument order.
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
                parameters.Add(new OracleParameter("?", value is int ? OracleDbType.Number : OracleDbType.VarChar) { Value = value });
            DBAccess.ExecuteNonQuery(CommandType.Text, sql, parameters, false);
        }

        private static int Status(int billId)
        {
            DACParameters parameters = new DACParameters();
            parameters.Add(new OracleParameter("?", OracleDbType.Number) { Value = billId });
            return DBAccess.GetInteger("SELECT STATUS FROM T_WFDTO WHERE WFDESCID = 1 AND BILLID = ?", parameters);
        }

        /// <summary>The menu's grants: the 审核 button of the revenue workflow, and the workflow itself.</summary>
        private static void GrantCheck()
        {
            // Old grant rows are deleted first. The button is then inserted before the menu link
            // that names it, and the workflow-menu row is added last.
            Execute("DELETE FROM T_CAMENUBUTTON WHERE MENUID = ?", MenuId);
            Execute("DELETE FROM T_CABUTTON WHERE BUTTONID = ?", CheckButton);
            Execute("DELETE FROM T_WFMENU WHERE MENUID = ?", MenuId);
            Execute("INSERT INTO T_CABUTTON (BUTTONID, BUTTONKEY, CAPTION, IMAGEKEY, ACTIONDESCID) VALUES (?, 'Check', '审核', '', 14)", CheckButton);
            Execute("INSERT INTO T_CAMENUBUTTON (MENUID, ACFUNCTIONID, BUTTONID, ORDERNO) VALUES (?, NULL, ?, 1)", MenuId, CheckButton);
            Execute("INSERT INTO T_WFMENU (MENUID, WFDESCID, ACTIONDESCID) VALUES (?, 1, 14)", MenuId);
        }

        /// <summary>Two new revenue bills of a new account set, entered into the workflow (status 0).</summary>
        private static List<int> NewBills()
        {
            // Both bills go to a newly made account set, separate from the seeded bills.
            int account = Session.NewAccount("审核测试专户");
            List<int> ids = new List<int>();
            foreach (decimal amt in new[] { 10m, 20m })
            {
                string err = "";
                SFRevenueModel bill = new SFRevenueModel { SFACCOUNT = account, AMT = amt, DIGEST = "审核", BILLGENTYPE = 0, BUSSIDATE = "2026-12-01", BDGYEAR = "2026" };
                Assert.True(SFBOFactory.GetSFRevenueService().Create(bill, ref err), err);
                // BILLID is read off the model after Create, and Create's error text becomes the
                // failure message.
                ids.Add(bill.BILLID);
            }
            IWFService wf = WFServiceFactory.GetWFService();
            bool ok;
            string msg;
            // One DoWFAction call enters both bills into workflow 1, leaving them at status 0 as
            // the Status checks below expect.
            wf.DoWFAction(ids, wf.FindWFDescByID(1), 1, 11, out ok, out msg);
            Assert.True(ok, msg);
            return ids;
        }

        [Fact]
        public void TheGrantedButtonsFillTheToolbarAndCheckRunsThroughTheActionController()
        {
            // The session is set up before any grants or service calls.
            Session.Login();
            GrantCheck();
            List<int> bills = NewBills();
            RevenueScreen form = new RevenueScreen { MenuID = MenuId, MainBillTypeID = 101 };
            try
            {
                // Show runs through UiDriver.Run, and Pump lets the Load handler finish before the
                // toolbar is inspected.
                UiDriver.Run(() => { form.Show(); UiDriver.Pump(); });

                // StatusStrip derives from ToolStrip, so it is excluded. The single item shows
                // that only the granted button was loaded.
                ToolStrip toolbar = UiDriver.Find<ToolStrip>(form).Single(s => !(s is StatusStrip));
                ToolStripItem check = toolbar.Items.Cast<ToolStripItem>().Single();
                Assert.Equal("Check", check.Name);
                Assert.Equal("审核", check.Text);

                // Wraps the style's dynamic SQL over the voucher's table with a BILLID filter, so
                // just the two new bills load into the grid.
                string sql = form.Style.DynamicSql(form.ActionUIC.DCService.GetSingleTable(1), 101, "t", " where t.BILLID in (" + string.Join(",", bills) + ")");
                form.ActionUIC.QueryAndShowVoucher(form.grid, SFBOFactory.GetSFBaseBO().FindDataBySQL(sql));
                Assert.Equal(2, form.grid.ActiveSheet.RowCount);

                // Nothing ticked: the check stops with a message and no bill moves.
                UiDriver.Click(form, "Check");
                // With nothing ticked the message is shown and no bill's status changes.
                Assert.Contains(Resource.INFO_10005, UiDriver.Answered.Last());
                Assert.Equal(0, Status(bills[0]));

                // The first bill ticked and the question confirmed: it is checked and leaves the list.
                int idCol = form.Style.GetFieldVColNo(1, "BILLID");
                int row = Enumerable.Range(0, 2).Single(i => form.grid.ActiveSheet.Cells[i, idCol].Text == bills[0].ToString());
                form.grid.ActiveSheet.Cells[row, 0].Value = true;
                // DialogResult.OK answers the confirmation question.
                UiDriver.Click(form, "Check", DialogResult.OK);
                Assert.Equal(1, Status(bills[0]));
                Assert.Equal(0, Status(bills[1]));
                // The checked bill's row is removed, leaving the second bill in row 0 with CurRow
                // moved to it.
                Assert.Equal(1, form.grid.ActiveSheet.RowCount);
                Assert.Equal(bills[1].ToString(), form.grid.ActiveSheet.Cells[0, idCol].Text);
                Assert.Equal(0, form.CurRow);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
