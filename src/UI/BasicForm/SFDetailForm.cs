/*
 * Defines a voucher detail-entry form with a fixed layout: a collapsed "条件选择" box holding the
 * tlpQuery grid, a status-type strip, a main voucher panel above a splitter, and a detail group
 * box filling the rest above a status bar. Callers must set ActionUIC before calling
 * SetVoucherQueryType or InitFpreadStyle, because both read services from it. SetVoucherQueryType
 * looks up the default workflow action for MenuID and either collapses the status strip or shows
 * two radio buttons labelled with that action's statuses. InitFpreadStyle stores the voucher and
 * main-table definitions on ActionUIC, then builds the spread style from them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using LANDANEX.PT.FpSpeadControl;
using FarPoint.Win.Spread;
using LANDANEX.PT.UIControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using LANDANEX.WF.Model;
namespace LANDANEX.SF.UI.BasicForm
{
	/// <summary>
    /// 对应菜单中的单据录入明细表功能或单据实例化的录入明细表
	/// </summary>
    public class SFDetailForm : SFRootForm
	{
        #region <<界面定义>>
        public Infragistics.Win.UltraWinStatusBar.UltraStatusBar sbState;
        public System.Windows.Forms.Panel pnlLogo;
        public System.Windows.Forms.Panel pnlDataRange;
        /// <summary>
        /// Four fixed-width columns by three 30-pixel rows inside the collapsed gbFunction panel.
        /// It is handed to FpSpreadStyle only when InitFpreadStyle is called with needQuery true.
        /// </summary>
        public System.Windows.Forms.TableLayoutPanel tlpQuery;
        public System.Windows.Forms.Panel pnlMainVoucherRange;
        public Infragistics.Win.Misc.UltraGroupBox gbDetailRange;
        public System.Windows.Forms.PictureBox picLogo;
        public System.Windows.Forms.Splitter splMainAndDetail;
        public System.Windows.Forms.Panel pnlQueryStateType;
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

        //用于单据主表录入展现控件的样式
        private FpSpreadStyle fpStyleMain;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                // Releases the toolbar image list, which is the only component registered with
                // this container.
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
            System.ComponentModel.ComponentResourceManager res= new System.ComponentModel.ComponentResourceManager(typeof(SFDetailForm)); 
            this.pnlDataRange = new System.Windows.Forms.Panel();
            this.gbDetailRange = new Infragistics.Win.Misc.UltraGroupBox();
            this.splMainAndDetail = new System.Windows.Forms.Splitter();
            this.pnlMainVoucherRange = new System.Windows.Forms.Panel();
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
            this.pnlLogo = new System.Windows.Forms.Panel();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.sfdExportExcel = new System.Windows.Forms.SaveFileDialog();
            this.ilToolbar = new System.Windows.Forms.ImageList(this.components);
            this.pnlDataRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).BeginInit();
            this.pnlQueryStateType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startdateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enddateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).BeginInit();
            this.gbFunction.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            this.pnlLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDataRange
            // 
            this.pnlDataRange.Controls.Add(this.gbDetailRange);
            this.pnlDataRange.Controls.Add(this.splMainAndDetail);
            this.pnlDataRange.Controls.Add(this.pnlMainVoucherRange);
            this.pnlDataRange.Controls.Add(this.sbState);
            this.pnlDataRange.Controls.Add(this.pnlQueryStateType);
            this.pnlDataRange.Controls.Add(this.gbFunction);
            this.pnlDataRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDataRange.Location = new System.Drawing.Point(0, 0);
            this.pnlDataRange.Name = "pnlDataRange";
            this.pnlDataRange.Size = new System.Drawing.Size(1016, 734);
            this.pnlDataRange.TabIndex = 6;
            //
            // gbDetailRange
            // 
            this.gbDetailRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDetailRange.Location = new System.Drawing.Point(0, 224);
            this.gbDetailRange.Name = "gbDetailRange";
            this.gbDetailRange.Size = new System.Drawing.Size(1016, 485);
            this.gbDetailRange.SupportThemes = false;
            this.gbDetailRange.TabIndex = 1;
            this.gbDetailRange.Text = " **明细单";
            this.gbDetailRange.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // splMainAndDetail
            // 
            this.splMainAndDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.splMainAndDetail.Location = new System.Drawing.Point(0, 221);
            this.splMainAndDetail.Name = "splMainAndDetail";
            this.splMainAndDetail.Size = new System.Drawing.Size(1016, 3);
            this.splMainAndDetail.TabIndex = 4;
            this.splMainAndDetail.TabStop = false;
            // 
            // pnlMainVoucherRange
            //
            this.pnlMainVoucherRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMainVoucherRange.Location = new System.Drawing.Point(0, 55);
            this.pnlMainVoucherRange.Name = "pnlMainVoucherRange";
            this.pnlMainVoucherRange.Size = new System.Drawing.Size(1016, 166);
            this.pnlMainVoucherRange.TabIndex = 2;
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
            // pnlLogo
            // 
            this.pnlLogo.Controls.Add(this.picLogo);
            this.pnlLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLogo.Location = new System.Drawing.Point(0, 0);
            this.pnlLogo.Name = "pnlLogo";
            this.pnlLogo.Size = new System.Drawing.Size(1016, 0);
            this.pnlLogo.TabIndex = 7;
            // 
            // picLogo
            // 
            this.picLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLogo.Image = ((System.Drawing.Image)(res.GetObject("picLogo.Image")));
            this.picLogo.Location = new System.Drawing.Point(0, 0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(1016, 0);
            this.picLogo.TabIndex = 1;
            this.picLogo.TabStop = false;
            // 
            // sfdExportExcel
            // 
            this.sfdExportExcel.DefaultExt = "xls";
            this.sfdExportExcel.Filter = "Excel文件|*.xls";
            this.sfdExportExcel.Title = "保存为Excel文件";
            // 
            // ilToolbar
            //
            this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(res.GetObject("ilToolbar.ImageStream")));
            this.ilToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.ilToolbar.Images.SetKeyName(0, "zoom_out_16.ico");
            this.ilToolbar.Images.SetKeyName(1, "ADD_16.ICO");
            this.ilToolbar.Images.SetKeyName(2, "ADMIN_16.ICO");
            this.ilToolbar.Images.SetKeyName(3, "applications_16.ico");
            this.ilToolbar.Images.SetKeyName(4, "arrow_back_16.ico");
            this.ilToolbar.Images.SetKeyName(5, "arrow_down_16.ico");
            this.ilToolbar.Images.SetKeyName(6, "arrow_forward_16.ico");
            this.ilToolbar.Images.SetKeyName(7, "arrow_up_16.ico");
            this.ilToolbar.Images.SetKeyName(8, "calendar_16.ico");
            this.ilToolbar.Images.SetKeyName(9, "cancel_16.ico");
            this.ilToolbar.Images.SetKeyName(10, "CHAT_16.ICO");
            this.ilToolbar.Images.SetKeyName(11, "CLOSE_16.ICO");
            this.ilToolbar.Images.SetKeyName(12, "computer_16.ico");
            this.ilToolbar.Images.SetKeyName(13, "confirm_16.ico");
            this.ilToolbar.Images.SetKeyName(14, "contacts_16.ico");
            this.ilToolbar.Images.SetKeyName(15, "control_forward_16.ico");
            this.ilToolbar.Images.SetKeyName(16, "control_pause_16.ico");
            this.ilToolbar.Images.SetKeyName(17, "control_play_16.ico");
            this.ilToolbar.Images.SetKeyName(18, "control_reverse_16.ico");
            this.ilToolbar.Images.SetKeyName(19, "control_skip_bw_16.ico");
            this.ilToolbar.Images.SetKeyName(20, "control_skip_fw_16.ico");
            this.ilToolbar.Images.SetKeyName(21, "control_stop_16.ico");
            this.ilToolbar.Images.SetKeyName(22, "COPY_16.ICO");
            this.ilToolbar.Images.SetKeyName(23, "CUT_16.ICO");
            this.ilToolbar.Images.SetKeyName(24, "delete_16.ico");
            this.ilToolbar.Images.SetKeyName(25, "disc_media_16.ico");
            this.ilToolbar.Images.SetKeyName(26, "documents_16.ico");
            this.ilToolbar.Images.SetKeyName(27, "EDIT_16.ICO");
            this.ilToolbar.Images.SetKeyName(28, "export_16.ico");
            this.ilToolbar.Images.SetKeyName(29, "favorites_16.ico");
            this.ilToolbar.Images.SetKeyName(30, "favorites_add_16.ico");
            this.ilToolbar.Images.SetKeyName(31, "finance_16.ico");
            this.ilToolbar.Images.SetKeyName(32, "folder_closed_16.ico");
            this.ilToolbar.Images.SetKeyName(33, "folder_open_16.ico");
            this.ilToolbar.Images.SetKeyName(34, "GO_16.ICO");
            this.ilToolbar.Images.SetKeyName(35, "GROUP_16.ICO");
            this.ilToolbar.Images.SetKeyName(36, "hard_disk_16.ico");
            this.ilToolbar.Images.SetKeyName(37, "HELP_16.ICO");
            this.ilToolbar.Images.SetKeyName(38, "history_16.ico");
            this.ilToolbar.Images.SetKeyName(39, "HOME_16.ICO");
            this.ilToolbar.Images.SetKeyName(40, "import_16.ico");
            this.ilToolbar.Images.SetKeyName(41, "INFO_16.ICO");
            this.ilToolbar.Images.SetKeyName(42, "MAIL_16.ICO");
            this.ilToolbar.Images.SetKeyName(43, "MOVIE_16.ICO");
            this.ilToolbar.Images.SetKeyName(44, "MUSIC_16.ICO");
            this.ilToolbar.Images.SetKeyName(45, "network_16.ico");
            this.ilToolbar.Images.SetKeyName(46, "NOTES_16.ICO");
            this.ilToolbar.Images.SetKeyName(47, "PASTE_16.ICO");
            this.ilToolbar.Images.SetKeyName(48, "pictures_16.ico");
            this.ilToolbar.Images.SetKeyName(49, "PRINT_16.ICO");
            this.ilToolbar.Images.SetKeyName(50, "PrintView_16.ICO");
            this.ilToolbar.Images.SetKeyName(51, "REDO_16.ICO");
            this.ilToolbar.Images.SetKeyName(52, "refresh_16.ico");
            this.ilToolbar.Images.SetKeyName(53, "report_16.ico");
            this.ilToolbar.Images.SetKeyName(54, "SAVE_16.ICO");
            this.ilToolbar.Images.SetKeyName(55, "SaveAsExcel_16.ico");
            this.ilToolbar.Images.SetKeyName(56, "search_16.ico");
            this.ilToolbar.Images.SetKeyName(57, "security_lock_16.ico");
            this.ilToolbar.Images.SetKeyName(58, "security_unlock_16.ico");
            this.ilToolbar.Images.SetKeyName(59, "shopping_cart_16.ico");
            this.ilToolbar.Images.SetKeyName(60, "STOP_16.ICO");
            this.ilToolbar.Images.SetKeyName(61, "TRASH_16.ICO");
            this.ilToolbar.Images.SetKeyName(62, "UNDO_16.ICO");
            this.ilToolbar.Images.SetKeyName(63, "USER_16.ICO");
            this.ilToolbar.Images.SetKeyName(64, "WEB_16.ICO");
            this.ilToolbar.Images.SetKeyName(65, "zoom_in_16.ico");
            // 
            // SFDetailRootForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this.pnlDataRange);
            this.Controls.Add(this.pnlLogo);
            this.Name = "SFDetailRootForm";
            this.pnlDataRange.ResumeLayout(false);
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
            this.pnlLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);

        }
        #region<<属性>>

        public FpSpreadStyle FpStyleMain
        {
            get { return fpStyleMain; }
            set { fpStyleMain = value; }
        }

        #endregion

        #region <<构造函数>>
        public SFDetailForm()
        {
            // Every child control exists only after this call, so subclass constructors can use
            // the controls only after the base constructor runs.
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

        /// <summary>
        /// 设置单据查询类型
        /// </summary>
        protected void SetVoucherQueryType(RadioButton optUndoVoucher, RadioButton optDoneVoucher)
        {
            try
            {
                // A null result means no workflow action exists for this menu, and the state strip
                // is collapsed to zero height.
                WFActionDesc wfAction = this.ActionUIC.WFService.FindDefaultActionDescByMenuId(this.MenuID);
                if (wfAction == null)
                {
                    // Visibility and panel height go through this, while text, position and check
                    // state go to the buttons passed in, which shadow these fields.
                    this.optDoneVoucher.Visible = false;
                    this.optUndoVoucher.Visible = false;
                    this.pnlQueryStateType.Height = 0;
                    return;
                }
                // The action type stays on the panel's Tag so later code can read it without
                // another service call.
                pnlQueryStateType.Tag = wfAction.Type;
                // Type 2 hides the state choice exactly as when no action exists.
                if (wfAction.Type == 2)
                {
                    this.optDoneVoucher.Visible = false;
                    this.optUndoVoucher.Visible = false;
                    this.pnlQueryStateType.Height = 0;
                }
                else
                {
                    this.optDoneVoucher.Visible = true;
                    this.optUndoVoucher.Visible = true;
                    optUndoVoucher.Text = wfAction.StartStatus;
                    optDoneVoucher.Text = wfAction.EndStatus;
                    // Places the second button 40 pixels past the first. For example, Left 12 and
                    // Width 60 give Left 112.
                    optDoneVoucher.Left = optUndoVoucher.Left + optUndoVoucher.Width + 40;
                    // Starts with the start-status option selected.
                    optUndoVoucher.Checked = true;
                    this.pnlQueryStateType.Height = 20;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据属性，生成明细展现控件样式
        /// </summary>
        protected FpSpreadStyle InitFpreadStyle(int billid, FpSpread fspread, bool needQuery)
        {
            this.ActionUIC.VoucherDefineInfo = this.ActionUIC.VMService.GetSingleVoucherDefineByID(billid);
            // Must run after the line above, since it reads VoucherMainTable from the definition
            // that line just stored.
            this.ActionUIC.VoucherMainTableDefine = this.ActionUIC.DCService.GetSingleTable(this.ActionUIC.VoucherDefineInfo.VoucherMainTable);
            if (needQuery)
            {
                // The only difference between the branches is whether tlpQuery is passed as the
                // query-condition area.
                return new FpSpreadStyle(fspread, null, this.tlpQuery, this.ActionUIC.VoucherMainTableDefine.TableID, billid, this.MenuID);
            }
            else
            {
                return new FpSpreadStyle(fspread, null, null, this.ActionUIC.VoucherMainTableDefine.TableID, billid, this.MenuID);
            }
        }

        private void SFDetailForm_Load(object sender, EventArgs e)
        {

        }
	}
}
