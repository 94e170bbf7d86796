/*
 * Specializes the query screen for payment request vouchers. It supplies the manage service from
 * the factory and the SFPAYID ID column, and loads the form's toolbar. It makes the main grid's
 * first column a check box column and routes toolbar clicks to the base handler. A click in that
 * column toggles the row's check value.
 */
using System;
using LANDANEX.SF.UI.BasicUIC;
using LANDANEX.SF.UI.PV.Forms;
using LANDANEX.SF.BLL.SFRP;
using LANDANEX.SF.BLL;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.PT.UIControl;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using LANDANEX.PT.FpSpeadControl;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Infragistics.Win.UltraWinToolbars;

namespace LANDANEX.SF.UI.PV.UIC
{
    /// <summary>
    /// 付款申请书的查询功能界面UIC
    /// </summary>
    public class PVQueryUIC : RPQueryBaseUIC
    {
        /// <summary>
        /// 付款申请书查询服务对象
        /// </summary>
        private ISFPManageService pvManageService;
        /// <summary>
        /// The base reads this in QueryMainVoucher and QueryDetailVouchers. It is null until this
        /// constructor assigns the field, which happens after the base constructor has finished.
        /// </summary>
        internal override ISFPManageService RPManageService
        {
            get
            {
                return pvManageService;
            }
        }
        /// <summary>
        /// 不同业务单据中主列表中记录ID列的名称（由子类重写）（采购计划单为：PLAPPROVALID,挂账为:SFJOURNALID,挂账领款单:SFPAYID）
        /// </summary>
        internal override string MainVoucherIDColName { get { return "SFPAYID"; } }

        public PVQueryUIC(PVManageForm pvManageForm)
            : base(pvManageForm,pvManageForm.fpMainVoucher,pvManageForm.fpDetailVoucher)
        {
            //加载工具按钮
            pvManageForm.LoadToolBarButtons();
            pvManageService = SFBOFactory.GetSFPManageService();
            // Makes the first main column a check box column, which FPMainVoucher_CellClick tests
            // for before toggling.
            RPDataGridStyleUIC.SetCheckCellType(FPMainVoucher);

            FPMainVoucher.CellClick+=FPMainVoucher_CellClick;
            // Toolbar clicks go to the base handler for Excel export, help and close.
            pvManageForm.utmMain.ToolClick += new ToolClickEventHandler(utmMain_ToolClick);

        }

        private void FPMainVoucher_CellClick(object sender, CellClickEventArgs e)
        {
            try
            {

                // Acts only on clicks in column 0 while it holds check boxes and the grid has
                // rows.
                if (e.Column == 0 && FPMainVoucher.ActiveSheet.Columns[0].CellType is CheckBoxCellType && FPMainVoucher.ActiveSheet.RowCount > 0)
                {

                    // Toggle rule: null becomes true, a bool is negated, and any other value is
                    // reset to false.
                    if (FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value == null)
                    {
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = true;
                    }
                    else if (FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value is bool)
                    {
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = !(bool)FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value;
                    }
                    else
                    {
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = false;
                    }

                }

            }
            catch (Exception ex)
            {
                ShowErrorMsg("设置计划的钩选状态时出现错误", ex);
            }
            finally
            {
                BussnessForm.Cursor = Cursors.Default;
            }
        }
    }
}
