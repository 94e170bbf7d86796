/*
 * Saves, replaces, deletes and reads the detail rows of one balance bill through an
 * OraSFBalanceDAL, with the only input check being that the list is not empty. Create takes one
 * new id for the bill and one for each row, writes the shared bill id and number onto every row,
 * and adds the rows one at a time. If an exception or a short count occurs, Create deletes the
 * bill again. Update runs a delete of the bill and a re-insert of the rows not marked Deleted in
 * one transaction on the same dao. Find and SelectAll read a bill back and pass the id to
 * AddExceptionData when a read fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANDANEX.Framework;
using LANDANEX.PT.UIControl;
using LANDANEX.SF.DAL;
using LANDANEX.SF.MODEL.SFBill;

namespace LANDANEX.SF.BLL
{
    /// <summary>
    /// 单据揭示结转。
    /// </summary>
    public class SFBalanceBO : SFBaseBO, ISFBalanceService
    {

        /// <summary>
        /// Every method goes through this one instance, and Update begins, commits and rolls back
        /// its transaction on it.
        /// </summary>
        private OraSFBalanceDAL dao;

        internal SFBalanceBO()
        {
            // The constructor is internal, so only code in this assembly can create the BO; each
            // instance gets its own DAL.
            this.dao = new OraSFBalanceDAL();
        }

        public String Schema
        {
            get { return dao.Schema; }
        }
        /// <summary>
        /// 获取新的序列号
        /// </summary>
        /// <returns>新的序列号</returns>
        public int FindNewSequence()
        {
            try
            {
                // This is the same id source that Create uses for the bill id and for each row id.
                return dao.SelectNewId();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 增加预算单
        /// </summary>
        /// <param name="dtos">单据信息</param>
        /// <param name="errMsg">返回的错误信息</param>
        /// <returns>false：保存失败；true：保存成功</returns>
        public Boolean Create(List<SFBalanceModel> dtos, ref String errMsg)
        {
            try
            {
                //校验
                if (!Validate(dtos, ref errMsg))
                {
                    return false;
                }
               
                //获取单据表头Id
                Int32 billId = dao.SelectNewId();
                //根据账套Id和主表流水账表获取单据号 
                String billNo = GetSFBalanceMainVoucherNo(dtos[0].SFACCOUNT);
                //其他字段设置
                for (Int32 i = 0; i < dtos.Count; i++)
                {
                    //获取明细表Id
                    dtos[i].BALANCEID = dao.SelectNewId();
                    String balanceId = dtos[i].BALANCEID.ToString();

                    dtos[i].BILLID = billId;
                    dtos[i].BILLNO = billNo;
                    // BILLSEQ holds the row's own id and BILLSEQNO holds the same id as a string.
                    dtos[i].BILLSEQ = dtos[i].BALANCEID;
                    dtos[i].BILLSEQNO = balanceId;
                }

                //保存
                int addCount = 0;
                try
                {
                    if (dtos.Count >= 1)
                    {
                        for (int i = 0; i < dtos.Count; i++)
                        {
                            // dao.Add returns an affected-row count, and the total is checked
                            // against dtos.Count below.
                            addCount = addCount + dao.Add(dtos[i]);
                        }
                    }
                }
                catch
                {
                    // There is no transaction here, so rows already added under billId are removed
                    // by DeleteBill before the exception is rethrown.
                    dao.DeleteBill(billId);
                    throw;
                }
                // Any shortfall returns false with a message, and the rows already added are
                // removed again.
                if (addCount != dtos.Count)
                {
                    dao.DeleteBill(billId);
                    errMsg = "没有全部保存！";
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 更新单据信息
        /// </summary>
        /// <param name="dtos">单据信息</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns>false：更新失败；true：更新成功</returns>
        public Boolean Update(List<SFBalanceModel> dtos, ref String errMsg)
        {
            try
            {
                //校验
                if (!Validate(dtos, ref errMsg))
                {
                    return false;
                }


                //按BILLID更新时，首先删除明细表中BILLID的所有数据; the delete and the inserts
                // share one transaction, so a failure leaves the bill as it was.
                dao.BeginTransaction();
                // Delete returns false when DeleteBill removes nothing, so updating a bill that
                // has no stored rows stops here with Delete's message.
                if (!Delete(dtos[0].BILLID, ref errMsg))
                {
                    dao.RollbackTranction();
                    return false;
                }
                //保存明细表数据
                int addCount = 0, count = 0;
                for (Int32 i = 0; i < dtos.Count; i++)
                {
                    // Rows marked Deleted were removed by the delete above and are neither
                    // re-added nor counted.
                    if (dtos[i].DataState != DetailRowState.Deleted)
                    {
                        count++;
                        // A new row, with BALANCEID 0, gets a fresh id, while existing rows keep
                        // their ids through the delete and re-insert.
                        if (dtos[i].BALANCEID == 0)
                        {
                            dtos[i].BALANCEID = dao.SelectNewId();
                        }
                        String balanceId = dtos[i].BALANCEID.ToString();

                        // The bill id and number are copied from the first entry in the list, even
                        // when that entry is marked Deleted.
                        dtos[i].BILLID = dtos[0].BILLID;
                        dtos[i].BILLNO = dtos[0].BILLNO;
                        dtos[i].BILLSEQ = dtos[i].BALANCEID;
                        dtos[i].BILLSEQNO = balanceId;
                        //更新明细表
                        addCount = addCount + dao.Add(dtos[i]);
                    }
                }

                // count covers only the rows that were not skipped; for example, three rows with
                // one marked Deleted need two successful adds.
                if (addCount != count)
                {
                    dao.RollbackTranction();
                    errMsg = "没有全部保存！";
                    return false;
                }
                dao.CommitTranction();
                return true;
            }
            catch (Exception e)
            {
                dao.RollbackTranction();
                throw e;
            }
        }

        /// <summary>
        /// 删除预算单据
        /// </summary>
        /// <param name="billId">单据ID</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns>false：删除失败；true：删除成功</returns>
        public Boolean Delete(Int32 billId, ref String errMsg)
        {
            try
            {
                // DeleteBill's result is treated as a count of removed rows, and 0 means nothing
                // was stored for billId.
                if (dao.DeleteBill(billId) == 0)
                {
                    errMsg = "删除失败！\r\n要删除的信息不存在或已经被删除。";
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 查询预算单
        /// </summary>
        /// <param name="Id">单据ID</param>
        /// <returns>单据信息</returns>
        public DataTable Find(Int32 Id)
        {
            try
            {
                return dao.SelectOneBill(Id);
            }
            catch (Exception e)
            {
                // The exception and the id, under the name "Id", are given to AddExceptionData
                // before the exception is rethrown.
                AddExceptionData(this, e, "Id", Id);              
                throw e;
            }
        }

        /// <summary>
        /// 查询预算单
        /// </summary>
        /// <param name="billid">单据ID</param>
        /// <returns>单据信息</returns>
        public List<SFBalanceModel> SelectAll(Int32 billid)
        {
            try
            {
                return dao.QueryAll(billid);
            }
            catch (Exception e)
            {
                AddExceptionData(this, e, "billid", billid);
                throw e;
            }
        }

        /// <summary>
        /// 校验
        /// </summary>
        /// <param name="dtos">单据数据</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns>false：校验失败；true：校验成功</returns>
        private Boolean Validate(List<SFBalanceModel> dtos, ref String errMsg)
        {
            try
            {
                // errMsg is cleared first, so a list that passes returns an empty message whatever
                // text the caller passed in.
                errMsg = "";
                //必须有数据
                if (dtos.Count == 0)
                {
                    errMsg = "必须填写数据！";
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
