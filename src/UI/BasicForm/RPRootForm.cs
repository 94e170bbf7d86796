/*
 * Gives forms built on BaseForm a shared root that returns the base-held new and old voucher lists
 * and loads toolbar buttons. LoadToolBarButtons asks the CA service for the usable buttons, by
 * ACFunctionID or else by MenuID. It hands the resulting table to DynamicAddTools together with
 * the UtmMain toolbar manager. UtmMain is null in this class, so the manager comes only from a
 * subclass that overrides it.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;
using LANDANEX.Framework.DTO;
using LANDANEX.Framework.UI.BussinessBaseForm;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using LANDANEX.CA;
using LANDANEX.Common;

#endregion

namespace LANDANEX.SF.UI.BasicForm
{
    /// <summary>
    /// 单据状态主界面父类
    /// </summary>
    public class RPRootForm : BaseForm
    {
        /// <summary>
        /// InitializeComponent here never creates this container, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// LoadToolBarButtons passes whatever an override returns straight to DynamicAddTools.
        /// </summary>
        protected virtual Infragistics.Win.UltraWinToolbars.UltraToolbarsManager UtmMain
        {
            get
            {
                return null;
            }
        }

        public RPRootForm()
        {
            InitializeComponent();
        }

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// RPRootForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(752, 571);
			this.Name = "RPRootForm";
			this.Text = "　";
			this.ResumeLayout(false);

		}

        /// <summary>
        /// 取单据状态单据的单据主档
        /// </summary>
        /// <returns>单据状态单据主档</returns>
        public override System.Collections.Generic.List<VoucherDTO> GetNewVoucherDTO()
        {
            return this.ListNewVoucherDTO;
        }

        /// <summary>
        /// 取原始单据的单据主档
        /// </summary>
        /// <returns>原始单据主档</returns>
        public override System.Collections.Generic.List<VoucherDTO> GetOldVoucherDTO()
        {
            return this.ListOldVoucherDTO;
        }

        #region 功能控制

        /// <summary>
        /// 从主控界面加载已配置的按钮到主窗体上
        /// </summary>
        public void LoadToolBarButtons()
        {
            try
            {
                ICAService caSrv=CAServiceFactory.GetCAService();
                DataTable dtbButtons;
                // When ACFunctionID is -1, the buttons are looked up by MenuID instead of by
                // function ID.
                if(ACFunctionID != -1)
                {
                    dtbButtons =caSrv.FindUseableButtonByACFuncID(ACFunctionID);
                }
                else
                {
                    dtbButtons =caSrv.FindUseableButtonByMenuID(MenuID);
                }
                this.DynamicAddTools(this.UtmMain, dtbButtons);
            }
            catch (Exception errMsg)
            {
                // Any failure in the lookup or while adding the tools is shown in a message box
                // rather than rethrown.
                MessageBoxEx.ShowEx(errMsg, Resource.ERROR_RP_10001);
            }
        }
        #endregion
    }
}
