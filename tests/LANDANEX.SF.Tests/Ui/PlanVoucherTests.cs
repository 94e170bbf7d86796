/*
 * Drives the plan-voucher screens through UiDriver and checks each step against the database. Open
 * builds the form for a menu code. Tool and the Pick handler answer toolbar buttons and the target
 * picker, and the grid helpers find columns by field code through the screen's FpSpreadStyle. The
 * Query and Int helpers read T_SFADJUSTPLVOUCHER, T_WFDTO, T_MCSTEPDTO and T_SFREVENUE, so each
 * test can compare what a screen saved with what it showed. NewPlan and Act wrap the common
 * sequences: a plan is saved through one PLAN form, that form is disposed, and a fresh form is
 * opened for each later menu. Every form is disposed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.SF.UI.SFPL.Forms;
using Raltetec.Tools.DAC;
using Xunit;

namespace LANDANEX.SF.Tests.Ui
{
    /// <summary>
    /// Plan vouchers (指标转入专户单) from their menus: PLAN makes, modifies and deletes them
    /// (budget targets picked in SelectBTForm, revenue bills made alongside), PLANCHK checks,
    /// PLANFIN gives the final approval (finalising the revenue bills), PLANQRY queries.
    /// </summary>
    public class PlanVoucherTests
    {
        /// <summary>
        /// Both ids are matched against the picker rows' Tag and the detail grid's FROMCTRLID
        /// column. The refusal test's 50000.01 is one cent above Target1's balance.
        /// </summary>
        private const int Target1 = 12001;   // seeded targets: CURBAL 50000 and 20000
        private const int Target2 = 12002;

        #region database

        /// <summary>
        /// Binds each value to a positional "?" parameter in argument order. Strings are typed
        /// VarChar and every other value Number, so callers pass only strings and numbers. A DELETE
        /// also goes through here, and its returned table is ignored.
        /// </summary>
        private static DataTable Query(string sql, params object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
                parameters.Add(new OracleParameter("?", value is string ? OracleDbType.VarChar : OracleDbType.Number) { Value = value });
            return DBAccess.ExecuteDataTable(CommandType.Text, sql, parameters, "");
        }

        /// <summary>
        /// Reads the first column of the first row as an int. It gives -1 when there is no row or
        /// the value is NULL, and the tests use -1 to mean a bill or plan has no workflow row left.
        /// </summary>
        private static int Int(string sql, params object[] values)
        {
            DataTable t = Query(sql, values);
            return t.Rows.Count == 0 || t.Rows[0][0] == DBNull.Value ? -1 : Convert.ToInt32(t.Rows[0][0]);
        }

        /// <summary>The plan's lines: target (FROMCTRLID) → amount.</summary>
        private static Dictionary<int, decimal> PlanLines(string planNo)
        {
            // ToDictionary throws on a repeated FROMCTRLID, so a plan holding one target twice
            // fails the test instead of merging. An unknown plan number gives an empty dictionary,
            // which the delete test asserts.
            return Query("SELECT FROMCTRLID, AMT FROM T_SFADJUSTPLVOUCHER WHERE PLANNO = ?", planNo).Rows.Cast<DataRow>()
                .ToDictionary(r => Convert.ToInt32(r["FROMCTRLID"]), r => Convert.ToDecimal(r["AMT"]));
        }

        /// <summary>The revenue bills linked to the plan (its T_MCSTEPDTO links).</summary>
        private static List<int> RevenueBills(string planNo)
        {
            // DISTINCT and ORDER BY 1 make the result comparable with a list literal, even when
            // several link rows point at the same bill.
            return Query("SELECT DISTINCT TOBILLID FROM T_MCSTEPDTO WHERE MCSTEPDESCID = 61 AND SOURCEBILLNO = ? ORDER BY 1", planNo).Rows.Cast<DataRow>()
                .Select(r => Convert.ToInt32(r[0])).ToList();
        }

        private static int PlanStatus(string planNo)
        {
            // A plan has one T_SFADJUSTPLVOUCHER row per line, and its workflow row is found
            // through the highest BILLID among them. Once the plan's rows are gone the subquery
            // gives NULL, and Int returns -1.
            return Int("SELECT d.STATUS FROM T_WFDTO d WHERE d.WFDESCID = 5 AND d.BILLID = (SELECT MAX(BILLID) FROM T_SFADJUSTPLVOUCHER WHERE PLANNO = ?)", planNo);
        }

        private static int RevenueStatus(int billId)
        {
            // Returns -1 once the bill's workflow row is gone, which the delete test takes as
            // proof the bill was removed.
            return Int("SELECT STATUS FROM T_WFDTO WHERE WFDESCID = 1 AND BILLID = ?", billId);
        }

        private static decimal RevenueAmt(int billId)
        {
            // Unlike the Int-based helpers, this throws when the bill row is missing, so call it
            // only for bills known to exist.
            return Convert.ToDecimal(Query("SELECT AMT FROM T_SFREVENUE WHERE BILLID = ?", billId).Rows[0][0]);
        }

        #endregion

        #region the screen

        private static SFPLManaForm Open(string menuCode)
        {
            // Assert.IsType fails the test at once when the menu opens another form type, and
            // otherwise returns the typed form.
            return Assert.IsType<SFPLManaForm>(UiDriver.Open(menuCode));
        }

        private static ToolStripItem Tool(Form form, string key)
        {
            // Searches every ToolStrip on the form and takes the first item with that Name. First
            // throws when no item has the key, so a button missing from the grants shows up as an
            // exception.
            return UiDriver.Find<ToolStrip>(form).SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == key);
        }

        /// <summary>Answers the target picker: 查询, tick the targets, 确定; any other window with OK.</summary>
        private static Func<Form, DialogResult> Pick(params int[] targets)
        {
            // UiDriver calls the returned handler for each window the click opens. Any window that
            // is not the picker is answered OK untouched.
            return dialog =>
            {
                SelectBTForm picker = dialog as SelectBTForm;
                if (picker == null)
                    return DialogResult.OK;
                // The picker's list is filled by its Query button, so the ticking has to come
                // after it.
                Tool(picker, "Query").PerformClick();
                SheetView list = picker.grdBTList.ActiveSheet;
                for (int i = 0; i < list.RowCount; i++)
                {
                    // Column 0 holds the tick box, and its Tag carries the target id. Rows whose
                    // id was not asked for stay unticked.
                    if (targets.Contains(Convert.ToInt32(list.Cells[i, 0].Tag)))
                        list.Cells[i, 0].Value = true;
                }
                Tool(picker, "OK").PerformClick();
                return DialogResult.OK;
            };
        }

        /// <summary>
        /// Column positions are looked up through this style by field code rather than fixed
        /// indexes. The detail grid passes 2 as the first argument, the main and income grids pass
        /// 1.
        /// </summary>
        private static FpSpreadStyle PlanStyle(SFPLManaForm form)
        {
            return form.NZManaUIC.SFPLDataGridStyleUIC;
        }

        private static FpSpreadStyle RevenueStyle(SFPLManaForm form)
        {
            return form.NZManaUIC.SFRevenueDataGridStyleUIC;
        }

        /// <summary>The detail rows (sum row left out) by target: their row index.</summary>
        private static Dictionary<int, int> DetailRows(SFPLManaForm form)
        {
            SheetView sheet = form.fpDetailVoucher.ActiveSheet;
            int col = PlanStyle(form).GetFieldVColNo(2, "FROMCTRLID");
            Dictionary<int, int> rows = new Dictionary<int, int>();
            for (int i = 0; i < sheet.RowCount; i++)
            {
                // Sum rows and hidden rows are skipped, so lines removed from view do not count.
                // If two rows hold one target, the later row index wins.
                if (!PlanStyle(form).IsSumRow(form.fpDetailVoucher, i) && sheet.Rows[i].Visible)
                    rows[Convert.ToInt32(sheet.Cells[i, col].Text)] = i;
            }
            return rows;
        }

        private static string DetailCell(SFPLManaForm form, int row, string code)
        {
            return form.fpDetailVoucher.ActiveSheet.Cells[row, PlanStyle(form).GetFieldVColNo(2, code)].Text;
        }

        private static void SetDetailAmt(SFPLManaForm form, int target, decimal amt)
        {
            // Throws KeyNotFoundException when the target has no visible detail row, so the picker
            // must have added it first.
            int row = DetailRows(form)[target];
            form.fpDetailVoucher.ActiveSheet.Cells[row, PlanStyle(form).GetFieldVColNo(2, "AMT")].Text = amt.ToString();
        }

        /// <summary>The revenue rows (sum row left out, hidden rows too when all).</summary>
        private static List<int> RevenueRows(SFPLManaForm form, bool all = false)
        {
            SheetView sheet = form.fpIncomeVoucher.ActiveSheet;
            // Same filtering as DetailRows, except that hidden rows are kept when all is true.
            return Enumerable.Range(0, sheet.RowCount)
                .Where(i => !RevenueStyle(form).IsSumRow(form.fpIncomeVoucher, i) && (all || sheet.Rows[i].Visible)).ToList();
        }

        private static void SetRevenue(SFPLManaForm form, int row, string code, string text)
        {
            SheetView sheet = form.fpIncomeVoucher.ActiveSheet;
            int col = RevenueStyle(form).GetFieldVColNo(1, code);
            sheet.SetActiveCell(row, col);
            sheet.Cells[row, col].Text = text;
        }

        /// <summary>Fills a new revenue row of the income grid: date, amount, digest (the rest defaults).</summary>
        private static void FillRevenue(SFPLManaForm form, int row, decimal amt)
        {
            // The date is today's, as yyyy-MM-dd text. Other revenue columns keep what 增加 put
            // there, such as the E10 value checked in the first test.
            SetRevenue(form, row, "BUSSIDATE", DateTime.Now.ToString("yyyy-MM-dd"));
            SetRevenue(form, row, "AMT", amt.ToString());
            SetRevenue(form, row, "DIGEST", "指标转入专户");
        }

        private static string MainCell(SFPLManaForm form, int row, string code)
        {
            return form.fpMainVoucher.ActiveSheet.Cells[row, PlanStyle(form).GetFieldVColNo(1, code)].Text;
        }

        /// <summary>The main row of the plan, made current; -1 when the grid lacks it.</summary>
        private static int SelectPlan(SFPLManaForm form, string planNo)
        {
            // Matches the PLANNO text exactly. It then sets the active cell and CurRow and reloads
            // the detail and income grids for that row, so the row helpers read the chosen plan
            // afterwards.
            SheetView sheet = form.fpMainVoucher.ActiveSheet;
            for (int i = 0; i < sheet.RowCount; i++)
            {
                if (MainCell(form, i, "PLANNO") == planNo)
                {
                    sheet.SetActiveCell(i, 1);
                    form.CurRow = i;
                    form.NZManaUIC.QueryDetailVouchers(i);
                    return i;
                }
            }
            // -1 lets tests assert that a plan has left the list after an action or a delete.
            return -1;
        }

        /// <summary>PLAN: 新增, pick the two targets, plan the amounts, one revenue row of their sum, 保存.</summary>
        private static string NewPlan(decimal amt1, decimal amt2)
        {
            // Uses its own PLAN form and disposes it before returning, so callers must reopen a
            // menu and query to see the plan.
            SFPLManaForm form = Open("PLAN");
            try
            {
                UiDriver.Click(form, "Add", Pick(Target1, Target2));
                SetDetailAmt(form, Target1, amt1);
                SetDetailAmt(form, Target2, amt2);
                UiDriver.Click(form, "tlbAdd_T");
                // The single revenue row carries the total of both lines: NewPlan(1000m, 500m)
                // gives a 1500 bill.
                FillRevenue(form, RevenueRows(form)[0], amt1 + amt2);
                UiDriver.Click(form, "SaveVoucher");
                // The saved plan's number is read from the current main row.
                return MainCell(form, form.CurRow, "PLANNO");
            }
            finally
            {
                form.Dispose();
            }
        }

        #endregion

        [Fact]
        public void APlanIsMadeFromPickedTargetsWithItsRevenueBill()
        {
            SFPLManaForm form = Open("PLAN");
            try
            {
                Assert.Equal("指标转入专户单-指标转入专户", form.Text);

                // 新增 opens the picker: 查询 offers the targets with money left, paid directly; tick two, 确定.
                List<int> offered = null;
                // This handler records every offered id after 查询, then hands the dialog to Pick,
                // which runs 查询 again before ticking.
                UiDriver.Click(form, "Add", dialog =>
                {
                    SelectBTForm picker = dialog as SelectBTForm;
                    if (picker != null)
                    {
                        Tool(picker, "Query").PerformClick();
                        SheetView list = picker.grdBTList.ActiveSheet;
                        offered = Enumerable.Range(0, list.RowCount).Select(i => Convert.ToInt32(list.Cells[i, 0].Tag)).ToList();
                    }
                    return Pick(Target1, Target2)(dialog);
                });
                Assert.Contains(Target1, offered);
                Assert.Contains(Target2, offered);
                Assert.DoesNotContain(12003, offered);   // used up
                Assert.DoesNotContain(12004, offered);   // paid another way
                Dictionary<int, int> rows = DetailRows(form);
                Assert.Equal(new[] { Target1, Target2 }, rows.Keys.OrderBy(k => k).ToArray());
                Assert.Equal(50000m, decimal.Parse(DetailCell(form, rows[Target1], "CURBAL")));
                Assert.Equal(50000m, decimal.Parse(DetailCell(form, rows[Target1], "AMT")));   // the amount defaults to the balance
                Assert.Equal(20000m, decimal.Parse(DetailCell(form, rows[Target2], "CURBAL")));

                // The expenditure grid: 删除 takes the current row off, 清空 all, 增加 picks again.
                form.fpDetailVoucher.ActiveSheet.SetActiveCell(rows[Target2], 1);
                // tlbDelete_S acts on the row of the active cell, which is why Target2's row is
                // made active just before.
                UiDriver.Click(form, "tlbDelete_S");
                Assert.Equal(new[] { Target1 }, DetailRows(form).Keys.ToArray());
                UiDriver.Click(form, "tlbClear_S");
                Assert.Empty(DetailRows(form));
                // After 清空 the picker has to be answered again to get both targets back.
                UiDriver.Click(form, "tlbAdd_S", Pick(Target1, Target2));
                Assert.Equal(2, DetailRows(form).Count);
                SetDetailAmt(form, Target1, 1200m);
                SetDetailAmt(form, Target2, 300m);

                // The income grid: 增加 two rows, 删除 one, 清空, 增加 again.
                UiDriver.Click(form, "tlbAdd_T");
                UiDriver.Click(form, "tlbAdd_T");
                Assert.Equal(2, RevenueRows(form).Count);
                UiDriver.Click(form, "tlbDelete_T");
                Assert.Single(RevenueRows(form));
                UiDriver.Click(form, "tlbClear_T");
                Assert.Empty(RevenueRows(form));
                UiDriver.Click(form, "tlbAdd_T");
                // Single also checks that 清空 left no visible revenue row behind.
                int revenueRow = RevenueRows(form).Single();
                Assert.Equal("指标转入收入", form.fpIncomeVoucher.ActiveSheet.Cells[revenueRow, RevenueStyle(form).GetFieldVColNo(1, "E10")].Text);
                FillRevenue(form, revenueRow, 1500m);

                // 保存: the plan is numbered, its lines stored, and its revenue bill made and linked.
                int answered = UiDriver.Answered.Count;
                // Comparing the answered count before and after shows the save raised no message
                // box.
                UiDriver.Click(form, "SaveVoucher");
                Assert.Equal(answered, UiDriver.Answered.Count);   // no message
                SheetView income = form.fpIncomeVoucher.ActiveSheet;
                // After saving, the income grid ends in a sum row, whose AMT reads 1500.00 from
                // the single revenue row.
                Assert.True(RevenueStyle(form).IsSumRow(form.fpIncomeVoucher, income.RowCount - 1));
                Assert.Equal("1500.00", income.Cells[income.RowCount - 1, RevenueStyle(form).GetFieldVColNo(1, "AMT")].Text);
                string planNo = MainCell(form, form.CurRow, "PLANNO");
                // Plan numbers begin with JH followed by the current year and month in yyyyMM
                // form.
                Assert.StartsWith("JH" + DateTime.Now.ToString("yyyyMM"), planNo);
                Assert.Equal(new Dictionary<int, decimal> { { Target1, 1200m }, { Target2, 300m } }, PlanLines(planNo));
                // A freshly saved plan and its bill both sit at workflow status 0.
                Assert.Equal(0, PlanStatus(planNo));
                int bill = RevenueBills(planNo).Single();
                Assert.Equal(1500m, RevenueAmt(bill));
                Assert.Equal(0, RevenueStatus(bill));
                Assert.Equal(1, Int("SELECT SFACCOUNT FROM T_SFREVENUE WHERE BILLID = ?", bill));   // the first account set, by default
                // This count has no MCSTEPDESCID filter, so it takes every link row of the plan.
                // Two are expected, though RevenueBills finds one distinct bill.
                Assert.Equal(2, Int("SELECT COUNT(*) FROM T_MCSTEPDTO WHERE SOURCEBILLNO = ?", planNo));
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void AnAmountAboveTheBalanceOrBelowZeroIsRefusedAndNothingIsMade()
        {
            // Counts taken before both attempts are compared at the end, showing that neither
            // refused save wrote a plan or a revenue bill.
            int plans = Int("SELECT COUNT(*) FROM T_SFADJUSTPLVOUCHER");
            int bills = Int("SELECT COUNT(*) FROM T_SFREVENUE");
            // 50000.01 is one cent above Target1's 50000 balance and -5 is below zero. Each amount
            // gets a fresh form.
            foreach (decimal amt in new[] { 50000.01m, -5m })
            {
                SFPLManaForm form = Open("PLAN");
                try
                {
                    UiDriver.Click(form, "Add", Pick(Target1));
                    SetDetailAmt(form, Target1, amt);
                    UiDriver.Click(form, "tlbAdd_T");
                    FillRevenue(form, RevenueRows(form)[0], amt);
                    UiDriver.Click(form, "SaveVoucher");
                    // The expected message depends on the sign: the positive amount trips the
                    // balance check, the negative one the sign check.
                    Assert.Contains(amt > 0 ? "大于可用数" : "不能为负数", UiDriver.Answered.Last());
                    // An empty PLANNO on the current main row shows the plan was never numbered.
                    Assert.Equal("", MainCell(form, form.CurRow, "PLANNO"));
                }
                finally
                {
                    form.Dispose();
                }
            }
            Assert.Equal(plans, Int("SELECT COUNT(*) FROM T_SFADJUSTPLVOUCHER"));
            Assert.Equal(bills, Int("SELECT COUNT(*) FROM T_SFREVENUE"));
        }

        [Fact]
        public void APlanIsModifiedAndDeletedAndItsRevenueBillFollows()
        {
            string planNo = NewPlan(1000m, 500m);
            int bill = RevenueBills(planNo).Single();
            SFPLManaForm form = Open("PLAN");
            try
            {
                // The main grid starts empty, so Query has to run before SelectPlan can find the
                // plan.
                UiDriver.Click(form, "Query");
                Assert.True(SelectPlan(form, planNo) >= 0);
                Assert.Equal(2, DetailRows(form).Count);
                Assert.Single(RevenueRows(form));

                // 修改: a target's amount and the revenue row's amount change; 保存.
                UiDriver.Click(form, "Modi");
                SetDetailAmt(form, Target2, 800m);
                // 1800 matches the new line total of 1000 + 800. The assertions below show the
                // same bill id kept with its amount updated.
                SetRevenue(form, RevenueRows(form)[0], "AMT", "1800");
                UiDriver.Click(form, "SaveVoucher");
                Assert.Equal(new Dictionary<int, decimal> { { Target1, 1000m }, { Target2, 800m } }, PlanLines(planNo));
                Assert.Equal(new List<int> { bill }, RevenueBills(planNo));
                Assert.Equal(1800m, RevenueAmt(bill));

                // 修改 again: a target's line and the revenue row are deleted, a new revenue row
                // added; the deleted lines' links go with them.
                Assert.True(SelectPlan(form, planNo) >= 0);
                UiDriver.Click(form, "Modi");
                form.fpDetailVoucher.ActiveSheet.SetActiveCell(DetailRows(form)[Target2], 1);
                UiDriver.Click(form, "tlbDelete_S");
                form.fpIncomeVoucher.ActiveSheet.SetActiveCell(RevenueRows(form)[0], 1);
                UiDriver.Click(form, "tlbDelete_T");
                UiDriver.Click(form, "tlbAdd_T");
                FillRevenue(form, RevenueRows(form).Single(), 1000m);
                UiDriver.Click(form, "SaveVoucher");
                Assert.Equal(new Dictionary<int, decimal> { { Target1, 1000m } }, PlanLines(planNo));
                // The bill id is read again because the revenue row was replaced.
                bill = RevenueBills(planNo).Single();
                Assert.Equal(1000m, RevenueAmt(bill));
                // One link row remains, down from two after the first save.
                Assert.Equal(1, Int("SELECT COUNT(*) FROM T_MCSTEPDTO WHERE SOURCEBILLNO = ?", planNo));

                // 删除 (confirmed): the plan, its revenue bill and their links go.
                Assert.True(SelectPlan(form, planNo) >= 0);
                UiDriver.Click(form, "Del");
                Assert.Contains("删除指标转入专户单成功", UiDriver.Answered.Last());
                Assert.Empty(PlanLines(planNo));
                Assert.Empty(RevenueBills(planNo));
                // -1 shows the bill's workflow row went with the plan.
                Assert.Equal(-1, RevenueStatus(bill));
                // The main grid no longer lists the deleted plan.
                Assert.Equal(-1, SelectPlan(form, planNo));
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void APlanDeletedMeanwhileIsNotDeletedAgainAndKeepsItsRevenueBill()
        {
            string planNo = NewPlan(300m, 200m);
            int bill = RevenueBills(planNo).Single();
            SFPLManaForm form = Open("PLAN");
            try
            {
                UiDriver.Click(form, "Query");
                Assert.True(SelectPlan(form, planNo) >= 0);
                // Removes the rows behind the form's back, so the grid still shows the plan when
                // Del is clicked.
                Query("DELETE FROM T_SFADJUSTPLVOUCHER WHERE PLANNO = ?", planNo);   // another user deleted it
                UiDriver.Click(form, "Del");
                Assert.Contains("不存在或已经被删除", UiDriver.Answered.Last());
                // The refused delete leaves the bill, its link and its 300 + 200 = 500 amount in
                // place.
                Assert.Equal(new List<int> { bill }, RevenueBills(planNo));
                Assert.Equal(500m, RevenueAmt(bill));
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>Opens the menu, lists its bills (pending, or done), ticks the plan and clicks the button (confirmed).</summary>
        private static void Act(string menuCode, bool done, string planNo, string key)
        {
            SFPLManaForm form = Open(menuCode);
            try
            {
                (done ? form.optDoneVoucher : form.optUndoVoucher).Checked = true;
                UiDriver.Click(form, "Query");
                int row = SelectPlan(form, planNo);
                Assert.True(row >= 0, planNo + " not listed by " + menuCode);
                // Column 0 is the tick box the action buttons work on. The row being current is
                // not enough.
                form.fpMainVoucher.ActiveSheet.Cells[row, 0].Value = true;
                UiDriver.Click(form, key);
                Assert.Contains("成功", UiDriver.Answered.Last());
                // The plan has moved to the other list, so SelectPlan on the refreshed grid gives
                // -1.
                Assert.Equal(-1, SelectPlan(form, planNo));   // it left the list
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void APlanIsCheckedAndFinallyApprovedWithItsRevenueBillAndBothAreRevoked()
        {
            string planNo = NewPlan(2000m, 1000m);
            int bill = RevenueBills(planNo).Single();

            // The plan goes 0 → 1 on Check and back to 0 on UnCheck, then is checked again so
            // PLANFIN lists it. Its revenue bill stays at 0 throughout.
            Act("PLANCHK", false, planNo, "Check");
            Assert.Equal(1, PlanStatus(planNo));
            Act("PLANCHK", true, planNo, "UnCheck");
            Assert.Equal(0, PlanStatus(planNo));
            Act("PLANCHK", false, planNo, "Check");
            Assert.Equal(0, RevenueStatus(bill));

            // Down takes the plan and its bill to 2. UnDown returns the plan to 1 and the bill all
            // the way to 0.
            Act("PLANFIN", false, planNo, "Down");
            Assert.Equal(2, PlanStatus(planNo));
            Assert.Equal(2, RevenueStatus(bill));   // checked and finalised with the plan
            Act("PLANFIN", true, planNo, "UnDown");
            Assert.Equal(1, PlanStatus(planNo));
            Assert.Equal(0, RevenueStatus(bill));   // un-finalised and unchecked
        }

        [Fact]
        public void PlansAreQueriedAndAPlansHistoryShown()
        {
            string planNo = NewPlan(100m, 200m);
            SFPLManaForm form = Open("PLANQRY");
            try
            {
                // The query menu shows the status filter box on this screen.
                Assert.True(form.txtStatus.Visible);
                // This menu lists bills through QueryBill rather than Query.
                UiDriver.Click(form, "QueryBill");
                int row = SelectPlan(form, planNo);
                Assert.True(row >= 0);
                Assert.Equal(2, DetailRows(form).Count);
                Assert.Single(RevenueRows(form));

                List<string> history = null;
                UiDriver.Click(form, "GetBillHistory", dialog =>
                {
                    // The history dialog holds one ListView with an item per action, whose second
                    // column is read. A plan only just made has the one entry 新增.
                    history = UiDriver.Find<ListView>(dialog).Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList();
                    return DialogResult.OK;
                });
                Assert.Equal(new List<string> { "新增" }, history);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void ThePreviewShowsTheCurrentPlansLines()
        {
            // A first plan is saved so the preview has another plan's lines to leave out.
            NewPlan(10m, 20m);
            string planNo = NewPlan(30m, 40m);
            SFPLManaForm form = Open("PLAN");
            try
            {
                UiDriver.Click(form, "Query");
                SelectPlan(form, planNo);
                List<string> lines = null;
                UiDriver.Click(form, "Preview", dialog =>
                {
                    lines = UiDriver.Find<DataGridView>(dialog).First(g => g.Name == "Main").Rows.Cast<DataGridViewRow>()
                        .Select(r => r.Cells["PLANNO"].Value + " " + Convert.ToDecimal(r.Cells["AMT"].Value).ToString("0.##")).ToList();
                    // Cancel closes the preview once its rows are read.
                    return DialogResult.Cancel;
                });
                // Sorting makes the row order irrelevant, and the 0.## format turns 30.00 into 30.
                Assert.Equal(new List<string> { planNo + " 30", planNo + " 40" }, lines.OrderBy(l => l).ToList());
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
