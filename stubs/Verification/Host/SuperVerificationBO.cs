// Stand-in for the superior's remoting server's business object: runs procedure 3 (the superior's
// account items), 4 (its main vouchers for an area, account and money unit) and 5 (the lines of one
// voucher) of a budget year on database sf_super. A failure goes back in the wrapper's Exp; nothing
// is thrown across the wire.
using System;
using System.Collections;
using System.Data;
using MySqlConnector;
using VerificationException;
using VerificationObject;

namespace VerificationHost
{
    public class SuperVerificationBO : RemotingVerificationBO
    {
        internal static string ConnectionString;

        public override DataSet Query(string procId, string year, Queue queue, ref VerificationExceptionWrapper wrapper)
        {
            if (wrapper == null)
                wrapper = new VerificationExceptionWrapper();
            wrapper.Exp = null;
            try
            {
                object[] args = queue == null ? new object[0] : queue.ToArray();
                switch (procId)
                {
                    case "3":
                        return Run("SELECT ITEMID, ITEMCODE, ITEMNAME FROM T_SAACCOUNTITEM WHERE BDGYEAR = ? ORDER BY ITEMCODE", year);
                    case "4":
                        // Arguments: area code, the superior's account id, money unit.
                        Need(procId, args, 3);
                        return Run(@"SELECT v.VOUCHERID, v.BILLCODE, v.INNERCODE, v.MAKEDATE, v.MAKER, v.POSTDATE, v.POSTER,
                                   ROUND(COALESCE((SELECT SUM(d.AMT) FROM T_SAVOUCHERDETAIL d WHERE d.VOUCHERID = v.VOUCHERID), 0) / ?, 2) AS AMT
                              FROM T_SAVOUCHER v WHERE v.BDGYEAR = ? AND v.XZQHBM = ? AND v.ACCOUNTID = ? ORDER BY v.BILLCODE",
                            MoneyUnit(args[2]), year, args[0], args[1]);
                    case "5":
                        // Arguments: voucher id, money unit, area code.
                        Need(procId, args, 3);
                        return Run(@"SELECT d.DETAILID, d.XZQHBM, d.XZQHMC, d.AGENCYID, d.AGENCYNAME, d.ACCOUNTID, d.BANKNAME, d.ACCOUNTNO, d.CONTENT,
                                   ROUND(d.AMT / ?, 2) AS AMT
                              FROM T_SAVOUCHERDETAIL d JOIN T_SAVOUCHER v ON v.VOUCHERID = d.VOUCHERID
                             WHERE d.VOUCHERID = ? AND v.BDGYEAR = ? AND v.XZQHBM = ? ORDER BY d.DETAILID",
                            MoneyUnit(args[1]), args[0], year, args[2]);
                    default:
                        throw new ArgumentException("未知的查询过程：" + procId);
                }
            }
            catch (Exception ex)
            {
                // Only the message travels: the caller need not know the server's exception types.
                wrapper.Exp = new Exception("VerificationBO.Query(" + procId + ")：" + ex.Message);
                return null;
            }
        }

        private static void Need(string procId, object[] args, int count)
        {
            if (args.Length < count)
                throw new ArgumentException("过程" + procId + "需要" + count + "个参数，收到" + args.Length + "个。");
        }

        private static int MoneyUnit(object value)
        {
            int unit;
            if (value == null || !int.TryParse(value.ToString(), out unit) || unit <= 0)
                throw new ArgumentException("资金单位无效：" + value);
            return unit;
        }

        private static DataSet Run(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                foreach (object value in values)
                    cmd.Parameters.Add(new MySqlParameter { Value = value ?? DBNull.Value });
                conn.Open();
                DataSet ds = new DataSet();
                DataTable table = new DataTable("Result");
                using (MySqlDataReader reader = cmd.ExecuteReader())
                    table.Load(reader);
                ds.Tables.Add(table);
                return ds;
            }
        }
    }
}
