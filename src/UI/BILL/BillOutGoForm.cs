/*
 * Builds a bill detail form on top of SFDetailForm by adding an Infragistics toolbar manager with
 * dock areas on all four sides and two FarPoint spreadsheets: one goes in the inherited
 * main-voucher panel, and one sits inside nested panels in the detail group box. The constructor
 * builds the controls and hooks the Load event. On load, the form calls LoadToolBarButtons and
 * then creates a BillOutGoManaUIC, passing the form itself, and stores it in OutGoManaUIC. The
 * UtmMain override gives the base class access to this form's toolbar manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;

using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;

using LANDANEX.SF.UI.BasicUIC;
using LANDANEX.SF.UI.BasicForm;


namespace LANDANEX.SF.UI.BILL
{
    public class BillOutGoForm : LANDANEX.SF.UI.BasicForm.SFDetailForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components; 
        /// <summary>
        /// Owned by the components container, so Dispose releases it; the base class reaches it
        /// through UtmMain.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmMain; 
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SFDetailRootForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SFDetailRootForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SFDetailRootForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SFDetailRootForm_Toolbars_Dock_Area_Bottom;
        public FarPoint.Win.Spread.FpSpread fpMainVoucher;
        internal FarPoint.Win.Spread.SheetView fpMainVoucher_Sheet1;
        internal FarPoint.Win.Spread.SheetView fpDetailVoucher_Sheet1;
        public FarPoint.Win.Spread.FpSpread fpDetailVoucher;
        private System.Windows.Forms.Panel pnlDataRange_Fill_Panel;
        private System.Windows.Forms.Panel detailBillPanle;
        private System.Windows.Forms.Panel detailBillPanle_Fill_Panel;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on explicit disposal, not on the finalizer path.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillOutGoForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("main");
            this.utmMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._SFDetailRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SFDetailRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SFDetailRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SFDetailRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.fpMainVoucher = new FarPoint.Win.Spread.FpSpread();
            this.fpMainVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.fpDetailVoucher = new FarPoint.Win.Spread.FpSpread();
            this.fpDetailVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.pnlDataRange_Fill_Panel = new System.Windows.Forms.Panel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.detailBillPanle = new System.Windows.Forms.Panel();
            this.detailBillPanle_Fill_Panel = new System.Windows.Forms.Panel();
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
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher_Sheet1)).BeginInit();
            this.pnlDataRange_Fill_Panel.SuspendLayout();
            this.detailBillPanle.SuspendLayout();
            this.detailBillPanle_Fill_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbState
            // 
            this.sbState.Location = new System.Drawing.Point(0, 688);
            // 
            // pnlLogo
            // 
            this.pnlLogo.Location = new System.Drawing.Point(0, 21);
            // 
            // pnlDataRange
            // 
            this.pnlDataRange.Controls.Add(this.pnlDataRange_Fill_Panel);
            this.pnlDataRange.Location = new System.Drawing.Point(0, 21);
            this.pnlDataRange.Size = new System.Drawing.Size(1016, 713);
            this.pnlDataRange.Controls.SetChildIndex(this.sbState, 0);
            this.pnlDataRange.Controls.SetChildIndex(this.pnlDataRange_Fill_Panel, 0);
            // 
            // pnlMainVoucherRange
            // 
            this.pnlMainVoucherRange.Controls.Add(this.fpMainVoucher);
            // 
            // gbDetailRange
            // 
            this.gbDetailRange.Controls.Add(this.detailBillPanle);
            this.gbDetailRange.Size = new System.Drawing.Size(1016, 464);
            // 
            // gbFunction
            // 
            this.gbFunction.Expanded = false;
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
            this.ilToolbar.Images.SetKeyName(18, "Insert.ico");
            this.ilToolbar.Images.SetKeyName(19, "Delete.ico");
            // 
            // utmMain
            // 
            this.utmMain.DesignerFlags = 1;
            this.utmMain.DockWithinContainer = this;
            this.utmMain.ImageListSmall = this.ilToolbar;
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
            // _SFDetailRootForm_Toolbars_Dock_Area_Left
            // 
            this._SFDetailRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFDetailRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._SFDetailRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._SFDetailRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFDetailRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 21);
            this._SFDetailRootForm_Toolbars_Dock_Area_Left.Name = "_SFDetailRootForm_Toolbars_Dock_Area_Left";
            this._SFDetailRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 713);
            this._SFDetailRootForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmMain;
            // 
            // _SFDetailRootForm_Toolbars_Dock_Area_Right
            // 
            this._SFDetailRootForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFDetailRootForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._SFDetailRootForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._SFDetailRootForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFDetailRootForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1016, 21);
            this._SFDetailRootForm_Toolbars_Dock_Area_Right.Name = "_SFDetailRootForm_Toolbars_Dock_Area_Right";
            this._SFDetailRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 713);
            this._SFDetailRootForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmMain;
            // 
            // _SFDetailRootForm_Toolbars_Dock_Area_Top
            // 
            this._SFDetailRootForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFDetailRootForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._SFDetailRootForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._SFDetailRootForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFDetailRootForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._SFDetailRootForm_Toolbars_Dock_Area_Top.Name = "_SFDetailRootForm_Toolbars_Dock_Area_Top";
            this._SFDetailRootForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1016, 21);
            this._SFDetailRootForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmMain;
            // 
            // _SFDetailRootForm_Toolbars_Dock_Area_Bottom
            // 
            this._SFDetailRootForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFDetailRootForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._SFDetailRootForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._SFDetailRootForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFDetailRootForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 734);
            this._SFDetailRootForm_Toolbars_Dock_Area_Bottom.Name = "_SFDetailRootForm_Toolbars_Dock_Area_Bottom";
            this._SFDetailRootForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1016, 0);
            this._SFDetailRootForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmMain;
            // 
            // fpMainVoucher
            // 
            this.fpMainVoucher.AccessibleDescription = "fpMainVoucher, Sheet1, Row 0, Column 0, ";
            this.fpMainVoucher.BackColor = System.Drawing.SystemColors.Control;
            this.fpMainVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpMainVoucher.Location = new System.Drawing.Point(0, 0);
            this.fpMainVoucher.Name = "fpMainVoucher";
            this.fpMainVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpMainVoucher_Sheet1});
            this.fpMainVoucher.Size = new System.Drawing.Size(1016, 166);
            this.fpMainVoucher.TabIndex = 1;
            // 
            // fpMainVoucher_Sheet1
            // 
            this.fpMainVoucher_Sheet1.Reset();
            this.fpMainVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpMainVoucher_Sheet1.ColumnCount = 5;
            this.fpMainVoucher_Sheet1.RowCount = 5;
            this.fpMainVoucher_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.fpMainVoucher_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.fpMainVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            this.fpMainVoucher_Sheet1.SheetName = "Sheet1";
            // 
            // fpDetailVoucher
            // 
            this.fpDetailVoucher.AccessibleDescription = "fpDetailVoucher, Sheet1, Row 0, Column 0, ";
            this.fpDetailVoucher.BackColor = System.Drawing.SystemColors.Control;
            this.fpDetailVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpDetailVoucher.Location = new System.Drawing.Point(0, 0);
            this.fpDetailVoucher.Name = "fpDetailVoucher";
            this.fpDetailVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpDetailVoucher_Sheet1});
            this.fpDetailVoucher.Size = new System.Drawing.Size(1012, 442);
            this.fpDetailVoucher.TabIndex = 1;
            // 
            // fpDetailVoucher_Sheet1
            // 
            this.fpDetailVoucher_Sheet1.Reset();
            this.fpDetailVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpDetailVoucher_Sheet1.ColumnCount = 5;
            this.fpDetailVoucher_Sheet1.RowCount = 5;
            this.fpDetailVoucher_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.fpDetailVoucher_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.fpDetailVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            this.fpDetailVoucher_Sheet1.SheetName = "Sheet1";
            // 
            // pnlDataRange_Fill_Panel
            // 
            this.pnlDataRange_Fill_Panel.Controls.Add(this.gbDetailRange);
            this.pnlDataRange_Fill_Panel.Controls.Add(this.splMainAndDetail);
            this.pnlDataRange_Fill_Panel.Controls.Add(this.pnlMainVoucherRange);
            this.pnlDataRange_Fill_Panel.Controls.Add(this.pnlQueryStateType);
            this.pnlDataRange_Fill_Panel.Controls.Add(this.gbFunction);
            this.pnlDataRange_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlDataRange_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDataRange_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.pnlDataRange_Fill_Panel.Name = "pnlDataRange_Fill_Panel";
            this.pnlDataRange_Fill_Panel.Size = new System.Drawing.Size(1016, 688);
            this.pnlDataRange_Fill_Panel.TabIndex = 2;
            // 
            // detailBillPanle
            // 
            this.detailBillPanle.Controls.Add(this.detailBillPanle_Fill_Panel);
            this.detailBillPanle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailBillPanle.Location = new System.Drawing.Point(2, 20);
            this.detailBillPanle.Name = "detailBillPanle";
            this.detailBillPanle.Size = new System.Drawing.Size(1012, 442);
            this.detailBillPanle.TabIndex = 2;
            // 
            // detailBillPanle_Fill_Panel
            // 
            this.detailBillPanle_Fill_Panel.Controls.Add(this.fpDetailVoucher);
            this.detailBillPanle_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.detailBillPanle_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailBillPanle_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.detailBillPanle_Fill_Panel.Name = "detailBillPanle_Fill_Panel";
            this.detailBillPanle_Fill_Panel.Size = new System.Drawing.Size(1012, 442);
            this.detailBillPanle_Fill_Panel.TabIndex = 0;
            // 
            // BillForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this._SFDetailRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._SFDetailRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._SFDetailRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._SFDetailRootForm_Toolbars_Dock_Area_Bottom);
            this.Name = "BillOutGoForm";
            this.Text = "BillForm";
            this.Load += new System.EventHandler(this.BillForm_Load);
            this.Controls.SetChildIndex(this._SFDetailRootForm_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._SFDetailRootForm_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._SFDetailRootForm_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._SFDetailRootForm_Toolbars_Dock_Area_Left, 0);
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
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher_Sheet1)).EndInit();
            this.pnlDataRange_Fill_Panel.ResumeLayout(false);
            this.detailBillPanle.ResumeLayout(false);
            this.detailBillPanle_Fill_Panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        #region Common To All Forms

        #region _工具栏按钮定义
        /// <summary>
        /// Stays null until BillForm_Load finishes creating it.
        /// </summary>
        private BasicUIC.BillOutGoManaUIC outGoManaUIC;
        public BasicUIC.BillOutGoManaUIC OutGoManaUIC
        {
            get { return outGoManaUIC; }
            set { outGoManaUIC = value; }
        }
        #endregion
        #endregion

        #region Construct Method

        public BillOutGoForm()
		{
			//
			// Windows Form 设计器支持所必需的
			//
			InitializeComponent();
		}

        /// <summary>
        /// 窗体初始化
        /// </summary>
        private void BillForm_Load(object sender, System.EventArgs e)
        {
            try
            {

                // If this throws, the controller below is never created and OutGoManaUIC remains
                // null.
                LoadToolBarButtons();

                OutGoManaUIC =new BasicUIC.BillOutGoManaUIC(this);
            }
            catch (Exception exp)
            {
                // Failures are shown in a dialog and swallowed, so the form still opens after a
                // failed setup.
                MessageBoxEx.ShowEx(this, exp, "初始化窗体时发生错误!", Resource.AppTitle, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Getter and Setter

        /// <summary>
        /// Valid from construction onward, because the constructor calls InitializeComponent first.
        /// </summary>
        protected override UltraToolbarsManager UtmMain
        {
            get { return utmMain; }
        }

        #endregion
    }

}
