namespace LANDANEX.SF.UI.BILL
{
    partial class BillRevenueForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillRevenueForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("main");
            this.fpMainVoucher = new FarPoint.Win.Spread.FpSpread();
            this.fpMainVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.utmMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.pnlQueryStateType.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).BeginInit();
            this.gbDetailRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlQueryStateType
            // 
            this.pnlQueryStateType.Size = new System.Drawing.Size(592, 34);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 21);
            this.panel1.Size = new System.Drawing.Size(592, 306);
            // 
            // panel2
            // 
            this.panel2.Size = new System.Drawing.Size(592, 0);
            // 
            // panel3
            // 
            this.panel3.Size = new System.Drawing.Size(592, 306);
            // 
            // gbDetailRange
            // 
            this.gbDetailRange.Controls.Add(this.fpMainVoucher);
            this.gbDetailRange.Size = new System.Drawing.Size(592, 225);
            // 
            // sbState
            // 
            this.sbState.Location = new System.Drawing.Point(0, 281);
            this.sbState.Size = new System.Drawing.Size(592, 25);
            // 
            // optDoneVoucher
            // 
            this.optDoneVoucher.FlatAppearance.CheckedBackColor = System.Drawing.Color.Red;
            // 
            // optUndoVoucher
            // 
            this.optUndoVoucher.FlatAppearance.CheckedBackColor = System.Drawing.Color.Red;
            // 
            // ilToolbar
            // 
            this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolbar.ImageStream")));
            this.ilToolbar.Images.SetKeyName(0, "16_EdtAddRow.png");
            this.ilToolbar.Images.SetKeyName(1, "16_EditModify.PNG");
            this.ilToolbar.Images.SetKeyName(2, "16_EdtSave.png");
            this.ilToolbar.Images.SetKeyName(3, "16_EdtUndo.png");
            this.ilToolbar.Images.SetKeyName(4, "16_Edtdel.png");
            this.ilToolbar.Images.SetKeyName(5, "16_EdtFind.png");
            this.ilToolbar.Images.SetKeyName(6, "16_EdtTrace.png");
            this.ilToolbar.Images.SetKeyName(7, "16_SysExport.PNG");
            this.ilToolbar.Images.SetKeyName(8, "16_SysPrintPreview.png");
            this.ilToolbar.Images.SetKeyName(9, "16_SysPrint.png");
            this.ilToolbar.Images.SetKeyName(10, "16_SysHelp.png");
            this.ilToolbar.Images.SetKeyName(11, "16_SysCloseWin.png");
            this.ilToolbar.Images.SetKeyName(12, "16_EdtAddRow.png");
            this.ilToolbar.Images.SetKeyName(13, "16_EdtDelrow.png");
            this.ilToolbar.Images.SetKeyName(14, "16_EdtImport.png");
            this.ilToolbar.Images.SetKeyName(15, "16_EdtZero.png");
            this.ilToolbar.Images.SetKeyName(16, "confirm_16.ico");
            this.ilToolbar.Images.SetKeyName(17, "REDO_16.ICO");
            this.ilToolbar.Images.SetKeyName(18, "");
            this.ilToolbar.Images.SetKeyName(19, "");
            this.ilToolbar.Images.SetKeyName(20, "");
            this.ilToolbar.Images.SetKeyName(21, "");
            this.ilToolbar.Images.SetKeyName(22, "");
            this.ilToolbar.Images.SetKeyName(23, "");
            this.ilToolbar.Images.SetKeyName(24, "");
            this.ilToolbar.Images.SetKeyName(25, "");
            this.ilToolbar.Images.SetKeyName(26, "");
            this.ilToolbar.Images.SetKeyName(27, "");
            this.ilToolbar.Images.SetKeyName(28, "");
            this.ilToolbar.Images.SetKeyName(29, "");
            this.ilToolbar.Images.SetKeyName(30, "");
            this.ilToolbar.Images.SetKeyName(31, "");
            this.ilToolbar.Images.SetKeyName(32, "");
            this.ilToolbar.Images.SetKeyName(33, "");
            this.ilToolbar.Images.SetKeyName(34, "");
            this.ilToolbar.Images.SetKeyName(35, "");
            this.ilToolbar.Images.SetKeyName(36, "");
            this.ilToolbar.Images.SetKeyName(37, "");
            this.ilToolbar.Images.SetKeyName(38, "");
            this.ilToolbar.Images.SetKeyName(39, "");
            this.ilToolbar.Images.SetKeyName(40, "");
            this.ilToolbar.Images.SetKeyName(41, "");
            this.ilToolbar.Images.SetKeyName(42, "");
            this.ilToolbar.Images.SetKeyName(43, "");
            this.ilToolbar.Images.SetKeyName(44, "");
            this.ilToolbar.Images.SetKeyName(45, "");
            this.ilToolbar.Images.SetKeyName(46, "");
            this.ilToolbar.Images.SetKeyName(47, "");
            this.ilToolbar.Images.SetKeyName(48, "");
            this.ilToolbar.Images.SetKeyName(49, "");
            this.ilToolbar.Images.SetKeyName(50, "");
            this.ilToolbar.Images.SetKeyName(51, "");
            this.ilToolbar.Images.SetKeyName(52, "");
            this.ilToolbar.Images.SetKeyName(53, "");
            this.ilToolbar.Images.SetKeyName(54, "");
            this.ilToolbar.Images.SetKeyName(55, "");
            this.ilToolbar.Images.SetKeyName(56, "");
            this.ilToolbar.Images.SetKeyName(57, "");
            this.ilToolbar.Images.SetKeyName(58, "");
            this.ilToolbar.Images.SetKeyName(59, "");
            this.ilToolbar.Images.SetKeyName(60, "");
            this.ilToolbar.Images.SetKeyName(61, "");
            this.ilToolbar.Images.SetKeyName(62, "");
            this.ilToolbar.Images.SetKeyName(63, "");
            this.ilToolbar.Images.SetKeyName(64, "");
            this.ilToolbar.Images.SetKeyName(65, "");
            // 
            // fpMainVoucher
            // 
            this.fpMainVoucher.AccessibleDescription = "fpMainVoucher, Sheet1, Row 0, Column 0, ";
            this.fpMainVoucher.BackColor = System.Drawing.SystemColors.Control;
            this.fpMainVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpMainVoucher.Location = new System.Drawing.Point(2, 20);
            this.fpMainVoucher.Name = "fpMainVoucher";
            this.fpMainVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpMainVoucher_Sheet1});
            this.fpMainVoucher.Size = new System.Drawing.Size(588, 203);
            this.fpMainVoucher.TabIndex = 3;
            // 
            // fpMainVoucher_Sheet1
            // 
            this.fpMainVoucher_Sheet1.Reset();
            this.fpMainVoucher_Sheet1.SheetName = "Sheet1";
            this.fpMainVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpMainVoucher_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.fpMainVoucher_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.fpMainVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // utmMain
            // 
            this.utmMain.DesignerFlags = 1;
            this.utmMain.DockWithinContainer = this;
            this.utmMain.ImageListSmall = this.imageList1;
            this.utmMain.MdiMergeable = false;
            this.utmMain.ShowFullMenusDelay = 500;
            this.utmMain.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.BelowImage;
            ultraToolbar1.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ultraToolbar1.Text = "main";
            this.utmMain.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "16_EdtAddRow.png");
            this.imageList1.Images.SetKeyName(1, "16_EditModify.PNG");
            this.imageList1.Images.SetKeyName(2, "16_EdtSave.png");
            this.imageList1.Images.SetKeyName(3, "REDO_16.ICO");
            this.imageList1.Images.SetKeyName(4, "16_Edtdel.png");
            this.imageList1.Images.SetKeyName(5, "16_EdtFind.png");
            this.imageList1.Images.SetKeyName(6, "16_EdtTrace.png");
            this.imageList1.Images.SetKeyName(7, "SaveAsExcel_16.ico");
            this.imageList1.Images.SetKeyName(8, "16_SysPrintPreview.png");
            this.imageList1.Images.SetKeyName(9, "16_SysPrint.png");
            this.imageList1.Images.SetKeyName(10, "16_SysHelp.png");
            this.imageList1.Images.SetKeyName(11, "16_SysCloseWin.png");
            this.imageList1.Images.SetKeyName(12, "16_EdtExport.png");
            this.imageList1.Images.SetKeyName(13, "control_forward_16.ico");
            this.imageList1.Images.SetKeyName(14, "control_pause_16.ico");
            this.imageList1.Images.SetKeyName(15, "control_play_16.ico");
            this.imageList1.Images.SetKeyName(16, "confirm_16.ico");
            this.imageList1.Images.SetKeyName(17, "Insert.ico");
            this.imageList1.Images.SetKeyName(18, "Delete.ico");
            this.imageList1.Images.SetKeyName(19, "applications_16.ico");
            // 
            // _SFSingleVoucherForm_Toolbars_Dock_Area_Left
            // 
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 21);
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Left.Name = "_SFSingleVoucherForm_Toolbars_Dock_Area_Left";
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 306);
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmMain;
            // 
            // _SFSingleVoucherForm_Toolbars_Dock_Area_Right
            // 
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(592, 21);
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Right.Name = "_SFSingleVoucherForm_Toolbars_Dock_Area_Right";
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 306);
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmMain;
            // 
            // _SFSingleVoucherForm_Toolbars_Dock_Area_Top
            // 
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Top.Name = "_SFSingleVoucherForm_Toolbars_Dock_Area_Top";
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(592, 21);
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmMain;
            // 
            // _SFSingleVoucherForm_Toolbars_Dock_Area_Bottom
            // 
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 327);
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Bottom.Name = "_SFSingleVoucherForm_Toolbars_Dock_Area_Bottom";
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(592, 0);
            this._SFSingleVoucherForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmMain;
            // 
            // BillRevenueForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(592, 327);
            this.Controls.Add(this._SFSingleVoucherForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._SFSingleVoucherForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._SFSingleVoucherForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._SFSingleVoucherForm_Toolbars_Dock_Area_Bottom);
            this.Name = "BillRevenueForm";
            this.Load += new System.EventHandler(this.BillRevenueForm_Load);
            this.Controls.SetChildIndex(this._SFSingleVoucherForm_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._SFSingleVoucherForm_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._SFSingleVoucherForm_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._SFSingleVoucherForm_Toolbars_Dock_Area_Left, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.pnlQueryStateType.ResumeLayout(false);
            this.pnlQueryStateType.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).EndInit();
            this.gbDetailRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public FarPoint.Win.Spread.FpSpread fpMainVoucher;
        internal FarPoint.Win.Spread.SheetView fpMainVoucher_Sheet1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SFSingleVoucherForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SFSingleVoucherForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SFSingleVoucherForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SFSingleVoucherForm_Toolbars_Dock_Area_Bottom;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmMain;
        public System.Windows.Forms.ImageList imageList1;
    }
}
