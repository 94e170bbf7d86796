/*
 * Builds the base window for single-list voucher entry or query: a collapsed condition group
 * holding a 3-row, 4-column query table, a strip of hidden filter controls, a list group box
 * filling the rest and a one-panel status bar. Fields are public or internal so subclasses can
 * fill them, and the ActionUIC property only stores a reference assigned from outside.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
namespace LANDANEX.SF.UI.BasicForm
{
	/// <summary>
    /// 对应菜单中的单表单据录入功能或单据查询：只有一个单据列表（没有明细表）
	/// </summary>
    public class SFSingleVoucherForm : SFRootForm
	{
        #region <<界面定义>>
        public Infragistics.Win.UltraWinStatusBar.UltraStatusBar sbState;
        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.Panel panel3;
        public Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        /// <summary>
        /// Four fixed columns (250+250+250+272 = 1022 px) by three 30 px rows.
        /// </summary>
        public System.Windows.Forms.TableLayoutPanel tlpQuery;
        public Infragistics.Win.Misc.UltraGroupBox gbDetailRange;
        public System.Windows.Forms.Panel pnlQueryStateType;
        /// <summary>
        /// Both radio buttons sit in pnlQueryStateType, so checking one unchecks the other.
        /// </summary>
        public RadioButton optDoneVoucher;
        public RadioButton optUndoVoucher;
        public UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        public UltraExpandableGroupBox gbFunction;
        protected internal SaveFileDialog sfdExportExcel;
        internal UltraTextEditor txtUser;
        internal Label label3;
        internal UltraDateTimeEditor startdateText;
        internal Label label2;
        internal UltraDateTimeEditor enddateText;
        internal Label label1;
        internal UltraTextEditor txtStatus;
        internal System.Windows.Forms.Label lblSelectVoucherState;
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ImageList ilToolbar;
        #endregion

        /// <summary>
        /// The components container owns ilToolbar, so disposing it frees the image list.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        //初始化界面
        private void InitializeComponent()
        {
            components = (new System.ComponentModel.Container());
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.gbDetailRange = new Infragistics.Win.Misc.UltraGroupBox();
            this.sbState = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.pnlQueryStateType = new System.Windows.Forms.Panel();
            this.txtUser = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label3 = new System.Windows.Forms.Label();
            this.startdateText = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.enddateText = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStatus = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblSelectVoucherState = new System.Windows.Forms.Label();
            this.optDoneVoucher = new System.Windows.Forms.RadioButton();
            this.optUndoVoucher = new System.Windows.Forms.RadioButton();
            this.gbFunction = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.tlpQuery = new System.Windows.Forms.TableLayoutPanel();
            this.sfdExportExcel = new System.Windows.Forms.SaveFileDialog();
            this.ilToolbar = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).BeginInit();
            this.pnlQueryStateType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startdateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enddateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).BeginInit();
            this.gbFunction.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1016, 734);
            this.panel1.TabIndex = 6;
            //
            // panel2
            //
            this.panel2.Controls.Add(this.ultraGroupBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1016, 0);
            this.panel2.TabIndex = 7;
            //
            // ultraGroupBox1
            //
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(1016, 0);
            this.ultraGroupBox1.SupportThemes = false;
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            //
            // panel3
            //
            this.panel3.Controls.Add(this.gbDetailRange);
            this.panel3.Controls.Add(this.sbState);
            this.panel3.Controls.Add(this.pnlQueryStateType);
            this.panel3.Controls.Add(this.gbFunction);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1016, 734);
            this.panel3.TabIndex = 8;
            //
            // gbDetailRange
            // 
            this.gbDetailRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDetailRange.Location = new System.Drawing.Point(0, 55);
            this.gbDetailRange.Name = "gbDetailRange";
            this.gbDetailRange.Size = new System.Drawing.Size(1016, 654);
            this.gbDetailRange.SupportThemes = false;
            this.gbDetailRange.TabIndex = 1;
            this.gbDetailRange.Text = " **单据列表";
            this.gbDetailRange.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // sbState
            this.sbState.Location = new System.Drawing.Point(0, 709);
            this.sbState.Name = "sbState";
            ultraStatusPanel1.Key = "stDataEditState";
            ultraStatusPanel1.ToolTipText = "操作状态";
            ultraStatusPanel1.Width = 150;
            this.sbState.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] { ultraStatusPanel1 });
            this.sbState.Size = new System.Drawing.Size(1016, 25);
            this.sbState.TabIndex = 1;
            //
            //  pnlQueryStateType
            //
            this.pnlQueryStateType.Controls.Add(this.txtUser);
            this.pnlQueryStateType.Controls.Add(this.label3);
            this.pnlQueryStateType.Controls.Add(this.startdateText);
            this.pnlQueryStateType.Controls.Add(this.label2);
            this.pnlQueryStateType.Controls.Add(this.enddateText);
            this.pnlQueryStateType.Controls.Add(this.label1);
            this.pnlQueryStateType.Controls.Add(this.txtStatus);
            this.pnlQueryStateType.Controls.Add(this.lblSelectVoucherState);
            this.pnlQueryStateType.Controls.Add(this.optDoneVoucher);
            this.pnlQueryStateType.Controls.Add(this.optUndoVoucher);
            this.pnlQueryStateType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQueryStateType.Location = new System.Drawing.Point(0, 22);
            this.pnlQueryStateType.Name = "pnlQueryStateType";
            this.pnlQueryStateType.Size = new System.Drawing.Size(1016, 33);
            this.pnlQueryStateType.TabIndex = 6;
            // 
            // txtUser
            // 
            this.txtUser.ButtonsRight.Add(editorButton1);
            this.txtUser.Location = new System.Drawing.Point(582, 3);
            this.txtUser.Name = "txtUser";
            this.txtUser.ReadOnly = true;
            this.txtUser.Size = new System.Drawing.Size(141, 21);
            this.txtUser.TabIndex = 32;
            this.txtUser.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(523, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 31;
            this.label3.Text = "操作人：";
            this.label3.Visible = false;
            // 
            // startdateText
            // 
            this.startdateText.Location = new System.Drawing.Point(328, 3);
            this.startdateText.MaskInput = "yy-mm-dd";
            this.startdateText.Name = "startdateText";
            this.startdateText.Size = new System.Drawing.Size(80, 21);
            this.startdateText.TabIndex = 28;
            this.startdateText.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(414, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 30;
            this.label2.Text = "至";
            this.label2.Visible = false;
            // 
            // enddateText
            // 
            this.enddateText.Location = new System.Drawing.Point(437, 3);
            this.enddateText.MaskInput = "yy-mm-dd";
            this.enddateText.Name = "enddateText";
            this.enddateText.Size = new System.Drawing.Size(77, 21);
            this.enddateText.TabIndex = 29;
            this.enddateText.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(257, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 27;
            this.label1.Text = "操作日期：";
            this.label1.Visible = false;
            // 
            // txtStatus
            // 
            this.txtStatus.ButtonsRight.Add(editorButton2);
            this.txtStatus.Location = new System.Drawing.Point(113, 3);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new System.Drawing.Size(138, 21);
            this.txtStatus.TabIndex = 25;
            this.txtStatus.Visible = false;
            // 
            // lblSelectVoucherState
            // 
            this.lblSelectVoucherState.AutoSize = true;
            this.lblSelectVoucherState.Location = new System.Drawing.Point(10, 7);
            this.lblSelectVoucherState.Name = "lblSelectVoucherState";
            this.lblSelectVoucherState.Size = new System.Drawing.Size(101, 12);
            this.lblSelectVoucherState.TabIndex = 26;
            this.lblSelectVoucherState.Text = "请选择单据状态：";
            this.lblSelectVoucherState.Visible = false;
            //
            // optDoneVoucher
            //
            this.optDoneVoucher.AutoSize = true;
            this.optDoneVoucher.Location = new System.Drawing.Point(31, 6);
            this.optDoneVoucher.Name = "optDoneVoucher";
            this.optDoneVoucher.Size = new System.Drawing.Size(14, 13);
            this.optDoneVoucher.TabIndex = 0;
            this.optDoneVoucher.TabStop = true;
            this.optDoneVoucher.UseVisualStyleBackColor = true;
            // 
            // optUndoVoucher
            // 
            this.optUndoVoucher.AutoSize = true;
            this.optUndoVoucher.Location = new System.Drawing.Point(12, 6);
            this.optUndoVoucher.Name = "optUndoVoucher";
            this.optUndoVoucher.Size = new System.Drawing.Size(14, 13);
            this.optUndoVoucher.TabIndex = 0;
            this.optUndoVoucher.TabStop = true;
            this.optUndoVoucher.UseVisualStyleBackColor = true;
            // 
            // gbFunction
            // 
            this.gbFunction.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.gbFunction.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFunction.Expanded = false;
            this.gbFunction.ExpandedSize = new System.Drawing.Size(1016, 112);
            this.gbFunction.Location = new System.Drawing.Point(0, 0);
            this.gbFunction.Name = "gbFunction";
            this.gbFunction.Size = new System.Drawing.Size(1016, 22);
            this.gbFunction.SupportThemes = false;
            this.gbFunction.TabIndex = 8;
            this.gbFunction.Text = " 条件选择 ";
            this.gbFunction.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.tlpQuery);
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(1012, 90);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel1.Visible = false;
            // 
            // tlpQuery
            //
            this.tlpQuery.BackColor = System.Drawing.Color.Transparent;
            this.tlpQuery.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpQuery.ColumnCount = 4;
            this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250));
            this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250));
            this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250));
            this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 272));
            this.tlpQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpQuery.Location = new System.Drawing.Point(0, 0);
            this.tlpQuery.Name = "tlpQuery";
            this.tlpQuery.RowCount = 3;
            this.tlpQuery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpQuery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpQuery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpQuery.Size = new System.Drawing.Size(1012, 91);
            this.tlpQuery.TabIndex = 6;
            // 
            // sfdExportExcel
            // 
            this.sfdExportExcel.DefaultExt = "xls";
            this.sfdExportExcel.Filter = "Excel文件|*.xls";
            this.sfdExportExcel.Title = "保存为Excel文件";
            // 
            // ilToolbar
            //
            // The derived forms load their own images into ilToolbar and name them.
            this.ilToolbar.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SFSingleVoucherForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this.panel1);
            this.Name = "SFSingleVoucherForm";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).EndInit();
            this.pnlQueryStateType.ResumeLayout(false);
            this.pnlQueryStateType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startdateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enddateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).EndInit();
            this.gbFunction.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region <<构造函数>>
        public SFSingleVoucherForm()
        {
            // Runs in the base constructor, so derived constructors see every control already
            // created.
            InitializeComponent();
        }

        #endregion
        private SFWFActionBaseUIC actionUIC;

        /// <summary>
        /// ActionUIC
        /// </summary>
        public SFWFActionBaseUIC ActionUIC
        {
            get { return actionUIC; }
            set { actionUIC = value; }
        }
	}
}
