/*
 * Revenue bill form built on the shared single-voucher form. Its Load handler first builds the
 * toolbar buttons and then creates the BillRevenueManaUIC for this form. Any failure during
 * loading is shown in a message box instead of escaping the handler. The UtmMain override returns
 * the toolbar manager that the designer created.
 */
using System;
using System.Windows.Forms;
using LANDANEX.PT.UIControl;
using LANDANEX.PT.FpSpeadControl;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using LANDANEX.Framework;
using LANDANEX.SF.UI.BasicUIC;
using LANDANEX.Framework.ApplicationContext;
using LANDANEX.PT.BLL;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.SF.DAL;


namespace LANDANEX.SF.UI.BILL
{
    public partial class BillRevenueForm : LANDANEX.SF.UI.BasicForm.SFSingleVoucherForm
    {
        private FpSpreadStyle fpStyleMain;
        /// <summary>
        /// 主表样式 
        /// </summary>
        public FpSpreadStyle FpStyleMain
        {
            get { return fpStyleMain; }
            set { fpStyleMain = value; }
        }

        private BillRevenueManaUIC revenueManaUIC;
        internal BillRevenueManaUIC RevenueManaUIC
        {
            get { return revenueManaUIC; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public BillRevenueForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 加载窗体时的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BillRevenueForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.LoadToolBarButtons();
                // RevenueManaUIC stays null until Load has run.
                this.revenueManaUIC = new BillRevenueManaUIC(this);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowEx(this, ex, "初始化窗体时发生错误!", Resource.AppTitle, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 工具条
        /// </summary>
        protected override UltraToolbarsManager UtmMain
        {
            get { return utmMain; }
        }

        #region 业务抽象功能方法
        /// <summary>
        /// 执行本单据的数据导入查询
        /// </summary>
        private void ImpExcelData()
        {
            String billName = "导入数据时出现错误！";
            try
            {
                // When no edit state is active, the import stops with the INFO_41001 message.
                if (this.ActionUIC.EditState == EditState.None)
                {
                    ShowInformationMsg(Resource.INFO_41001);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown under the billName heading.
                ShowErrorMsg(billName, ex);
            }
        }

        #endregion

        /// <summary>
        /// 设置单元格文本的委托
        /// </summary>
        protected delegate void SetCellText(FarPoint.Win.Spread.FpSpread fsdata, int row, int col, string text, object tag);

    }
}
