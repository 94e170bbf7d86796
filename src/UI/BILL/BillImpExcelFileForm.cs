/*
 * Lays out a fixed-size, non-resizable dialog for importing rows from an .xls workbook: a
 * read-only path box, a start and end row range, column numbers for the summary and amount fields,
 * a column-mapping grid and two mutually exclusive import modes. Each public service property
 * builds its service from a factory on the first read and keeps it in a backing field, so later
 * reads on the same form share one instance. The constructor runs InitializeComponent, which
 * creates and places every control. Dispose then releases the designer container that owns the
 * tool tip.
 */
using System.Drawing;
using System.Windows.Forms;

using LANDANEX.PT.FpSpeadControl;
using LANDANEX.WF;
using LANDANEX.VM.Model;
using LANDANEX.VM;
using LANDANEX.DC;
using FarPoint.Win.Spread;
using Infragistics.Win.Misc;
using LANDANEX.CA;
using FarPoint.Excel;
using Infragistics.Win.UltraWinEditors;
namespace LANDANEX.SF.UI.BILL
{
    /// <summary>
    /// BillImpExcelFileForm 的摘要说明。
    /// </summary>
    public class BillImpExcelFileForm : LANDANEX.SF.UI.BasicForm.SFRootForm
    {
        #region "控件声明"
        /// <summary>
        /// Filtered to *.xls with xls as the default extension, so only the older binary Excel
        /// format is offered in the dialog.
        /// </summary>
        internal System.Windows.Forms.OpenFileDialog ofdPath;
        internal FarPoint.Win.Spread.FpSpread grdMainVoucher;
        internal Infragistics.Win.Misc.UltraButton btnClose;
        /// <summary>
        /// Like numStartRow, limited to 2 through 65536 with a starting value of 2, so row 1 cannot
        /// be selected in either picker.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown numEndRow;
        internal System.Windows.Forms.NumericUpDown numStartRow;
        /// <summary>
        /// Read-only, with one editor button on the right, so the path changes only through code
        /// rather than by typing.
        /// </summary>
        internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtPath;
        internal Infragistics.Win.Misc.UltraButton btnImport;
        /// <summary>
        /// Hidden when the form loads; bounded 2 through 65536 with a default of 2.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown numCtrlevel;
        /// <summary>
        /// Amount column number, accepting 2 through 65536 and starting at 2.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown numAMT;
        /// <summary>
        /// Summary column number; unlike numAMT, its minimum and starting value are 1, so column 1
        /// can be chosen here.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown numDigest;
        /// <summary>
        /// Constructed with the components container, so it is disposed together with that
        /// container in Dispose.
        /// </summary>
        internal System.Windows.Forms.ToolTip toolTip;
        internal FarPoint.Win.Spread.SheetView grdMainVoucher_Sheet1;
        internal Infragistics.Win.Misc.UltraGroupBox grpBTCondition;

        internal Infragistics.Win.Misc.UltraGroupBox grpImportFile;
        internal Infragistics.Win.Misc.UltraLabel lblEndRow;
        internal Infragistics.Win.Misc.UltraLabel lblStartRow;
        internal Infragistics.Win.Misc.UltraLabel lblExcelFile;
        /// <summary>
        /// Kept invisible; a second spreadsheet control separate from the visible mapping grid
        /// grdMainVoucher.
        /// </summary>
        internal FarPoint.Win.Spread.FpSpread fpSource;
        internal FarPoint.Win.Spread.SheetView fpSource_Sheet1;
        internal Infragistics.Win.Misc.UltraLabel ulamt;
        internal Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private System.Windows.Forms.Label label1;
        internal Infragistics.Win.Misc.UltraLabel ultraLabel1;
        /// <summary>
        /// Shares grpImportFile with rbImpJY, so checking one unchecks the other; rbImpJY starts
        /// checked, making that mode the default.
        /// </summary>
        public System.Windows.Forms.RadioButton rbImpSR;
        public System.Windows.Forms.RadioButton rbImpJY;


        /// <summary>
        /// 设计器所需的必要组件。
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region "属性声明"
        private LANDANEX.PT.FpSpeadControl.FpSpreadStyle GridUIC
        {
            get { return this.mGridUIC; }
        }
        
        private LANDANEX.PT.FpSpeadControl.FpSpreadStyle mGridUIC;
        /// <summary>
        /// 工作流相关操作
        /// </summary>
        public LANDANEX.WF.IWFService WFService
        {
            // Created through WFServiceFactory on the first read and cached in wfService, so every
            // later read returns the same object.
            get
            {
                if (this.wfService == null)
                {
                    this.wfService = LANDANEX.WF.WFServiceFactory.GetWFService();
                }
                return this.wfService;
            }
        }

        private LANDANEX.WF.IWFService wfService;

        /// <summary>
        /// 账户相关操作
        /// </summary>
        public LANDANEX.CA.ICAService CAService
        {
            // Same lazy pattern as WFService: built by CAServiceFactory once, then returned from
            // caService.
            get
            {
                if (this.caService == null)
                {
                    this.caService = LANDANEX.CA.CAServiceFactory.GetCAService();
                }
                return this.caService;
            }
        }

        /// <summary>
        /// 账户相关操作
        /// </summary>
        private LANDANEX.CA.ICAService caService;

        /// <summary>
        /// 数据中心接口 
        /// </summary>
        public LANDANEX.DC.IDCService DCService
        {
            // Built by DCServiceFactory on first access and reused from dcService afterwards.
            get
            {
                if (this.dcService == null)
                {
                    this.dcService = LANDANEX.DC.DCServiceFactory.GetDCService();
                }
                return this.dcService;
            }
        }

        /// <summary>
        /// 数据中心接口 
        /// </summary>
        private LANDANEX.DC.IDCService dcService;

        /// <summary>
        /// 凭证模块接口类
        /// </summary>
        public LANDANEX.VM.IVMService VMService
        {
            // Built by VMServiceFactory on first access and reused from vmService afterwards.
            get
            {
                if (this.vmService == null)
                {
                    this.vmService = LANDANEX.VM.VMServiceFactory.GetVMService();
                }
                return this.vmService;
            }
        }

        /// <summary>
        /// 凭证模块接口类
        /// </summary>
        private LANDANEX.VM.IVMService vmService;

        /// <summary>
        /// 主单据信息
        /// </summary>
        public LANDANEX.DC.Model.Table.DicTable VoucherMainTableDefine
        {
            get
            {
                return this.voucherMainTableDefine;
            }
            set
            {
                this.voucherMainTableDefine = value;
}
        }

        private LANDANEX.DC.Model.Table.DicTable voucherMainTableDefine;
        /// <summary>
        /// 凭证业务视图定义信息
        /// </summary>
        public LANDANEX.VM.Model.VmVoucherDefine VoucherDefineInfo
        {
            get
            {
                return this.voucherDefineInfo;
            }
            set
            {
                this.voucherDefineInfo = value;
            }

        }

        /// <summary>
        /// 凭证业务视图定义信息
        /// </summary>
        private LANDANEX.VM.Model.VmVoucherDefine voucherDefineInfo;

        private string dataRight;

        private string DataRight
        {
            get { return dataRight; }
            set { dataRight = value; }
        }

        private BillRevenueForm BusnessForm
        {
            get
            {
                return this.mBusnessForm;
            }
        }

        private LANDANEX.SF.UI.BILL.BillRevenueForm mBusnessForm;

        /// <summary>
        /// 业务构件类
        /// </summary>
        private LANDANEX.SF.BLL.ISFBaseBO SFBaseBO
        {
            get
            {
                return this.mSFBaseBO;
            }
        }

        private LANDANEX.SF.BLL.ISFBaseBO mSFBaseBO;

        /// <summary>
        /// 指定Filter的表别名
        /// </summary>
        internal string TableAliaseName
        {
            get
            {
                // Returns the same literal on every read, so any filter text built from it uses
                // that one alias.
                return "t";
            }
        }
        private readonly int SourceVoucherID = 737;
        #endregion

        #region "构造函数"
        public BillImpExcelFileForm()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        #endregion

        #region "Dispose相关"
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose; when disposing is false,
            // control goes straight to the base class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            this.numDigest = new System.Windows.Forms.NumericUpDown();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.numAMT = new System.Windows.Forms.NumericUpDown();
            this.ulamt = new Infragistics.Win.Misc.UltraLabel();
            this.numCtrlevel = new System.Windows.Forms.NumericUpDown();
            this.fpSource = new FarPoint.Win.Spread.FpSpread();
            this.fpSource_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.ofdPath = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.grpBTCondition = new Infragistics.Win.Misc.UltraGroupBox();
            this.grdMainVoucher = new FarPoint.Win.Spread.FpSpread();
            this.grdMainVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.btnClose = new Infragistics.Win.Misc.UltraButton();
            this.grpImportFile = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbImpSR = new System.Windows.Forms.RadioButton();
            this.rbImpJY = new System.Windows.Forms.RadioButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.numEndRow = new System.Windows.Forms.NumericUpDown();
            this.numStartRow = new System.Windows.Forms.NumericUpDown();
            this.lblEndRow = new Infragistics.Win.Misc.UltraLabel();
            this.lblStartRow = new Infragistics.Win.Misc.UltraLabel();
            this.txtPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblExcelFile = new Infragistics.Win.Misc.UltraLabel();
            this.btnImport = new Infragistics.Win.Misc.UltraButton();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numDigest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAMT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCtrlevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSource_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBTCondition)).BeginInit();
            this.grpBTCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMainVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMainVoucher_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImportFile)).BeginInit();
            this.grpImportFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEndRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
            this.SuspendLayout();
            // 
            // numDigest
            // 
            this.numDigest.Location = new System.Drawing.Point(346, 392);
            this.numDigest.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numDigest.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDigest.Name = "numDigest";
            this.numDigest.Size = new System.Drawing.Size(74, 21);
            this.numDigest.TabIndex = 8;
            this.numDigest.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Location = new System.Drawing.Point(439, 394);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(54, 16);
            this.ultraLabel2.TabIndex = 9;
            this.ultraLabel2.Text = "金额列：";
            // 
            // numAMT
            // 
            this.numAMT.Location = new System.Drawing.Point(491, 392);
            this.numAMT.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numAMT.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numAMT.Name = "numAMT";
            this.numAMT.Size = new System.Drawing.Size(74, 21);
            this.numAMT.TabIndex = 6;
            this.numAMT.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // ulamt
            // 
            this.ulamt.Location = new System.Drawing.Point(298, 396);
            this.ulamt.Name = "ulamt";
            this.ulamt.Size = new System.Drawing.Size(66, 16);
            this.ulamt.TabIndex = 7;
            this.ulamt.Text = "摘要列：";
            // 
            // numCtrlevel
            // 
            this.numCtrlevel.Location = new System.Drawing.Point(370, 358);
            this.numCtrlevel.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numCtrlevel.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numCtrlevel.Name = "numCtrlevel";
            this.numCtrlevel.Size = new System.Drawing.Size(74, 21);
            this.numCtrlevel.TabIndex = 3;
            this.numCtrlevel.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numCtrlevel.Visible = false;
            // 
            // fpSource
            // 
            this.fpSource.Location = new System.Drawing.Point(15, 379);
            this.fpSource.Name = "fpSource";
            this.fpSource.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpSource_Sheet1});
            this.fpSource.Size = new System.Drawing.Size(296, 69);
            this.fpSource.TabIndex = 5;
            this.fpSource.Visible = false;
            // 
            // fpSource_Sheet1
            // 
            this.fpSource_Sheet1.Reset();
            this.fpSource_Sheet1.SheetName = "Sheet1";
            // 
            // ofdPath
            // 
            this.ofdPath.DefaultExt = "xls";
            this.ofdPath.Filter = "Excel文件|*.xls";
            // 
            // grpBTCondition
            // 
            this.grpBTCondition.Controls.Add(this.grdMainVoucher);
            this.grpBTCondition.Location = new System.Drawing.Point(9, 126);
            this.grpBTCondition.Name = "grpBTCondition";
            this.grpBTCondition.Size = new System.Drawing.Size(513, 155);
            this.grpBTCondition.SupportThemes = false;
            this.grpBTCondition.TabIndex = 7;
            this.grpBTCondition.Text = "指定信息项在Excel文件中的列号";
            this.toolTip.SetToolTip(this.grpBTCondition, "策略对应的信息项列");
            this.grpBTCondition.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // grdMainVoucher
            // 
            this.grdMainVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMainVoucher.Location = new System.Drawing.Point(3, 18);
            this.grdMainVoucher.Name = "grdMainVoucher";
            this.grdMainVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdMainVoucher_Sheet1});
            this.grdMainVoucher.Size = new System.Drawing.Size(507, 134);
            this.grdMainVoucher.TabIndex = 0;
            // 
            // grdMainVoucher_Sheet1
            // 
            this.grdMainVoucher_Sheet1.Reset();
            this.grdMainVoucher_Sheet1.SheetName = "Sheet1";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(439, 287);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "关　闭(&C)";
            // 
            // grpImportFile
            // 
            this.grpImportFile.Controls.Add(this.rbImpSR);
            this.grpImportFile.Controls.Add(this.rbImpJY);
            this.grpImportFile.Controls.Add(this.ultraLabel1);
            this.grpImportFile.Controls.Add(this.numEndRow);
            this.grpImportFile.Controls.Add(this.numStartRow);
            this.grpImportFile.Controls.Add(this.lblEndRow);
            this.grpImportFile.Controls.Add(this.lblStartRow);
            this.grpImportFile.Controls.Add(this.txtPath);
            this.grpImportFile.Controls.Add(this.lblExcelFile);
            this.grpImportFile.Location = new System.Drawing.Point(10, 8);
            this.grpImportFile.Name = "grpImportFile";
            this.grpImportFile.Size = new System.Drawing.Size(513, 115);
            this.grpImportFile.SupportThemes = false;
            this.grpImportFile.TabIndex = 8;
            this.grpImportFile.Text = "文件信息 ";
            this.grpImportFile.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // rbImpSR
            // 
            this.rbImpSR.AutoSize = true;
            this.rbImpSR.Location = new System.Drawing.Point(234, 86);
            this.rbImpSR.Name = "rbImpSR";
            this.rbImpSR.Size = new System.Drawing.Size(95, 16);
            this.rbImpSR.TabIndex = 6;
            this.rbImpSR.Text = "本年收入导入";
            this.rbImpSR.UseVisualStyleBackColor = true;
            // 
            // rbImpJY
            // 
            this.rbImpJY.AutoSize = true;
            this.rbImpJY.Checked = true;
            this.rbImpJY.Location = new System.Drawing.Point(74, 87);
            this.rbImpJY.Name = "rbImpJY";
            this.rbImpJY.Size = new System.Drawing.Size(95, 16);
            this.rbImpJY.TabIndex = 5;
            this.rbImpJY.TabStop = true;
            this.rbImpJY.Text = "上年结余导入";
            this.rbImpJY.UseVisualStyleBackColor = true;
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(9, 88);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(66, 16);
            this.ultraLabel1.TabIndex = 4;
            this.ultraLabel1.Text = "导入方式：";
            // 
            // numEndRow
            // 
            this.numEndRow.Location = new System.Drawing.Point(239, 51);
            this.numEndRow.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numEndRow.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numEndRow.Name = "numEndRow";
            this.numEndRow.Size = new System.Drawing.Size(90, 21);
            this.numEndRow.TabIndex = 2;
            this.numEndRow.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // numStartRow
            // 
            this.numStartRow.Location = new System.Drawing.Point(70, 51);
            this.numStartRow.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numStartRow.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numStartRow.Name = "numStartRow";
            this.numStartRow.Size = new System.Drawing.Size(90, 21);
            this.numStartRow.TabIndex = 1;
            this.numStartRow.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblEndRow
            // 
            this.lblEndRow.Location = new System.Drawing.Point(175, 55);
            this.lblEndRow.Name = "lblEndRow";
            this.lblEndRow.Size = new System.Drawing.Size(66, 16);
            this.lblEndRow.TabIndex = 3;
            this.lblEndRow.Text = "结束行号：";
            // 
            // lblStartRow
            // 
            this.lblStartRow.Location = new System.Drawing.Point(9, 55);
            this.lblStartRow.Name = "lblStartRow";
            this.lblStartRow.Size = new System.Drawing.Size(66, 16);
            this.lblStartRow.TabIndex = 2;
            this.lblStartRow.Text = "开始行号：";
            // 
            // txtPath
            // 
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            this.txtPath.Appearance = appearance9;
            this.txtPath.ButtonsRight.Add(editorButton1);
            this.txtPath.Location = new System.Drawing.Point(70, 22);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(432, 21);
            this.txtPath.TabIndex = 0;
            // 
            // lblExcelFile
            // 
            this.lblExcelFile.Location = new System.Drawing.Point(8, 26);
            this.lblExcelFile.Name = "lblExcelFile";
            this.lblExcelFile.Size = new System.Drawing.Size(66, 16);
            this.lblExcelFile.TabIndex = 1;
            this.lblExcelFile.Text = "文件名称：";
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(348, 287);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 24);
            this.btnImport.TabIndex = 9;
            this.btnImport.Text = "导　入(&I)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 292);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(209, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "注意：默认列号为专户导入模板的列号";
            // 
            // BillImpExcelFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 324);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grpImportFile);
            this.Controls.Add(this.numDigest);
            this.Controls.Add(this.numCtrlevel);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.numAMT);
            this.Controls.Add(this.grpBTCondition);
            this.Controls.Add(this.ulamt);
            this.Controls.Add(this.fpSource);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnImport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BillImpExcelFileForm";
            this.Text = "导入Excel文件数据";
            ((System.ComponentModel.ISupportInitialize)(this.numDigest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAMT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCtrlevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSource_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBTCondition)).EndInit();
            this.grpBTCondition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMainVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMainVoucher_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImportFile)).EndInit();
            this.grpImportFile.ResumeLayout(false);
            this.grpImportFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEndRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region "委托"
        /// <summary>
        /// Callback signature taking display text plus an arbitrary tag object; protected so
        /// derived forms can declare matching methods.
        /// </summary>
        protected delegate void SetCellText(string text, object tag);
        #endregion
    }
}
