/*
 * Selection window built on SFSelectForm: construction lays out the toolbar, two grids and status
 * bar, then records the given voucher id.
 */
using System.Windows.Forms; 
using Infragistics.Win.UltraWinToolbars;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

namespace LANDANEX.SF.UI.BasicForm
{
    /// <summary>
    /// 选择指标窗口
    /// </summary>
    internal partial class SelectBTForm : SFSelectForm
    {
        #region 构造函数

        /// <summary>
        /// Chains with -1 when no id is given.
        /// </summary>
        public SelectBTForm()
            : this(-1)
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary> 
        public SelectBTForm(int sourceVoucherId)
        {
            InitializeComponent();
            // Set only after designer setup has run.
            MainBillTypeID = sourceVoucherId;
        }
        #endregion
    }
}
