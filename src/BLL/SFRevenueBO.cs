/*
 * Creates, rewrites, deletes and reads revenue vouchers through one OraSFRevenueDAL object made in
 * the constructor. A voucher is a group of detail rows sharing one BILLID and one BILLNO. The
 * create paths take a fresh id from SelectNewId for the bill and for each row, and get the voucher
 * number from GetSFRevenueMainVoucherNo using the first row's SFACCOUNT. Update opens a DAL
 * transaction, calls Delete and then Add on that same DAL object, and then commits or rolls back.
 * Validate rejects only an empty list.
 */
using System;
using System.Collections.Generic;
using LANDANEX.Framework.DTO;
using LANDANEX.SF.DAL;
using LANDANEX.SF.MODEL;
using LANDANEX.PT.UIControl;
using System.Data;
using LANDANEX.SF.MODEL.SFBill;

namespace LANDANEX.SF.BLL
{
    /// <summary>
    /// 收入凭证处理类
    /// </summary>
    public class SFRevenueBO : SFBaseBO, ISFRevenueService
    {
        // 数据操作对象
        private OraSFRevenueDAL dao = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        internal SFRevenueBO()
        {
            // The DAL is created once per business object, so Update's BeginTransaction, Delete
            // and Add calls all reach the same object.
            this.dao = new OraSFRevenueDAL();
        }

        public string Schema
        {
            get
            {
                return this.dao.Schema;
            }
        }

        /// <summary>
        /// 查找新业务ID
        /// </summary>
        /// <returns>新的业务ID</returns>
        public int FindNewSequence()
        {
            try
            {
                // The same id source supplies both bill ids and row ids in Create and Update.
                return this.dao.SelectNewId();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取序列号
        /// </summary>
        /// <returns></returns>
        public int GetCCID()
        {
            // Reads the next value of the sequence named S_BTUNITFUND through the DAL's GetSNO;
            // nothing else in this class calls it.
            return this.dao.GetSNO("S_BTUNITFUND");
        }

        /// <summary>
        /// 新建收入凭证
        /// </summary>
        /// <param name="dtos">收入凭证列表</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>返回是否成功</returns>
        public bool Create(List<SFRevenueModel> dtos, ref string errMsg)
        {
            try
            {
                // 首先执行验证
                if (!this.Validate(dtos, ref errMsg))
                {
                    return false;
                }

                // The bill id is drawn before any row id: if the source returns 100, 101 and 102
                // in turn, a two-row voucher gets BILLID 100 and REVENUEIDs 101 and 102.
                int id = this.dao.SelectNewId();
                SFRevenueModel dlt;

                // Only the first row's account decides the voucher number, and the other rows'
                // SFACCOUNT values are not read; Validate has already ensured that dtos[0] exists.
                int strSFACCOUNT = dtos[0].SFACCOUNT;
                string strMainVoucherNo = this.GetSFRevenueMainVoucherNo(strSFACCOUNT);

                // 添加新业务ID
                for (int i = 0; i < dtos.Count; i++)
                {
                    dlt = (SFRevenueModel)dtos[i];
                    dlt.BILLID = id;
                    dlt.BILLNO = strMainVoucherNo;
                    dlt.REVENUEID = this.dao.SelectNewId();
                    // BILLSEQNO and BILLSEQ both mirror the row's own id, so each row's sequence
                    // equals its REVENUEID.
                    dlt.BILLSEQNO = dlt.REVENUEID.ToString();
                    dlt.BILLSEQ = dlt.REVENUEID;
                }

                // 保存所有数据
                int num = 0;
                try
                {
                    if (dtos.Count >= 1)
                    {
                        for (int i = 0; i < dtos.Count; i++)
                        {
                            num = num + this.dao.Add((SFRevenueModel)dtos[i]);
                        }
                    }
                }
                catch
                {
                    // If any Add throws, DeleteBill removes the rows already written under this
                    // bill id before the exception propagates; this path uses no transaction.
                    this.dao.DeleteBill(id);
                    throw;
                }

                // Each Add reports rows written; any shortfall returns false, and rows already
                // added are removed again.
                if (num != dtos.Count)
                {
                    this.dao.DeleteBill(id);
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
        /// 新建收入凭证
        /// </summary>
        /// <param name="dtos">收入凭证对象</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool Create(SFRevenueModel dtos, ref string errMsg)
        {
            try
            {
                // Unlike the list overload, one id serves as both BILLID and REVENUEID, and no
                // Validate call is made.
                int id = this.dao.SelectNewId();

                int strSFACCOUNT = dtos.SFACCOUNT;
                string strMainVoucherNo = this.GetSFRevenueMainVoucherNo(strSFACCOUNT);

                // 添加新业务ID
                dtos.REVENUEID = id;
                dtos.BILLID = id;
                dtos.BILLNO = strMainVoucherNo;
                dtos.BILLSEQNO = dtos.REVENUEID.ToString();
                dtos.BILLSEQ = dtos.REVENUEID;

                // 保存数据
                int num = 0;
                num = num + this.dao.Add((SFRevenueModel)dtos);

                // One row must report exactly one written row; on any other count the method
                // returns false with the message and makes no DeleteBill call.
                if (num != 1)
                {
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
        /// 修改收入凭证
        /// </summary>
        /// <param name="dtos">收入凭证对象</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool Update(List<SFRevenueModel> dtos, ref string errMsg)
        {
            try
            {
                // 首先执行验证
                if (!this.Validate(dtos, ref errMsg))
                {
                    return false;
                }

                // 更新前先删除原纪录; the delete and the new rows share one transaction, so a
                // failure leaves the voucher as it was.
                this.dao.BeginTransaction();
                // The bill id comes from the first row, even when that row is marked Deleted. If
                // nothing exists under that id, Delete returns false with its own message and the
                // transaction is rolled back, so Update cannot save a voucher that did not already
                // exist.
                if (!this.Delete(dtos[0].BILLID, ref errMsg))
                {
                    this.dao.RollbackTranction();
                    return false;
                }

                // 执行新建
                int num = 0, count = 0;
                for (int i = 0; i < dtos.Count; i++)
                {
                    // Deleted rows disappear because they are not re-added after the bill-wide
                    // delete. They are not counted either: three rows with one of them Deleted
                    // must yield num == 2.
                    if (dtos[i].DataState == DetailRowState.Deleted)
                    {
                        continue; // 如果是需删除状态，直接跳过
                    }
                    count++;

                    // Rows with REVENUEID 0 are new and get a fresh id, while existing rows keep
                    // their ids through the delete and reinsert.
                    if (dtos[i].REVENUEID == 0)
                    {
                        dtos[i].REVENUEID = this.dao.SelectNewId();
                    }

                    // 添加新业务ID
                    dtos[i].BILLID = dtos[0].BILLID;
                    dtos[i].BILLSEQ = dtos[i].REVENUEID;
                    dtos[i].BILLSEQNO = dtos[i].BILLSEQ.ToString();

                    // As in Create, any shortfall in the Add count fails the update.
                    num = num + this.dao.Add((SFRevenueModel)dtos[i]);
                }

                if (num != count)
                {
                    this.dao.RollbackTranction();
                    errMsg = "没有全部保存！";
                    return false;
                }
                this.dao.CommitTranction();
                return true;
            }
            catch (Exception ex)
            {
                // An exception from Delete or Add rolls back the whole transaction before it is
                // rethrown.
                this.dao.RollbackTranction();
                throw ex;
            }
        }

        /// <summary>
        /// 删除收入凭证
        /// </summary>
        /// <param name="billId">业务ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool Delete(int billId, ref string errMsg)
        {
            try
            {
                // The DeleteBill result is treated as the count of removed rows, so zero means no
                // row carried this bill id.
                if (this.dao.DeleteBill(billId) == 0)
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
        /// 查找指定ID的收入凭证
        /// </summary>
        /// <param name="Id">凭证ID</param>
        /// <returns>返回收入凭证数据</returns>
        public DataTable Find(int Id)
        {
            try
            {
                return this.dao.SelectOneBill(Id);
            }
            catch (Exception ex)
            {
                // Passes the requested id under the name "Id" to the base class's AddExceptionData
                // before rethrowing.
                this.AddExceptionData(this, ex, "Id", Id);
                throw ex;
            }
        }

        /// <summary>
        /// 根据主键查找一条收入凭证明细对象
        /// </summary>
        /// <param name="revenueid">主键值</param>
        /// <returns>返回一个收入凭证明细对象</returns>
        public SFRevenueModel Select(int revenueid)
        {
            try
            {
                return this.dao.QueryOne(revenueid);
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "revenueid", revenueid);
                throw ex;
            }
        }

        #region 私有方法
        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="dtos">收入凭证列表</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>返回是否验证成功</returns>
        private bool Validate(List<SFRevenueModel> dtos, ref string errMsg)
        {
            try
            {
                // errMsg is cleared first, so callers see an empty message on success; only an
                // empty list fails, and a null list raises an exception at Count.
                errMsg = "";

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
        #endregion 私有方法
    }
}
