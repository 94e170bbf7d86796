/*
 * Holds the integer id of one outgo registration voucher as a plain settable property on top of
 * the shared bill base model.
 */
namespace LANDANEX.SF.MODEL.SFBill
{
    /// <summary>
    /// 对财政和单位的往来业务登记处理凭证(表TF_OUTGO)实体对象类。
    /// </summary>
    public class SFOutgoModel : SFBillBaseModel
    {
        private int m_outgoid;
        /// <summary>
        /// 对财政和单位的往来业务登记处理凭证ID
        /// </summary>
        public int OUTGOID
        {
            set { this.m_outgoid = value; }
            get { return this.m_outgoid; }
        }

        public SFOutgoModel()
        {
        }
    }
}
