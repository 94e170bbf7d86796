/*
 * Exercises OraSFPLVoucherDAL against a live database. It inserts a two-line plan bill under a new
 * plan id and checks each line and the bill-level queries. It then sends one Update carrying a
 * deleted, a modified and an added line. Each line's DataState tells Update what to do with that
 * line. Insert writes each line's PLANID back onto the model, and the later reads key on it. The
 * finally block calls Delete, so the bill goes even if an assertion fails.
 */
using System.Collections.Generic;
using System.Data;
using LANDANEX.PT.UIControl;
using LANDANEX.SF.DAL.SFPL;
using LANDANEX.SF.Model.PL;
using Xunit;

namespace LANDANEX.SF.Tests.Dal
{
    /// <summary>OraSFPLVoucherDAL: a plan bill of two lines written, read, then changed line by line.</summary>
    public class PlanVoucherDalTests
    {
        // SelectPlanVoucherModel selects neither BILLID nor BILLSEQ.
        private static readonly string[] NotSelected = { "BILLID", "BILLSEQ" };

        [Fact]
        public void PlanLinesComeBackAsWritten()
        {
            OraSFPLVoucherDAL dal = new OraSFPLVoucherDAL();
            // The new plan id serves as the bill id for every line.
            int billId = dal.SelectNewPlanId();
            List<PlanVoucherModel> lines = new List<PlanVoucherModel>
            {
                DalFill.Fill(new PlanVoucherModel(), 100),
                DalFill.Fill(new PlanVoucherModel(), 200)
            };
            try
            {
                Assert.Equal(2, dal.Insert(lines, billId));
                // The test expects Insert to give the first line the bill id itself as its PLANID.
                Assert.Equal(billId, lines[0].PLANID);
                foreach (PlanVoucherModel line in lines)
                    Assert.Empty(DalFill.Diff(line, dal.SelectPlanVoucherModel(line.PLANID), "T_SFADJUSTPLVOUCHER", NotSelected));
                DataTable detail = dal.SelectPlanDetail(billId);
                Assert.Equal(2, detail.Rows.Count);
                for (int i = 0; i < 2; i++)
                {
                    Assert.Equal(billId, DalFill.Int(detail.Rows[i]["BILLID"]));
                    // Each detail row's BILLSEQ is the PLANID of the line at the same position, so
                    // the detail comes back in insert order.
                    Assert.Equal(lines[i].PLANID, DalFill.Int(detail.Rows[i]["BILLSEQ"]));
                }
                // The bill's plan type is expected to be the first line's.
                Assert.Equal(lines[0].PLANTYPE, dal.SelectPlanType(billId));
                // Fill gave the two lines different plan numbers, so the second line's number is
                // counted once.
                Assert.Equal(1, dal.SelectCountOfPlanNO(lines[1].PLANNO));

                // delete the first line, rewrite the second, add a third
                lines[0].DataState = DetailRowState.DataDeleted;
                PlanVoucherModel changed = DalFill.Fill(new PlanVoucherModel(), 300);
                // The modified line reuses the second line's PLANID, so Update rewrites that row.
                changed.PLANID = lines[1].PLANID;
                changed.DataState = DetailRowState.DataModified;
                PlanVoucherModel added = DalFill.Fill(new PlanVoucherModel(), 400);
                added.DataState = DetailRowState.DataAdded;
                // Update returns 3, one for each line it handled, and leaves two lines in the
                // bill: the rewritten one and the added one.
                Assert.Equal(3, dal.Update(new List<PlanVoucherModel> { lines[0], changed, added }, billId));

                Assert.Null(dal.SelectPlanVoucherModel(lines[0].PLANID));
                Assert.Empty(DalFill.Diff(changed, dal.SelectPlanVoucherModel(changed.PLANID), "T_SFADJUSTPLVOUCHER", NotSelected));
                Assert.Empty(DalFill.Diff(added, dal.SelectPlanVoucherModel(added.PLANID), "T_SFADJUSTPLVOUCHER", NotSelected));
                Assert.Equal(2, dal.SelectPlanDetail(billId).Rows.Count);
            }
            finally
            {
                dal.Delete(billId);
            }
            Assert.Equal(0, dal.SelectPlanDetail(billId).Rows.Count);
            Assert.Equal(0, dal.SelectPlan(billId).Rows.Count);
            // SelectPlanType gives -1 once the bill has no rows.
            Assert.Equal(-1, dal.SelectPlanType(billId));
        }
    }
}
