/*
 * Workflow control base for RP forms. It forwards the form and the main and detail spreads to
 * WFActionBaseUIC, and keeps its own reference to the form for derived classes through
 * BussnessForm.
 */
using System.Windows.Forms;

using LANDANEX.Framework;
using LANDANEX.PT.UIControl;
using FarPoint.Win.Spread;
using LANDANEX.SF.BLL;
using LANDANEX.SF.UI.BasicForm;

namespace LANDANEX.SF.UI.BasicUIC
{
    /// <summary>
    /// 司法的工作流控制类
    /// </summary>
    public class RPWFActionBaseUIC : WFActionBaseUIC
    {
        RPRootForm bussnessForm;

        protected RPRootForm BussnessForm
        {
            get { return bussnessForm; }
        }
        
        /// <summary>
        /// 工作流类的构造函数
        /// </summary>
        /// <param name="bussnessForm">前台表单</param>
        /// <param name="fpMainVoucher">主表Spread</param>
        /// <param name="fpDetailVoucher">明细表Spread</param>
        public RPWFActionBaseUIC(RPRootForm bussnessForm, FpSpread fpMainVoucher, FpSpread fpDetailVoucher)
            : base(bussnessForm, fpMainVoucher, fpDetailVoucher)
        {
            // Stored separately so that derived classes receive the form typed as RPRootForm.
            this.bussnessForm = bussnessForm;
        }
    }
}
