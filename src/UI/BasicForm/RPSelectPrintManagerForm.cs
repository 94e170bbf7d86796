/*
 * Shows a small dialog where the user picks a print type from a sorted list of VoucherPrint items
 * and a print date. An optional chkEcdemic check box disables the type list while it is ticked.
 * The caller passes the voucher ID, the list and whether to show the box, shows the dialog, and on
 * OK reads SelectedVoucherPrint, PrintDate and EcdemicUnitChecked. On load, the type last chosen
 * by the current user for that voucher is restored from an app setting keyed
 * "{UserID}-{VoucherID}" and matched on Para1. On close, the current choice is written back under
 * the same key.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using LANDANEX.Framework;
using LANDANEX.SF.UI.BasicUIC;
using Raltetec.Tools.UtilityLib;
using Raltetec.Tools.UtilityLib.ApplicationContext;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using Microsoft.VisualBasic;
using LANDANEX.PT.UIControl;
using LANDANEX.Framework.UI.BussinessBaseForm;
using ApplicationContext = LANDANEX.Framework.ApplicationContext;


namespace LANDANEX.SF.UI.BasicForm
{
	public class RPSelectPrintManagerForm : RPRootForm
	{

        #region 组件
        //Form 重写 Dispose以清理组件列表。
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // 注意: 以下过程是 Windows 窗体设计器所必需的
        // 可以使用 Windows 窗体设计器修改此过程。
        // 不要使用代码编辑器修改它。
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblPrintType;
        internal System.Windows.Forms.GroupBox grpInfo;
        private System.Windows.Forms.DateTimePicker dtpPrintDate;
        private System.Windows.Forms.Label lblPrintDate;
        private System.Windows.Forms.ComboBox cboVoucherType;
        private System.Windows.Forms.CheckBox chkEcdemic;

        private void InitializeComponent()
        {
            this.grpInfo = new System.Windows.Forms.GroupBox();
            this.chkEcdemic = new System.Windows.Forms.CheckBox();
            this.cboVoucherType = new System.Windows.Forms.ComboBox();
            this.dtpPrintDate = new System.Windows.Forms.DateTimePicker();
            this.lblPrintDate = new System.Windows.Forms.Label();
            this.lblPrintType = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpInfo
            // 
            this.grpInfo.Controls.Add(this.chkEcdemic);
            this.grpInfo.Controls.Add(this.cboVoucherType);
            this.grpInfo.Controls.Add(this.dtpPrintDate);
            this.grpInfo.Controls.Add(this.lblPrintDate);
            this.grpInfo.Controls.Add(this.lblPrintType);
            this.grpInfo.Location = new System.Drawing.Point(7, 2);
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.Size = new System.Drawing.Size(292, 96);
            this.grpInfo.TabIndex = 0;
            this.grpInfo.TabStop = false;
            // 
            // chkEcdemic
            // 
            this.chkEcdemic.AutoSize = true;
            this.chkEcdemic.Location = new System.Drawing.Point(11, 2);
            this.chkEcdemic.Name = "chkEcdemic";
            this.chkEcdemic.Size = new System.Drawing.Size(276, 16);
            this.chkEcdemic.TabIndex = 0;
            this.chkEcdemic.Text = "本地单位使用标准格式，外地单位使用电汇格式";
            this.chkEcdemic.UseVisualStyleBackColor = true;
            this.chkEcdemic.Visible = false;
            this.chkEcdemic.CheckedChanged += new System.EventHandler(this.chkEcdemic_CheckedChanged);
            // 
            // cboVoucherType
            // 
            this.cboVoucherType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVoucherType.FormattingEnabled = true;
            this.cboVoucherType.Location = new System.Drawing.Point(77, 19);
            this.cboVoucherType.Name = "cboVoucherType";
            this.cboVoucherType.Size = new System.Drawing.Size(204, 20);
            this.cboVoucherType.TabIndex = 1;
            this.cboVoucherType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboVoucherType_KeyPress);
            // 
            // dtpPrintDate
            // 
            this.dtpPrintDate.Location = new System.Drawing.Point(77, 59);
            this.dtpPrintDate.Name = "dtpPrintDate";
            this.dtpPrintDate.Size = new System.Drawing.Size(204, 21);
            this.dtpPrintDate.TabIndex = 2;
            this.dtpPrintDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dtpPrintDate_KeyPress);
            // 
            // lblPrintDate
            // 
            this.lblPrintDate.AutoSize = true;
            this.lblPrintDate.Location = new System.Drawing.Point(11, 63);
            this.lblPrintDate.Name = "lblPrintDate";
            this.lblPrintDate.Size = new System.Drawing.Size(65, 12);
            this.lblPrintDate.TabIndex = 4;
            this.lblPrintDate.Text = "打印日期：";
            // 
            // lblPrintType
            // 
            this.lblPrintType.AutoSize = true;
            this.lblPrintType.Location = new System.Drawing.Point(11, 23);
            this.lblPrintType.Name = "lblPrintType";
            this.lblPrintType.Size = new System.Drawing.Size(65, 12);
            this.lblPrintType.TabIndex = 3;
            this.lblPrintType.Text = "打印类型：";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(129, 108);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确 定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(217, 108);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取　消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // RPSelectPrintManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(306, 139);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RPSelectPrintManagerForm";
            this.Text = "指定打印类型、日期";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RPSelectPrintManagerForm_FormClosed);
            this.Load += new System.EventHandler(this.RPSelectPrintManagerForm_Load);
            this.grpInfo.ResumeLayout(false);
            this.grpInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region 字段
        /// <summary>
        /// Supplied by the caller and only read here; its values fill the combo box in key order on
        /// load.
        /// </summary>
        private SortedList<int, LANDANEX.SF.UI.BasicUIC.VoucherPrint> mVoucherPrintList;
        private int m_VoucherID;
        /// <summary>
        /// Decides in the Load handler which of the two layouts is applied and whether chkEcdemic
        /// is visible.
        /// </summary>
        private bool m_ShowEcdemicOption;
        #endregion

        #region 属性
        private int VoucherID
        {
            get { return m_VoucherID; }
        }

        public SortedList<int, LANDANEX.SF.UI.BasicUIC.VoucherPrint> VoucherPrintList
        {
            get { return mVoucherPrintList; }
        }

        internal DateTime PrintDate
        {
            get { return this.dtpPrintDate.Value; }
        }

        internal VoucherPrint SelectedVoucherPrint
        {
            get
            {
                // Returns null when the list is empty or nothing is chosen; OK permits this only
                // when the list has no items.
                if (cboVoucherType.Items.Count > 0 && cboVoucherType.SelectedItem != null)
                {
                    return (VoucherPrint)cboVoucherType.SelectedItem;
                }
                else
                {
                    return null;
                }

            }
        }

        /// <summary>
        /// 是否显示标准格式电汇格式选项
        /// </summary>
        private bool ShowEcdemicOption
        {
            get { return m_ShowEcdemicOption; }
        }

        /// <summary>
        /// 是标准格式电汇格式选项
        /// </summary>
        internal bool EcdemicUnitChecked
        {
            get { return chkEcdemic.Checked; }
        }
        #endregion


        /// <summary>
        /// The list is read only in the Load handler, so it must be non-null by the time the form
        /// is shown.
        /// </summary>
        public RPSelectPrintManagerForm(int voucherID, SortedList<int, VoucherPrint> voucherPrintList, bool showEcdemicOption)
		{
            InitializeComponent();
            this.m_VoucherID = voucherID;
            this.mVoucherPrintList = voucherPrintList;
            this.m_ShowEcdemicOption = showEcdemicOption;
		}

        #region 事件处理

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A selection is required only when the list has items; with an empty list, OK closes
            // with SelectedVoucherPrint null.
            if (cboVoucherType.Items.Count > 0)
            {
                if (cboVoucherType.SelectedItem == null || cboVoucherType.SelectedIndex == -1)
                {
                    MessageBoxEx.Show(this, "请选择打印类型。", Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void RPSelectPrintManagerForm_Load(object sender, EventArgs e)
        {
            // Every load resets the picker to the current date and time, so PrintDate defaults to
            // now.
            this.dtpPrintDate.Value = System.DateTime.Now;
            foreach (LANDANEX.SF.UI.BasicUIC.VoucherPrint item in mVoucherPrintList.Values)
            {
                cboVoucherType.Items.Add(item);
            }
            if (mVoucherPrintList.Count > 0)
            {
                // Example: user 12 printing voucher 305 uses key "12-305". The first item whose
                // Para1 equals the stored value is preselected, and if none matches the combo
                // stays unselected.
                string keyName = string.Format("{0}-{1}", ApplicationContext.BusinessParameters.UserID, VoucherID);
                string appSettingValue = AppSetting.GetAppSetingByName(keyName);
                if (!(string.IsNullOrEmpty(appSettingValue)))
                {
                    for (int i = 0; i < cboVoucherType.Items.Count; i++)
                    {
                        if (((LANDANEX.SF.UI.BasicUIC.VoucherPrint)cboVoucherType.Items[i]).Para1 == appSettingValue)
                        {
                            cboVoucherType.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }

            //显示标准格式电汇格式选项
            if (ShowEcdemicOption)
            {
                // With the check box shown, the form grows from 164 to 180 high and the group box
                // from 96 to 115. The type and date rows move down to make room for the box at y
                // 17.
                this.Size = new System.Drawing.Size(312, 180);
                this.grpInfo.Size = new System.Drawing.Size(292, 115);
                this.grpInfo.Location = new System.Drawing.Point(7, 2);
                this.chkEcdemic.Location = new System.Drawing.Point(11, 17);
                this.chkEcdemic.Visible = true;
                this.lblPrintType.Location = new System.Drawing.Point(11, 47);
                this.lblPrintDate.Location = new System.Drawing.Point(11, 84);
                this.cboVoucherType.Location = new System.Drawing.Point(77, 43);
                this.dtpPrintDate.Location = new System.Drawing.Point(77, 80);
                this.btnOK.Location = new System.Drawing.Point(129, 126);
                this.btnCancel.Location = new System.Drawing.Point(217, 126);
            }
            else
            {
                // These values match InitializeComponent, so without the check box the dialog
                // keeps its designer layout.
                this.Size = new System.Drawing.Size(312, 164);
                this.grpInfo.Size = new System.Drawing.Size(292, 96);
                this.grpInfo.Location = new System.Drawing.Point(7, 2);
                this.chkEcdemic.Visible = false;
                this.lblPrintType.Location = new System.Drawing.Point(11, 23);
                this.lblPrintDate.Location = new System.Drawing.Point(11, 63);
                this.cboVoucherType.Location = new System.Drawing.Point(77, 19);
                this.dtpPrintDate.Location = new System.Drawing.Point(77, 59);
                this.btnOK.Location = new System.Drawing.Point(129, 108);
                this.btnCancel.Location = new System.Drawing.Point(217, 108);
            }
        }

        private void RPSelectPrintManagerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The choice is saved on every close (OK, Cancel or the window's close box) as long as
            // an item is selected; nothing is saved when none is.
            string keyName = string.Format("{0}-{1}", ApplicationContext.BusinessParameters.UserID, VoucherID);
            if (cboVoucherType.SelectedItem != null)
            {
                AppSetting.SaveAppSetting(keyName, ((LANDANEX.SF.UI.BasicUIC.VoucherPrint)cboVoucherType.SelectedItem).Para1);
            }            
        }

        private void cboVoucherType_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves focus from the type list to the date, and from the date to OK, so the
            // dialog can be completed from the keyboard.
            if (e.KeyChar == '\r')
            {
                this.dtpPrintDate.Select();
            }
        }

        private void dtpPrintDate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.btnOK.Select();
            }
        }

        private void chkEcdemic_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the list keeps its current selection, so SelectedVoucherPrint and the
            // saved setting still reflect it.
            this.cboVoucherType.Enabled = !(this.chkEcdemic.Checked);
        }
        #endregion
    }
}
