namespace LANDANEX.SF.UI.BasicForm
{
    partial class SelectBTForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectBTForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnSelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnSelectAll");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.utmToolBar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.splTop = new System.Windows.Forms.Splitter();
            this.pnlMainVoucherRow = new System.Windows.Forms.Panel();
            this.groupVoucherDataGrid = new FarPoint.Win.Spread.FpSpread();
            this.groupVoucherDataGrid_Sheet = new FarPoint.Win.Spread.SheetView();
            this.cbpanel = new System.Windows.Forms.Panel();
            this.cbxed = new System.Windows.Forms.CheckBox();
            this.cbxAmt = new System.Windows.Forms.CheckBox();
            this.stateBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.grdBTList = new FarPoint.Win.Spread.FpSpread();
            this.grdBTList_Sheet = new FarPoint.Win.Spread.SheetView();
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).BeginInit();
            this.pnlMainVoucherRow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).BeginInit();
            this.cbpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBTList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBTList_Sheet)).BeginInit();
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
            // utmToolBar
            // 
            this.utmToolBar.DesignerFlags = 1;
            this.utmToolBar.DockWithinContainer = this;
            this.utmToolBar.ImageListLarge = this.imageList;
            this.utmToolBar.ImageListSmall = this.imageList;
            this.utmToolBar.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.BelowImage;
            ultraToolbar1.Text = "UltraToolbar";
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            buttonTool6.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6});
            this.utmToolBar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = 2;
            buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool7.SharedProps.Caption = "查询";
            buttonTool7.SharedProps.CustomizerCaption = "查询";
            buttonTool7.SharedProps.CustomizerDescription = "查询";
            buttonTool7.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool7.SharedProps.ToolTipText = "查询";
            appearance2.Image = 1;
            buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool8.SharedProps.Caption = "确定";
            buttonTool8.SharedProps.CustomizerCaption = "确定";
            buttonTool8.SharedProps.CustomizerDescription = "确定";
            buttonTool8.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool8.SharedProps.ToolTipText = "选择指标并返回";
            appearance3.Image = 0;
            buttonTool9.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool9.SharedProps.Caption = "取消";
            buttonTool9.SharedProps.CustomizerCaption = "取消";
            buttonTool9.SharedProps.CustomizerDescription = "取消操作";
            buttonTool9.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool9.SharedProps.ToolTipText = "返回";
            appearance4.Image = 3;
            buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool10.SharedProps.Caption = "全选";
            buttonTool10.SharedProps.CustomizerCaption = "全选";
            buttonTool10.SharedProps.CustomizerDescription = "全部选择";
            buttonTool10.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool10.SharedProps.ToolTipText = "选择全部指标";
            appearance5.Image = 4;
            buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance5;
            buttonTool11.SharedProps.Caption = "全清";
            buttonTool11.SharedProps.CustomizerCaption = "全清";
            buttonTool11.SharedProps.CustomizerDescription = "全部清除";
            buttonTool11.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool11.SharedProps.ToolTipText = "取消选择全部指标";
            appearance6.Image = 5;
            buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool12.SharedProps.Caption = "另存";
            buttonTool12.SharedProps.CustomizerCaption = "另存";
            buttonTool12.SharedProps.CustomizerDescription = "导出指标信息";
            buttonTool12.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.utmToolBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12});
            // 
            // _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left
            // 
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 43);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.Name = "_PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left";
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 378);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmToolBar;
            // 
            // _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right
            // 
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(748, 43);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.Name = "_PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right";
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 378);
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
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(748, 43);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmToolBar;
            // 
            // _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom
            // 
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 421);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.Name = "_PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom";
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(748, 0);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmToolBar;
            // 
            // splTop
            // 
            this.splTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.splTop.Location = new System.Drawing.Point(0, 151);
            this.splTop.MinExtra = 3;
            this.splTop.MinSize = 4;
            this.splTop.Name = "splTop";
            this.splTop.Size = new System.Drawing.Size(748, 3);
            this.splTop.TabIndex = 31;
            this.splTop.TabStop = false;
            // 
            // pnlMainVoucherRow
            // 
            this.pnlMainVoucherRow.Controls.Add(this.groupVoucherDataGrid);
            this.pnlMainVoucherRow.Controls.Add(this.cbpanel);
            this.pnlMainVoucherRow.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMainVoucherRow.Location = new System.Drawing.Point(0, 43);
            this.pnlMainVoucherRow.Name = "pnlMainVoucherRow";
            this.pnlMainVoucherRow.Size = new System.Drawing.Size(748, 108);
            this.pnlMainVoucherRow.TabIndex = 30;
            // 
            // groupVoucherDataGrid
            // 
            this.groupVoucherDataGrid.AccessibleDescription = "grdMainVoucher, Sheet1, Row 0, Column 0, ";
            this.groupVoucherDataGrid.BackColor = System.Drawing.SystemColors.Control;
            this.groupVoucherDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupVoucherDataGrid.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.groupVoucherDataGrid.Location = new System.Drawing.Point(0, 19);
            this.groupVoucherDataGrid.Name = "groupVoucherDataGrid";
            this.groupVoucherDataGrid.RowSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Always;
            this.groupVoucherDataGrid.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.groupVoucherDataGrid_Sheet});
            this.groupVoucherDataGrid.Size = new System.Drawing.Size(748, 89);
            this.groupVoucherDataGrid.TabIndex = 4;
            this.groupVoucherDataGrid.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // groupVoucherDataGrid_Sheet
            // 
            this.groupVoucherDataGrid_Sheet.Reset();
            this.groupVoucherDataGrid_Sheet.SheetName = "Sheet1";
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.groupVoucherDataGrid_Sheet.Columns.Get(0).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(1).Width = 120F;
            this.groupVoucherDataGrid_Sheet.RowHeader.Columns.Default.Resizable = false;
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // cbpanel
            // 
            this.cbpanel.Controls.Add(this.cbxed);
            this.cbpanel.Controls.Add(this.cbxAmt);
            this.cbpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbpanel.Location = new System.Drawing.Point(0, 0);
            this.cbpanel.Name = "cbpanel";
            this.cbpanel.Size = new System.Drawing.Size(748, 19);
            this.cbpanel.TabIndex = 3;
            // 
            // cbxed
            // 
            this.cbxed.AutoSize = true;
            this.cbxed.Location = new System.Drawing.Point(139, 2);
            this.cbxed.Name = "cbxed";
            this.cbxed.Size = new System.Drawing.Size(144, 16);
            this.cbxed.TabIndex = 3;
            this.cbxed.Text = "显示已下达未支用额度";
            this.cbxed.UseVisualStyleBackColor = true;
            this.cbxed.Visible = false;
            // 
            // cbxAmt
            // 
            this.cbxAmt.AutoSize = true;
            this.cbxAmt.Checked = true;
            this.cbxAmt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxAmt.Location = new System.Drawing.Point(3, 2);
            this.cbxAmt.Name = "cbxAmt";
            this.cbxAmt.Size = new System.Drawing.Size(15, 14);
            this.cbxAmt.TabIndex = 2;
            this.cbxAmt.UseVisualStyleBackColor = true;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 421);
            this.stateBar.Name = "stateBar";
            ultraStatusPanel1.Key = "pnlAllSum";
            ultraStatusPanel1.Width = 200;
            ultraStatusPanel2.Key = "pnlSelSum";
            ultraStatusPanel2.Width = 200;
            this.stateBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2});
            this.stateBar.Size = new System.Drawing.Size(748, 23);
            this.stateBar.TabIndex = 36;
            // 
            // grdBTList
            // 
            this.grdBTList.AccessibleDescription = "grdBTList, Sheet1, Row 0, Column 0, ";
            this.grdBTList.BackColor = System.Drawing.SystemColors.Control;
            this.grdBTList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdBTList.Location = new System.Drawing.Point(0, 154);
            this.grdBTList.Name = "grdBTList";
            this.grdBTList.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdBTList_Sheet});
            this.grdBTList.Size = new System.Drawing.Size(748, 267);
            this.grdBTList.TabIndex = 42;
            // 
            // grdBTList_Sheet
            // 
            this.grdBTList_Sheet.Reset();
            this.grdBTList_Sheet.SheetName = "Sheet1";
            this.grdBTList_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.grdBTList_Sheet.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.grdBTList_Sheet.RowHeader.Columns.Default.Resizable = false;
            this.grdBTList_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // SelectBTForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 444);
            this.Controls.Add(this.grdBTList);
            this.Controls.Add(this.splTop);
            this.Controls.Add(this.pnlMainVoucherRow);
            this.Controls.Add(this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.stateBar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectBTForm";
            this.Text = "选择指标";
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).EndInit();
            this.pnlMainVoucherRow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).EndInit();
            this.cbpanel.ResumeLayout(false);
            this.cbpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBTList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBTList_Sheet)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom;
        public System.Windows.Forms.CheckBox cbxAmt;
        public System.Windows.Forms.ImageList imageList;
        public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmToolBar;
        public System.Windows.Forms.Splitter splTop;
        public System.Windows.Forms.Panel pnlMainVoucherRow;
        public Infragistics.Win.UltraWinStatusBar.UltraStatusBar stateBar;
        private System.Windows.Forms.Panel cbpanel;
        public FarPoint.Win.Spread.FpSpread groupVoucherDataGrid;
        public FarPoint.Win.Spread.SheetView groupVoucherDataGrid_Sheet;
        internal System.Windows.Forms.CheckBox cbxed;
        internal FarPoint.Win.Spread.FpSpread grdBTList;
        internal FarPoint.Win.Spread.SheetView grdBTList_Sheet;
    }
}
