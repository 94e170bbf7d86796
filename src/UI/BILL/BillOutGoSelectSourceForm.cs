/*
 * Runs a modal dialog that queries records for voucher definition 737 and copies the chosen data
 * into the calling BillOutGoForm. The constructor loads that definition and its main table, then
 * configures a condition grid (groupVoucherDataGrid) and a result grid (grdSourceData).
 * SelectSoruceData stores the caller's context in fields and shows the dialog. Load then fills the
 * condition grid from the caller's current main row. Query turns the conditions into a WHERE
 * clause and fills the result grid, and OK is refused until the SFACCOUNT condition has a value.
 * After OK, the condition values go back to the caller's main row and every checked result row
 * becomes a new detail row there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

using LANDANEX.SF.BLL;
using LANDANEX.SF.Model;
using LANDANEX.SF.UI.BasicForm;

using LANDANEX.CA;
using LANDANEX.PT;
using LANDANEX.WF;
using LANDANEX.MA;
using LANDANEX.Framework.ApplicationContext;
using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.Framework;
using LANDANEX.VM;
using LANDANEX.VM.Model;
using LANDANEX.PT.FpSpeadControl;

namespace LANDANEX.SF.UI.BILL
{
    public partial class BillOutGoSelectSourceForm : SFRootForm
    {
        #region 字段

        private System.Collections.Generic.List<int> selectedList = null; //用于存储所选内容
        
        /// <summary>
        /// 数据网格UIC
        /// </summary>
        private FpSpreadStyle mGridUIC;
        /// <summary>
        /// Service handles start null and are created and cached by the matching properties on
        /// first access.
        /// </summary>
        private WF.IWFService wfService = null;
        private CA.ICAService caService = null;
        private DC.IDCService dcService = null;
        private VM.IVMService vmService = null;

        /// <summary>
        /// 凭证定义信息
        /// </summary>
        private VM.Model.VmVoucherDefine voucherDefineInfo = null;

        /// <summary>
        /// 凭证主表定义
        /// </summary>
        private DC.Model.Table.DicTable voucherMainTableDefine = null;

        /// <summary>
        /// 凭证数据权限过滤条件
        /// </summary>
        private string dataRight = "";

        /// <summary>
        /// The calling form, set on each SelectSoruceData call. Load, the OK copy-back and the
        /// detail-row append all read and write its grids through this reference.
        /// </summary>
        private BillOutGoForm mBusnessForm = null;

        /// <summary>
        /// Business object created in the constructor. QueryAndDisplayBTData uses it to run the
        /// generated SQL.
        /// </summary>
        private SF.BLL.ISFBaseBO mSFBaseBO = null;

        /// <summary>
        /// 凭证主表当前处理行
        /// </summary>
        private int mVoucherCurrentRowIndex = 0;

        /// <summary>
        /// When true, groupVoucherDataGrid_EditModeOn cancels every edit, so the conditions copied
        /// in from the caller cannot be changed.
        /// </summary>
        private bool mSourceQueryConditonReadonly = false;

        /// <summary>
        /// Field code of the condition that must be non-empty before Query runs or OK closes the
        /// dialog.
        /// </summary>
        private readonly string FieldName_SFACCID = "SFACCOUNT";

        /// <summary>
        /// Voucher definition whose main table is searched. It is used for the grid layout, the
        /// column configuration and the SQL generation.
        /// </summary>
        private readonly int SourceVoucherID = 737;

        /// <summary>
        /// Passed unchanged to every FpSpreadStyle call that lays out or searches the condition
        /// grid, so the layout and the field lookups use the same grouping.
        /// </summary>
        private readonly int GroupCount = 3;

        #endregion

        #region 属性

        private FpSpreadStyle GridUIC
        {
            get
            {
                return this.mGridUIC;
            }
        }

        /// <summary>
        /// 获取工作流Service服务接口
        /// </summary>
        public IWFService WFService
        {
            get
            {
                // Lazy creation, repeated in the three service properties below. The constructor
                // is the first code to touch VMService and DCService.
                if (this.wfService == null)
                {
                    this.wfService = WFServiceFactory.GetWFService();
                }

                return this.wfService;
            }
        }

        /// <summary>
        /// 获取账户服务接口
        /// </summary>
        public ICAService CAService
        {
            get
            {
                if (this.caService == null)
                {
                    caService = CAServiceFactory.GetCAService();
                }

                return this.caService;
            }
        }

        /// <summary>
        /// 获取动态配置服务接口
        /// </summary>
        public IDCService DCService
        {
            get
            {
                if (this.dcService == null)
                {
                    this.dcService = DCServiceFactory.GetDCService();
                }
                return this.dcService;
            }
        }

        /// <summary>
        /// 获取凭证服务接口
        /// </summary>
        public IVMService VMService
        {
            get
            {
                if (this.vmService == null)
                {
                    this.vmService = VMServiceFactory.GetVMService();
                }
                return this.vmService;
            }
        }

        /// <summary>
        /// 收入主表定义
        /// </summary>
        public DC.Model.Table.DicTable VoucherMainTableDefine
        {
            get { return voucherMainTableDefine; }
            set { voucherMainTableDefine = value; }
        }

        /// <summary>
        /// 收入定义信息
        /// </summary>
        public VmVoucherDefine VoucherDefineInfo
        {
            get { return voucherDefineInfo; }
            set { voucherDefineInfo = value; }
        }

        /// <summary>
        /// 收入数据权限过滤条件
        /// </summary>
        private string DataRight
        {
            get { return dataRight; }
            set { dataRight = value; }
        }

        private BillOutGoForm BusnessForm
        {
            get
            {
                return this.mBusnessForm;
            }
        }

        private SF.BLL.ISFBaseBO SFBaseBO
        {
            get
            {
                return mSFBaseBO;
            }
        }

        /// <summary>
        /// Alias placed before every column in the generated conditions and passed to DynamicSqlA,
        /// so the WHERE clause and the generated select refer to the same table alias.
        /// </summary>
        internal string TableAliaseName
        {
            get { return "t"; }
        }

        private int VoucherCurrentRowIndex
        {
            get
            {
                return this.mVoucherCurrentRowIndex;
            }
        }

        private bool SourceQueryConditonReadonly
        {
            get
            {
                return this.mSourceQueryConditonReadonly;
            }
        }


        /// <summary>
        /// 获得或设置表示所选内容的列表
        /// </summary>
        public System.Collections.Generic.List<int> SelectedList
        {
            get { return  this.selectedList ; }
            set { this.selectedList = value; }
        }

        #endregion

        #region 构造

        /// <summary>
        /// 构造函数
        /// </summary>
        public BillOutGoSelectSourceForm(int menuID)
        {
            // Order matters here: the voucher definition and table definition must be loaded
            // before the grids are built, because grid setup reads VoucherMainTableDefine.TableID.
            this.InitializeComponent();

            // The main table definition is fetched only when the voucher definition exists.
            this.voucherDefineInfo = VMService.GetSingleVoucherDefineByID(SourceVoucherID);
            if (this.voucherDefineInfo != null)
            {
                this.voucherMainTableDefine = DCService.GetSingleTable(this.voucherDefineInfo.VoucherMainTable);
            }

            this.MenuID = menuID;
            mSFBaseBO = SFBOFactory.GetSFBaseBO();
            
            // Binds the style helper to the result grid. The next call builds the query-condition
            // layout for this voucher with GroupCount groups, for the current user and menu.
            this.mGridUIC = new FpSpreadStyle(this.grdSourceData, null, null, this.VoucherMainTableDefine.TableID, SourceVoucherID, menuID);
            this.GridUIC.SetGroupVoucherDataGridForQueryDomain(SourceVoucherID, this.groupVoucherDataGrid, GroupCount, false, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, menuID );

            // Row selection is tracked through the checkbox in column 0, not through the grid's
            // selection.
            this.grdSourceData.ActiveSheet.OperationMode = OperationMode.SingleSelect;

            // Turns column 0 into the checkbox column that grdSourceData_CellClick toggles and the
            // OK copy-back reads.
            this.DealwithFirstColumn();

            this.groupVoucherDataGrid.EditModeOn += new EventHandler(this.groupVoucherDataGrid_EditModeOn);

            this.grdSourceData.CellClick += new CellClickEventHandler(this.grdSourceData_CellClick);
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// Entry point for callers. It stores the context, shows the dialog modally and returns the
        /// result through dialogResult. Only an OK result copies data back. Exceptions are
        /// annotated with dataRight and the row index, then rethrown to the caller.
        /// </summary>
        public void SelectSoruceData(BillOutGoForm busnessForm, System.Collections.Generic.List<int> selectedList, string dataRight, int voucherCurrentRowIndex, bool sourceQueryConditionReadonly, out System.Windows.Forms.DialogResult dialogResult)
        {
            try
            {
                this.SelectedList = selectedList;
                this.DataRight = dataRight;
                this.mBusnessForm = busnessForm;
                this.mVoucherCurrentRowIndex = voucherCurrentRowIndex;
                this.mSourceQueryConditonReadonly = sourceQueryConditionReadonly;
                // ShowDialog blocks until the dialog closes. Load runs during this call and reads
                // the fields assigned just above, so they must be set before it.
                dialogResult = this.ShowDialog(this.BusnessForm);

                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    #region 得到所选指标数据

                    // First phase: for each configured main-select column that exists both in the
                    // caller's main grid (grid 1) and in the condition grid, write the condition
                    // cell's Tag and text back into row VoucherCurrentRowIndex. This mirrors the
                    // copy that Load makes in the other direction.
                    List<VmVoucherMainSelect> vmVoucherMainSelect = VMService.GetVmVoucherMainSelect(VoucherDefineInfo.VoucherID);
                    string columnCode = "";

                    int columnIndex = -1;
                    int tagRow = -1;
                    int tagCol = -1;

                    for (int j = 0; j < vmVoucherMainSelect.Count; j++)
                    {
                        columnCode = this.DCService.GetSingleTableColumn(vmVoucherMainSelect[j].ColumnID).ColumnCode;
                        // Returns -1 when the caller's main grid has no column with this code, and
                        // such columns are skipped.
                        columnIndex = this.BusnessForm.FpStyleMain.GetFieldVColNo(1, columnCode);

                        if (columnIndex != -1)
                        {
                            // tagRow and tagCol come back as -1 when the condition grid has no
                            // cell for this column code.
                            GridUIC.GetFieldVColNo(this.groupVoucherDataGrid, columnCode, GroupCount, out tagRow, out tagCol);

                            if (tagRow != -1 && tagCol != -1)
                            {
                                this.BusnessForm.fpMainVoucher.ActiveSheet.Cells[this.VoucherCurrentRowIndex, columnIndex].Tag = this.groupVoucherDataGrid.ActiveSheet.Cells[tagRow, tagCol].Tag;
                                object obj = this.groupVoucherDataGrid.ActiveSheet.Cells[tagRow, tagCol].Tag;

                                // Uses an exact type comparison, so only a Tag whose runtime type
                                // is exactly ElementItem is shown through its ToString. Any other
                                // Tag, including null, copies the condition cell's text.
                                if (obj != null && obj.GetType().Equals(typeof(ElementItem)))
                                {
                                    this.BusnessForm.fpMainVoucher.ActiveSheet.Cells[this.VoucherCurrentRowIndex, columnIndex].Text =
                                    ((ElementItem)obj).ToString(); 
                                }
                                else
                                {                                    
                                    this.BusnessForm.fpMainVoucher.ActiveSheet.Cells[this.VoucherCurrentRowIndex, columnIndex].Text =
                                    this.groupVoucherDataGrid.ActiveSheet.Cells[tagRow, tagCol].Text;
                                }                                
                            }
                        }
                    }

                    #region 将当前收入保存至附加信息

                    ColumnInfo columnInfo = null;

                    int currentXRRowIndex = -1;

                    // Second phase: each result row whose column 0 value converts to true is
                    // appended to the caller's detail grid.
                    for (int i = 0; i < this.grdSourceData.ActiveSheet.RowCount; i++)
                    {
                        // Convert.ToBoolean returns false for null, so a row whose checkbox was
                        // never set counts as unselected.
                        if (Convert.ToBoolean(this.grdSourceData.ActiveSheet.Cells[i, 0].Value))
                        {
                            string ccid = GridUIC.GetCCID(grdSourceData, i, 1);
                            BusnessForm.OutGoManaUIC.AddDetailRow();
                            // The new row is taken as the second-to-last row of the detail sheet.
                            // For example, if the sheet has 5 rows after AddDetailRow, index 3 is
                            // filled.
                            currentXRRowIndex = this.BusnessForm.fpDetailVoucher.ActiveSheet.RowCount - 2;
                            for (int j = 0; j < this.grdSourceData.ActiveSheet.ColumnCount; j++)
                            {
                                // Only result columns whose header Tag holds a ColumnInfo are
                                // mapped. They are matched by column code into the caller's detail
                                // grid (grid 2), and codes it lacks (-1) are skipped.
                                if (this.grdSourceData.ActiveSheet.ColumnHeader.Cells[0, j].Tag != null)
                                {
                                    columnInfo = (ColumnInfo)this.grdSourceData.ActiveSheet.ColumnHeader.Cells[0, j].Tag;
                                    columnCode = columnInfo.DicColumn.ColumnCode;

                                    columnIndex = this.BusnessForm.FpStyleMain.GetFieldVColNo(2, columnCode);

                                    if (columnIndex != -1)
                                    {
                                        // Both Text and Tag are copied, so element columns keep
                                        // their selected item along with the displayed code.
                                        this.BusnessForm.fpDetailVoucher.ActiveSheet.Cells[currentXRRowIndex, columnIndex].Text = this.grdSourceData.ActiveSheet.Cells[i, j].Text;
                                        this.BusnessForm.fpDetailVoucher.ActiveSheet.Cells[currentXRRowIndex, columnIndex].Tag = this.grdSourceData.ActiveSheet.Cells[i, j].Tag;
                                    }
                                }
                            }

                            int amtColumnIndex = this.BusnessForm.FpStyleMain.GetFieldVColNo(2, "AMT");
                            int curbalColumnIndex = this.BusnessForm.FpStyleMain.GetFieldVColNo(2, "CURBAL");

                            // Vertically centers the new detail row and moves the active cell to
                            // its first column.
                            this.BusnessForm.fpDetailVoucher.ActiveSheet.Rows[currentXRRowIndex].VerticalAlignment = CellVerticalAlignment.Center;
                            this.BusnessForm.fpDetailVoucher.ActiveSheet.SetActiveCell(currentXRRowIndex, 0);
                        }
                    }

                    #endregion

                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Adds the call's context to the exception before rethrowing it to the caller.
                this.AddExceptionData(this, ex, "dataRight", dataRight);
                this.AddExceptionData(this, ex, "voucherCurrentRowIndex", voucherCurrentRowIndex);
                throw ex;
            }
        }

        #endregion

        #region 事件处理

        /// <summary>
        /// Pre-fills the condition grid from the caller's current main row, using the same column
        /// mapping as the OK copy-back, so the query starts from the voucher's existing values.
        /// Errors are shown to the user instead of propagating.
        /// </summary>
        private void BillOutGoSelectSourceForm_Load(object sender, EventArgs e)
        {
            try
            {
                #region 根据第二个表单所选内容

                List<VmVoucherMainSelect> vmVoucherMainSelect = VMService.GetVmVoucherMainSelect(VoucherDefineInfo.VoucherID);
                string columnCode = "";

                int columnIndex = -1;
                int tagRow = -1;
                int tagCol = -1;

                for (int j = 0; j < vmVoucherMainSelect.Count; j++)
                {
                    columnCode = this.DCService.GetSingleTableColumn(vmVoucherMainSelect[j].ColumnID).ColumnCode;
                    columnIndex = this.BusnessForm.FpStyleMain.GetFieldVColNo(1, columnCode);

                    if (columnIndex != -1)
                    {
                        GridUIC.GetFieldVColNo(this.groupVoucherDataGrid, columnCode, GroupCount, out tagRow, out tagCol);

                        if (tagRow != -1 && tagCol != -1)
                        {
                            this.groupVoucherDataGrid.ActiveSheet.Cells[tagRow, tagCol].Text = this.BusnessForm.fpMainVoucher.ActiveSheet.Cells[this.VoucherCurrentRowIndex, columnIndex].Text;
                            this.groupVoucherDataGrid.ActiveSheet.Cells[tagRow, tagCol].Tag = this.BusnessForm.fpMainVoucher.ActiveSheet.Cells[this.VoucherCurrentRowIndex, columnIndex].Tag;
                        }
                    }
                }

                int fireTagRow = -1;
                int fireTagCol = -1;
                GridUIC.GetFieldVColNo(this.groupVoucherDataGrid, FieldName_SFACCID, GroupCount, out fireTagRow, out fireTagCol);
                #endregion
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg("加载窗口出现错误！错误信息：" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs whenever a condition cell enters edit mode. Any edit clears the result grid,
        /// because the rows shown no longer match the conditions. InputStyle 2 columns are edited
        /// through a picker dialog instead of in place.
        /// </summary>
        private void groupVoucherDataGrid_EditModeOn(object sender, EventArgs e)
        {
            try
            {
                if (this.SourceQueryConditonReadonly)
                {
                    this.groupVoucherDataGrid.CancelCellEditing();
                    return;
                }

                this.GridUIC.ClearActiveSheetRow(this.grdSourceData);

                // The condition grid pairs cells: the cell to the left of a value cell holds the
                // ColumnInfo Tag that describes it. GetQueryDomainCondition reads the same
                // pairing.
                object tag = this.groupVoucherDataGrid.ActiveSheet.Cells[this.groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index, this.groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index - 1].Tag;
                if (tag == null)
                {
                    return;
                }

                ColumnInfo columnInfo = (ColumnInfo)tag;
                if (columnInfo.VmMainShow.InputStyle == 2)
                {
                    int rowIndex = this.groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index;
                    int columnIndex = this.groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index;

                    string text = "";
                    object value = null;

                    #region 从字典维护界面中选择枚举项

                    // SelElementItemByForm writes the chosen item into the cell. On OK the text
                    // and Tag are read back. On cancel both are cleared, so cancelling the picker
                    // empties the condition.
                    if (GridUIC.SelElementItemByForm(this.groupVoucherDataGrid, rowIndex, columnIndex, columnInfo) == System.Windows.Forms.DialogResult.OK)
                    {
                        text = this.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, columnIndex].Text;
                        value = this.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, columnIndex].Tag;
                        this.groupVoucherDataGrid.ActiveSheet.Columns[columnIndex].ResetWidth();
                    }
                    else
                    {
                        text = "";
                        value = null;
                    }

                    // Writes the text and Tag into the active cell, then sizes its column to the
                    // preferred width.
                    SetCellText setCellText = (string t, object v) =>
                    {
                        this.groupVoucherDataGrid.ActiveSheet.ActiveCell.Text = t;
                        this.groupVoucherDataGrid.ActiveSheet.ActiveCell.Tag = v;
                        float currentWidth = this.groupVoucherDataGrid.ActiveSheet.ActiveColumn.GetPreferredWidth();
                        this.groupVoucherDataGrid.ActiveSheet.ActiveColumn.Width = currentWidth;
                    };
                    // Editing is cancelled first and the write is posted with BeginInvoke, so it
                    // runs after this handler and the cancelled edit have completed.
                    this.groupVoucherDataGrid.CancelCellEditing();
                    this.BeginInvoke(setCellText, new object[] { text, value });

                    #endregion
                }

                this.GridUIC.ClearActiveSheetRow(this.grdSourceData);
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg("设置查询条件时出现错误！错误信息：" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 按钮单击处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Dispatches on the ButtonTool keys created in InitializeComponent.
            switch (e.Tool.Key)
            {
                case "Query":

                    this.QuerySourceVoucher();

                    break;
                case "OK":

                    // OK requires the SFACCOUNT condition cell to have text. If it is empty, the
                    // cell is focused, a message is shown and the dialog stays open.
                    int fireTagRow = -1;
                    int fireTagCol = -1;
                    GridUIC.GetFieldVColNo(this.groupVoucherDataGrid, FieldName_SFACCID, GroupCount, out fireTagRow, out fireTagCol);
                    if (this.groupVoucherDataGrid.ActiveSheet.Cells[fireTagRow, fireTagCol].Text.Length == 0L)
                    {
                        this.groupVoucherDataGrid.Select();
                        this.groupVoucherDataGrid.ActiveSheet.SetActiveCell(fireTagRow, fireTagCol);
                        this.ShowInformationMsg("返回前必须在查询条件中指定财政专户。");
                        return;
                    }

                    // Setting DialogResult before Close makes ShowDialog in SelectSoruceData
                    // return OK, which triggers the copy-back.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                    break;
                case "Cancel":
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Close();
                    break;
                case "SelectAll":
                    this.SelectOrClearAll(true);
                    break;
                case "UnSelectAll":
                    this.SelectOrClearAll(false);
                    break;
                case "ExportToExcel":

                    #region 导出

                    // Saves the result grid as .xls with its custom column headers, honoring any
                    // active filter. Cancelling the save dialog returns without asking anything
                    // further.
                    System.Windows.Forms.SaveFileDialog saveFile = new System.Windows.Forms.SaveFileDialog();
                    saveFile.DefaultExt = "xls";
                    saveFile.Filter = "Excel 文件|*.xls";
                    saveFile.Title = "导出为";
                    if (saveFile.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && saveFile.FileName.Length > 0)
                    {
                        this.grdSourceData.SaveExcel(saveFile.FileName, FarPoint.Excel.ExcelSaveFlags.SaveCustomColumnHeaders | FarPoint.Excel.ExcelSaveFlags.SaveAsFiltered);
                    }
                    else
                    {
                        return;
                    }

                    if (this.ShowQuestionMsg("导出操作已成功完成。是否打开导出目录？", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Opens Explorer with the exported file selected.
                        System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                        psi.FileName = "explorer.exe";
                        psi.Arguments = string.Format("/select, {0}", saveFile.FileName);
                        psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                        System.Diagnostics.Process.Start(psi);
                    }

                    #endregion

                    break;
            }
        }

        /// <summary>
        /// Toggles the checkbox when a column 0 cell is clicked. A null value becomes true, a bool
        /// is negated, and any other value becomes false. The toggle applies only when column 0 is
        /// a checkbox column and the sheet has rows.
        /// </summary>
        private void grdSourceData_CellClick(object sender, CellClickEventArgs e)
        {
            if (e.Column == 0)
            {
                if (this.grdSourceData.ActiveSheet.Columns[0].CellType is CheckBoxCellType)
                {
                    if (this.grdSourceData.ActiveSheet.RowCount > 0)
                    {
                        if (this.grdSourceData.ActiveSheet.Cells[e.Row, 0].Value == null)
                        {
                            this.grdSourceData.ActiveSheet.Cells[e.Row, 0].Value = true;
                        }
                        else if ((this.grdSourceData.ActiveSheet.Cells[e.Row, 0].Value is bool))
                        {
                            this.grdSourceData.ActiveSheet.Cells[e.Row, 0].Value = !((bool)this.grdSourceData.ActiveSheet.Cells[e.Row, 0].Value);
                        }
                        else
                        {
                            this.grdSourceData.ActiveSheet.Cells[e.Row, 0].Value = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 查询查询指标
        /// </summary>
        protected void QuerySourceVoucher()
        {
            // Applies the same SFACCOUNT guard as OK, then builds and runs the query. Errors are
            // shown in a message instead of thrown.
            try
            {
                int fireTagRow = -1;
                int fireTagCol = -1;
                GridUIC.GetFieldVColNo(this.groupVoucherDataGrid, FieldName_SFACCID, GroupCount, out fireTagRow, out fireTagCol);
                if (this.groupVoucherDataGrid.ActiveSheet.Cells[fireTagRow, fireTagCol].Text.Length == 0L)
                {
                    this.groupVoucherDataGrid.Select();
                    this.groupVoucherDataGrid.ActiveSheet.SetActiveCell(fireTagRow, fireTagCol);                    
                    this.ShowInformationMsg("请指定财政专户查询条件。");
                    return;
                }                
                
                string queryString = this.GenerateQueryString();
                this.QueryAndDisplayBTData(queryString);
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg("查询数据时出现错误。", ex);
            }
        }

        /// <summary>
        /// 产生查询字符串
        /// </summary>
        /// <returns>拼接的SQL字符串</returns>
        private string GenerateQueryString()
        {
            // Combines up to four conditions in a fixed order: the data-right filter, the
            // condition-grid filter, a curbal>0 filter when chkHaveAmt is checked, and a fixed
            // PHRASECODE filter. For example, DataRight "a=1", domain "t.X like 'ab%'" and the box
            // checked give " Where  (a=1) and (t.X like 'ab%') And (t.curbal>0)  and
            // (t.PHRASECODE='60' )".
            try
            {
                StringBuilder builder = new StringBuilder();

                if (!String.IsNullOrEmpty(this.DataRight))
                {
                    builder.Append(" (").Append(this.DataRight).Append(")");
                }

                string conditionDomain = this.GetQueryDomainCondition();
                if (!String.IsNullOrEmpty(conditionDomain))
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(" and (").Append(conditionDomain).Append(")");
                    }
                    else
                    {
                        builder.Append(" (").Append(conditionDomain).Append(")");
                    }
                }

                if (this.chkHaveAmt.Checked)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(" And (").Append(this.TableAliaseName).Append(".curbal>0)");
                    }
                    else
                    {
                        builder.Append(" (").Append(this.TableAliaseName).Append(".curbal>0)");
                    }
                }

                // This clause is always appended, so the builder is never empty at the check below
                // and " Where " is always prepended.
                builder.AppendFormat("  and ({0}.PHRASECODE='60' )", this.TableAliaseName);

                //Where和and的处理

                if (builder.Length > 0)
                {
                    builder.Insert(0, " Where ");
                }

                // DynamicSqlA receives the WHERE text and the alias and returns the complete SQL
                // for the voucher's main table.
                return this.GridUIC.DynamicSqlA(VoucherMainTableDefine, SourceVoucherID, this.TableAliaseName, builder.ToString()); 
             
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询并展示凭证数据
        /// </summary>
        /// <param name="queryString">查询语句</param>
        private void QueryAndDisplayBTData(string queryString)
        {
            // Runs the SQL, keeps the DataTable in grdSourceData.Tag, maps each grid column to
            // DataTable columns and then fills the rows. Exceptions are annotated with the query
            // text and rethrown to QuerySourceVoucher.
            try
            {
                DataTable dataTable = SFBaseBO.FindDataBySQL(queryString);
                this.grdSourceData.Tag = dataTable;
                // For each grid column, [col,0] is the DataTable index used for the cell text and
                // [col,1] the index used for its Tag, with -1 meaning none. Column 0 is the
                // checkbox and is never mapped.
                int[,] indexs = new int[this.grdSourceData.ActiveSheet.ColumnCount, 2];//2是控制如果元素，则它的ccid的index
                ColumnInfo columnInfo = null;

                for (int i = 1; i < this.grdSourceData.ActiveSheet.ColumnCount; i++)
                {
                    columnInfo = (ColumnInfo)this.grdSourceData.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                    if (columnInfo != null)
                    {
                        if (String.IsNullOrEmpty(columnInfo.DicColumn.SourceElement))
                        {
                            indexs[i, 0] = dataTable.Columns.IndexOf(columnInfo.DicColumn.ColumnCode);
                            indexs[i, 1] = -1;
                        }
                        else
                        {
                            // Element-backed columns whose CodeFormat is not "####" read text from
                            // CODE_1 and the Tag from CODE_2. For example, column DEPT uses DEPT_1
                            // and DEPT_2. DataColumnCollection.IndexOf returns -1 for a missing
                            // name, which leaves that cell unwritten.
                            if (columnInfo.DicColumn.CodeFormat != "####")
                            {
                                indexs[i, 0] = dataTable.Columns.IndexOf(columnInfo.DicColumn.ColumnCode + "_1");
                                indexs[i, 1] = dataTable.Columns.IndexOf(columnInfo.DicColumn.ColumnCode + "_2");
                            }
                            else
                            {
                                indexs[i, 0] = dataTable.Columns.IndexOf(columnInfo.DicColumn.ColumnCode);
                                indexs[i, 1] = -1;
                            }
                        }
                    }
                    else
                    {
                        indexs[i, 0] = -1;
                        indexs[i, 1] = -1;
                    }
                }

                // Clears old rows, then resizes the sheet to exactly the number of result rows.
                this.GridUIC.ClearActiveSheetRow(this.grdSourceData);
                this.grdSourceData.ActiveSheet.RowCount = dataTable.Rows.Count;
                string value = "";
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    for (int j = 1; j < this.grdSourceData.ActiveSheet.ColumnCount; j++)
                    {
                        if (indexs[j, 0] != -1)
                        {
                            value = dataTable.Rows[i][indexs[j, 0]].ToString();
                            // A value of "[]" leaves the cell text unwritten. A DBNull value
                            // converts to an empty string and is written.
                            if (value != "[]")
                            {
                                this.grdSourceData.ActiveSheet.Cells[i, j].Text = value;
                            }
                        }
                        if (indexs[j, 1] != -1)
                        {
                            this.grdSourceData.ActiveSheet.Cells[i, j].Tag = dataTable.Rows[i][indexs[j, 1]];
                        }
                    }
                    // Every freshly loaded row starts unchecked.
                    this.grdSourceData.ActiveSheet.Cells[i, 0].Value = false;
                }                
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "queryString", queryString);
                throw ex;
            }
        }

        /// <summary>
        /// 选择或清空所有记录
        /// </summary>
        private void SelectOrClearAll(bool select)
        {
            // Sets the checkbox of every loaded row to the given value.
            for (int i = 0; i < this.grdSourceData.ActiveSheet.RowCount; i++)
            {
                this.grdSourceData.ActiveSheet.Cells[i, 0].Value = select;
            }
        }

        /// <summary>
        /// 获取查询域条件
        /// </summary>
        /// <returns>查询域条件</returns>
        private string GetQueryDomainCondition()
        {
            // Walks the condition grid in column pairs. Column j holds the ColumnInfo Tag and
            // column j+1 holds the input. Each non-empty input adds a "t.CODE ..." clause ending
            // in " And ", and the last 5 characters are removed at the end. An empty grid yields
            // "", which the caller skips.
            StringBuilder builder = new StringBuilder();      

            ColumnInfo columnInfo = null;  
            String mainFix = this.TableAliaseName + ".";
            string inputText = "";

            #region 拼接查询条件
            for (int i = 0; i < this.groupVoucherDataGrid.ActiveSheet.RowCount; i++)
            {
                for (int j = 0; j < this.groupVoucherDataGrid.ActiveSheet.ColumnCount; j += 2)
                {
                    //设置操作条件 单元格的边框写条件
                    if (this.groupVoucherDataGrid.ActiveSheet.Cells[i, j].Tag != null) //数据表格第一列
                    {
                        columnInfo = (ColumnInfo)this.groupVoucherDataGrid.ActiveSheet.Cells[i, j].Tag;
                        {
                            // Plain numeric (N or L) columns use equality with the parsed decimal,
                            // written in invariant culture so "12.50" stays "12.50" in the SQL.
                            // Input that is empty or does not parse adds no clause.
                            if (columnInfo.DicColumn.DataType.Equals("N") || columnInfo.DicColumn.DataType.Equals("L"))
                            {
                                if (String.IsNullOrEmpty(columnInfo.DicColumn.SourceElement))
                                {
                                    inputText = this.groupVoucherDataGrid.ActiveSheet.Cells[i, j + 1].Text;
                                    decimal number;
                                    if (!String.IsNullOrEmpty(inputText) && decimal.TryParse(inputText, out number))
                                    {
                                        builder.Append(mainFix).Append(columnInfo.DicColumn.ColumnCode).Append("=").Append(number.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append(" And ");
                                    }
                                }
                                else
                                {
                                    // Element-backed numeric columns match on the ElementItemID
                                    // held in the input cell's Tag, and add no clause when there
                                    // is no Tag.
                                    if (this.groupVoucherDataGrid.ActiveSheet.Cells[i, j + 1].Tag != null)
                                    {
                                        ElementItem element = (ElementItem)this.groupVoucherDataGrid.ActiveSheet.Cells[i, j + 1].Tag;

                                        builder.Append(mainFix).Append(columnInfo.DicColumn.ColumnCode).Append("=").Append(element.ElementItemID).Append(" And ");
                                    }
                                }
                            }
                            else
                            {
                                if (!columnInfo.DicColumn.CodeFormat.Equals("####")) //不是维表动态代码
                                {
                                    inputText = this.groupVoucherDataGrid.ActiveSheet.Cells[i, j + 1].Text;


                                    if (!String.IsNullOrEmpty(inputText))
                                    {
                                        // Text columns use a prefix LIKE with single quotes
                                        // doubled. For example, input O'B gives "t.NAME like
                                        // 'O''B%' And ".
                                        builder.Append(mainFix).Append(columnInfo.DicColumn.ColumnCode).Append(" like '").Append(inputText.Replace("'", "''")).Append("%' And ");
                                    }
                                }
                                else
                                {//是维表动态代码
                                    if (this.groupVoucherDataGrid.ActiveSheet.Cells[i, j + 1].Tag != null)
                                    {
                                        ElementItem element = (ElementItem)this.groupVoucherDataGrid.ActiveSheet.Cells[i, j + 1].Tag;

                                        builder.Append(mainFix).Append(columnInfo.DicColumn.ColumnCode).Append("=").Append(element.ElementItemID).Append(" And ");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (builder.Length > 0)
            {
                // Removes the final " And " (5 characters). For example, "t.A=1 And t.B like 'x%'
                // And " becomes "t.A=1 And t.B like 'x%'".
                builder.Remove(builder.Length - 5, 5);
            }
            return builder.ToString();
            #endregion
        }

        /// <summary>
        /// 处理第一列
        /// </summary>
        private void DealwithFirstColumn()
        {
            try
            {
                // Makes column 0 a visible, 40-wide checkbox column, which
                // grdSourceData_CellClick, SelectOrClearAll and the OK copy-back all read.
                this.GridUIC.SetCheckCellType(grdSourceData, 0);
                this.grdSourceData.ActiveSheet.Columns[0].Visible = true;
                this.grdSourceData.ActiveSheet.Columns[0].Width = 40; 
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 系统生成

        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components such as the image list and the toolbar manager.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInvoke takes a Delegate, so the lambda in groupVoucherDataGrid_EditModeOn needs a
        /// concrete delegate type to convert to.
        /// </summary>
        protected delegate void SetCellText(string text, object tag);

        public System.Windows.Forms.ImageList imageList;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Bottom;
        public System.Windows.Forms.Splitter splTop;
        /// <summary>
        /// Query-condition grid, laid out in the constructor by
        /// SetGroupVoucherDataGridForQueryDomain, with label and value cells in column pairs.
        /// </summary>
        public FarPoint.Win.Spread.FpSpread groupVoucherDataGrid;
        public FarPoint.Win.Spread.SheetView groupVoucherDataGrid_Sheet;
        internal FarPoint.Win.Spread.SheetView grdSourceData_Sheet1;
        /// <summary>
        /// Result grid filled by QueryAndDisplayBTData. Column 0 is the selection checkbox.
        /// </summary>
        internal FarPoint.Win.Spread.FpSpread grdSourceData;
        /// <summary>
        /// Checked by default, so the curbal&gt;0 filter is on unless the user clears it.
        /// </summary>
        private System.Windows.Forms.CheckBox chkHaveAmt;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer-generated layout. It creates six toolbar buttons whose keys
        /// ultraToolbarsManager_ToolClick switches on, a condition grid with 2 columns and 3 rows
        /// that the constructor later reconfigures, the result grid and the checkbox. It also wires
        /// the Load and ToolClick handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillOutGoSelectSourceForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnSelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnSelectAll");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._BaseForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.splTop = new System.Windows.Forms.Splitter();
            this.groupVoucherDataGrid = new FarPoint.Win.Spread.FpSpread();
            this.groupVoucherDataGrid_Sheet = new FarPoint.Win.Spread.SheetView();
            this.grdSourceData = new FarPoint.Win.Spread.FpSpread();
            this.grdSourceData_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.chkHaveAmt = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceData_Sheet1)).BeginInit();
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
            ultraToolbar3.DockedColumn = 0;
            ultraToolbar3.DockedRow = 0;
            ultraToolbar3.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Top;
            ultraToolbar3.Text = "UltraToolbar";
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            buttonTool6.InstanceProps.IsFirstInGroup = true;
            ultraToolbar3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6});
            this.ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar3});
            appearance4.Image = 2;
            buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool7.SharedProps.Caption = "查询";
            buttonTool7.SharedProps.CustomizerCaption = "查询";
            buttonTool7.SharedProps.CustomizerDescription = "查询";
            buttonTool7.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool7.SharedProps.ToolTipText = "查询";
            appearance5.Image = 1;
            buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance5;
            buttonTool8.SharedProps.Caption = "确定";
            buttonTool8.SharedProps.CustomizerCaption = "确定";
            buttonTool8.SharedProps.CustomizerDescription = "确定";
            buttonTool8.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool8.SharedProps.ToolTipText = "选择指标并返回";
            appearance6.Image = 0;
            buttonTool9.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool9.SharedProps.Caption = "取消";
            buttonTool9.SharedProps.CustomizerCaption = "取消";
            buttonTool9.SharedProps.CustomizerDescription = "取消操作";
            buttonTool9.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool9.SharedProps.ToolTipText = "返回";
            appearance1.Image = 3;
            buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool10.SharedProps.Caption = "全选";
            buttonTool10.SharedProps.CustomizerCaption = "全选";
            buttonTool10.SharedProps.CustomizerDescription = "全部选择";
            buttonTool10.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool10.SharedProps.ToolTipText = "选择全部指标";
            appearance2.Image = 4;
            buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool11.SharedProps.Caption = "全清";
            buttonTool11.SharedProps.CustomizerCaption = "全清";
            buttonTool11.SharedProps.CustomizerDescription = "全部清除";
            buttonTool11.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool11.SharedProps.ToolTipText = "取消选择全部指标";
            appearance3.Image = 5;
            buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool12.SharedProps.Caption = "另存";
            buttonTool12.SharedProps.CustomizerCaption = "另存";
            buttonTool12.SharedProps.CustomizerDescription = "导出指标信息";
            buttonTool12.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12});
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
            // splTop
            // 
            this.splTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.splTop.Location = new System.Drawing.Point(0, 98);
            this.splTop.Name = "splTop";
            this.splTop.Size = new System.Drawing.Size(806, 3);
            this.splTop.TabIndex = 33;
            this.splTop.TabStop = false;
            // 
            // groupVoucherDataGrid
            // 
            this.groupVoucherDataGrid.AccessibleDescription = "grdMainVoucher, Sheet1, Row 0, Column 0, ";
            this.groupVoucherDataGrid.BackColor = System.Drawing.SystemColors.Control;
            this.groupVoucherDataGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupVoucherDataGrid.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.Never;
            this.groupVoucherDataGrid.Location = new System.Drawing.Point(0, 67);
            this.groupVoucherDataGrid.Name = "groupVoucherDataGrid";
            this.groupVoucherDataGrid.RowSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Never;
            this.groupVoucherDataGrid.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.groupVoucherDataGrid_Sheet});
            this.groupVoucherDataGrid.Size = new System.Drawing.Size(806, 31);
            this.groupVoucherDataGrid.TabIndex = 1;
            this.groupVoucherDataGrid.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.Never;
            // 
            // groupVoucherDataGrid_Sheet
            // 
            this.groupVoucherDataGrid_Sheet.Reset();
            this.groupVoucherDataGrid_Sheet.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.groupVoucherDataGrid_Sheet.ColumnCount = 2;
            this.groupVoucherDataGrid_Sheet.RowCount = 3;
            this.groupVoucherDataGrid_Sheet.Columns.Get(0).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(1).Width = 120F;
            this.groupVoucherDataGrid_Sheet.RowHeader.Columns.Default.Resizable = false;
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // grdSourceData
            // 
            this.grdSourceData.AccessibleDescription = "grdBTList, Sheet1, Row 0, Column 0, ";
            this.grdSourceData.BackColor = System.Drawing.SystemColors.Control;
            this.grdSourceData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSourceData.Location = new System.Drawing.Point(0, 101);
            this.grdSourceData.Name = "grdSourceData";
            this.grdSourceData.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdSourceData_Sheet1});
            this.grdSourceData.Size = new System.Drawing.Size(806, 488);
            this.grdSourceData.TabIndex = 34;
            // 
            // grdSourceData_Sheet1
            // 
            this.grdSourceData_Sheet1.Reset();
            this.grdSourceData_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.grdSourceData_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.grdSourceData_Sheet1.ColumnCount = 5;
            this.grdSourceData_Sheet1.RowCount = 5;
            this.grdSourceData_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.grdSourceData_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.grdSourceData_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // chkHaveAmt
            // 
            this.chkHaveAmt.Checked = true;
            this.chkHaveAmt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHaveAmt.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkHaveAmt.Location = new System.Drawing.Point(0, 43);
            this.chkHaveAmt.Name = "chkHaveAmt";
            this.chkHaveAmt.Size = new System.Drawing.Size(806, 24);
            this.chkHaveAmt.TabIndex = 39;
            this.chkHaveAmt.Text = "有可用金额";
            this.chkHaveAmt.UseVisualStyleBackColor = true;
            // 
            // BillOutGoSelectSourceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(806, 589);
            this.Controls.Add(this.grdSourceData);
            this.Controls.Add(this.splTop);
            this.Controls.Add(this.groupVoucherDataGrid);
            this.Controls.Add(this.chkHaveAmt);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._BaseForm_Toolbars_Dock_Area_Bottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BillOutGoSelectSourceForm";
            this.Text = "选择收入数据";
            this.Load += new System.EventHandler(this.BillOutGoSelectSourceForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceData_Sheet1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
