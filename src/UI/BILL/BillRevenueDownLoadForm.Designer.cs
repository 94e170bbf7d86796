namespace LANDANEX.SF.UI.BILL
{
    partial class BillRevenueDownLoadForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        //图片集合
        public System.Windows.Forms.ImageList imageList;
        //通用工具条
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;
        //工具条Dock区域
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public FarPoint.Win.Spread.FpSpread groupVoucherDataGrid;
        public FarPoint.Win.Spread.SheetView groupVoucherDataGrid_Sheet;
        private System.Windows.Forms.Panel panel2;
        internal FarPoint.Win.Spread.FpSpread grdSourceData;
        internal FarPoint.Win.Spread.SheetView grdSourceData_Sheet1;
        public FarPoint.Win.Spread.FpSpread groupDataGrid;
        public FarPoint.Win.Spread.SheetView groupDataGrid_Sheet1;
        /// <summary> 
        /// 清理所有正在使用的资源。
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillRevenueDownLoadForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar _BaseForm_Toolbars_Dock_Area_Left_Toolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnSelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnSelectAll");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            FarPoint.Win.Spread.CellType.TextCellType textCellType1 = new FarPoint.Win.Spread.CellType.TextCellType();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._BaseForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupVoucherDataGrid = new FarPoint.Win.Spread.FpSpread();
            this.groupVoucherDataGrid_Sheet = new FarPoint.Win.Spread.SheetView();
            this.grdSourceData = new FarPoint.Win.Spread.FpSpread();
            this.grdSourceData_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupDataGrid = new FarPoint.Win.Spread.FpSpread();
            this.groupDataGrid_Sheet1 = new FarPoint.Win.Spread.SheetView();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceData_Sheet1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDataGrid_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "cancel_24.ico");
            this.imageList.Images.SetKeyName(1, "confirm_24.ico");
            this.imageList.Images.SetKeyName(2, "search_24.ico");
            this.imageList.Images.SetKeyName(3, "ADD_16.ICO");
            this.imageList.Images.SetKeyName(4, "UNDO_16.ICO");
            this.imageList.Images.SetKeyName(5, "SaveAsExcel_16.ico");
            // 
            // ultraToolbarsManager
            // 
            this.ultraToolbarsManager.DesignerFlags = 1;
            this.ultraToolbarsManager.DockWithinContainer = this;
            this.ultraToolbarsManager.ImageListLarge = this.imageList;
            this.ultraToolbarsManager.ImageListSmall = this.imageList;
            this.ultraToolbarsManager.ShowFullMenusDelay = 500;
            _BaseForm_Toolbars_Dock_Area_Left_Toolbar.DockedColumn = 0;
            _BaseForm_Toolbars_Dock_Area_Left_Toolbar.DockedRow = 0;
            _BaseForm_Toolbars_Dock_Area_Left_Toolbar.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.RightOfImage;
            _BaseForm_Toolbars_Dock_Area_Left_Toolbar.Text = "UltraToolbar";
            buttonTool8.InstanceProps.IsFirstInGroup = true;
            buttonTool10.InstanceProps.IsFirstInGroup = true;
            buttonTool11.InstanceProps.IsFirstInGroup = true;
            _BaseForm_Toolbars_Dock_Area_Left_Toolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11});
            this.ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            _BaseForm_Toolbars_Dock_Area_Left_Toolbar});
            appearance1.Image = 2;
            buttonTool26.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool26.SharedProps.Caption = "查询";
            buttonTool26.SharedProps.CustomizerCaption = "查询";
            buttonTool26.SharedProps.CustomizerDescription = "查询";
            buttonTool26.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool26.SharedProps.ToolTipText = "查询";
            appearance2.Image = 1;
            buttonTool27.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool27.SharedProps.Caption = "确定";
            buttonTool27.SharedProps.CustomizerCaption = "确定";
            buttonTool27.SharedProps.CustomizerDescription = "确定";
            buttonTool27.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool27.SharedProps.ToolTipText = "选择收入并返回";
            appearance3.Image = 0;
            buttonTool28.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool28.SharedProps.Caption = "取消";
            buttonTool28.SharedProps.CustomizerCaption = "取消";
            buttonTool28.SharedProps.CustomizerDescription = "取消操作";
            buttonTool28.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool28.SharedProps.ToolTipText = "返回";
            appearance4.Image = 3;
            buttonTool29.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool29.SharedProps.Caption = "全选";
            buttonTool29.SharedProps.CustomizerCaption = "全选";
            buttonTool29.SharedProps.CustomizerDescription = "全部选择";
            buttonTool29.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool29.SharedProps.ToolTipText = "选择全部收入";
            appearance5.Image = 4;
            buttonTool30.SharedProps.AppearancesSmall.Appearance = appearance5;
            buttonTool30.SharedProps.Caption = "全清";
            buttonTool30.SharedProps.CustomizerCaption = "全清";
            buttonTool30.SharedProps.CustomizerDescription = "全部清除";
            buttonTool30.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool30.SharedProps.ToolTipText = "取消选择全部收入";
            appearance6.Image = 5;
            buttonTool31.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool31.SharedProps.Caption = "另存";
            buttonTool31.SharedProps.CustomizerCaption = "另存";
            buttonTool31.SharedProps.CustomizerDescription = "导出收入信息";
            buttonTool31.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool26,
            buttonTool27,
            buttonTool28,
            buttonTool29,
            buttonTool30,
            buttonTool31});
            this.ultraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
            // 
            // _BaseForm_Toolbars_Dock_Area_Left
            // 
            this._BaseForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._BaseForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._BaseForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._BaseForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 43);
            this._BaseForm_Toolbars_Dock_Area_Left.Name = "_BaseForm_Toolbars_Dock_Area_Left";
            this._BaseForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 546);
            this._BaseForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _BaseForm_Toolbars_Dock_Area_Right
            // 
            this._BaseForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._BaseForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._BaseForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._BaseForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(806, 43);
            this._BaseForm_Toolbars_Dock_Area_Right.Name = "_BaseForm_Toolbars_Dock_Area_Right";
            this._BaseForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 546);
            this._BaseForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _BaseForm_Toolbars_Dock_Area_Top
            // 
            this._BaseForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._BaseForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._BaseForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._BaseForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._BaseForm_Toolbars_Dock_Area_Top.Name = "_BaseForm_Toolbars_Dock_Area_Top";
            this._BaseForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(806, 43);
            this._BaseForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // _BaseForm_Toolbars_Dock_Area_Bottom
            // 
            this._BaseForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._BaseForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._BaseForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._BaseForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 589);
            this._BaseForm_Toolbars_Dock_Area_Bottom.Name = "_BaseForm_Toolbars_Dock_Area_Bottom";
            this._BaseForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(806, 0);
            this._BaseForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(806, 546);
            this.panel1.TabIndex = 39;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 56);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupVoucherDataGrid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grdSourceData);
            this.splitContainer1.Size = new System.Drawing.Size(806, 490);
            this.splitContainer1.SplitterDistance = 268;
            this.splitContainer1.TabIndex = 1;
            // 
            // groupVoucherDataGrid
            // 
            this.groupVoucherDataGrid.AccessibleDescription = "groupVoucherDataGrid, Sheet1, Row 0, Column 0, ";
			this.groupVoucherDataGrid.BackColor = System.Drawing.SystemColors.Control;
            this.groupVoucherDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupVoucherDataGrid.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.groupVoucherDataGrid.Location = new System.Drawing.Point(0, 0);
            this.groupVoucherDataGrid.Name = "groupVoucherDataGrid";
            this.groupVoucherDataGrid.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupVoucherDataGrid.RowSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Always;
            this.groupVoucherDataGrid.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.groupVoucherDataGrid_Sheet});
            this.groupVoucherDataGrid.Size = new System.Drawing.Size(806, 268);
            this.groupVoucherDataGrid.TabIndex = 2;
            this.groupVoucherDataGrid.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // groupVoucherDataGrid_Sheet
            // 
            this.groupVoucherDataGrid_Sheet.Reset();
            this.groupVoucherDataGrid_Sheet.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.groupVoucherDataGrid_Sheet.ColumnHeader.Cells.Get(0, 1).Value = "主单ID";
            this.groupVoucherDataGrid_Sheet.ColumnHeader.Cells.Get(0, 2).Value = "收入单号";
            this.groupVoucherDataGrid_Sheet.ColumnHeader.Cells.Get(0, 3).Value = "内部编号";
            this.groupVoucherDataGrid_Sheet.ColumnHeader.Cells.Get(0, 4).Value = "制单日期";
            this.groupVoucherDataGrid_Sheet.ColumnHeader.Cells.Get(0, 5).Value = "制单人员";
            this.groupVoucherDataGrid_Sheet.ColumnHeader.Cells.Get(0, 6).Value = "记账日期";
            this.groupVoucherDataGrid_Sheet.ColumnHeader.Cells.Get(0, 7).Value = "记账人员";
            this.groupVoucherDataGrid_Sheet.ColumnHeader.Cells.Get(0, 8).Value = "合计金额";
            this.groupVoucherDataGrid_Sheet.Columns.Get(1).Label = "主单ID";
            this.groupVoucherDataGrid_Sheet.Columns.Get(1).Width = 81F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(2).Label = "收入单号";
            this.groupVoucherDataGrid_Sheet.Columns.Get(2).Width = 90F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(3).Label = "内部编号";
            this.groupVoucherDataGrid_Sheet.Columns.Get(3).Width = 103F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(4).Label = "制单日期";
            this.groupVoucherDataGrid_Sheet.Columns.Get(4).Width = 104F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(5).Label = "制单人员";
            this.groupVoucherDataGrid_Sheet.Columns.Get(5).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(6).Label = "记账日期";
            this.groupVoucherDataGrid_Sheet.Columns.Get(6).Width = 77F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(7).Label = "记账人员";
            this.groupVoucherDataGrid_Sheet.Columns.Get(7).Width = 95F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(8).Label = "合计金额";
            this.groupVoucherDataGrid_Sheet.Columns.Get(8).Width = 92F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(11).Width = 91F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(12).Width = 120F;
            this.groupVoucherDataGrid_Sheet.RowHeader.Columns.Default.Resizable = false;
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // grdSourceData
            // 
            this.grdSourceData.AccessibleDescription = "grdSourceData, Sheet1, Row 0, Column 0, ";
            this.grdSourceData.BackColor = System.Drawing.SystemColors.Control;
            this.grdSourceData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSourceData.Location = new System.Drawing.Point(0, 0);
            this.grdSourceData.Name = "grdSourceData";
            this.grdSourceData.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grdSourceData.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdSourceData_Sheet1});
            this.grdSourceData.Size = new System.Drawing.Size(806, 218);
            this.grdSourceData.TabIndex = 36;
            // 
            // grdSourceData_Sheet1
            // 
            this.grdSourceData_Sheet1.Reset();
            this.grdSourceData_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.grdSourceData_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.grdSourceData_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.grdSourceData_Sheet1.ColumnHeader.Cells.Get(0, 0).Value = "明细单ID";
            this.grdSourceData_Sheet1.ColumnHeader.Cells.Get(0, 1).Value = "区划ID";
            this.grdSourceData_Sheet1.ColumnHeader.Cells.Get(0, 2).Value = "区划名称";
            this.grdSourceData_Sheet1.ColumnHeader.Cells.Get(0, 3).Value = "单位ID";
            this.grdSourceData_Sheet1.ColumnHeader.Cells.Get(0, 4).Value = "收款单位";
            this.grdSourceData_Sheet1.ColumnHeader.Cells.Get(0, 5).Value = "账户ID";
            this.grdSourceData_Sheet1.ColumnHeader.Cells.Get(0, 6).Value = "开户行";
            this.grdSourceData_Sheet1.ColumnHeader.Cells.Get(0, 7).Value = "银行账户";
            this.grdSourceData_Sheet1.ColumnHeader.Cells.Get(0, 8).Value = "支出内容";
            this.grdSourceData_Sheet1.ColumnHeader.Cells.Get(0, 9).Value = "金额";
            this.grdSourceData_Sheet1.Columns.Get(2).Label = "区划名称";
            this.grdSourceData_Sheet1.Columns.Get(2).Width = 83F;
            this.grdSourceData_Sheet1.Columns.Get(4).Label = "收款单位";
            this.grdSourceData_Sheet1.Columns.Get(4).Width = 131F;
            this.grdSourceData_Sheet1.Columns.Get(7).Label = "银行账户";
            this.grdSourceData_Sheet1.Columns.Get(7).Width = 111F;
            this.grdSourceData_Sheet1.Columns.Get(8).Label = "支出内容";
            this.grdSourceData_Sheet1.Columns.Get(8).Width = 196F;
            this.grdSourceData_Sheet1.Columns.Get(9).Label = "金额";
            this.grdSourceData_Sheet1.Columns.Get(9).Width = 76F;
            this.grdSourceData_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.grdSourceData_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupDataGrid);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(806, 56);
            this.panel2.TabIndex = 0;
            // 
            // groupDataGrid
            // 
            this.groupDataGrid.AccessibleDescription = "fpSpread1, Sheet1, Row 0, Column 0, 专户名称";
			this.groupDataGrid.BackColor = System.Drawing.SystemColors.Control;
            this.groupDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupDataGrid.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.groupDataGrid.Location = new System.Drawing.Point(0, 0);
            this.groupDataGrid.Name = "groupDataGrid";
            this.groupDataGrid.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupDataGrid.RowSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Always;
            this.groupDataGrid.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.groupDataGrid_Sheet1});
            this.groupDataGrid.Size = new System.Drawing.Size(806, 56);
            this.groupDataGrid.TabIndex = 5;
            this.groupDataGrid.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // groupDataGrid_Sheet1
            // 
            this.groupDataGrid_Sheet1.Reset();
            this.groupDataGrid_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.groupDataGrid_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.groupDataGrid_Sheet1.ColumnCount = 4;
            this.groupDataGrid_Sheet1.ColumnHeader.RowCount = 0;
            this.groupDataGrid_Sheet1.RowCount = 1;
            this.groupDataGrid_Sheet1.RowHeader.ColumnCount = 0;
            this.groupDataGrid_Sheet1.Cells.Get(0, 0).CellType = textCellType1;
            this.groupDataGrid_Sheet1.Cells.Get(0, 0).Value = "专户名称";
            this.groupDataGrid_Sheet1.Cells.Get(0, 2).Value = "专户项目分类";
            this.groupDataGrid_Sheet1.Columns.Get(0).Width = 120F;
            this.groupDataGrid_Sheet1.Columns.Get(1).Width = 120F;
            this.groupDataGrid_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.groupDataGrid_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // BillRevenueDownLoadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(806, 589);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Bottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            this.Name = "BillRevenueDownLoadForm";
            this.Text = "接收上级补助收入";
            this.Load += new System.EventHandler(this.BillRevenueImpExcelForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceData_Sheet1)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDataGrid_Sheet1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
