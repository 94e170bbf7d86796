/*
 * Revenue bill model that adds one int id, REVENUEID, to every field inherited from
 * SFBillBaseModel.
 */
namespace LANDANEX.SF.MODEL.SFBill
{
    public class SFRevenueModel : SFBillBaseModel
    { 
        private int m_revenueid;
       
        #region 模型本身属性

        public int REVENUEID
        {
            get { return m_revenueid; }
            set { m_revenueid = value; }
        }

        #endregion
        /// <summary>
        /// Sets nothing, so REVENUEID starts at 0 until it is assigned.
        /// </summary>
        public SFRevenueModel()
        {
        }
    }
}
