/*
 * Plain base form on top of RPRootForm that adds no controls, only sets its name and a 717 by 578
 * client area, and keeps a designer container that is released when the form is disposed.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using FarPoint.Win.Spread;
using LANDANEX.PT.FpSpeadControl;
namespace LANDANEX.SF.UI.BasicForm
{
    /// <summary>
    /// RPSelectSourceVoucherRootForm 的摘要说明。
    /// </summary>
    internal class RPSelectSourceVoucherRootForm : LANDANEX.SF.UI.BasicForm.RPRootForm
    {
        #region "Dispose相关"
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the container only on an explicit dispose, then always lets RPRootForm do its
            // own cleanup.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        /// <summary>
        /// 设计器所需的必要组件。
        /// </summary>
        private System.ComponentModel.IContainer components;
    
        /// <summary>
        /// Runs InitializeComponent once per instance to apply the size and name.
        /// </summary>
        public RPSelectSourceVoucherRootForm()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RPSelectSourceVoucherRootForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(717, 578);
            this.Name = "RPSelectSourceVoucherRootForm";
            this.ResumeLayout(false);
            
        }
        #endregion
        
    }
}
