/*
 * Provides a base detail window for vouchers: the designer code lays out a collapsed condition box
 * holding the query grid, a query-state strip, a main-voucher area, a splitter, a filling detail
 * box and a status bar. Subclasses use InitFpreadStyle to build a spread style for a given bill
 * ID. ActionUIC must be assigned before that call, because the method reads its services and
 * writes the voucher definition and main table back onto it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANDANEX.SF.UI.BasicForm
{
    /// <summary>
    /// 单据明细窗口
    /// </summary>
    public class SFDetailRootForm : SFRootForm
    {
        public SFDetailRootForm()
        {
            // Builds every control and the docking order; the public control fields stay null
            // until this has run.
            InitializeComponent();
        }

        #region 转换表格样式
        /// <summary>
        /// 将表格样式(LANDANEX.PT.FpSpeadControl.FpSpreadStyle)属性暴露出来
        /// </summary>
        public LANDANEX.PT.FpSpeadControl.FpSpreadStyle FpStyleMain
        {
            get { return fpStyleMain; }
            set { fpStyleMain = value; }
        }

        #endregion

        #region 转换主界面控制器
        /// <summary>
        /// 将主界面控制器(SFWFActionBaseUIC)属性暴露出来
        /// </summary>
        public SFWFActionBaseUIC ActionUIC
        {
            set { actionUIC = value; }
            get { return actionUIC; }
        }

        #endregion

        #region 初始化表格
        /// <summary>
        /// 初始化主界面的表格样式
        /// </summary>
        /// <param name="billid"></param>
        /// <param name="fspread"></param>
        /// <param name="needQuery"></param>
        protected LANDANEX.PT.FpSpeadControl.FpSpreadStyle InitFpreadStyle(int billid, FarPoint.Win.Spread.FpSpread fspread, bool needQuery)
        {
            // Must run before the next line, which reads VoucherMainTable from the definition
            // stored here.
            this.ActionUIC.VoucherDefineInfo = this.ActionUIC.VMService.GetSingleVoucherDefineByID(billid); //根据单据ID对单据定义赋值 
            this.ActionUIC.VoucherMainTableDefine = this.ActionUIC.DCService.GetSingleTable(this.ActionUIC.VoucherDefineInfo.VoucherMainTable);
            //主发条件查询控制块
            if (needQuery)
            {
                // Passes tlpQuery as the query container; it sits inside gbFunction, which starts
                // collapsed.
                return new LANDANEX.PT.FpSpeadControl.FpSpreadStyle(fspread, null, tlpQuery,
                    this.ActionUIC.VoucherMainTableDefine.TableID,
                    billid, base.MenuID);
            }
            // Same style with no query container, so no condition controls are bound.
            return new LANDANEX.PT.FpSpeadControl.FpSpreadStyle(fspread, null, null,
                    this.ActionUIC.VoucherMainTableDefine.TableID,
                    billid, base.MenuID);
        }
        #endregion

        #region 载窗体
        private void SFDetailForm_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// InitFpreadStyle returns a new style but does not store it here; callers assign it
        /// through FpStyleMain if they want to keep it.
        /// </summary>
        private LANDANEX.PT.FpSpeadControl.FpSpreadStyle fpStyleMain;
        private SFWFActionBaseUIC actionUIC;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns ilToolbar, which is created with this container, so disposing it
            // releases the image list.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region controls
        /// <summary>
        /// Carries one 150-pixel panel keyed "stDataEditState" for the operation state.
        /// </summary>
        public Infragistics.Win.UltraWinStatusBar.UltraStatusBar sbState;
        public System.Windows.Forms.Panel pnlLogo;
        public System.Windows.Forms.Panel pnlDataRange;
        public System.Windows.Forms.TableLayoutPanel tlpQuery;
        public System.Windows.Forms.Panel pnlMainVoucherRange;
        public Infragistics.Win.Misc.UltraGroupBox gbDetailRange;
        public System.Windows.Forms.PictureBox picLogo;
        public System.Windows.Forms.Splitter splMainAndDetail;
        public System.Windows.Forms.Panel pnlQueryStateType;
        public Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        public Infragistics.Win.Misc.UltraExpandableGroupBox gbFunction;
        /// <summary>
        /// Defaults to the .xls extension with an Excel-only filter.
        /// </summary>
        protected internal System.Windows.Forms.SaveFileDialog sfdExportExcel;
        public System.Windows.Forms.ImageList ilToolbar;
        #endregion

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SFDetailRootForm));
            this.pnlDataRange = new System.Windows.Forms.Panel();
            this.gbDetailRange = new Infragistics.Win.Misc.UltraGroupBox();
            this.splMainAndDetail = new System.Windows.Forms.Splitter();
            this.pnlMainVoucherRange = new System.Windows.Forms.Panel();
            this.sbState = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.pnlQueryStateType = new System.Windows.Forms.Panel();
            this.gbFunction = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.tlpQuery = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLogo = new System.Windows.Forms.Panel();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.sfdExportExcel = new System.Windows.Forms.SaveFileDialog();
            this.ilToolbar = new System.Windows.Forms.ImageList(this.components);
            this.pnlDataRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).BeginInit();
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
            // 
            this.sbState.Location = new System.Drawing.Point(0, 709);
            this.sbState.Name = "sbState";
            ultraStatusPanel1.Key = "stDataEditState";
            ultraStatusPanel1.ToolTipText = "操作状态";
            ultraStatusPanel1.Width = 150;
            this.sbState.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1});
            this.sbState.Size = new System.Drawing.Size(1016, 25);
            this.sbState.TabIndex = 1;
            // 
            // pnlQueryStateType
            // 
            this.pnlQueryStateType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQueryStateType.Location = new System.Drawing.Point(0, 22);
            this.pnlQueryStateType.Name = "pnlQueryStateType";
            this.pnlQueryStateType.Size = new System.Drawing.Size(1016, 33);
            this.pnlQueryStateType.TabIndex = 6;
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
            this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 273F));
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
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).EndInit();
            this.gbFunction.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.pnlLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
