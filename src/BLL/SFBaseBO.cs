/*
 * Shared base for the SF business objects. It runs raw SQL through SFBaseDAL and builds bill
 * numbers per accounting set for revenue, outgo and balance bills. Each number getter looks up the
 * SFACCOUNT element item and takes the first character of its name. It appends the bill-type
 * character, then asks the voucher serial rule service for the next number in the given table and
 * column, filtered by that account. Failures are tagged with context through AddExceptionData and
 * then rethrown.
 */
using System;
using System.Data;
using LANDANEX.SF.DAL;
using LANDANEX.PT.RULE.VchSerialRule;
using LANDANEX.DC;
using LANDANEX.SF.MODEL.SFBill;

namespace LANDANEX.SF.BLL
{
    /// <summary>
    /// 公共类执行
    /// </summary>
    public class SFBaseBO:ISFBaseBO
    {
        /// <summary>
        /// Used only by FindDataBySQL; SFOutGoBO keeps its own separate OraSFOutgoDAL for outgo
        /// work.
        /// </summary>
        private SFBaseDAL dao;

        /// <summary>
        /// 构造
        /// </summary>
        public SFBaseBO()
        {
            dao = new SFBaseDAL();
        }
        /// <summary>
        ///添加Excetpion扩展数据  add 1.2
        /// </summary>
        /// <param name="bo"></param>
        /// <param name="ex"></param>
        /// <param name="paraName"></param>
        /// <param name="ParaValue"></param>
        public void AddExceptionData(SFBaseBO bo, Exception ex, string paraName, object ParaValue)
        {
            // Any failure while tagging is swallowed so the caller goes on to rethrow its own
            // exception, for example a null ex, or Data.Add throwing because the same key was
            // already added.
            try
            {
                string boName = bo != null ? bo.GetType().FullName : "";
                string methodName = ((ex != null) && (ex.TargetSite != null)) ? ex.TargetSite.Name : "";
                // The key combines the BO type, the throwing method and the parameter name, for
                // example "LANDANEX.SF.BLL.SFOutGoBO.[Find].<Id>".
                string key = string.Format("{0}.[{1}].<{2}>", boName, methodName, paraName);
                ex.Data.Add(key, ParaValue);
            }
            catch
            { 
            }
        }
        /// <summary>
        /// 按SQL查询数据 add 6.11
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable FindDataBySQL(string sql)
        {
            try
            {
                return dao.SelectDataBySQL(sql);
            }
            catch (Exception ex)
            {
                // The SQL text serves as both the key's parameter name and the value, so the
                // failing statement is recorded in the exception data.
                AddExceptionData(this, ex, sql, sql);
                throw ex;
            }
        }
        /// <summary>
        /// 按财政账套获取收入主单据的流水号
        /// </summary>
        /// <param name="sfaccid"></param>
        /// <returns></returns>
        public string GetSFRevenueMainVoucherNo(int sfaccid)
        {
            string errmsg = "GetSFRevenueMainVoucherNo.()在获取序列号时出现错误！";
            try
            {
                string Rule = "";
                // A null item or an empty item name makes the next line throw, which is caught
                // below and tagged with errmsg.
                ElementItem item = DCServiceFactory.GetDCService().GetSingleElementItem("SFACCOUNT", sfaccid);
                string prefix = item.ElemnetItemName.Substring(0, 1) + "收";
                // For an account named "Alpha" the prefix is "A收" and the rule passed to the
                // serial service is "A收[年月]XXXX号".
                Rule = prefix + "[年月]XXXX号";
                // For sfaccid 7 this gives the filter "@SFACCOUNT =7", passed with the table and
                // column that the number is generated against.
                string FilterString = string.Format("@SFACCOUNT ={0}", sfaccid);
                return VchSerialRuleFactory.CreateVchSerialRuleBPO().getSerialNoByRule(Rule, "T_SFREVENUE", "BILLSEQNO", FilterString, true);
                
            }
            catch (Exception ex)
            {
                // The fixed message is stored under a key built from this type, the throwing
                // method and "错误信息".
                AddExceptionData(this, ex, "错误信息", errmsg);
                throw ex;
            }
        }
        /// <summary>
        /// 按财政账套获取支出主单据的流水号
        /// </summary>
        /// <param name="sfaccid"></param>
        /// <returns></returns>
        public string GetSFOutgoMainVoucherNo(int sfaccid)
        {
            string errmsg = "GetSFOutgoMainVoucherNo.()在获取序列号时出现错误！";
            try
            {
                string Rule = "";
                ElementItem item = DCServiceFactory.GetDCService().GetSingleElementItem("SFACCOUNT", sfaccid);
                // Same steps as the revenue number, but with "付" and T_SFOUTGO; SFOutGoBO.Create
                // uses this for the BILLNO that all rows of a new bill share.
                string prefix = item.ElemnetItemName.Substring(0, 1) + "付";
                Rule = prefix + "[年月]XXXX号";
                string FilterString = string.Format("@SFACCOUNT ={0}", sfaccid);
                return VchSerialRuleFactory.CreateVchSerialRuleBPO().getSerialNoByRule(Rule, "T_SFOUTGO", "BILLSEQNO", FilterString, true);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "错误信息", errmsg);
                throw ex;
            }
        }
        /// <summary>
        /// 按财政账套获取收支余主单据的序列号
        /// </summary>
        /// <param name="sfaccid"></param>
        /// <returns></returns>
        public string GetSFBalanceMainVoucherNo(int sfaccid)
        {
            string errmsg = "GetSFBalanceMainVoucherNo.()在获取序列号时出现错误！";
            try
            {
                string Rule = "";
                ElementItem item = DCServiceFactory.GetDCService().GetSingleElementItem("SFACCOUNT", sfaccid);
                // Balance bills take the "余" prefix and count against T_SFBALANCE.BILLSEQNO per
                // accounting set.
                string prefix = item.ElemnetItemName.Substring(0, 1) + "余";
                Rule = prefix + "[年月]XXXX号";
                string FilterString = string.Format("@SFACCOUNT ={0}", sfaccid);
                return VchSerialRuleFactory.CreateVchSerialRuleBPO().getSerialNoByRule(Rule, "T_SFBALANCE", "BILLSEQNO", FilterString, true);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "错误信息", errmsg);
                throw ex;
            }
        }
    }
}
