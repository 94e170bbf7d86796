#pragma warning disable 1591

namespace LANDANEX.SF.UI.PV.Forms
{
    partial class PVSelectSourceVoucherForm
    {
        /// <summary>
        /// 设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///  清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PVSelectSourceVoucherForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar UltraToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool Query = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.UltraWinToolbars.ButtonTool OK = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSelAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSelAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnClearAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnClearAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAdjustAccount = new Infragistics.Win.UltraWinToolbars.ButtonTool("AdjustAccount");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSaveTemplate = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveTemplate");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnLoadTemplate = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadTemplate");
            Infragistics.Win.UltraWinToolbars.ButtonTool Cancel = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSelAll");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnClearAll");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AdjustAccount");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveTemplate");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadTemplate");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            this.grdSourceVoucherDetail = new FarPoint.Win.Spread.FpSpread();
            this.grdSourceVoucherDetail_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.utmToolBar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.stateBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.pnlSourceVoucherDataGrid = new System.Windows.Forms.Panel();
            this.splLeft = new System.Windows.Forms.Splitter();
            this.grdSourceVoucherMain = new FarPoint.Win.Spread.FpSpread();
            this.grdSourceVoucherMain_Sheet = new FarPoint.Win.Spread.SheetView();
            this.grpSumElement = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlSumElement = new System.Windows.Forms.Panel();
            this.groupVoucherDataGrid = new FarPoint.Win.Spread.FpSpread();
            this.groupVoucherDataGrid_Sheet = new FarPoint.Win.Spread.SheetView();
            this.grpSumSouceType = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlSumSourceType = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.splMid = new System.Windows.Forms.Splitter();
            this.pnlVoucherSetting = new System.Windows.Forms.Panel();
            this.txtAbst = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.optYTLY_GS = new System.Windows.Forms.RadioButton();
            this.txtYTLY_Custom = new System.Windows.Forms.TextBox();
            this.optYTLY_Custom = new System.Windows.Forms.RadioButton();
            this.optYTLY_XMMC = new System.Windows.Forms.RadioButton();
            this.lblVoucherSetting = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherDetail_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).BeginInit();
            this.pnlSourceVoucherDataGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherMain_Sheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSumElement)).BeginInit();
            this.grpSumElement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSumSouceType)).BeginInit();
            this.grpSumSouceType.SuspendLayout();
            this.pnlVoucherSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAbst)).BeginInit();
            this.SuspendLayout();
            // 
            // grdSourceVoucherDetail
            // 
            this.grdSourceVoucherDetail.AccessibleDescription = "grdBTList, Sheet1, Row 0, Column 0, ";
            this.grdSourceVoucherDetail.BackColor = System.Drawing.SystemColors.Control;
            this.grdSourceVoucherDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSourceVoucherDetail.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.grdSourceVoucherDetail.Location = new System.Drawing.Point(236, 0);
            this.grdSourceVoucherDetail.Name = "grdSourceVoucherDetail";
            this.grdSourceVoucherDetail.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdSourceVoucherDetail_Sheet1});
            this.grdSourceVoucherDetail.Size = new System.Drawing.Size(523, 290);
            this.grdSourceVoucherDetail.TabIndex = 0;
            this.grdSourceVoucherDetail.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // grdSourceVoucherDetail_Sheet1
            // 
            this.grdSourceVoucherDetail_Sheet1.Reset();
            this.grdSourceVoucherDetail_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.grdSourceVoucherDetail_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.grdSourceVoucherDetail_Sheet1.ColumnCount = 5;
            this.grdSourceVoucherDetail_Sheet1.RowCount = 5;
            this.grdSourceVoucherDetail_Sheet1.AlternatingRows[1].BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.grdSourceVoucherDetail_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.grdSourceVoucherDetail_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Thistle;
            this.imageList.Images.SetKeyName(0, "cancel_24.ico");
            this.imageList.Images.SetKeyName(1, "CLOSE_24.ICO");
            this.imageList.Images.SetKeyName(2, "confirm_24.ico");
            this.imageList.Images.SetKeyName(3, "SAVE_24.ICO");
            this.imageList.Images.SetKeyName(4, "search_24.ico");
            this.imageList.Images.SetKeyName(5, "ADD_24.ICO");
            this.imageList.Images.SetKeyName(6, "import_16.ico");
            this.imageList.Images.SetKeyName(7, "Save.ico");
            // 
            // utmToolBar
            // 
            this.utmToolBar.DesignerFlags = 1;
            this.utmToolBar.DockWithinContainer = this;
            this.utmToolBar.ImageListLarge = this.imageList;
            this.utmToolBar.ImageListSmall = this.imageList;
            this.utmToolBar.ShowFullMenusDelay = 500;
            UltraToolbar.DockedColumn = 0;
            UltraToolbar.DockedRow = 0;
            UltraToolbar.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.BelowImage;
            UltraToolbar.Text = "UltraToolbar";
            btnSelAll.InstanceProps.IsFirstInGroup = true;
            btnAdjustAccount.InstanceProps.IsFirstInGroup = true;
            btnSaveTemplate.InstanceProps.IsFirstInGroup = true;
            Cancel.InstanceProps.IsFirstInGroup = true;
            UltraToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Query,
            OK,
            btnSelAll,
            btnClearAll,
            btnAdjustAccount,
            btnSaveTemplate,
            btnLoadTemplate,
            Cancel});
            this.utmToolBar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            UltraToolbar});
            appearance7.Image = 4;
            buttonTool1.SharedProps.AppearancesSmall.Appearance = appearance7;
            buttonTool1.SharedProps.Caption = "查询";
            buttonTool1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance8.Image = 2;
            buttonTool2.SharedProps.AppearancesSmall.Appearance = appearance8;
            buttonTool2.SharedProps.Caption = "确认";
            buttonTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance9.Image = 0;
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance9;
            buttonTool3.SharedProps.Caption = "取消";
            buttonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance10.Image = 5;
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance10;
            buttonTool4.SharedProps.Caption = "全选";
            buttonTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance11.Image = ((object)(resources.GetObject("appearance6.Image")));
            buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance11;
            buttonTool5.SharedProps.Caption = "全清";
            buttonTool5.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance16.Image = 3;
            buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance16;
            buttonTool6.SharedProps.Caption = "账户顺序";
            buttonTool6.SharedProps.CustomizerCaption = "调整单位基本账户顺序";
            buttonTool6.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool6.SharedProps.Visible = false;
            appearance18.Image = 7;
            buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance18;
            buttonTool7.SharedProps.Caption = "保存模板";
            buttonTool7.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool7.SharedProps.Enabled = false;
            buttonTool7.SharedProps.Visible = false;
            appearance19.Image = 6;
            buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance19;
            buttonTool8.SharedProps.Caption = "导入模板";
            buttonTool8.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool8.SharedProps.Enabled = false;
            buttonTool8.SharedProps.Visible = false;
            this.utmToolBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8});
            // 
            // _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left
            // 
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 43);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.Name = "_PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left";
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 483);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmToolBar;
            // 
            // _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right
            // 
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(759, 43);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.Name = "_PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right";
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 483);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmToolBar;
            // 
            // _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top
            // 
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.Name = "_PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top";
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(759, 43);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmToolBar;
            // 
            // _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom
            // 
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 526);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.Name = "_PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom";
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(759, 0);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmToolBar;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 526);
            this.stateBar.Name = "stateBar";
            this.stateBar.Size = new System.Drawing.Size(759, 23);
            this.stateBar.TabIndex = 14;
            // 
            // pnlSourceVoucherDataGrid
            // 
            this.pnlSourceVoucherDataGrid.Controls.Add(this.grdSourceVoucherDetail);
            this.pnlSourceVoucherDataGrid.Controls.Add(this.splLeft);
            this.pnlSourceVoucherDataGrid.Controls.Add(this.grdSourceVoucherMain);
            this.pnlSourceVoucherDataGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSourceVoucherDataGrid.Location = new System.Drawing.Point(0, 236);
            this.pnlSourceVoucherDataGrid.Name = "pnlSourceVoucherDataGrid";
            this.pnlSourceVoucherDataGrid.Size = new System.Drawing.Size(759, 290);
            this.pnlSourceVoucherDataGrid.TabIndex = 30;
            // 
            // splLeft
            // 
            this.splLeft.Location = new System.Drawing.Point(233, 0);
            this.splLeft.Name = "splLeft";
            this.splLeft.Size = new System.Drawing.Size(3, 290);
            this.splLeft.TabIndex = 25;
            this.splLeft.TabStop = false;
            // 
            // grdSourceVoucherMain
            // 
            this.grdSourceVoucherMain.AccessibleDescription = "grdSourceVoucherMain, Sheet1, Row 0, Column 0, ";
            this.grdSourceVoucherMain.BackColor = System.Drawing.SystemColors.Control;
            this.grdSourceVoucherMain.Dock = System.Windows.Forms.DockStyle.Left;
            this.grdSourceVoucherMain.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.grdSourceVoucherMain.Location = new System.Drawing.Point(0, 0);
            this.grdSourceVoucherMain.Name = "grdSourceVoucherMain";
            this.grdSourceVoucherMain.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdSourceVoucherMain_Sheet});
            this.grdSourceVoucherMain.Size = new System.Drawing.Size(233, 290);
            this.grdSourceVoucherMain.TabIndex = 26;
            this.grdSourceVoucherMain.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // grdSourceVoucherMain_Sheet
            // 
            this.grdSourceVoucherMain_Sheet.Reset();
            this.grdSourceVoucherMain_Sheet.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.grdSourceVoucherMain_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.grdSourceVoucherMain_Sheet.ColumnCount = 2;
            this.grdSourceVoucherMain_Sheet.RowCount = 5;
            this.grdSourceVoucherMain_Sheet.AlternatingRows[1].BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.grdSourceVoucherMain_Sheet.RowHeader.Columns.Default.Resizable = false;
            this.grdSourceVoucherMain_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // grpSumElement
            // 
            this.grpSumElement.Controls.Add(this.pnlSumElement);
            this.grpSumElement.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpSumElement.Location = new System.Drawing.Point(0, 159);
            this.grpSumElement.Name = "grpSumElement";
            this.grpSumElement.Size = new System.Drawing.Size(759, 50);
            this.grpSumElement.SupportThemes = false;
            this.grpSumElement.TabIndex = 35;
            this.grpSumElement.Text = "按以下信息项汇总";
            this.grpSumElement.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // pnlSumElement
            // 
            this.pnlSumElement.AutoScroll = true;
            this.pnlSumElement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSumElement.Location = new System.Drawing.Point(2, 20);
            this.pnlSumElement.Name = "pnlSumElement";
            this.pnlSumElement.Size = new System.Drawing.Size(755, 28);
            this.pnlSumElement.TabIndex = 0;
            // 
            // groupVoucherDataGrid
            // 
            this.groupVoucherDataGrid.AccessibleDescription = "groupVoucherDataGrid, Sheet1, Row 0, Column 0, ";
            this.groupVoucherDataGrid.BackColor = System.Drawing.SystemColors.Control;
            this.groupVoucherDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupVoucherDataGrid.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.groupVoucherDataGrid.Location = new System.Drawing.Point(0, 93);
            this.groupVoucherDataGrid.Name = "groupVoucherDataGrid";
            this.groupVoucherDataGrid.RowSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Never;
            this.groupVoucherDataGrid.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.groupVoucherDataGrid_Sheet});
            this.groupVoucherDataGrid.Size = new System.Drawing.Size(759, 62);
            this.groupVoucherDataGrid.TabIndex = 1;
            this.groupVoucherDataGrid.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // groupVoucherDataGrid_Sheet
            // 
            this.groupVoucherDataGrid_Sheet.Reset();
            this.groupVoucherDataGrid_Sheet.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.groupVoucherDataGrid_Sheet.ColumnCount = 2;
            this.groupVoucherDataGrid_Sheet.RowCount = 2;
            this.groupVoucherDataGrid_Sheet.Columns.Get(0).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(1).Width = 120F;
            this.groupVoucherDataGrid_Sheet.RowHeader.Columns.Default.Resizable = false;
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // grpSumSouceType
            // 
            this.grpSumSouceType.Controls.Add(this.pnlSumSourceType);
            this.grpSumSouceType.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpSumSouceType.Location = new System.Drawing.Point(0, 43);
            this.grpSumSouceType.Name = "grpSumSouceType";
            this.grpSumSouceType.Size = new System.Drawing.Size(759, 50);
            this.grpSumSouceType.SupportThemes = false;
            this.grpSumSouceType.TabIndex = 41;
            this.grpSumSouceType.Text = "汇总来源类型";
            this.grpSumSouceType.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // pnlSumSourceType
            // 
            this.pnlSumSourceType.AutoScroll = true;
            this.pnlSumSourceType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSumSourceType.Location = new System.Drawing.Point(2, 20);
            this.pnlSumSourceType.Name = "pnlSumSourceType";
            this.pnlSumSourceType.Size = new System.Drawing.Size(755, 28);
            this.pnlSumSourceType.TabIndex = 0;
            // 
            // splMid
            // 
            this.splMid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splMid.Location = new System.Drawing.Point(0, 155);
            this.splMid.Name = "splMid";
            this.splMid.Size = new System.Drawing.Size(759, 4);
            this.splMid.TabIndex = 46;
            this.splMid.TabStop = false;
            // 
            // pnlVoucherSetting
            // 
            this.pnlVoucherSetting.Controls.Add(this.txtAbst);
            this.pnlVoucherSetting.Controls.Add(this.optYTLY_GS);
            this.pnlVoucherSetting.Controls.Add(this.txtYTLY_Custom);
            this.pnlVoucherSetting.Controls.Add(this.optYTLY_Custom);
            this.pnlVoucherSetting.Controls.Add(this.optYTLY_XMMC);
            this.pnlVoucherSetting.Controls.Add(this.lblVoucherSetting);
            this.pnlVoucherSetting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlVoucherSetting.Location = new System.Drawing.Point(0, 209);
            this.pnlVoucherSetting.Name = "pnlVoucherSetting";
            this.pnlVoucherSetting.Size = new System.Drawing.Size(759, 27);
            this.pnlVoucherSetting.TabIndex = 51;
            // 
            // txtAbst
            // 
            appearance20.BackColor = System.Drawing.Color.White;
            this.txtAbst.Appearance = appearance20;
            this.txtAbst.ButtonsRight.Add(editorButton1);
            this.txtAbst.Location = new System.Drawing.Point(385, 3);
            this.txtAbst.Name = "txtAbst";
            this.txtAbst.ReadOnly = true;
            this.txtAbst.Size = new System.Drawing.Size(129, 21);
            this.txtAbst.TabIndex = 49;
            // 
            // optYTLY_GS
            // 
            this.optYTLY_GS.AutoSize = true;
            this.optYTLY_GS.Location = new System.Drawing.Point(338, 6);
            this.optYTLY_GS.Name = "optYTLY_GS";
            this.optYTLY_GS.Size = new System.Drawing.Size(47, 16);
            this.optYTLY_GS.TabIndex = 3;
            this.optYTLY_GS.TabStop = true;
            this.optYTLY_GS.Text = "公式";
            this.optYTLY_GS.UseVisualStyleBackColor = true;
            // 
            // txtYTLY_Custom
            // 
            this.txtYTLY_Custom.Location = new System.Drawing.Point(220, 3);
            this.txtYTLY_Custom.Name = "txtYTLY_Custom";
            this.txtYTLY_Custom.Size = new System.Drawing.Size(100, 21);
            this.txtYTLY_Custom.TabIndex = 2;
            // 
            // optYTLY_Custom
            // 
            this.optYTLY_Custom.AutoSize = true;
            this.optYTLY_Custom.Location = new System.Drawing.Point(151, 6);
            this.optYTLY_Custom.Name = "optYTLY_Custom";
            this.optYTLY_Custom.Size = new System.Drawing.Size(71, 16);
            this.optYTLY_Custom.TabIndex = 1;
            this.optYTLY_Custom.Text = "指定来源";
            this.optYTLY_Custom.UseVisualStyleBackColor = true;
            // 
            // optYTLY_XMMC
            // 
            this.optYTLY_XMMC.AutoSize = true;
            this.optYTLY_XMMC.Checked = true;
            this.optYTLY_XMMC.Location = new System.Drawing.Point(74, 6);
            this.optYTLY_XMMC.Name = "optYTLY_XMMC";
            this.optYTLY_XMMC.Size = new System.Drawing.Size(47, 16);
            this.optYTLY_XMMC.TabIndex = 1;
            this.optYTLY_XMMC.TabStop = true;
            this.optYTLY_XMMC.Text = "摘要";
            this.optYTLY_XMMC.UseVisualStyleBackColor = true;
            // 
            // lblVoucherSetting
            // 
            this.lblVoucherSetting.AutoSize = true;
            this.lblVoucherSetting.Location = new System.Drawing.Point(3, 7);
            this.lblVoucherSetting.Name = "lblVoucherSetting";
            this.lblVoucherSetting.Size = new System.Drawing.Size(65, 12);
            this.lblVoucherSetting.TabIndex = 0;
            this.lblVoucherSetting.Text = "用途来源：";
            // 
            // PVSelectSourceVoucherForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(759, 549);
            this.Controls.Add(this.groupVoucherDataGrid);
            this.Controls.Add(this.splMid);
            this.Controls.Add(this.grpSumElement);
            this.Controls.Add(this.grpSumSouceType);
            this.Controls.Add(this.pnlVoucherSetting);
            this.Controls.Add(this.pnlSourceVoucherDataGrid);
            this.Controls.Add(this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.stateBar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PVSelectSourceVoucherForm";
            this.Text = "选择来源单据";
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherDetail_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).EndInit();
            this.pnlSourceVoucherDataGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherMain_Sheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSumElement)).EndInit();
            this.grpSumElement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSumSouceType)).EndInit();
            this.grpSumSouceType.ResumeLayout(false);
            this.pnlVoucherSetting.ResumeLayout(false);
            this.pnlVoucherSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAbst)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        internal FarPoint.Win.Spread.SheetView grdSourceVoucherDetail_Sheet1;
        internal FarPoint.Win.Spread.FpSpread grdSourceVoucherDetail;
        private System.Windows.Forms.ImageList imageList;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmToolBar;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar stateBar;
        internal FarPoint.Win.Spread.SheetView groupVoucherDataGrid_Sheet;
        internal FarPoint.Win.Spread.FpSpread groupVoucherDataGrid;
        internal System.Windows.Forms.Splitter splLeft;
        internal FarPoint.Win.Spread.FpSpread grdSourceVoucherMain;
        internal System.Windows.Forms.Panel pnlSumElement;
        internal FarPoint.Win.Spread.SheetView grdSourceVoucherMain_Sheet;
        internal Infragistics.Win.Misc.UltraGroupBox grpSumElement;
        internal Infragistics.Win.Misc.UltraGroupBox grpSumSouceType;
        internal System.Windows.Forms.Panel pnlSumSourceType;
        private System.Windows.Forms.CheckBox m_SumDetailCheckbox = new System.Windows.Forms.CheckBox();
        internal System.Windows.Forms.CheckBox SumDetailCheckbox
        {
            get { return m_SumDetailCheckbox; }

        }

        internal System.Windows.Forms.Panel pnlSourceVoucherDataGrid;
        internal System.Windows.Forms.ToolTip toolTip;
        internal System.Windows.Forms.Splitter splMid;
        private System.Windows.Forms.Label lblVoucherSetting;
        internal System.Windows.Forms.RadioButton optYTLY_XMMC;
        internal System.Windows.Forms.TextBox txtYTLY_Custom;
        internal System.Windows.Forms.RadioButton optYTLY_Custom;
        internal System.Windows.Forms.Panel pnlVoucherSetting;
        internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtAbst;
        internal System.Windows.Forms.RadioButton optYTLY_GS;
    }
}

#pragma warning restore 1591
