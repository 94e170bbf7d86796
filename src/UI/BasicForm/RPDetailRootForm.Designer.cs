using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
namespace LANDANEX.SF.UI.BasicForm
{
    partial class RPDetailRootForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RPDetailRootForm));
			this.pnlDataRange = new System.Windows.Forms.Panel();
			this.gbDetailRange = new Infragistics.Win.Misc.UltraGroupBox();
			this.sbState = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			this.splMainAndDetail = new System.Windows.Forms.Splitter();
			this.pnlMainVoucherRange = new System.Windows.Forms.Panel();
			this.pnlQueryStateType = new System.Windows.Forms.Panel();
			this.optDoneVoucher = new System.Windows.Forms.RadioButton();
			this.optUndoVoucher = new System.Windows.Forms.RadioButton();
			this.txtUser = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label3 = new System.Windows.Forms.Label();
			this.startdateText = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.label2 = new System.Windows.Forms.Label();
			this.enddateText = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.label1 = new System.Windows.Forms.Label();
			this.txtStatus = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblSelectVoucherState = new System.Windows.Forms.Label();
			this.gbFunction = new Infragistics.Win.Misc.UltraExpandableGroupBox();
			this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.tlpQuery = new System.Windows.Forms.TableLayoutPanel();
			this.pnlLogo = new System.Windows.Forms.Panel();
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.saveFileDialogExel = new System.Windows.Forms.SaveFileDialog();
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
			this.pnlDataRange.Controls.Add(this.sbState);
			this.pnlDataRange.Controls.Add(this.splMainAndDetail);
			this.pnlDataRange.Controls.Add(this.pnlMainVoucherRange);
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
			this.gbDetailRange.Location = new System.Drawing.Point(0, 217);
			this.gbDetailRange.Name = "gbDetailRange";
			this.gbDetailRange.Size = new System.Drawing.Size(1016, 492);
			this.gbDetailRange.SupportThemes = false;
			this.gbDetailRange.TabIndex = 1;
			this.gbDetailRange.Text = " **明细单";
			this.gbDetailRange.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// sbState
			// 
			this.sbState.Location = new System.Drawing.Point(0, 709);
			this.sbState.Name = "sbState";
			ultraStatusPanel1.Key = "stDataEditState";
			ultraStatusPanel1.ToolTipText = "操作状态";
			ultraStatusPanel1.Width = 150;
			ultraStatusPanel2.Key = "stSum";
			ultraStatusPanel2.Text = "合计数：0.00元";
			ultraStatusPanel2.ToolTipText = "合计数";
			ultraStatusPanel2.Width = 150;
			ultraStatusPanel3.Key = "stSelectedItemSum";
			ultraStatusPanel3.Text = "选中项合计：0.00元";
			ultraStatusPanel3.ToolTipText = "选中项合计";
			ultraStatusPanel3.Width = 200;
			this.sbState.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3});
			this.sbState.Size = new System.Drawing.Size(1016, 25);
			this.sbState.TabIndex = 1;
			// 
			// splMainAndDetail
			// 
			this.splMainAndDetail.Dock = System.Windows.Forms.DockStyle.Top;
			this.splMainAndDetail.Location = new System.Drawing.Point(0, 214);
			this.splMainAndDetail.Name = "splMainAndDetail";
			this.splMainAndDetail.Size = new System.Drawing.Size(1016, 3);
			this.splMainAndDetail.TabIndex = 4;
			this.splMainAndDetail.TabStop = false;
			// 
			// pnlMainVoucherRange
			// 
			this.pnlMainVoucherRange.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlMainVoucherRange.Location = new System.Drawing.Point(0, 48);
			this.pnlMainVoucherRange.Name = "pnlMainVoucherRange";
			this.pnlMainVoucherRange.Size = new System.Drawing.Size(1016, 166);
			this.pnlMainVoucherRange.TabIndex = 2;
			// 
			// pnlQueryStateType
			// 
			this.pnlQueryStateType.Controls.Add(this.optDoneVoucher);
			this.pnlQueryStateType.Controls.Add(this.optUndoVoucher);
			this.pnlQueryStateType.Controls.Add(this.txtUser);
			this.pnlQueryStateType.Controls.Add(this.label3);
			this.pnlQueryStateType.Controls.Add(this.startdateText);
			this.pnlQueryStateType.Controls.Add(this.label2);
			this.pnlQueryStateType.Controls.Add(this.enddateText);
			this.pnlQueryStateType.Controls.Add(this.label1);
			this.pnlQueryStateType.Controls.Add(this.txtStatus);
			this.pnlQueryStateType.Controls.Add(this.lblSelectVoucherState);
			this.pnlQueryStateType.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlQueryStateType.Location = new System.Drawing.Point(0, 22);
			this.pnlQueryStateType.Name = "pnlQueryStateType";
			this.pnlQueryStateType.Size = new System.Drawing.Size(1016, 26);
			this.pnlQueryStateType.TabIndex = 6;
			// 
			// optDoneVoucher
			// 
			this.optDoneVoucher.AutoSize = true;
			this.optDoneVoucher.Location = new System.Drawing.Point(168, 6);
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
			// txtUser
			// 
			editorButton1.Key = "cmdReferUser";
			this.txtUser.ButtonsRight.Add(editorButton1);
			this.txtUser.Location = new System.Drawing.Point(603, 3);
			this.txtUser.Name = "txtUser";
			this.txtUser.ReadOnly = true;
			this.txtUser.Size = new System.Drawing.Size(141, 21);
			this.txtUser.TabIndex = 30;
			this.txtUser.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(544, 7);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 29;
			this.label3.Text = "操作人：";
			this.label3.Visible = false;
			// 
			// startdateText
			// 
			this.startdateText.Location = new System.Drawing.Point(330, 3);
			this.startdateText.MaskInput = "yyyy-mm-dd";
			this.startdateText.Name = "startdateText";
			this.startdateText.Size = new System.Drawing.Size(88, 21);
			this.startdateText.TabIndex = 26;
			this.startdateText.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(425, 7);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(17, 12);
			this.label2.TabIndex = 28;
			this.label2.Text = "至";
			this.label2.Visible = false;
			// 
			// enddateText
			// 
			this.enddateText.Location = new System.Drawing.Point(448, 3);
			this.enddateText.MaskInput = "yyyy-mm-dd";
			this.enddateText.Name = "enddateText";
			this.enddateText.Size = new System.Drawing.Size(88, 21);
			this.enddateText.TabIndex = 27;
			this.enddateText.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(259, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 25;
			this.label1.Text = "操作日期：";
			this.label1.Visible = false;
			// 
			// txtStatus
			// 
			editorButton2.Key = "cmdReferStatus";
			this.txtStatus.ButtonsRight.Add(editorButton2);
			this.txtStatus.Location = new System.Drawing.Point(116, 3);
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.Size = new System.Drawing.Size(138, 21);
			this.txtStatus.TabIndex = 23;
			this.txtStatus.Visible = false;
			// 
			// lblSelectVoucherState
			// 
			this.lblSelectVoucherState.AutoSize = true;
			this.lblSelectVoucherState.Location = new System.Drawing.Point(13, 7);
			this.lblSelectVoucherState.Name = "lblSelectVoucherState";
			this.lblSelectVoucherState.Size = new System.Drawing.Size(101, 12);
			this.lblSelectVoucherState.TabIndex = 24;
			this.lblSelectVoucherState.Text = "请选择单据状态：";
			this.lblSelectVoucherState.Visible = false;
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
			this.gbFunction.TabIndex = 9;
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
			this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
			this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
			this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
			this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 283F));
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
			this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
			this.picLogo.Location = new System.Drawing.Point(0, 0);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(1016, 0);
			this.picLogo.TabIndex = 2;
			this.picLogo.TabStop = false;
			// 
			// saveFileDialogExel
			// 
			this.saveFileDialogExel.DefaultExt = "xls";
			this.saveFileDialogExel.Filter = "Excel文件|*.xls";
			this.saveFileDialogExel.Title = "保存为Excel文件";
			// 
			// ilToolbar
			// 
			this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolbar.ImageStream")));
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
			// RPDetailRootForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1016, 734);
			this.Controls.Add(this.pnlDataRange);
			this.Controls.Add(this.pnlLogo);
			this.Name = "RPDetailRootForm";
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

        public UltraStatusBar sbState;
        public Panel pnlLogo;
        public Panel pnlDataRange;
        public Panel pnlMainVoucherRange;
        public Splitter splMainAndDetail;
        public Panel pnlQueryStateType;
        public RadioButton optDoneVoucher;
        public RadioButton optUndoVoucher;
        internal UltraTextEditor txtUser;
        internal Label label3;
        internal UltraDateTimeEditor startdateText;
        internal Label label2;
        internal UltraDateTimeEditor enddateText;
        internal Label label1;
        internal UltraTextEditor txtStatus;
        internal Label lblSelectVoucherState;
        public Infragistics.Win.Misc.UltraGroupBox gbDetailRange;
        public Infragistics.Win.Misc.UltraExpandableGroupBox gbFunction;
        public Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        public TableLayoutPanel tlpQuery;
        public PictureBox picLogo;
        internal SaveFileDialog saveFileDialogExel;
        public ImageList ilToolbar;

    }
}
