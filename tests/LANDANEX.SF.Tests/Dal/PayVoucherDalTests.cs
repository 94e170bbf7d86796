/*
 * Writes a pay voucher with two detail lines through OraSFPayVoucherDAL against a live database.
 * It reads the voucher back with and without its lines, rewrites the header and checks each read
 * column by column with DalFill.Diff. Insert leaves the new SFPAYID on the written model, and
 * every later call uses it. Remove deletes the details and then the header in the finally block,
 * so a failed assertion leaves no rows.
 */
using System.Collections.Generic;
using System.Data;
using DDTek.Oracle;
using LANDANEX.SF.DAL.SFRP;
using LANDANEX.SF.Model.SFRP;
using Raltetec.Tools.DAC;
using Xunit;

namespace LANDANEX.SF.Tests.Dal
{
    /// <summary>OraSFPayVoucherDAL: a pay voucher with two detail lines written, read, its header rewritten.</summary>
    public class PayVoucherDalTests
    {
        private static SFPayVoucherModel Header(int seed)
        {
            SFPayVoucherModel m = DalFill.Fill(new SFPayVoucherModel(), seed);
            // Fill would put a multi-digit number here; seed % 10 keeps both values one character,
            // and seeds 100 and 400 both give "1" and "2", so the rewrite keeps them equal.
            m.VOUHERSTATE = (seed % 10 + 1).ToString(); // VARCHAR2(1)
            m.BILLGENTYPE = (seed % 10 + 2).ToString();
            return m;
        }

        private static void Remove(int sfPayId)
        {
            // Detail rows go first, then the voucher, both matched on the same SFPAYID.
            foreach (string table in new[] { "T_SFPAYDETAIL", "T_SFPAYVOUCHER" })
            {
                DACParameters p = new DACParameters();
                p.Add(new OracleParameter("@SFPAYID", OracleDbType.Number) { Value = sfPayId });
                DBAccess.ExecuteNonQuery(CommandType.Text, "DELETE FROM " + table + " WHERE SFPAYID = ?", p, false);
            }
        }

        [Fact]
        public void VoucherAndItsLinesComeBackAsWritten()
        {
            OraSFPayVoucherDAL dal = new OraSFPayVoucherDAL();
            SFPayVoucherModel written = Header(100);
            written.SFvDetailVoucherModelList.Add(DalFill.Fill(new SFPayDetailVoucherModel(), 200));
            written.SFvDetailVoucherModelList.Add(DalFill.Fill(new SFPayDetailVoucherModel(), 300));
            Assert.Equal(1, dal.Insert(written));
            // Insert stores the new voucher's id on the model it was given, and the test reads it
            // from there.
            int id = written.SFPAYID;
            try
            {
                // True loads the detail lines as well; the later read passes false and compares
                // the header only.
                SFPayVoucherModel read = dal.SelectSFV(id, true);
                // RECIACCOUNTID is read but never written by Insert or Update.
                Assert.Empty(DalFill.Diff(written, read, "T_SFPAYVOUCHER", "RECIACCOUNTID"));
                Assert.Equal(2, read.SFvDetailVoucherModelList.Count);
                // Lines are compared by position, so the test expects the read to return them in
                // the order they were added.
                for (int i = 0; i < 2; i++)
                    Assert.Empty(DalFill.Diff(written.SFvDetailVoucherModelList[i], read.SFvDetailVoucherModelList[i], "T_SFPAYDETAIL"));

                SFPayVoucherModel changed = Header(400);
                changed.SFPAYID = id;
                Assert.Equal(1, dal.Update(changed, id));
                Assert.Empty(DalFill.Diff(changed, dal.SelectSFV(id, false), "T_SFPAYVOUCHER", "RECIACCOUNTID"));
                // SelectSFVData gives the header as a DataTable, and its number column is
                // converted through DalFill.Int.
                Assert.Equal(id, DalFill.Int(dal.SelectSFVData(id).Rows[0]["SFPAYID"]));
            }
            finally
            {
                Remove(id);
            }
            // After Remove, SelectSFV is expected to return null and the data query an empty
            // table.
            Assert.Null(dal.SelectSFV(id, true));
            Assert.Equal(0, dal.SelectSFVData(id).Rows.Count);
        }
    }
}
