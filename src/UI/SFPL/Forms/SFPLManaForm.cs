/*
 * Loads toolbar buttons when the form opens, then builds an SFPLManaUIC around the form and
 * exposes it through NZManaUIC. Any exception during that setup is shown in an error box rather
 * than thrown.
 */
using System;
using LANDANEX.SF.UI.SFPL.UIC;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.SF.UI;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;

namespace LANDANEX.SF.UI.SFPL.Forms
{
    /// <summary>
    /// 窗体实例。
    /// </summary>
    public partial class SFPLManaForm : SFRootForm
    {
        private SFPLManaUIC mNZManaUIC;
        /// <summary>
        /// Stays null until the Load handler has run without error.
        /// </summary>
        internal SFPLManaUIC NZManaUIC
        {
            get { return mNZManaUIC; }
        }

        /// <summary>
        /// 数据工具栏。
        /// </summary>
        protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager UtmMain
        {
            // Hands the designer-built toolbar manager to the base form.
            get { return this.utmMain; }
        }

        /// <summary>
        /// 无参构造。
        /// </summary>
        public SFPLManaForm()
        {
            InitializeComponent();
        }

        #region 事件响应
        private void NZManaForm_Load(object sender, EventArgs e)
        {
            try
            {
                // If this throws, the UIC is never created.
                LoadToolBarButtons();
                mNZManaUIC = new SFPLManaUIC(this);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowEx(this, ex, "初始化窗体时发生错误!", Resource.AppTitle,
                System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion

    }
}
