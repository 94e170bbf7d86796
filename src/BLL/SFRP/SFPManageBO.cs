/*
 * Creates, updates and reads payment voucher records, passing all data access through one DAL
 * object made in the constructor. CreateSFP gives each model a serial number from the serial-rule
 * service and then inserts the whole batch. Create and update report an expected failure by
 * returning false and setting errMsg. Exceptions are rethrown. The lookup methods first attach
 * their arguments to the exception through AddExceptionData.
 */
using System;
using System.Collections.Generic;
using LANDANEX.SF.Model.SFRP;
using LANDANEX.SF.DAL.SFRP;
using System.Data;
using Raltetec.Tools.DAC;

namespace LANDANEX.SF.BLL.SFRP
{
    /// <summary>
    /// 实拨方式支付凭证出纳业务处理BO
    /// </summary>
    internal class SFPManageBO:SFBaseBO,ISFPManageService   
    {
        
        /// <summary>
        /// The only data access object. It is built once in the constructor, and every insert,
        /// update and select below goes through it via PVVoucherDAO.
        /// </summary>
        private OraSFPayVoucherDAL pvVoucherDAO;
        #region ICreatable 成员

        /// <summary>
        /// Passes through the schema reported by the DAL and adds nothing of its own.
        /// </summary>
        public string Schema
        {
            get { return PVVoucherDAO.Schema; }
        }

        internal SFPManageBO()
        {
            pvVoucherDAO = new OraSFPayVoucherDAL();
        }
        private OraSFPayVoucherDAL PVVoucherDAO
        {
            get { return pvVoucherDAO; }
        }
        #endregion

        #region ISFPManageService 成员

        /// <summary>
        /// Numbering comes first because the numbers are written into the models and then stored by
        /// Insert. The method succeeds only when the DAL reports one inserted row per model.
        /// </summary>
        public bool CreateSFP(List<SFPayVoucherModel> SFPayVoucherModels, ref string errMsg)
        {
            try
            {
                PT.RULE.VchSerialRule.BPO.IVchSerialRuleBPO biz = PT.RULE.VchSerialRule.VchSerialRuleFactory.
                    CreateVchSerialRuleBPO();

                // Each model gets its own call to getVchSerialNo, so a list of three makes three
                // calls and three numbers. Any SFPAYNO already set is overwritten. With an empty
                // list no number is requested, and Insert is still called.
                for (int i = 0; i < SFPayVoucherModels.Count; i++)
                {
                    //生成财政支付凭证单据编号
                    SFPayVoucherModels[i].SFPAYNO =
                        biz.getVchSerialNo(4, "T_SFPAYVOUCHER", "SFPAYNO");
                }

                int retVal = PVVoucherDAO.Insert(SFPayVoucherModels);

                // For example, with three models and an Insert result of 2, the method returns
                // false with the message. With an empty list, a result of 0 counts as success.
                if (retVal != SFPayVoucherModels.Count)
                {
                    errMsg = "数据没有全部保存！";
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                throw err;
            }
            
        }

        /// <summary>
        /// 按照模型数据修改
        /// </summary>
        /// <param name="sfpayvouchermodel">模型数据（注意：需要有主键值）</param>
        /// <returns>是否修改成功</returns>
        public bool UpdateSFP(SFPayVoucherModel sfpayvouchermodel, ref string errMsg)
        {
            try
            {
                // The row is matched by the model's own SFPAYID, so that key must be set first.
                // Only a result of 0 is treated as failure, and any other count returns true.
                if (PVVoucherDAO.Update(sfpayvouchermodel, sfpayvouchermodel.SFPAYID) == 0)
                {
                    errMsg = "更新单据失败！";
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="SfPayId">ID</param>
        /// <returns>是否删除成功</returns>
        public bool DeleteSFP(int SfPayId, ref string errMsg)
        {
            try
            {
                return true;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// 取一条记录
        /// </summary>
        /// <param name="SfPayId">ID</param>
        /// <returns>模型数据</returns>
        public SFPayVoucherModel FindSFP(int SfPayId)
        {
            try
            {
                // Same as calling FindSFP(SfPayId, true): the voucher is always loaded together
                // with its detail data.
                return PVVoucherDAO.SelectSFV(SfPayId, true);
            }
            catch (Exception err)
            {
                // The id is stored on the exception before it is rethrown, so a handler further up
                // can see which voucher failed.
                AddExceptionData(this, err, "SfPayId", SfPayId);
                throw err;
            }
        }

        /// <summary>
        /// 取一条记录
        /// </summary>
        /// <param name="SfPayId">ID</param>
        /// <returns>模型数据</returns>
        public SFPayVoucherModel FindSFP(int SfPayId, bool withDetailData)
        {
            try
            {
                return PVVoucherDAO.SelectSFV(SfPayId, withDetailData);
            }
            catch (Exception err)
            {
                // Both arguments are recorded: the id under the key "targPayId" and the detail
                // flag under its own name.
                AddExceptionData(this, err, "targPayId", SfPayId);
                AddExceptionData(this, err, "withDetailData", withDetailData);
                throw err;
            }
        }

        /// <summary>
        /// 取一条记录
        /// </summary>
        /// <param name="SfPayId">ID</param>
        /// <returns>模型数据</returns>
        public DataTable FindSFPData(int SfPayId)
        {
            try
            {
                // Returns the voucher as a DataTable rather than a model, for callers that bind
                // rows directly.
                return PVVoucherDAO.SelectSFVData(SfPayId);
            }
            catch (Exception err)
            {
                AddExceptionData(this, err, "SfPayId", SfPayId);
                throw err;
            }
        }

        public int GetInteger(string sql)
        {
            return DBAccess.GetInteger(sql);
        }
        /// <summary>
        /// 生成单据编号
        /// </summary>
        /// <param name="index">数据表索引</param>
        /// <returns>单据编号</returns>
        private string CreateTargNO(int index)
        {
            try
            {
                PT.RULE.VchSerialRule.BPO.IVchSerialRuleBPO biz = PT.RULE.VchSerialRule.VchSerialRuleFactory.
                    CreateVchSerialRuleBPO();

                //生成单据编号
                string ret = biz.getVchSerialNo(4, "T_SFPAYVOUCHER", "SFPAYNO");
                
                int t = Convert.ToInt32(ret.Substring(6, 6))+index;
                ret = ret.Substring(0, 6) + "000000".Substring(0, 6 - t.ToString().Length) + t;
                return ret;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        #endregion
    }
}
