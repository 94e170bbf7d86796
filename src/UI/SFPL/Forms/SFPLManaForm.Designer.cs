namespace LANDANEX.SF.UI.SFPL.Forms
{
    partial class SFPLManaForm
    {

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public Infragistics.Win.UltraWinStatusBar.UltraStatusBar sbState;
        public System.Windows.Forms.Panel pnlDataRange;
        public System.Windows.Forms.TableLayoutPanel tlpQuery;
        public System.Windows.Forms.Panel pnlQueryStateType;
        public System.Windows.Forms.RadioButton optDoneVoucher;
        public System.Windows.Forms.RadioButton optUndoVoucher;
        public Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        public Infragistics.Win.Misc.UltraExpandableGroupBox gbFunction;
        public System.Windows.Forms.ImageList ilToolbar;
        internal FarPoint.Win.Spread.SheetView fpMainVoucher_Sheet1;
        public FarPoint.Win.Spread.FpSpread fpMainVoucher;
        public FarPoint.Win.Spread.FpSpread fpIncomeVoucher;
        internal FarPoint.Win.Spread.SheetView fpIncomeVoucher_Sheet1;
        public FarPoint.Win.Spread.FpSpread fpDetailVoucher;
        internal FarPoint.Win.Spread.SheetView fpDetailVoucher_Sheet1;
        private System.Windows.Forms.Splitter splitter1;
        public Infragistics.Win.Misc.UltraGroupBox gbIncomeRangle;
        public Infragistics.Win.Misc.UltraGroupBox gbDetailRange;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMRootForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMRootForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMRootForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMRootForm_Toolbars_Dock_Area_Bottom;
        public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmMain;
        private System.Windows.Forms.Splitter splitter2;
        public System.Windows.Forms.ToolStripButton tlbClear_S;
        public System.Windows.Forms.ToolStripButton tlbAdd_S;
        public System.Windows.Forms.ToolStripButton tlbDelete_S;
        public System.Windows.Forms.ToolStripButton tlbAdd_T;
        public System.Windows.Forms.ToolStripButton tlbDelete_T;
        public System.Windows.Forms.ToolStripButton tlbClear_T;
        public System.Windows.Forms.ImageList imageList1;
        internal System.Windows.Forms.ToolStrip tlbSource;
        internal System.Windows.Forms.ToolStrip tlbTarget;
        internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtUser;
        internal System.Windows.Forms.Label label3;
        internal Infragistics.Win.UltraWinEditors.UltraDateTimeEditor startdateText;
        internal System.Windows.Forms.Label label2;
        internal Infragistics.Win.UltraWinEditors.UltraDateTimeEditor enddateText;
        internal System.Windows.Forms.Label label1;
        internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtStatus;
        internal System.Windows.Forms.Label lblSelectVoucherState;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SFPLManaForm));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.UltraWinToolbars.UltraToolbar _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("main");
            Infragistics.Win.UltraWinToolbars.ButtonTool _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.UltraWinToolbars.ButtonTool _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4_Tool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.pnlDataRange = new System.Windows.Forms.Panel();
            this.gbIncomeRangle = new Infragistics.Win.Misc.UltraGroupBox();
            this.fpIncomeVoucher = new FarPoint.Win.Spread.FpSpread();
            this.fpIncomeVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tlbTarget = new System.Windows.Forms.ToolStrip();
            this.tlbAdd_T = new System.Windows.Forms.ToolStripButton();
            this.tlbDelete_T = new System.Windows.Forms.ToolStripButton();
            this.tlbClear_T = new System.Windows.Forms.ToolStripButton();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.gbDetailRange = new Infragistics.Win.Misc.UltraGroupBox();
            this.fpDetailVoucher = new FarPoint.Win.Spread.FpSpread();
            this.fpDetailVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tlbSource = new System.Windows.Forms.ToolStrip();
            this.tlbAdd_S = new System.Windows.Forms.ToolStripButton();
            this.tlbDelete_S = new System.Windows.Forms.ToolStripButton();
            this.tlbClear_S = new System.Windows.Forms.ToolStripButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.fpMainVoucher = new FarPoint.Win.Spread.FpSpread();
            this.fpMainVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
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
            this.ilToolbar = new System.Windows.Forms.ImageList(this.components);
            this.utmMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._PMRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.pnlDataRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbIncomeRangle)).BeginInit();
            this.gbIncomeRangle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpIncomeVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpIncomeVoucher_Sheet1)).BeginInit();
            this.tlbTarget.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).BeginInit();
            this.gbDetailRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher_Sheet1)).BeginInit();
            this.tlbSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher_Sheet1)).BeginInit();
            this.pnlQueryStateType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startdateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enddateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).BeginInit();
            this.gbFunction.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDataRange
            // 
            this.pnlDataRange.Controls.Add(this.gbIncomeRangle);
            this.pnlDataRange.Controls.Add(this.splitter2);
            this.pnlDataRange.Controls.Add(this.gbDetailRange);
            this.pnlDataRange.Controls.Add(this.splitter1);
            this.pnlDataRange.Controls.Add(this.fpMainVoucher);
            this.pnlDataRange.Controls.Add(this.sbState);
            this.pnlDataRange.Controls.Add(this.pnlQueryStateType);
            this.pnlDataRange.Controls.Add(this.gbFunction);
            this.pnlDataRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDataRange.Location = new System.Drawing.Point(0, 46);
            this.pnlDataRange.Name = "pnlDataRange";
            this.pnlDataRange.Size = new System.Drawing.Size(1016, 688);
            this.pnlDataRange.TabIndex = 6;
            // 
            // gbIncomeRangle
            // 
            this.gbIncomeRangle.Controls.Add(this.fpIncomeVoucher);
            this.gbIncomeRangle.Controls.Add(this.tlbTarget);
            this.gbIncomeRangle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbIncomeRangle.Location = new System.Drawing.Point(254, 256);
            this.gbIncomeRangle.Name = "gbIncomeRangle";
            this.gbIncomeRangle.Size = new System.Drawing.Size(762, 407);
            this.gbIncomeRangle.SupportThemes = false;
            this.gbIncomeRangle.TabIndex = 11;
            this.gbIncomeRangle.Text = " **";
            this.gbIncomeRangle.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // fpIncomeVoucher
            // 
            this.fpIncomeVoucher.AccessibleDescription = "fpIncomeVoucher, Sheet1, Row 0, Column 0, ";
            this.fpIncomeVoucher.BackColor = System.Drawing.SystemColors.Control;
            this.fpIncomeVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpIncomeVoucher.Location = new System.Drawing.Point(2, 43);
            this.fpIncomeVoucher.Name = "fpIncomeVoucher";
            this.fpIncomeVoucher.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.fpIncomeVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpIncomeVoucher_Sheet1});
            this.fpIncomeVoucher.Size = new System.Drawing.Size(758, 362);

            this.fpIncomeVoucher.TabIndex = 11;
            // 
            // fpIncomeVoucher_Sheet1
            // 
            this.fpIncomeVoucher_Sheet1.Reset();
            this.fpIncomeVoucher_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.fpIncomeVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpIncomeVoucher_Sheet1.ColumnCount = 10;
            this.fpIncomeVoucher_Sheet1.RowCount = 2;
            this.fpIncomeVoucher_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            ((FarPoint.Win.Spread.Column)(this.fpIncomeVoucher_Sheet1.RowHeader.Columns.Default)).Resizable = false;
            this.fpIncomeVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // tlbTarget
            // 
            this.tlbTarget.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlbAdd_T,
            this.tlbDelete_T,
            this.tlbClear_T});
            this.tlbTarget.Location = new System.Drawing.Point(2, 18);
            this.tlbTarget.Name = "tlbTarget";
            this.tlbTarget.Size = new System.Drawing.Size(758, 25);
            this.tlbTarget.TabIndex = 12;
            this.tlbTarget.Text = "toolStrip1";
            // 
            // tlbAdd_T
            // 
            this.tlbAdd_T.Image = ((System.Drawing.Image)(resources.GetObject("tlbAdd_T.Image")));
            this.tlbAdd_T.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlbAdd_T.Name = "tlbAdd_T";
            this.tlbAdd_T.Size = new System.Drawing.Size(52, 22);
            this.tlbAdd_T.Text = "增加";
            this.tlbAdd_T.ToolTipText = "增加支出指标";
            // 
            // tlbDelete_T
            // 
            this.tlbDelete_T.Image = ((System.Drawing.Image)(resources.GetObject("tlbDelete_T.Image")));
            this.tlbDelete_T.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlbDelete_T.Name = "tlbDelete_T";
            this.tlbDelete_T.Size = new System.Drawing.Size(52, 22);
            this.tlbDelete_T.Text = "删除";
            this.tlbDelete_T.ToolTipText = "删除支出指标";
            // 
            // tlbClear_T
            // 
            this.tlbClear_T.Image = ((System.Drawing.Image)(resources.GetObject("tlbClear_T.Image")));
            this.tlbClear_T.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlbClear_T.Name = "tlbClear_T";
            this.tlbClear_T.Size = new System.Drawing.Size(52, 22);
            this.tlbClear_T.Text = "清空";
            this.tlbClear_T.ToolTipText = "情况支出指标";
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(254, 252);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(762, 4);
            this.splitter2.TabIndex = 15;
            this.splitter2.TabStop = false;
            // 
            // gbDetailRange
            // 
            this.gbDetailRange.Controls.Add(this.fpDetailVoucher);
            this.gbDetailRange.Controls.Add(this.tlbSource);
            this.gbDetailRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbDetailRange.Location = new System.Drawing.Point(254, 48);
            this.gbDetailRange.Name = "gbDetailRange";
            this.gbDetailRange.Size = new System.Drawing.Size(762, 204);
            this.gbDetailRange.SupportThemes = false;
            this.gbDetailRange.TabIndex = 10;
            this.gbDetailRange.Text = " **";
            this.gbDetailRange.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // fpDetailVoucher
            // 
            this.fpDetailVoucher.AccessibleDescription = "fpDetailVoucher, Sheet1, Row 0, Column 0, ";
            this.fpDetailVoucher.BackColor = System.Drawing.SystemColors.Control;
            this.fpDetailVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpDetailVoucher.Location = new System.Drawing.Point(2, 43);
            this.fpDetailVoucher.Name = "fpDetailVoucher";
            this.fpDetailVoucher.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.fpDetailVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpDetailVoucher_Sheet1});
            this.fpDetailVoucher.Size = new System.Drawing.Size(758, 159);

            this.fpDetailVoucher.TabIndex = 10;
            // 
            // fpDetailVoucher_Sheet1
            // 
            this.fpDetailVoucher_Sheet1.Reset();
            this.fpDetailVoucher_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.fpDetailVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpDetailVoucher_Sheet1.ColumnCount = 10;
            this.fpDetailVoucher_Sheet1.RowCount = 2;
            this.fpDetailVoucher_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            ((FarPoint.Win.Spread.Column)(this.fpDetailVoucher_Sheet1.RowHeader.Columns.Default)).Resizable = false;
            this.fpDetailVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // tlbSource
            // 
            this.tlbSource.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlbAdd_S,
            this.tlbDelete_S,
            this.tlbClear_S});
            this.tlbSource.Location = new System.Drawing.Point(2, 18);
            this.tlbSource.Name = "tlbSource";
            this.tlbSource.Size = new System.Drawing.Size(758, 25);
            this.tlbSource.TabIndex = 11;
            this.tlbSource.Text = "toolStrip1";
            // 
            // tlbAdd_S
            // 
            this.tlbAdd_S.Image = ((System.Drawing.Image)(resources.GetObject("tlbAdd_S.Image")));
            this.tlbAdd_S.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlbAdd_S.Name = "tlbAdd_S";
            this.tlbAdd_S.Size = new System.Drawing.Size(52, 22);
            this.tlbAdd_S.Text = "增加";
            this.tlbAdd_S.ToolTipText = "增加支出指标";
            // 
            // tlbDelete_S
            // 
            this.tlbDelete_S.Image = ((System.Drawing.Image)(resources.GetObject("tlbDelete_S.Image")));
            this.tlbDelete_S.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlbDelete_S.Name = "tlbDelete_S";
            this.tlbDelete_S.Size = new System.Drawing.Size(52, 22);
            this.tlbDelete_S.Text = "删除";
            this.tlbDelete_S.ToolTipText = "删除支出指标";
            // 
            // tlbClear_S
            // 
            this.tlbClear_S.Image = ((System.Drawing.Image)(resources.GetObject("tlbClear_S.Image")));
            this.tlbClear_S.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlbClear_S.Name = "tlbClear_S";
            this.tlbClear_S.Size = new System.Drawing.Size(52, 22);
            this.tlbClear_S.Text = "清空";
            this.tlbClear_S.ToolTipText = "情况支出指标";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(250, 48);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 615);
            this.splitter1.TabIndex = 13;
            this.splitter1.TabStop = false;
            // 
            // fpMainVoucher
            // 
            this.fpMainVoucher.AccessibleDescription = "fpMainVoucher, Sheet1, Row 0, Column 0, ";
            this.fpMainVoucher.BackColor = System.Drawing.SystemColors.Control;
            this.fpMainVoucher.Dock = System.Windows.Forms.DockStyle.Left;
            this.fpMainVoucher.Location = new System.Drawing.Point(0, 48);
            this.fpMainVoucher.Name = "fpMainVoucher";
            this.fpMainVoucher.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.fpMainVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpMainVoucher_Sheet1});
            this.fpMainVoucher.Size = new System.Drawing.Size(250, 615);

            this.fpMainVoucher.TabIndex = 9;
            // 
            // fpMainVoucher_Sheet1
            // 
            this.fpMainVoucher_Sheet1.Reset();
            this.fpMainVoucher_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.fpMainVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpMainVoucher_Sheet1.ColumnCount = 10;
            this.fpMainVoucher_Sheet1.RowCount = 2;
            this.fpMainVoucher_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            ((FarPoint.Win.Spread.Column)(this.fpMainVoucher_Sheet1.RowHeader.Columns.Default)).Resizable = false;
            this.fpMainVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // sbState
            // 
            this.sbState.Location = new System.Drawing.Point(0, 663);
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
            this.pnlQueryStateType.Size = new System.Drawing.Size(1016, 26);
            this.pnlQueryStateType.TabIndex = 6;
            // 
            // txtUser
            // 
            editorButton1.Key = "SelectorEditor";
            this.txtUser.ButtonsRight.Add(editorButton1);
            this.txtUser.Location = new System.Drawing.Point(610, 2);
            this.txtUser.Name = "txtUser";
            this.txtUser.ReadOnly = true;
            this.txtUser.Size = new System.Drawing.Size(141, 21);
            this.txtUser.TabIndex = 24;
            this.txtUser.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(551, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 23;
            this.label3.Text = "操作人：";
            this.label3.Visible = false;
            // 
            // startdateText
            // 
            this.startdateText.Location = new System.Drawing.Point(356, 2);
            this.startdateText.MaskInput = "yy-mm-dd";
            this.startdateText.Name = "startdateText";
            this.startdateText.Size = new System.Drawing.Size(80, 21);
            this.startdateText.TabIndex = 20;
            this.startdateText.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(442, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 22;
            this.label2.Text = "至";
            this.label2.Visible = false;
            // 
            // enddateText
            // 
            this.enddateText.Location = new System.Drawing.Point(465, 2);
            this.enddateText.MaskInput = "yy-mm-dd";
            this.enddateText.Name = "enddateText";
            this.enddateText.Size = new System.Drawing.Size(77, 21);
            this.enddateText.TabIndex = 21;
            this.enddateText.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(289, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 19;
            this.label1.Text = "操作日期：";
            this.label1.Visible = false;
            // 
            // txtStatus
            // 
            editorButton2.Key = "SelectorEditor";
            this.txtStatus.ButtonsRight.Add(editorButton2);
            this.txtStatus.Location = new System.Drawing.Point(135, 2);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new System.Drawing.Size(138, 21);
            this.txtStatus.TabIndex = 17;
            this.txtStatus.Visible = false;
            // 
            // lblSelectVoucherState
            // 
            this.lblSelectVoucherState.AutoSize = true;
            this.lblSelectVoucherState.Location = new System.Drawing.Point(32, 6);
            this.lblSelectVoucherState.Name = "lblSelectVoucherState";
            this.lblSelectVoucherState.Size = new System.Drawing.Size(101, 12);
            this.lblSelectVoucherState.TabIndex = 18;
            this.lblSelectVoucherState.Text = "请选择单据状态：";
            this.lblSelectVoucherState.Visible = false;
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
            this.gbFunction.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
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
            this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 279F));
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
            // ilToolbar
            // 
            this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolbar.ImageStream")));
            this.ilToolbar.TransparentColor = System.Drawing.Color.Transparent;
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
            this.ilToolbar.Images.SetKeyName(66, "Delete.ico");
            this.ilToolbar.Images.SetKeyName(67, "Insert.ico");
            // 
            // utmMain
            // 
            this.utmMain.DesignerFlags = 1;
            this.utmMain.DockWithinContainer = this;
            this.utmMain.ImageListLarge = this.imageList1;
            this.utmMain.ImageListSmall = this.imageList1;
            this.utmMain.MdiMergeable = false;
            this.utmMain.ShowFullMenusDelay = 500;
            this.utmMain.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4.DockedColumn = 0;
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4.DockedRow = 0;
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.After;
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4.Text = "main";
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4_Tool1.InstanceProps.IsFirstInGroup = true;
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4_Tool1,
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4_Tool2});
            this.utmMain.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            _SFManaForm_Toolbars_Dock_Area_Left_Toolbar4});
            appearance7.Image = 11;
            buttonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
            buttonTool1.SharedPropsInternal.Caption = "关闭";
            appearance8.Image = 10;
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            buttonTool2.SharedPropsInternal.Caption = "帮助";
            this.utmMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2});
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
            // 
            // _PMRootForm_Toolbars_Dock_Area_Left
            // 
            this._PMRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._PMRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._PMRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 46);
            this._PMRootForm_Toolbars_Dock_Area_Left.Name = "_PMRootForm_Toolbars_Dock_Area_Left";
            this._PMRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 688);
            this._PMRootForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmMain;
            // 
            // _PMRootForm_Toolbars_Dock_Area_Right
            // 
            this._PMRootForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMRootForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._PMRootForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._PMRootForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMRootForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1016, 46);
            this._PMRootForm_Toolbars_Dock_Area_Right.Name = "_PMRootForm_Toolbars_Dock_Area_Right";
            this._PMRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 688);
            this._PMRootForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmMain;
            // 
            // _PMRootForm_Toolbars_Dock_Area_Top
            // 
            this._PMRootForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMRootForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._PMRootForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._PMRootForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMRootForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._PMRootForm_Toolbars_Dock_Area_Top.Name = "_PMRootForm_Toolbars_Dock_Area_Top";
            this._PMRootForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1016, 46);
            this._PMRootForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmMain;
            // 
            // _PMRootForm_Toolbars_Dock_Area_Bottom
            // 
            this._PMRootForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMRootForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._PMRootForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._PMRootForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMRootForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 734);
            this._PMRootForm_Toolbars_Dock_Area_Bottom.Name = "_PMRootForm_Toolbars_Dock_Area_Bottom";
            this._PMRootForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1016, 0);
            this._PMRootForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmMain;
            // 
            // SFPLManaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this.pnlDataRange);
            this.Controls.Add(this._PMRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._PMRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._PMRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._PMRootForm_Toolbars_Dock_Area_Bottom);
            this.Name = "SFPLManaForm";
            this.Load += new System.EventHandler(this.NZManaForm_Load);
            this.pnlDataRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbIncomeRangle)).EndInit();
            this.gbIncomeRangle.ResumeLayout(false);
            this.gbIncomeRangle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpIncomeVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpIncomeVoucher_Sheet1)).EndInit();
            this.tlbTarget.ResumeLayout(false);
            this.tlbTarget.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).EndInit();
            this.gbDetailRange.ResumeLayout(false);
            this.gbDetailRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher_Sheet1)).EndInit();
            this.tlbSource.ResumeLayout(false);
            this.tlbSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher_Sheet1)).EndInit();
            this.pnlQueryStateType.ResumeLayout(false);
            this.pnlQueryStateType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startdateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enddateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).EndInit();
            this.gbFunction.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
