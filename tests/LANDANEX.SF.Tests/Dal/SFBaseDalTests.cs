/*
 * Checks SFBaseDAL's query helpers and the V_SFBILL summary against a live database. It writes two
 * revenue lines, one outgo line and one balance line under a shared fresh E09 value, then reads
 * that group's sums. EnumItem adds enumeration items whose ids the revenue and outgo lines carry
 * as SFINTYPE and SFOUTTYPE, so their amounts land in the typed columns. Line sets the fields the
 * view groups by. The finally block deletes the four bills and the two items even when an
 * assertion fails.
 */
using System.Data;
using DDTek.Oracle;
using LANDANEX.SF.DAL;
using LANDANEX.SF.MODEL.SFBill;
using Raltetec.Tools.DAC;
using Xunit;

namespace LANDANEX.SF.Tests.Dal
{
    /// <summary>SFBaseDAL's queries, over V_SFBILL as the summary query (QrySumForm) groups it.</summary>
    public class SFBaseDalTests
    {
        // QrySumForm's sub-select over the view, as it is written there.
        private const string Summary = @"(select  E09,SFACCOUNT,SFITEMTYPE,
                                                    sum(INAMT) INAMT,sum(IN0101AMT) IN0101AMT,sum(IN0102AMT) IN0102AMT,sum(IN0103AMT) IN0103AMT,
                                                    sum(IN0104AMT) IN0104AMT,sum(IN0105AMT) IN0105AMT,sum( OUTAMT) OUTAMT,
                                                    sum(OUT0201AMT) OUT0201AMT, sum(OUT0202AMT) OUT0202AMT, sum(OUT0203AMT) OUT0203AMT, 
                                                    sum(OUT0204AMT) OUT0204AMT, sum(OUT0205AMT) OUT0205AMT, sum(USAMT) USAMT,
                                                    sum(JYAMT)  JYAMT
                                                 from v_sfbill 
                                                 group by E09,SFACCOUNT,SFITEMTYPE)";

        private static int EnumItem(string element, string code)
        {
            // The item id is the next S_BTUNITFUND sequence value plus a fixed offset; the test's
            // finally block deletes the item by this id.
            int id = 900000000 + new SFBaseDAL().GetSNO("S_BTUNITFUND");
            DACParameters p = new DACParameters();
            p.Add(new OracleParameter("@ITEMID", OracleDbType.Number) { Value = id });
            p.Add(new OracleParameter("@ELEMENTCODE", OracleDbType.Varchar2) { Value = element });
            p.Add(new OracleParameter("@ITEMCODE", OracleDbType.Varchar2) { Value = code });
            // The three parameters are added in the order of the placeholders they fill.
            DBAccess.ExecuteNonQuery(CommandType.Text, "INSERT INTO T_DICENUMITEM (ITEMID, ELEMENTCODE, ITEMCODE) VALUES (?, ?, ?)", p, false);
            return id;
        }

        private static T Line<T>(T m, int id, int e09, decimal amt) where T : SFBillBaseModel
        {
            // BILLSEQ equals BILLID, and every line gets account 3 and item type 4, so all four
            // lines fall in one summary group for their E09.
            m.BILLID = id; m.BILLSEQ = id; m.E09 = e09; m.SFACCOUNT = 3; m.SFITEMTYPE = 4; m.AMT = amt;
            return m;
        }

        [Fact]
        public void SummaryOfTheBillsByAccountAndItemType()
        {
            SFBaseDAL dal = new SFBaseDAL();
            OraSFRevenueDAL revenue = new OraSFRevenueDAL();
            OraSFOutgoDAL outgo = new OraSFOutgoDAL();
            OraSFBalanceDAL balance = new OraSFBalanceDAL();
            // A fresh revenue id serves as the E09 value, so the group read back holds only this
            // test's lines.
            int e09 = revenue.SelectNewId(), inType = EnumItem("SFINTYPE", "0102"), outType = EnumItem("SFOUTTYPE", "0203");
            int r1 = revenue.SelectNewId(), r2 = revenue.SelectNewId(), o = outgo.SelectNewId(), b = balance.SelectNewId();
            // The view's row count is taken before writing, so the later counts can be checked as
            // before + 4.
            int before = dal.GetInteger("select count(*) from v_sfbill");
            try
            {
                // Only line a gets an income type; c has none, so c counts in INAMT but in no
                // typed column.
                SFRevenueModel a = Line(new SFRevenueModel(), r1, e09, 100m); a.REVENUEID = r1; a.SFINTYPE = inType;
                SFRevenueModel c = Line(new SFRevenueModel(), r2, e09, 50m); c.REVENUEID = r2;
                SFOutgoModel d = Line(new SFOutgoModel(), o, e09, 30m); d.OUTGOID = o; d.SFOUTTYPE = outType;
                SFBalanceModel f = Line(new SFBalanceModel(), b, e09, 7m); f.BALANCEID = b;
                revenue.Add(a); revenue.Add(c); outgo.Add(d); balance.Add(f);

                // DataTable.Select filters the summary rows in memory down to this test's E09.
                DataRow[] rows = dal.SelectDataBySQL("select * from " + Summary + " t").Select("E09 = " + e09);
                Assert.Single(rows);
                DataRow row = rows[0];
                // INAMT 150 is a's 100 plus c's 50; IN0102AMT holds only a's 100 under the item
                // coded 0102, and IN0101AMT stays 0.
                Assert.Equal(150m, row["INAMT"]);
                Assert.Equal(100m, row["IN0102AMT"]);
                Assert.Equal(0m, row["IN0101AMT"]);
                // The outgo's 30 shows in OUTAMT and again in OUT0203AMT, the column of its item's
                // code.
                Assert.Equal(30m, row["OUTAMT"]);
                Assert.Equal(30m, row["OUT0203AMT"]);
                Assert.Equal(0m, row["OUT0201AMT"]);
                Assert.Equal(7m, row["USAMT"]);
                // JYAMT 120 is INAMT 150 less OUTAMT 30; the balance line's 7 shows only in USAMT.
                Assert.Equal(120m, row["JYAMT"]);
                Assert.Equal(before + 4, dal.GetInteger("select count(*) from v_sfbill"));
                Assert.Equal((before + 4).ToString(), dal.GetString("select count(*) from v_sfbill"));
            }
            finally
            {
                // The bills are deleted before the enumeration items whose ids they carry.
                revenue.DeleteBill(r1); revenue.DeleteBill(r2); outgo.DeleteBill(o); balance.DeleteBill(b);
                foreach (int item in new[] { inType, outType })
                {
                    DACParameters p = new DACParameters();
                    p.Add(new OracleParameter("@ITEMID", OracleDbType.Number) { Value = item });
                    DBAccess.ExecuteNonQuery(CommandType.Text, "DELETE FROM T_DICENUMITEM WHERE ITEMID = ?", p, false);
                }
            }
        }
    }
}
