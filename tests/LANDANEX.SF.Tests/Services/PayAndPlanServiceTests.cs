/*
 * Calls the pay voucher and plan voucher services directly through SFBOFactory, after the
 * constructor logs in the session before each test. The pay voucher test creates two vouchers in
 * one call, then reads one back in three ways and updates it. The plan test first grants a budget
 * balance through the ledger service, then plans against that balance, changes the plan and
 * deletes it.
 */
using System;
using System.Collections.Generic;
using LANDANEX.Framework.DTO;
using LANDANEX.MA;
using LANDANEX.MA.Model;
using LANDANEX.PT.UIControl;
using LANDANEX.SF.BLL;
using LANDANEX.SF.BLL.SFPL;
using LANDANEX.SF.BLL.SFRP;
using LANDANEX.SF.Model.PL;
using LANDANEX.SF.Model.SFRP;
using Xunit;

namespace LANDANEX.SF.Tests.Services
{
    /// <summary>Pay vouchers and plan vouchers through SFBOFactory, as their screens call them.</summary>
    public class PayAndPlanServiceTests
    {
        public PayAndPlanServiceTests()
        {
            Session.Login();
        }

        [Fact]
        public void PayVoucherIsCreatedWithItsDetailsAndFoundAgain()
        {
            ISFPManageService service = SFBOFactory.GetSFPManageService();
            string err = "";
            SFPayVoucherModel voucher = new SFPayVoucherModel { SFACCOUNT = 1, AMT = 300m, DIGEST = "付款", BILLGENTYPE = "1", FILLDATE = DateTime.Now.ToString("yyyy-MM-dd") };
            voucher.SFvDetailVoucherModelList.Add(new SFPayDetailVoucherModel { CCID = 11, AMT = 100m, BILLID = 5, BILLDETAILLID = 51 });
            voucher.SFvDetailVoucherModelList.Add(new SFPayDetailVoucherModel { CCID = 12, AMT = 200m, BILLID = 5, BILLDETAILLID = 52 });
            SFPayVoucherModel next = new SFPayVoucherModel { SFACCOUNT = 1, AMT = 1m, BILLGENTYPE = "0" };

            // A single CreateSFP call numbers both vouchers with ZF plus the period. The serial
            // read from character 8 goes up by one from the first voucher to the second, for
            // example 0007 then 0008.
            Assert.True(service.CreateSFP(new List<SFPayVoucherModel> { voucher, next }, ref err), err);
            Assert.StartsWith("ZF" + Session.Period, voucher.SFPAYNO);
            Assert.Equal(int.Parse(voucher.SFPAYNO.Substring(8)) + 1, int.Parse(next.SFPAYNO.Substring(8)));

            // FindSFP loads the detail lines, while passing false leaves the list empty.
            // FindSFPData returns the voucher as a DataTable row.
            SFPayVoucherModel found = service.FindSFP(voucher.SFPAYID);
            Assert.Equal(voucher.SFPAYNO, found.SFPAYNO);
            Assert.Equal(300m, found.AMT);
            Assert.Equal(new[] { 51, 52 }, found.SFvDetailVoucherModelList.ConvertAll(d => d.BILLDETAILLID).ToArray());
            Assert.Empty(service.FindSFP(voucher.SFPAYID, false).SFvDetailVoucherModelList);
            Assert.Equal("付款", service.FindSFPData(voucher.SFPAYID).Rows[0]["DIGEST"]);

            found.DIGEST = "付款改";
            Assert.True(service.UpdateSFP(found, ref err), err);
            Assert.Equal("付款改", service.FindSFP(voucher.SFPAYID, false).DIGEST);
        }

        /// <summary>A budget target the ledger grants the amount to, as a finished revenue bill would.</summary>
        private static MABalanceDTO Target(int ccid, decimal amount)
        {
            IMAService ma = MAServiceFactory.GetMAService();
            string err;
            // Every id on the grant equals ccid, with phrase 60. FindBalance then reads the
            // balance back by that same phrase and ccid.
            VoucherDTO grant = new VoucherDTO { BILLID = ccid, BILLSEQ = ccid, CCID = ccid, AMT = amount, ISTO = true, TOCTRLID = ccid, PHRASECODE = 60 };
            Assert.True(ma.DoAccount(1, 0, new List<VoucherDTO> { grant }, new List<VoucherDTO>(), 0, 0, new List<int>(), out err), err);
            return ma.FindBalance(60, ccid);
        }

        private static PlanVoucherModel Plan(int ccid, decimal amt, MABalanceDTO balance)
        {
            // Each plan line records the balance's current amount and takes the balance's CtrlID
            // as FROMCTRLID.
            return new PlanVoucherModel { CCID = ccid, AMT = amt, CurBal = balance.CurBal, DIGEST = "计划", FROMCTRLID = balance.CtrlID, PLANMONTH = DateTime.Now.ToString("yyyy-MM") };
        }

        [Fact]
        public void PlanIsCreatedUpdatedAndDeletedWithinTheBalance()
        {
            // ccid is built from the clock as 900000 + seconds × 100 + milliseconds mod 100. At
            // 12.345 s this gives 901245, and values range from 900000 to 905999.
            int ccid = 900000 + DateTime.Now.Second * 100 + DateTime.Now.Millisecond % 100;
            MABalanceDTO balance = Target(ccid, 1000m);
            Assert.Equal(1000m, balance.CurBal);
            IPlanManageService service = SFBOFactory.GetSFPLManageService();
            string err = "";

            // A negative amount is refused, and so is 1000.01 against a balance of 1000. The same
            // err variable is reused, so each message is checked right after its call.
            Assert.False(service.CreatePlan(new List<PlanVoucherModel> { Plan(ccid, -1m, balance) }, ref err));
            Assert.Contains("不能为负数", err);
            Assert.False(service.CreatePlan(new List<PlanVoucherModel> { Plan(ccid, 1000.01m, balance) }, ref err));
            Assert.Contains("大于可用数", err);

            // 600 + 400 uses the whole balance of 1000 and is accepted. Both lines share one
            // PLANNO and one BILLID.
            List<PlanVoucherModel> plan = new List<PlanVoucherModel> { Plan(ccid, 600m, balance), Plan(ccid, 400m, balance) };
            Assert.True(service.CreatePlan(plan, ref err), err);
            Assert.StartsWith("JH" + Session.Period, plan[0].PLANNO);
            Assert.Equal(plan[0].PLANNO, plan[1].PLANNO);
            int billId = plan[0].BILLID;
            Assert.Equal(2, service.FindPlanDetail(billId).Rows.Count);

            // UpdatePlan acts on each line's DataState: the modified line is saved with 500 and
            // the deleted line is removed, leaving one detail row.
            plan[0].AMT = 500m;
            plan[0].DataState = DetailRowState.DataModified;
            plan[1].DataState = DetailRowState.DataDeleted;
            Assert.True(service.UpdatePlan(plan, ref err), err);
            Assert.Equal(1, service.FindPlanDetail(billId).Rows.Count);
            Assert.Equal(500m, service.FindPlanModel(plan[0].PLANID).AMT);

            Assert.True(service.DeletePlan(billId, ref err), err);
            Assert.Equal(0, service.FindPlanDetail(billId).Rows.Count);
            // Deleting the same bill a second time fails.
            Assert.False(service.DeletePlan(billId, ref err));
        }
    }
}
