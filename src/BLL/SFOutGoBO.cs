/*
 * Business logic for outgo bills, where one bill is a list of SFOutgoModel rows sharing BILLID and
 * BILLNO. Create validates the list and takes a new bill id, a bill number from the base class and
 * a new id per row. It then inserts the rows and deletes the bill again if an insert throws or
 * falls short. Update runs in a DAL transaction: it deletes every row of the bill, then re-inserts
 * the rows not marked Delete. Find, SelectAll and HaveCreateSFPV read through the same
 * OraSFOutgoDAL, which also supplies the schema prefix used in raw SQL.
 */
using System;
using System.Data;
using LANDANEX.SF.DAL;
using LANDANEX.SF.MODEL.SFBill;
using System.Collections.Generic;
using LANDANEX.PT.RULE.VchSerialRule;
using LANDANEX.PT.UIControl;
using LANDANEX.DC;

namespace LANDANEX.SF.BLL
{
    /// <summary>
    /// 支出业务BO
    /// </summary>
    public class SFOutGoBO : SFBaseBO, ISFOutGoService
    {
        /// <summary>
        /// Separate from the base class's private SFBaseDAL; every outgo read, write and
        /// transaction here goes through this instance.
        /// </summary>
        private OraSFOutgoDAL dao;

        /// <summary>
        /// 构造
        /// </summary>
        internal SFOutGoBO()
        {
            dao = new OraSFOutgoDAL();
        }
        public string Schema
        {
            // Placed directly before table names in HaveCreateSFPV's SQL, so a non-empty schema
            // has to end with its own separator.
            get { return dao.Schema; }
        }


        /// <summary>
        /// 取新的长整数
        /// </summary>
        /// <returns></returns>
        public int FindNewSequence()
        {
            try
            {
                return dao.SelectNewId();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 新增支出单据
        /// </summary>
        /// <param name="dtos">支出业务Model实例</param>
        /// <returns></returns>
        public bool Create(List<SFOutgoModel> dtos, ref string errMsg)
        {
            try
            {
                //校验是否信息已经填写完整
                if (!Validate(dtos, ref errMsg))
                {
                    return false;
                }
                //按财政账套填写序列号
                int SeqID = dao.SelectNewId();
                // Only the first row's SFACCOUNT is read; the accounts of the other rows are not
                // checked.
                string billSeqno = GetSFOutgoMainVoucherNo(dtos[0].SFACCOUNT);
                for (int i = 0; i < dtos.Count; i++)
                {
                    // Any incoming ids are overwritten; each row's id is reused as BILLSEQ and, as
                    // text, as BILLSEQNO, so id 1052 gives BILLSEQ 1052 and BILLSEQNO "1052".
                    dtos[i].OUTGOID = dao.SelectNewId();
                    string detailSeqno = dtos[i].OUTGOID.ToString();
                    dtos[i].BILLID = SeqID;
                    dtos[i].BILLNO = billSeqno;
                    dtos[i].BILLSEQ = dtos[i].OUTGOID;
                    dtos[i].BILLSEQNO = detailSeqno;
                }

                int rows = 0;
                // Create runs without a transaction, so on an insert error every row with this
                // BILLID is deleted before the exception is rethrown.
                try
                {
                    if (dtos.Count>=1)
                    {
                        for (int i = 0; i < dtos.Count; i++)
                        {
                            rows += dao.Add(dtos[i]);
                        }
                    }
                }
                catch
                {
                    dao.DeleteBill(SeqID);
                    throw;
                }
                
                // Any shortfall returns false with a message, and the rows already added are
                // removed again.
                if (rows != dtos.Count)
                {
                    dao.DeleteBill(SeqID);
                    errMsg = "没有全部保存！";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 修改支出单据
        /// </summary>
        /// <returns></returns>
        public bool Update(List<SFOutgoModel> dtos, ref string errMsg)
        {
            try
            {
                //校验是否信息已经填写完整
                if (!Validate(dtos, ref errMsg))
                {
                    return false;
                }

                // Update works as delete then re-insert, in one transaction: every existing row
                // of the bill is removed, and any failure leaves the bill as it was.
                dao.BeginTransaction();
                // Deletes all rows carrying the first row's BILLID through the same dao; if none
                // exist, errMsg says so and the transaction is rolled back.
                if (!Delete(dtos[0].BILLID, ref errMsg))
                {
                    dao.RollbackTranction();
                    return false;
                }

                int rows = 0, count = 0;
                for (int i = 0; i < dtos.Count; i++)
                {
                    // Rows marked Delete are simply not re-inserted, which is how a row is removed
                    // during an update.
                    if (dtos[i].DataState != DetailRowState.Delete)
                    {
                        count++;
                        // Rows saved before keep their OUTGOID; new rows, with id 0, get a fresh
                        // one.
                        if(dtos[i].OUTGOID==0)
                        {
                            dtos[i].OUTGOID = dao.SelectNewId();
                        }
                        string detailSeqno = dtos[i].OUTGOID.ToString();
                        // BILLID and BILLNO come from the first row even when that row is marked
                        // Delete, so the first row has to carry the bill's values.
                        dtos[i].BILLID = dtos[0].BILLID;
                        dtos[i].BILLNO = dtos[0].BILLNO;
                        dtos[i].BILLSEQ = dtos[i].OUTGOID;
                        dtos[i].BILLSEQNO = detailSeqno;
                        rows += dao.Add(dtos[i]);
                    }
                }
                // count holds the rows meant to be kept: with 3 rows and one marked Delete, rows
                // must reach 2 before the commit.
                if (rows != count)
                {
                    dao.RollbackTranction();
                    errMsg = "没有全部保存！";
                    return false;
                }
                dao.CommitTranction();
                return true;
            }
            catch (Exception ex)
            {
                dao.RollbackTranction();
                throw ex;
            }
        }
        /// <summary>
        /// 支出删除
        /// </summary>
        /// <param name="billId">支出单据Id</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Delete(int billId, ref string errMsg)
        {
            try
            {
                // Returns false only when no row matched; when one or more rows are removed, their
                // number is not checked.
                if (dao.DeleteBill(billId) == 0)
                {
                    errMsg = "删除失败！\r\n要删除的信息不存在或已经被删除。";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 查询，取指定Billid单条记录
        /// </summary>
        /// <param name="Id">支出Id</param>
        /// <returns></returns>
        public DataTable Find(int Id)
        {

            try
            {
                return dao.SelectOneBill(Id);
            }
            catch (Exception ex)
            {
                // Records the requested id in the exception data before rethrowing.
                AddExceptionData(this, ex, "Id", Id);
                throw ex;
            }

        }

        public List<SFOutgoModel> SelectAll(int billid)
        {
            try
            {
                return dao.QueryAll(billid);

            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "billid", billid);
                throw ex;
            }
        }

        /// <summary>
        /// 校验信息是否填写完整
        /// </summary>
        /// <param name="dtos">支出业务Model实例</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool Validate(List<SFOutgoModel> dtos, ref string errMsg)
        {
            try
            {
                // Cleared first, so a list that passes validation comes back with an empty
                // message.
                errMsg = "";
                //校验信息是否为空
                if (dtos.Count == 0)
                {
                    errMsg = "必须填写数据！";
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool HaveCreateSFPV(string planNO,int voucherWFID)
        {
            // The plan number is spliced into a SQL string literal, so each single quote is
            // doubled: O'1 becomes O''1. voucherWFID is an int and is formatted as a number.
            string safePlanNO = planNO == null ? null : planNO.Replace("'", "''");
            // Counts distinct bill numbers equal to planNO that have a row matched, by bill id and
            // row id, to a pay detail. That detail's voucher must have billgentype 1 and a
            // workflow row with wfdescid equal to voucherWFID and status 0 or 1.
            string sqlwhere = string.Format(@"
select count(0) from
(
  select distinct BILLNO from 
  (
    select t.BILLNO
    from {0}t_sfoutgo t
    WHERE t.billno='{1}' and
      exists(select 0 from {0}t_sfpayvoucher m, {0}t_sfpaydetail n, {0}t_wfdto w
             where m.billgentype=1 and m.SFPAYID=n.SFPAYID and t.BILLID=n.billid and 
                   m.SFpayid=w.billid and w.wfdescid={2} and (w.status=0 or w.status=1) and 
                   t.OUTGOID=n.billdetaillid
             )
  )
)", this.Schema, safePlanNO, voucherWFID);

            int cnt = dao.GetInteger(sqlwhere);
            // All matched rows share the single BILLNO, so the distinct count is either 0 or 1.
            return cnt > 0;
        }

    }
}
