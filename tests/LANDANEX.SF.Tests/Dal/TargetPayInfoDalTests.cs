using System.Data;
using LANDANEX.SF.DAL.TargetPayInfo;
using Xunit;

namespace LANDANEX.SF.Tests.Dal
{
    /// <summary>SFTargetPayInfoDAL: a payment line written, read, rewritten, deleted; a rolled-back insert.</summary>
    public class TargetPayInfoDalTests
    {
        private static DataRow Row(SFTargetPayInfoDAL dal, int itemId)
        {
            DataTable t = dal.SelectDataBySQL("SELECT * FROM T_SFREALPAYCRED WHERE ITEMID = " + itemId);
            return t.Rows.Count == 0 ? null : t.Rows[0];
        }

        private static void AssertRow(DataRow r, int outgoId, int ccid, decimal amt, string digest, string reciName, string reciAccount,
            string reciBankName, string settleType, string payPerson, string payDate, int createUser, string insertDate)
        {
            Assert.Equal(outgoId, DalFill.Int(r["OUTGOID"]));
            Assert.Equal(ccid, DalFill.Int(r["CCID"]));
            Assert.Equal(amt, (decimal)r["AMT"]);
            Assert.Equal(digest, r["DIGEST"]);
            Assert.Equal(reciName, r["RECINAME"]);
            Assert.Equal(reciAccount, r["RECIACCOUNT"]);
            Assert.Equal(reciBankName, r["RECIBANKNAME"]);
            Assert.Equal(settleType, r["SETTLETYPE"]);
            Assert.Equal(payPerson, r["PAYPERSON"]);
            Assert.Equal(payDate, r["PAYDATE"]);
            Assert.Equal(createUser, DalFill.Int(r["CREATEUSER"]));
            Assert.Equal(insertDate, r["INSERTDATE"]);
        }

        [Fact]
        public void PaymentLineComesBackAsWritten()
        {
            SFTargetPayInfoDAL dal = new SFTargetPayInfoDAL();
            int outgoId = dal.GetSNO("S_SFOUTGO"), ccid = dal.GetSNO("S_BTUNITFUND");
            int itemId = dal.Insert(outgoId, ccid, 101.25m, "digest", "reciName", "reciAccount", "reciBankName", "settleType",
                "payPerson", "2024-01-02", 7, "2024-01-03 10:11:12");
            try
            {
                AssertRow(Row(dal, itemId), outgoId, ccid, 101.25m, "digest", "reciName", "reciAccount", "reciBankName", "settleType",
                    "payPerson", "2024-01-02", 7, "2024-01-03 10:11:12");
                Assert.Equal(1, dal.ExistCount(outgoId, ccid, 101.25m, "digest", "reciName", "reciAccount", "reciBankName", "settleType",
                    "payPerson", "2024-01-02", 7));
                Assert.Equal(101.25m, dal.GetSumAmt(outgoId));

                // Update leaves OUTGOID, CCID and INSERTDATE as they were.
                dal.Update(itemId, outgoId + 1, ccid + 1, 202.5m, "digest2", "reciName2", "reciAccount2", "reciBankName2", "settleType2",
                    "payPerson2", "2024-02-03", 8);
                AssertRow(Row(dal, itemId), outgoId, ccid, 202.5m, "digest2", "reciName2", "reciAccount2", "reciBankName2", "settleType2",
                    "payPerson2", "2024-02-03", 8, "2024-01-03 10:11:12");
                Assert.False(string.IsNullOrEmpty(dal.GetCurDateEx()));
            }
            finally
            {
                dal.Delete(itemId, ccid);
            }
            Assert.Null(Row(dal, itemId));
            Assert.Equal(0m, dal.GetSumAmt(outgoId));
        }

        [Fact]
        public void RolledBackInsertLeavesNoRow()
        {
            SFTargetPayInfoDAL dal = new SFTargetPayInfoDAL();
            int outgoId = dal.GetSNO("S_SFOUTGO"), ccid = dal.GetSNO("S_BTUNITFUND");
            dal.BeginTransaction();
            int itemId;
            try
            {
                itemId = dal.Insert(outgoId, ccid, 5m, "d", "n", "a", "b", "s", "p", "2024-01-02", 7, "2024-01-03");
                Assert.NotNull(Row(dal, itemId));
            }
            finally
            {
                dal.RollbackTranction();
            }
            Assert.Null(Row(dal, itemId));
            Assert.Equal(0, dal.ExistCount(outgoId, ccid, 5m, "d", "n", "a", "b", "s", "p", "2024-01-02", 7));
        }
    }
}
