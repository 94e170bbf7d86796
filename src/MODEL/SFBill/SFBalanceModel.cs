/*
 * Adds one integer ID to what SFBillBaseModel holds, kept in a private field and read or written
 * unchanged through a property.
 */
using System.Data.SqlClient;

namespace LANDANEX.SF.MODEL.SFBill
{
    public class SFBalanceModel:SFBillBaseModel
    {
        /// <summary>
        /// Stays 0 until the BALANCEID setter assigns a value.
        /// </summary>
        private int m_balanceid;
        /// <summary>
        /// 单据模块基础的SF模块使用
        /// </summary>
        public SFBalanceModel() { }
    #region 财政资金请款额度用款申请单表
        /// <summary>
        /// 请款额度用款申请单ID
        /// </summary>
        public int BALANCEID
        {
            get { return m_balanceid; }
            set { m_balanceid = value; }
        }
       
    #endregion
    }
}
