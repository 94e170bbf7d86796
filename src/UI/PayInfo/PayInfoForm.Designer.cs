using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
namespace LANDANEX.SF.UI.PayInfo
{
    partial class PayInfoForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayInfoForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("main");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("查询");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("模板");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("导入");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("模板");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("查询");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("导入");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            FarPoint.Win.Spread.CellType.NumberCellType numberCellType1 = new FarPoint.Win.Spread.CellType.NumberCellType();
            FarPoint.Win.Spread.CellType.TextCellType textCellType1 = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.TextCellType textCellType2 = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.TextCellType textCellType3 = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.TextCellType textCellType4 = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.TextCellType textCellType5 = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.TextCellType textCellType6 = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.TextCellType textCellType7 = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.TextCellType textCellType8 = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.TextCellType textCellType9 = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.TextCellType textCellType10 = new FarPoint.Win.Spread.CellType.TextCellType();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar4 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("工具栏");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("加行");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("删行");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("保存");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("全部删除");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("导出");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("payAmtSum");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("加行");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("删行");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("保存");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("payAmtSum");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("全部删除");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("导出");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            this.utmMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._SFDetailForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SFDetailForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SFDetailForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SFDetailForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.fpMainVoucher = new FarPoint.Win.Spread.FpSpread();
            this.fpMainVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1_Fill_Panel = new System.Windows.Forms.Panel();
            this.fpDetailVoucher = new FarPoint.Win.Spread.FpSpread();
            this.fpDetailVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this._panel1_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ulDetail = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._panel1_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.lblOptInfo = new System.Windows.Forms.Label();
            this.optQB = new System.Windows.Forms.RadioButton();
            this.optYLR = new System.Windows.Forms.RadioButton();
            this.optWLR = new System.Windows.Forms.RadioButton();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.gbMainRange = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbSpecialFund = new System.Windows.Forms.CheckBox();
            this.pnlLogo.SuspendLayout();
            this.pnlDataRange.SuspendLayout();
            this.pnlMainVoucherRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).BeginInit();
            this.gbDetailRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.pnlQueryStateType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).BeginInit();
            this.gbFunction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher_Sheet1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel1_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ulDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbMainRange)).BeginInit();
            this.gbMainRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbState
            // 
            this.sbState.Location = new System.Drawing.Point(0, 491);
            this.sbState.Size = new System.Drawing.Size(784, 25);
            // 
            // pnlLogo
            // 
            this.pnlLogo.Location = new System.Drawing.Point(0, 46);
            this.pnlLogo.Size = new System.Drawing.Size(784, 0);
            // 
            // pnlDataRange
            // 
            this.pnlDataRange.Location = new System.Drawing.Point(0, 46);
            this.pnlDataRange.Size = new System.Drawing.Size(784, 516);
            // 
            // pnlMainVoucherRange
            // 
            this.pnlMainVoucherRange.Controls.Add(this.gbMainRange);
            this.pnlMainVoucherRange.Size = new System.Drawing.Size(784, 166);
            // 
            // gbDetailRange
            // 
            this.gbDetailRange.Controls.Add(this.panel1);
            this.gbDetailRange.Size = new System.Drawing.Size(784, 267);
            this.gbDetailRange.Text = "补充支出信息";
            // 
            // picLogo
            // 
            this.picLogo.Size = new System.Drawing.Size(784, 0);
            // 
            // splMainAndDetail
            // 
            this.splMainAndDetail.Size = new System.Drawing.Size(784, 3);
            // 
            // pnlQueryStateType
            // 
            this.pnlQueryStateType.Controls.Add(this.cbSpecialFund);
            this.pnlQueryStateType.Controls.Add(this.lblOptInfo);
            this.pnlQueryStateType.Controls.Add(this.optQB);
            this.pnlQueryStateType.Controls.Add(this.optYLR);
            this.pnlQueryStateType.Controls.Add(this.optWLR);
            this.pnlQueryStateType.Size = new System.Drawing.Size(784, 33);
            // 
            // gbFunction
            // 
            this.gbFunction.Expanded = false;
            this.gbFunction.ExpandedSize = new System.Drawing.Size(784, 112);
            this.gbFunction.Size = new System.Drawing.Size(784, 22);
            // 
            // ilToolbar
            // 
            this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolbar.ImageStream")));
            this.ilToolbar.Images.SetKeyName(0, "ADD_16.ICO");
            this.ilToolbar.Images.SetKeyName(1, "CUT_16.ICO");
            this.ilToolbar.Images.SetKeyName(2, "EDIT_16.ICO");
            this.ilToolbar.Images.SetKeyName(3, "SAVE_16.ICO");
            this.ilToolbar.Images.SetKeyName(4, "cancel_16.ico");
            this.ilToolbar.Images.SetKeyName(5, "CLOSE_16.ICO");
            this.ilToolbar.Images.SetKeyName(6, "history_16.ico");
            this.ilToolbar.Images.SetKeyName(7, "search_16.ico");
            this.ilToolbar.Images.SetKeyName(8, "delete_16.ico");
            this.ilToolbar.Images.SetKeyName(9, "HELP_16.ICO");
            this.ilToolbar.Images.SetKeyName(10, "REDO_16.ICO");
            this.ilToolbar.Images.SetKeyName(11, "UNDO_16.ICO");
            this.ilToolbar.Images.SetKeyName(12, "PrintView_16.ICO");
            this.ilToolbar.Images.SetKeyName(13, "PRINT_16.ICO");
            this.ilToolbar.Images.SetKeyName(14, "arrow_back_16.ico");
            this.ilToolbar.Images.SetKeyName(15, "arrow_forward_16.ico");
            this.ilToolbar.Images.SetKeyName(16, "arrow_down_16.ico");
            this.ilToolbar.Images.SetKeyName(17, "arrow_up_16.ico");
            this.ilToolbar.Images.SetKeyName(18, "applications_16.ico");
            this.ilToolbar.Images.SetKeyName(19, "favorites_16.ico");
            this.ilToolbar.Images.SetKeyName(20, "ADMIN_16.ICO");
            this.ilToolbar.Images.SetKeyName(21, "zoom_out_16.ico");
            this.ilToolbar.Images.SetKeyName(22, "export_16.ico");
            this.ilToolbar.Images.SetKeyName(23, "calendar_16.ico");
            this.ilToolbar.Images.SetKeyName(24, "CHAT_16.ICO");
            this.ilToolbar.Images.SetKeyName(25, "computer_16.ico");
            this.ilToolbar.Images.SetKeyName(26, "confirm_16.ico");
            this.ilToolbar.Images.SetKeyName(27, "contacts_16.ico");
            this.ilToolbar.Images.SetKeyName(28, "control_forward_16.ico");
            this.ilToolbar.Images.SetKeyName(29, "control_pause_16.ico");
            this.ilToolbar.Images.SetKeyName(30, "control_play_16.ico");
            this.ilToolbar.Images.SetKeyName(31, "control_reverse_16.ico");
            this.ilToolbar.Images.SetKeyName(32, "control_skip_bw_16.ico");
            this.ilToolbar.Images.SetKeyName(33, "control_skip_fw_16.ico");
            this.ilToolbar.Images.SetKeyName(34, "control_stop_16.ico");
            this.ilToolbar.Images.SetKeyName(35, "COPY_16.ICO");
            this.ilToolbar.Images.SetKeyName(36, "disc_media_16.ico");
            this.ilToolbar.Images.SetKeyName(37, "documents_16.ico");
            this.ilToolbar.Images.SetKeyName(38, "favorites_add_16.ico");
            this.ilToolbar.Images.SetKeyName(39, "finance_16.ico");
            this.ilToolbar.Images.SetKeyName(40, "folder_closed_16.ico");
            this.ilToolbar.Images.SetKeyName(41, "folder_open_16.ico");
            this.ilToolbar.Images.SetKeyName(42, "GO_16.ICO");
            this.ilToolbar.Images.SetKeyName(43, "GROUP_16.ICO");
            this.ilToolbar.Images.SetKeyName(44, "hard_disk_16.ico");
            this.ilToolbar.Images.SetKeyName(45, "HOME_16.ICO");
            this.ilToolbar.Images.SetKeyName(46, "import_16.ico");
            this.ilToolbar.Images.SetKeyName(47, "INFO_16.ICO");
            this.ilToolbar.Images.SetKeyName(48, "MAIL_16.ICO");
            this.ilToolbar.Images.SetKeyName(49, "MOVIE_16.ICO");
            this.ilToolbar.Images.SetKeyName(50, "MUSIC_16.ICO");
            this.ilToolbar.Images.SetKeyName(51, "network_16.ico");
            this.ilToolbar.Images.SetKeyName(52, "NOTES_16.ICO");
            this.ilToolbar.Images.SetKeyName(53, "PASTE_16.ICO");
            this.ilToolbar.Images.SetKeyName(54, "pictures_16.ico");
            this.ilToolbar.Images.SetKeyName(55, "refresh_16.ico");
            this.ilToolbar.Images.SetKeyName(56, "report_16.ico");
            this.ilToolbar.Images.SetKeyName(57, "SaveAsExcel_16.ico");
            this.ilToolbar.Images.SetKeyName(58, "security_lock_16.ico");
            this.ilToolbar.Images.SetKeyName(59, "security_unlock_16.ico");
            this.ilToolbar.Images.SetKeyName(60, "shopping_cart_16.ico");
            this.ilToolbar.Images.SetKeyName(61, "STOP_16.ICO");
            this.ilToolbar.Images.SetKeyName(62, "TRASH_16.ICO");
            this.ilToolbar.Images.SetKeyName(63, "USER_16.ICO");
            this.ilToolbar.Images.SetKeyName(64, "WEB_16.ICO");
            this.ilToolbar.Images.SetKeyName(65, "zoom_in_16.ico");
            this.ilToolbar.Images.SetKeyName(66, "16_EdtFind.png");
            this.ilToolbar.Images.SetKeyName(67, "16_SysCloseWin.png");
            this.ilToolbar.Images.SetKeyName(68, "16_SysHelp.png");
            // 
            // utmMain
            // 
            this.utmMain.DesignerFlags = 1;
            this.utmMain.DockWithinContainer = this;
            this.utmMain.ImageListSmall = this.ilToolbar;
            this.utmMain.MdiMergeable = false;
            this.utmMain.ShowFullMenusDelay = 500;
            this.utmMain.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar3.DockedColumn = 0;
            ultraToolbar3.DockedRow = 0;
            ultraToolbar3.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.LeftOfImage;
            ultraToolbar3.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ultraToolbar3.Text = "main";
            buttonTool9.InstanceProps.IsFirstInGroup = true;
            buttonTool11.InstanceProps.IsFirstInGroup = true;
            buttonTool13.InstanceProps.IsFirstInGroup = true;
            ultraToolbar3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool9,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14});
            this.utmMain.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar3});
            appearance2.Image = 67;
            buttonTool15.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool15.SharedProps.Caption = "关闭";
            appearance3.Image = 57;
            buttonTool16.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool16.SharedProps.Caption = "模板";
            appearance4.Image = 68;
            buttonTool17.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool17.SharedProps.Caption = "帮助";
            appearance5.Image = 7;
            buttonTool18.SharedProps.AppearancesSmall.Appearance = appearance5;
            buttonTool18.SharedProps.Caption = "查询";
            appearance6.Image = 42;
            buttonTool19.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool19.SharedProps.Caption = "导入";
            this.utmMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool15,
            buttonTool16,
            buttonTool17,
            buttonTool18,
            buttonTool19});
            this.utmMain.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utmMain_ToolClick);
            // 
            // _SFDetailForm_Toolbars_Dock_Area_Left
            // 
            this._SFDetailForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFDetailForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._SFDetailForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._SFDetailForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFDetailForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 46);
            this._SFDetailForm_Toolbars_Dock_Area_Left.Name = "_SFDetailForm_Toolbars_Dock_Area_Left";
            this._SFDetailForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 516);
            this._SFDetailForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmMain;
            // 
            // _SFDetailForm_Toolbars_Dock_Area_Right
            // 
            this._SFDetailForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFDetailForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._SFDetailForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._SFDetailForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFDetailForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(784, 46);
            this._SFDetailForm_Toolbars_Dock_Area_Right.Name = "_SFDetailForm_Toolbars_Dock_Area_Right";
            this._SFDetailForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 516);
            this._SFDetailForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmMain;
            // 
            // _SFDetailForm_Toolbars_Dock_Area_Top
            // 
            this._SFDetailForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFDetailForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._SFDetailForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._SFDetailForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFDetailForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._SFDetailForm_Toolbars_Dock_Area_Top.Name = "_SFDetailForm_Toolbars_Dock_Area_Top";
            this._SFDetailForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(784, 46);
            this._SFDetailForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmMain;
            // 
            // _SFDetailForm_Toolbars_Dock_Area_Bottom
            // 
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 562);
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.Name = "_SFDetailForm_Toolbars_Dock_Area_Bottom";
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(784, 0);
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmMain;
            // 
            // fpMainVoucher
            // 
            this.fpMainVoucher.AccessibleDescription = "";
            this.fpMainVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpMainVoucher.Location = new System.Drawing.Point(2, 20);
            this.fpMainVoucher.Name = "fpMainVoucher";
            this.fpMainVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpMainVoucher_Sheet1});
            this.fpMainVoucher.Size = new System.Drawing.Size(780, 144);
            this.fpMainVoucher.TabIndex = 4;
            // 
            // fpMainVoucher_Sheet1
            // 
            this.fpMainVoucher_Sheet1.Reset();
            this.fpMainVoucher_Sheet1.SheetName = "Sheet1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel1_Fill_Panel);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Left);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Right);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Top);
            this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_Bottom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(780, 245);
            this.panel1.TabIndex = 4;
            // 
            // panel1_Fill_Panel
            // 
            this.panel1_Fill_Panel.Controls.Add(this.fpDetailVoucher);
            this.panel1_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1_Fill_Panel.Location = new System.Drawing.Point(0, 24);
            this.panel1_Fill_Panel.Name = "panel1_Fill_Panel";
            this.panel1_Fill_Panel.Size = new System.Drawing.Size(780, 221);
            this.panel1_Fill_Panel.TabIndex = 0;
            // 
            // fpDetailVoucher
            // 
            this.fpDetailVoucher.AccessibleDescription = "fpDetailVoucher, Sheet1";
            this.fpDetailVoucher.AllowDragFill = true;
            this.fpDetailVoucher.BackColor = System.Drawing.SystemColors.Control;
            this.fpDetailVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpDetailVoucher.Location = new System.Drawing.Point(0, 0);
            this.fpDetailVoucher.Name = "fpDetailVoucher";
            this.fpDetailVoucher.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.fpDetailVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpDetailVoucher_Sheet1});
            this.fpDetailVoucher.Size = new System.Drawing.Size(780, 221);
            this.fpDetailVoucher.TabIndex = 2;
            // 
            // fpDetailVoucher_Sheet1
            // 
            this.fpDetailVoucher_Sheet1.Reset();
            this.fpDetailVoucher_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.fpDetailVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpDetailVoucher_Sheet1.ColumnCount = 11;
            this.fpDetailVoucher_Sheet1.RowCount = 0;
            this.fpDetailVoucher_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.fpDetailVoucher_Sheet1.ColumnHeader.Cells.Get(0, 0).Value = "金额";
            this.fpDetailVoucher_Sheet1.ColumnHeader.Cells.Get(0, 1).Value = "用途";
            this.fpDetailVoucher_Sheet1.ColumnHeader.Cells.Get(0, 2).Value = "收款人";
            this.fpDetailVoucher_Sheet1.ColumnHeader.Cells.Get(0, 3).Value = "收款账号";
            this.fpDetailVoucher_Sheet1.ColumnHeader.Cells.Get(0, 4).Value = "收款银行";
            this.fpDetailVoucher_Sheet1.ColumnHeader.Cells.Get(0, 5).Value = "结算方式";
            this.fpDetailVoucher_Sheet1.ColumnHeader.Cells.Get(0, 6).Value = "拨款人";
            this.fpDetailVoucher_Sheet1.ColumnHeader.Cells.Get(0, 7).Value = "拨款日期";
            this.fpDetailVoucher_Sheet1.ColumnHeader.Cells.Get(0, 8).Value = "创建人";
            this.fpDetailVoucher_Sheet1.ColumnHeader.Cells.Get(0, 9).Value = "登记日期";
            this.fpDetailVoucher_Sheet1.ColumnHeader.Cells.Get(0, 10).Value = "支出记录流水号";
            this.fpDetailVoucher_Sheet1.Columns.Get(0).AllowAutoSort = true;
            numberCellType1.MaximumValue = 99999999999999D;
            numberCellType1.MinimumValue = 0D;
            this.fpDetailVoucher_Sheet1.Columns.Get(0).CellType = numberCellType1;
            this.fpDetailVoucher_Sheet1.Columns.Get(0).Label = "金额";
            this.fpDetailVoucher_Sheet1.Columns.Get(0).Width = 97F;
            this.fpDetailVoucher_Sheet1.Columns.Get(1).AllowAutoSort = true;
            this.fpDetailVoucher_Sheet1.Columns.Get(1).CellType = textCellType1;
            this.fpDetailVoucher_Sheet1.Columns.Get(1).Label = "用途";
            this.fpDetailVoucher_Sheet1.Columns.Get(1).Width = 167F;
            this.fpDetailVoucher_Sheet1.Columns.Get(2).AllowAutoSort = true;
            this.fpDetailVoucher_Sheet1.Columns.Get(2).CellType = textCellType2;
            this.fpDetailVoucher_Sheet1.Columns.Get(2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            this.fpDetailVoucher_Sheet1.Columns.Get(2).Label = "收款人";
            this.fpDetailVoucher_Sheet1.Columns.Get(2).VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
            this.fpDetailVoucher_Sheet1.Columns.Get(2).Width = 159F;
            this.fpDetailVoucher_Sheet1.Columns.Get(3).AllowAutoSort = true;
            this.fpDetailVoucher_Sheet1.Columns.Get(3).CellType = textCellType3;
            this.fpDetailVoucher_Sheet1.Columns.Get(3).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            this.fpDetailVoucher_Sheet1.Columns.Get(3).Label = "收款账号";
            this.fpDetailVoucher_Sheet1.Columns.Get(3).VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
            this.fpDetailVoucher_Sheet1.Columns.Get(3).Width = 141F;
            this.fpDetailVoucher_Sheet1.Columns.Get(4).AllowAutoSort = true;
            this.fpDetailVoucher_Sheet1.Columns.Get(4).CellType = textCellType4;
            this.fpDetailVoucher_Sheet1.Columns.Get(4).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
            this.fpDetailVoucher_Sheet1.Columns.Get(4).Label = "收款银行";
            this.fpDetailVoucher_Sheet1.Columns.Get(4).VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
            this.fpDetailVoucher_Sheet1.Columns.Get(4).Width = 106F;
            this.fpDetailVoucher_Sheet1.Columns.Get(5).AllowAutoSort = true;
            this.fpDetailVoucher_Sheet1.Columns.Get(5).CellType = textCellType5;
            this.fpDetailVoucher_Sheet1.Columns.Get(5).Label = "结算方式";
            this.fpDetailVoucher_Sheet1.Columns.Get(5).Width = 80F;
            this.fpDetailVoucher_Sheet1.Columns.Get(6).AllowAutoSort = true;
            this.fpDetailVoucher_Sheet1.Columns.Get(6).CellType = textCellType6;
            this.fpDetailVoucher_Sheet1.Columns.Get(6).Label = "拨款人";
            this.fpDetailVoucher_Sheet1.Columns.Get(6).Width = 91F;
            this.fpDetailVoucher_Sheet1.Columns.Get(7).AllowAutoSort = true;
            this.fpDetailVoucher_Sheet1.Columns.Get(7).CellType = textCellType7;
            this.fpDetailVoucher_Sheet1.Columns.Get(7).Label = "拨款日期";
            this.fpDetailVoucher_Sheet1.Columns.Get(7).Width = 73F;
            this.fpDetailVoucher_Sheet1.Columns.Get(8).AllowAutoSort = true;
            this.fpDetailVoucher_Sheet1.Columns.Get(8).CellType = textCellType8;
            this.fpDetailVoucher_Sheet1.Columns.Get(8).Label = "创建人";
            this.fpDetailVoucher_Sheet1.Columns.Get(8).Width = 77F;
            this.fpDetailVoucher_Sheet1.Columns.Get(9).AllowAutoSort = true;
            this.fpDetailVoucher_Sheet1.Columns.Get(9).CellType = textCellType9;
            this.fpDetailVoucher_Sheet1.Columns.Get(9).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpDetailVoucher_Sheet1.Columns.Get(9).Label = "登记日期";
            this.fpDetailVoucher_Sheet1.Columns.Get(9).Locked = true;
            this.fpDetailVoucher_Sheet1.Columns.Get(9).VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
            this.fpDetailVoucher_Sheet1.Columns.Get(9).VisualStyles = FarPoint.Win.VisualStyles.Off;
            this.fpDetailVoucher_Sheet1.Columns.Get(9).Width = 83F;
            this.fpDetailVoucher_Sheet1.Columns.Get(10).AllowAutoSort = true;
            this.fpDetailVoucher_Sheet1.Columns.Get(10).CellType = textCellType10;
            this.fpDetailVoucher_Sheet1.Columns.Get(10).Label = "支出记录流水号";
            this.fpDetailVoucher_Sheet1.Columns.Get(10).Locked = true;
            this.fpDetailVoucher_Sheet1.Columns.Get(10).Width = 105F;
            this.fpDetailVoucher_Sheet1.RowHeader.Columns.Default.Resizable = false;
            // Setting the reference style to R1C1 of a saved workbook file depends
            // on the program that perform the load action. This program sets
            // the reference style to R1C1 before loading the file and then reverts it
            // back to the spreadsheet's A1. If your program has to do a References.Add with
            // an R1C1 based reference then you would remove this statement.
            this.fpDetailVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            this.fpDetailVoucher.SetActiveViewport(0, 1, 0);
            // 
            // _panel1_Toolbars_Dock_Area_Left
            // 
            this._panel1_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._panel1_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._panel1_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 24);
            this._panel1_Toolbars_Dock_Area_Left.Name = "_panel1_Toolbars_Dock_Area_Left";
            this._panel1_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 221);
            this._panel1_Toolbars_Dock_Area_Left.ToolbarsManager = this.ulDetail;
            // 
            // ulDetail
            // 
            this.ulDetail.DesignerFlags = 1;
            this.ulDetail.DockWithinContainer = this.panel1;
            this.ulDetail.ImageListLarge = this.ilToolbar;
            this.ulDetail.ImageListSmall = this.ilToolbar;
            this.ulDetail.ShowFullMenusDelay = 500;
            ultraToolbar4.DockedColumn = 0;
            ultraToolbar4.DockedRow = 0;
            ultraToolbar4.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar4.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar4.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar4.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar4.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar4.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar4.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar4.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.AboveImage;
            ultraToolbar4.Text = "工具栏";
            buttonTool23.InstanceProps.IsFirstInGroup = true;
            ultraToolbar4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool20,
            buttonTool21,
            buttonTool22,
            buttonTool23,
            buttonTool24,
            labelTool2});
            this.ulDetail.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar4});
            appearance7.Image = 0;
            buttonTool25.SharedProps.AppearancesSmall.Appearance = appearance7;
            buttonTool25.SharedProps.Caption = "加行";
            buttonTool25.SharedProps.CustomizerCaption = "加行";
            buttonTool25.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool25.SharedProps.ToolTipText = "添加一行";
            appearance8.Image = 4;
            buttonTool26.SharedProps.AppearancesSmall.Appearance = appearance8;
            buttonTool26.SharedProps.Caption = "删行";
            buttonTool26.SharedProps.CustomizerCaption = "删行";
            buttonTool26.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool26.SharedProps.ToolTipText = "删除一行";
            appearance9.Image = 3;
            buttonTool27.SharedProps.AppearancesSmall.Appearance = appearance9;
            buttonTool27.SharedProps.Caption = "保存";
            buttonTool27.SharedProps.CustomizerCaption = "保存支出信息";
            buttonTool27.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool27.SharedProps.ToolTipText = "保存支出信息";
            labelTool1.SharedProps.Caption = "支出明细金额合计";
            appearance10.Image = 8;
            buttonTool28.SharedProps.AppearancesSmall.Appearance = appearance10;
            buttonTool28.SharedProps.Caption = "全部删除";
            buttonTool28.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance11.Image = 57;
            buttonTool29.SharedProps.AppearancesSmall.Appearance = appearance11;
            buttonTool29.SharedProps.Caption = "导出";
            buttonTool29.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ulDetail.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool25,
            buttonTool26,
            buttonTool27,
            labelTool1,
            buttonTool28,
            buttonTool29});
            this.ulDetail.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ulDetail_ToolClick);
            // 
            // _panel1_Toolbars_Dock_Area_Right
            // 
            this._panel1_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._panel1_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._panel1_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(780, 24);
            this._panel1_Toolbars_Dock_Area_Right.Name = "_panel1_Toolbars_Dock_Area_Right";
            this._panel1_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 221);
            this._panel1_Toolbars_Dock_Area_Right.ToolbarsManager = this.ulDetail;
            // 
            // _panel1_Toolbars_Dock_Area_Top
            // 
            this._panel1_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._panel1_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._panel1_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._panel1_Toolbars_Dock_Area_Top.Name = "_panel1_Toolbars_Dock_Area_Top";
            this._panel1_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(780, 24);
            this._panel1_Toolbars_Dock_Area_Top.ToolbarsManager = this.ulDetail;
            // 
            // _panel1_Toolbars_Dock_Area_Bottom
            // 
            this._panel1_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._panel1_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._panel1_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 245);
            this._panel1_Toolbars_Dock_Area_Bottom.Name = "_panel1_Toolbars_Dock_Area_Bottom";
            this._panel1_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(780, 0);
            this._panel1_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ulDetail;
            // 
            // lblOptInfo
            // 
            this.lblOptInfo.AutoSize = true;
            this.lblOptInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblOptInfo.Location = new System.Drawing.Point(328, 12);
            this.lblOptInfo.Name = "lblOptInfo";
            this.lblOptInfo.Size = new System.Drawing.Size(41, 12);
            this.lblOptInfo.TabIndex = 10;
            this.lblOptInfo.Text = "查询：";
            // 
            // optQB
            // 
            this.optQB.AutoSize = true;
            this.optQB.Location = new System.Drawing.Point(146, 8);
            this.optQB.Name = "optQB";
            this.optQB.Size = new System.Drawing.Size(47, 16);
            this.optQB.TabIndex = 9;
            this.optQB.Tag = "说明：查询全部相关指标";
            this.optQB.Text = "全部";
            this.optQB.UseVisualStyleBackColor = true;
            this.optQB.CheckedChanged += new System.EventHandler(this.optQB_CheckedChanged);
            // 
            // optYLR
            // 
            this.optYLR.AutoSize = true;
            this.optYLR.Checked = true;
            this.optYLR.Location = new System.Drawing.Point(78, 8);
            this.optYLR.Name = "optYLR";
            this.optYLR.Size = new System.Drawing.Size(59, 16);
            this.optYLR.TabIndex = 7;
            this.optYLR.TabStop = true;
            this.optYLR.Tag = "说明：查询已登记部分支出明细的指标";
            this.optYLR.Text = "已登记";
            this.optYLR.UseVisualStyleBackColor = true;
            this.optYLR.CheckedChanged += new System.EventHandler(this.optYLR_CheckedChanged);
            // 
            // optWLR
            // 
            this.optWLR.AutoSize = true;
            this.optWLR.Location = new System.Drawing.Point(12, 8);
            this.optWLR.Name = "optWLR";
            this.optWLR.Size = new System.Drawing.Size(59, 16);
            this.optWLR.TabIndex = 6;
            this.optWLR.Tag = "说明：查询未登记支出明细的指标";
            this.optWLR.Text = "未登记";
            this.optWLR.UseVisualStyleBackColor = true;
            this.optWLR.CheckedChanged += new System.EventHandler(this.optWLR_CheckedChanged);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            // 
            // gbMainRange
            // 
            this.gbMainRange.Controls.Add(this.fpMainVoucher);
            this.gbMainRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMainRange.Location = new System.Drawing.Point(0, 0);
            this.gbMainRange.Name = "gbMainRange";
            this.gbMainRange.Size = new System.Drawing.Size(784, 166);
            this.gbMainRange.SupportThemes = false;
            this.gbMainRange.TabIndex = 5;
            this.gbMainRange.Text = "专户支出项";
            this.gbMainRange.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // cbSpecialFund
            // 
            this.cbSpecialFund.AutoSize = true;
            this.cbSpecialFund.Location = new System.Drawing.Point(214, 9);
            this.cbSpecialFund.Name = "cbSpecialFund";
            this.cbSpecialFund.Size = new System.Drawing.Size(108, 16);
            this.cbSpecialFund.TabIndex = 11;
            this.cbSpecialFund.Text = "关联到上级专款";
            this.cbSpecialFund.UseVisualStyleBackColor = true;
            // 
            // PayInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this._SFDetailForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._SFDetailForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._SFDetailForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._SFDetailForm_Toolbars_Dock_Area_Bottom);
            this.Name = "PayInfoForm";
            this.Text = "补充专户支出信息";
            this.Load += new System.EventHandler(this.QryForm_Load);
            this.Controls.SetChildIndex(this._SFDetailForm_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._SFDetailForm_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._SFDetailForm_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._SFDetailForm_Toolbars_Dock_Area_Left, 0);
            this.Controls.SetChildIndex(this.pnlLogo, 0);
            this.Controls.SetChildIndex(this.pnlDataRange, 0);
            this.pnlLogo.ResumeLayout(false);
            this.pnlDataRange.ResumeLayout(false);
            this.pnlMainVoucherRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).EndInit();
            this.gbDetailRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.pnlQueryStateType.ResumeLayout(false);
            this.pnlQueryStateType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).EndInit();
            this.gbFunction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher_Sheet1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ulDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbMainRange)).EndInit();
            this.gbMainRange.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmMain;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SFDetailForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SFDetailForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SFDetailForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SFDetailForm_Toolbars_Dock_Area_Bottom;
        private FarPoint.Win.Spread.FpSpread fpMainVoucher;
        private FarPoint.Win.Spread.SheetView fpMainVoucher_Sheet1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel1_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ulDetail;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.Label lblOptInfo;
        private System.Windows.Forms.RadioButton optQB;
        private System.Windows.Forms.RadioButton optYLR;
        private System.Windows.Forms.RadioButton optWLR;
        internal FarPoint.Win.Spread.FpSpread fpDetailVoucher;
        internal FarPoint.Win.Spread.SheetView fpDetailVoucher_Sheet1;
        private Infragistics.Win.Misc.UltraGroupBox gbMainRange;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.CheckBox cbSpecialFund;
    }
}
