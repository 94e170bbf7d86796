/*
 * Runs revenue, outgo and balance bills through the SFBOFactory services against the database:
 * Create draws the numbers, Find, Select and SelectAll read back, Update replaces lines and Delete
 * removes bills. Each test makes new account sets with Session.NewAccount, so numbering starts at
 * 0001, builds lines with Line and compares sorted amounts with Amounts. Traced from the asserts,
 * a number is the first character of the account set's name, 收, 付 or 余 for the kind,
 * Session.Period, a four-digit sequence counted per account set, and 号. Tests that make bills
 * delete them at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANDANEX.PT.UIControl;
using LANDANEX.SF.BLL;
using LANDANEX.SF.MODEL.SFBill;
using Xunit;

namespace LANDANEX.SF.Tests.Services
{
    /// <summary>Revenue, outgo and balance bills through SFBOFactory, as the bill screens call them.</summary>
    public class BillServiceTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the login runs before every test.
        /// </summary>
        public BillServiceTests()
        {
            Session.Login();
        }

        private static T Line<T>(int account, decimal amt, string digest) where T : SFBillBaseModel, new()
        {
            // BILLNO and BILLID are left for Create to set on the model.
            return new T { SFACCOUNT = account, AMT = amt, DIGEST = digest, BILLGENTYPE = 1, BUSSIDATE = DateTime.Now.ToString("yyyy-MM-dd"), BDGYEAR = DateTime.Now.Year.ToString() };
        }

        private static List<decimal> Amounts(DataTable rows)
        {
            // Sorted, so the comparisons do not depend on the row order Find returns.
            return rows.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["AMT"])).OrderBy(a => a).ToList();
        }

        [Fact]
        public void RevenueBillsAreNumberedFoundUpdatedAndDeleted()
        {
            int account = Session.NewAccount("省级收入专户");
            ISFRevenueService service = SFBOFactory.GetSFRevenueService();
            string err = "";

            List<SFRevenueModel> first = new List<SFRevenueModel> { Line<SFRevenueModel>(account, 100m, "一"), Line<SFRevenueModel>(account, 50.5m, "二") };
            // A list makes one bill whose lines share BILLID and BILLNO; a single model makes a
            // bill of its own.
            Assert.True(service.Create(first, ref err), err);
            SFRevenueModel second = Line<SFRevenueModel>(account, 7m, "三");
            Assert.True(service.Create(second, ref err), err);
            Assert.Equal("省收" + Session.Period + "0001号", first[0].BILLNO);
            Assert.Equal(first[0].BILLNO, first[1].BILLNO);
            Assert.Equal("省收" + Session.Period + "0002号", second.BILLNO);

            Assert.Equal(new List<decimal> { 50.5m, 100m }, Amounts(service.Find(first[0].BILLID)));
            Assert.Equal("二", service.Select(first[1].REVENUEID).DIGEST);

            // Update replaces the bill's lines: the first is changed, the second dropped, a new one added.
            first[0].AMT = 120m;
            // The line marked Deleted is dropped on update, and the added line, which has no ids
            // yet, is inserted.
            first[1].DataState = DetailRowState.Deleted;
            first.Add(Line<SFRevenueModel>(account, 30m, "四"));
            Assert.True(service.Update(first, ref err), err);
            Assert.Equal(new List<decimal> { 30m, 120m }, Amounts(service.Find(first[0].BILLID)));
            // The bill keeps its BILLSEQ across the update.
            Assert.Equal(first[0].BILLSEQ, service.Select(first[0].REVENUEID).BILLSEQ);

            // An update whose re-insert fails (a line already stored under the other bill) leaves the bill as it was.
            first[0].AMT = 125m;
            // The list carries the second bill's stored line, so the re-insert throws. The amounts
            // stay 30 and 120, so the 125 set on first[0] was not kept either.
            Assert.ThrowsAny<Exception>(() => service.Update(new List<SFRevenueModel> { first[0], service.Select(second.REVENUEID), first[2] }, ref err));
            Assert.Equal(new List<decimal> { 30m, 120m }, Amounts(service.Find(first[0].BILLID)));

            Assert.True(service.Delete(first[0].BILLID, ref err), err);
            Assert.Equal(0, service.Find(first[0].BILLID).Rows.Count);
            // Updating a bill deleted meanwhile fails and makes no lines again.
            Assert.False(service.Update(first, ref err));
            Assert.Equal(0, service.Find(first[0].BILLID).Rows.Count);
            Assert.False(service.Delete(first[0].BILLID, ref err));
            // The refused delete explains itself in err.
            Assert.Contains("不存在或已经被删除", err);
            Assert.True(service.Delete(second.BILLID, ref err), err);
        }

        [Fact]
        public void OutgoBillsAreNumberedFoundUpdatedAndDeleted()
        {
            int account = Session.NewAccount("市级支出专户");
            ISFOutGoService service = SFBOFactory.GetSFOutGoService();
            string err = "";

            List<SFOutgoModel> first = new List<SFOutgoModel> { Line<SFOutgoModel>(account, 80m, "一"), Line<SFOutgoModel>(account, 20m, "二") };
            List<SFOutgoModel> second = new List<SFOutgoModel> { Line<SFOutgoModel>(account, 5m, "三") };
            Assert.True(service.Create(first, ref err), err);
            Assert.True(service.Create(second, ref err), err);
            Assert.Equal("市付" + Session.Period + "0001号", first[0].BILLNO);
            Assert.Equal("市付" + Session.Period + "0002号", second[0].BILLNO);

            List<SFOutgoModel> lines = service.SelectAll(first[0].BILLID);
            Assert.Equal(2, lines.Count);
            Assert.All(lines, l => Assert.Equal(first[0].BILLNO, l.BILLNO));

            // Update replaces the bill's lines.
            first[1].DataState = DetailRowState.Deleted;
            first[0].AMT = 90m;
            Assert.True(service.Update(first, ref err), err);
            Assert.Equal(new List<decimal> { 90m }, Amounts(service.Find(first[0].BILLID)));

            // An update whose re-insert fails leaves the bill as it was.
            first[0].AMT = 95m;
            // The second bill's stored line makes the re-insert throw, as in the revenue test.
            Assert.ThrowsAny<Exception>(() => service.Update(new List<SFOutgoModel> { first[0], service.SelectAll(second[0].BILLID)[0] }, ref err));
            Assert.Equal(new List<decimal> { 90m }, Amounts(service.Find(first[0].BILLID)));

            Assert.True(service.Delete(first[0].BILLID, ref err), err);
            Assert.Empty(service.SelectAll(first[0].BILLID));
            Assert.False(service.Update(first, ref err));
            Assert.Empty(service.SelectAll(first[0].BILLID));
            Assert.True(service.Delete(second[0].BILLID, ref err), err);
        }

        [Fact]
        public void BalanceBillsAreNumberedFoundUpdatedAndDeleted()
        {
            int account = Session.NewAccount("县级结余专户");
            ISFBalanceService service = SFBOFactory.GetSFBalanceService();
            string err = "";

            List<SFBalanceModel> first = new List<SFBalanceModel> { Line<SFBalanceModel>(account, 60m, "一") };
            List<SFBalanceModel> second = new List<SFBalanceModel> { Line<SFBalanceModel>(account, 6m, "二") };
            Assert.True(service.Create(first, ref err), err);
            Assert.True(service.Create(second, ref err), err);
            Assert.Equal("县余" + Session.Period + "0001号", first[0].BILLNO);
            Assert.Equal("县余" + Session.Period + "0002号", second[0].BILLNO);

            Assert.Single(service.SelectAll(first[0].BILLID));
            first[0].AMT = 65m;
            // Added without deleting anything, so the update stores both lines.
            first.Add(Line<SFBalanceModel>(account, 1m, "三"));
            Assert.True(service.Update(first, ref err), err);
            Assert.Equal(new List<decimal> { 1m, 65m }, Amounts(service.Find(first[0].BILLID)));

            // An update whose re-insert fails leaves the bill as it was.
            first[0].AMT = 70m;
            Assert.ThrowsAny<Exception>(() => service.Update(new List<SFBalanceModel> { first[0], service.SelectAll(second[0].BILLID)[0], first[1] }, ref err));
            Assert.Equal(new List<decimal> { 1m, 65m }, Amounts(service.Find(first[0].BILLID)));

            Assert.True(service.Delete(first[0].BILLID, ref err), err);
            Assert.Equal(0, service.Find(first[0].BILLID).Rows.Count);
            Assert.False(service.Update(first, ref err));
            Assert.Equal(0, service.Find(first[0].BILLID).Rows.Count);
            Assert.True(service.Delete(second[0].BILLID, ref err), err);
        }

        [Fact]
        public void TwoAccountsNumberTheirBillsApart()
        {
            int a = Session.NewAccount("甲专户"), b = Session.NewAccount("乙专户");
            ISFRevenueService service = SFBOFactory.GetSFRevenueService();
            string err = "";
            SFRevenueModel a1 = Line<SFRevenueModel>(a, 1m, ""), b1 = Line<SFRevenueModel>(b, 2m, ""), a2 = Line<SFRevenueModel>(a, 3m, "");
            // && stops at the first Create that returns false, and err then holds its message.
            Assert.True(service.Create(a1, ref err) && service.Create(b1, ref err) && service.Create(a2, ref err), err);
            Assert.Equal("甲收" + Session.Period + "0001号", a1.BILLNO);
            Assert.Equal("乙收" + Session.Period + "0001号", b1.BILLNO);
            // a2 gets 0002 even though b1 was drawn in between, since the sequence is kept per
            // account set.
            Assert.Equal("甲收" + Session.Period + "0002号", a2.BILLNO);
            // Cleanup ignores the result.
            foreach (SFRevenueModel m in new[] { a1, b1, a2 })
                service.Delete(m.BILLID, ref err);
        }

        [Fact]
        public void AFailingCallCarriesTheBoMethodAndParameter()
        {
            // An account set nobody defined has no name to take the number's first character from.
            ISFRevenueService service = SFBOFactory.GetSFRevenueService();
            string err = "";
            // The error data key is class, method in brackets and <错误信息>, and its value names the
            // failing method.
            Exception ex = Assert.ThrowsAny<Exception>(() => service.Create(Line<SFRevenueModel>(-7, 1m, ""), ref err));
            Assert.Equal("GetSFRevenueMainVoucherNo.()在获取序列号时出现错误！",
                ex.Data["LANDANEX.SF.BLL.SFRevenueBO.[GetSFRevenueMainVoucherNo].<错误信息>"]);

            ISFBaseBO bo = SFBOFactory.GetSFBaseBO();
            string sql = "SELECT NOSUCHCOLUMN FROM T_SFREVENUE";
            ex = Assert.ThrowsAny<Exception>(() => bo.FindDataBySQL(sql));
            // Only the class prefix of the key is fixed here; the key ends with the SQL in angle
            // brackets, and its value is the SQL itself.
            object key = ex.Data.Keys.Cast<object>().Single(k => k.ToString().StartsWith("LANDANEX.SF.BLL.SFBaseBO.["));
            Assert.EndsWith("].<" + sql + ">", key.ToString());
            Assert.Equal(sql, ex.Data[key]);
        }
    }
}
