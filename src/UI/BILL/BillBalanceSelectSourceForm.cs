/*
 * Runs a modal dialog for picking source rows for a balance bill. SelectSoruceData takes the
 * calling form, a data-right filter and the caller's main-voucher row being filled, then shows the
 * dialog. On load, that row's values fill a condition grid of label/value cell pairs. Query builds
 * SQL from the conditions, the data-right filter, the available-amount checkbox and a fixed
 * PHRASECODE filter, then fills a result grid whose column 0 is a checkbox. Query and OK both
 * require the SFACCOUNT condition. After OK, the conditions go back to the caller's row and each
 * checked result row becomes a caller detail row with AMT copied from CURBAL.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LANDANEX.DC;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.VM;
using LANDANEX.VM.Model;
using Infragistics.Win.UltraWinToolbars;
using FarPoint.Win.Spread;
using System.Text;
using FarPoint.Win.Spread.CellType;
using System.Data;
using LANDANEX.SF.BLL;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.WF;
using LANDANEX.CA;
using System.ComponentModel;

namespace LANDANEX.SF.UI.BILL
{
    public partial class BillBalanceSelectSourceForm : SFRootForm
    {
        //凭证选择来源主表id
        private readonly int SourceVoucherID = 737;
        /// <summary>
        /// Passed to every condition-grid call on FpSpreadStyle, both when the grid is built and in
        /// each GetFieldVColNo lookup. A field is therefore found with the same layout it was
        /// placed with.
        /// </summary>
        private readonly int GroupCount = 3;

        #region 内部变量
        /// <summary>
        /// 选数据-当前已选ID清单
        /// </summary>
        private List<int> selectedList = null;
        /// <summary>
        /// 界面控制器对象
        /// </summary>
        private FpSpreadStyle mGridUIC;
        /// <summary>
        /// 工作流服务接口
        /// </summary>
        private WF.IWFService wfService;
        /// <summary>
        /// 核算数据服务接口
        /// </summary>
        private CA.ICAService caService;

        /// <summary>
        /// DCService服务
        /// </summary>
        private DC.IDCService dcService;

        /// <summary>
        /// VMService服务
        /// </summary>
        private VM.IVMService vmService;
        /// <summary>
        /// 凭证定义
        /// </summary>
        private VmVoucherDefine voucherDefineInfo = null;
        /// <summary>
        /// 关联的主表定义
        /// </summary>
        private DC.Model.Table.DicTable voucherMainTableDefine = null;
        /// <summary>
        /// 当前数据权限过滤器
        /// </summary>
        private string dataRight;
        /// <summary>
        /// 调用源窗口
        /// </summary>
        private BillBalanceForm mBusnessForm;

        /// <summary>
        /// 单据通用操作类接口
        /// </summary>
        private ISFBaseBO mSFBaseBO;

        /// <summary>
        /// 表示正在取值的窗口对应行
        /// </summary>
        private int mVoucherCurrentRowIndex;

        /// <summary>
        /// Column code of the condition that must be non-empty before Query runs or OK closes the
        /// dialog; both look it up in the condition grid by this code.
        /// </summary>
        private readonly string FieldName_SFACCID = "SFACCOUNT";

        /// <summary>
        /// 数据来源查询条件是否只读
        /// </summary>
        private bool mSourceQueryConditonReadonly;

        /// <summary>
        /// Designer container; InitializeComponent registers the image list and toolbar manager
        /// with it, and Dispose releases it.
        /// </summary>
        private IContainer components = null;

        public ImageList imageList;

        private UltraToolbarsManager ultraToolbarsManager;

        private UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Left;

        private UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Right;

        private UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Top;

        private UltraToolbarsDockArea _BaseForm_Toolbars_Dock_Area_Bottom;

        public Splitter splTop;

        /// <summary>
        /// Condition grid: even columns hold a label cell whose Tag is the ColumnInfo, and the next
        /// odd column holds the value the user entered or picked.
        /// </summary>
        public FpSpread groupVoucherDataGrid;

        public SheetView groupVoucherDataGrid_Sheet;

        internal SheetView grdSourceData_Sheet1;

        /// <summary>
        /// Result grid filled by QueryAndDisplayBTData; column 0 is the selection checkbox and
        /// columns from 1 on map to query columns through their header Tag.
        /// </summary>
        internal FpSpread grdSourceData;

        /// <summary>
        /// 界面控制器
        /// </summary>
        private FpSpreadStyle GridUIC
        {
            get
            {
                return mGridUIC;
            }
        }
        /// <summary>
        /// 工作流服务接口
        /// </summary>
        public WF.IWFService WFService
        {
            // Created through the factory on first access and reused afterwards; the three service
            // properties below follow the same pattern.
            get
            {
                if (wfService == null)
                {
                    wfService = WFServiceFactory.GetWFService();
                }
                return wfService;
            }
        }
        /// <summary>
        /// 核算数据服务接口
        /// </summary>
        public CA.ICAService CAService
        {
            get
            {
                if (caService == null)
                {
                    caService = CAServiceFactory.GetCAService();
                }
                return caService;
            }
        }

        /// <summary>
        /// DCService服务
        /// </summary>
        public DC.IDCService DCService
        {
            get
            {
                if (dcService == null)
                {
                    dcService = DCServiceFactory.GetDCService();
                }
                return dcService;
            }
        }

        /// <summary>
        /// VMService服务
        /// </summary>
        public VM.IVMService VMService
        {
            get
            {
                if (vmService == null)
                {
                    vmService = VMServiceFactory.GetVMService();
                }
                return vmService;
            }
        }

        /// <summary>
        /// 关联的主表定义
        /// </summary>
        public DC.Model.Table.DicTable VoucherMainTableDefine
        {
            get { return voucherMainTableDefine; }
            set { voucherMainTableDefine = value; }
        }

        /// <summary>
        /// 凭证定义
        /// </summary>
        public VmVoucherDefine VoucherDefineInfo
        {
            get { return voucherDefineInfo; }
            set { voucherDefineInfo = value; }
        }

        /// <summary>
        /// 当前数据权限过滤器
        /// </summary>
        private string DataRight
        {
            get { return dataRight; }
            set { dataRight = value; }
        }

        /// <summary>
        /// 调用源窗口
        /// </summary>
        private BillBalanceForm BusnessForm
        {
            get { return mBusnessForm; }
        }
        /// <summary>
        /// 核算专业通用操作类接口
        /// </summary>
        private ISFBaseBO SFBaseBO
        {
            get { return mSFBaseBO; }
        }

        /// <summary>
        /// 用于属性生成动态Sql的主表别称
        /// </summary>
        internal string TableAliaseName
        {
            // Alias for the main table in the generated SQL; GenerateQueryString,
            // GetQueryDomainCondition and DynamicSqlA all receive it, so the where clause and the
            // select must agree on it.
            get
            {
                return "t";
            }
        }

        /// <summary>
        /// 表示正在取值的窗口对应行
        /// </summary>
        private int VoucherCurrentRowIndex
        {
            get { return mVoucherCurrentRowIndex; }
        }

        private bool SourceQueryConditonReadonly
        {
            get
            {
                return mSourceQueryConditonReadonly;
            }
        }
        #endregion 内部变量
        #region 属性声明
        /// <summary>
        /// 要返回的已选ID清单
        /// </summary>
        public List<int> SelectedList
        {
            get { return selectedList; }
            set { selectedList = value; }
        }
        #endregion 属性声明

        #region 窗体加载
        /// <summary>
        /// 带参数构造函数
        /// </summary>
        /// <param name="menuID"></param>
        public BillBalanceSelectSourceForm(int menuID)
        {
            // Must run first: the grids created here are handed to FpSpreadStyle and configured by
            // the calls below.
            this.InitializeComponent();
            // Loads the voucher definition by SourceVoucherID; its main table code then gives the
            // table definition whose TableID the grid controller needs.
            voucherDefineInfo = VMService.GetSingleVoucherDefineByID(SourceVoucherID);
            if (voucherDefineInfo != null)
            {
                voucherMainTableDefine = DCService.GetSingleTable(voucherDefineInfo.VoucherMainTable);
            }
            MenuID = menuID;
            mSFBaseBO = SFBOFactory.GetSFBaseBO();
            mGridUIC = new FpSpreadStyle(grdSourceData, null, null, VoucherMainTableDefine.TableID, SourceVoucherID, menuID);
            // Builds the query-condition layout in groupVoucherDataGrid for this voucher, the
            // current user and the menu.
            GridUIC.SetGroupVoucherDataGridForQueryDomain(SourceVoucherID, groupVoucherDataGrid, GroupCount, false,
                LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, menuID);
            // Row mode makes a click select the whole result row, while the checkbox in column 0
            // is toggled by grdSourceData_CellClick.
            grdSourceData.ActiveSheet.OperationMode = OperationMode.RowMode;
            DealwithFirstColumn();
            groupVoucherDataGrid.EditModeOn += new EventHandler(groupVoucherDataGrid_EditModeOn);
            grdSourceData.CellClick += new CellClickEventHandler(grdSourceData_CellClick);
        }
        /// <summary>
        /// 显示选数窗口的入口方法
        /// </summary>
        /// <param name="busnessForm">调用源窗口</param>
        /// <param name="selectedList">要返回的已选ID清单</param>
        /// <param name="voucherCurrentRowIndex">表示正在取值的窗口对应行</param>
        /// <param name="dialogResult">返回结果</param>
        public void SelectSoruceData(BillBalanceForm busnessForm, List<int> selectedList, string dataRight,
            int voucherCurrentRowIndex, bool sourceQueryConditionReadonly, out DialogResult dialogResult)
        {
            try
            {
                // These values must be stored before ShowDialog, because the Load handler and the
                // toolbar handlers read them while the dialog is open.
                SelectedList = selectedList;
                DataRight = dataRight;
                mBusnessForm = busnessForm;
                mVoucherCurrentRowIndex = voucherCurrentRowIndex;
                mSourceQueryConditonReadonly = sourceQueryConditionReadonly;
                dialogResult = ShowDialog(BusnessForm);
                if (dialogResult == DialogResult.OK)
                {
                    // Write-back is the reverse of the Load handler: for each select field of the
                    // voucher, the condition cell found by column code is copied into the caller's
                    // main grid at VoucherCurrentRowIndex. Fields missing from either grid (-1)
                    // are skipped.
                    List<VmVoucherMainSelect> voucherSelect = VMService.GetVmVoucherMainSelect(VoucherDefineInfo.VoucherID);
                    string selectFieldEname = "";
                    int busnessFormCol = -1;
                    int groupFormRow = -1;
                    int groupFormCol = -1;
                    for (int i = 0; i < voucherSelect.Count; i++)
                    {
                        selectFieldEname = DCService.GetSingleTableColumn(voucherSelect[i].ColumnID).ColumnCode;
                        busnessFormCol = BusnessForm.FpStyleMain.GetFieldVColNo(1, selectFieldEname); //主表列
                        if (busnessFormCol != -1)
                        {

                            GridUIC.GetFieldVColNo(groupVoucherDataGrid, selectFieldEname, GroupCount, out groupFormRow,
                                out groupFormCol);
                            if (groupFormRow != -1 && groupFormCol != -1)
                            {
                                // The Tag is copied as is. For the display text, an ElementItem
                                // tag is rendered through its ToString, and any other tag keeps
                                // the condition cell's text.
                                BusnessForm.fpMainVoucher.ActiveSheet.Cells[VoucherCurrentRowIndex, busnessFormCol].Tag =
                                    groupVoucherDataGrid.ActiveSheet.Cells[groupFormRow, groupFormCol].Tag;
                                Object tag = groupVoucherDataGrid.ActiveSheet.Cells[groupFormRow, groupFormCol].Tag;//凭证取值显示
                                if (tag != null && tag.GetType().Equals(typeof (ElementItem)))
                                {
                                    BusnessForm.fpMainVoucher.ActiveSheet.Cells[VoucherCurrentRowIndex, busnessFormCol]
                                        .Text =
                                        ((ElementItem) tag).ToString();
                                }
                                else
                                {
                                    BusnessForm.fpMainVoucher.ActiveSheet.Cells[VoucherCurrentRowIndex, busnessFormCol]
                                        .Text =
                                        groupVoucherDataGrid.ActiveSheet.Cells[groupFormRow, groupFormCol].Text;
                                }
                            }
                        }
                    }
                    #region 同步收入数据到凭证明细
                    ColumnInfo curColumnInfo = null;
                    int curDetailColNo = -1;
                    // Only rows whose column 0 value converts to true are transferred; the row
                    // order of the result grid becomes the order of the new detail rows.
                    for (int i = 0; i < grdSourceData.ActiveSheet.RowCount; i++)                    //遍历选择收入数据数据页行
                    {
                        if (Convert.ToBoolean(grdSourceData.ActiveSheet.Cells[i, 0].Value))         //只处理选定的行
                        {
                            GridUIC.GetCCID(grdSourceData, i, 1);
                            BusnessForm.OutGoManaUIC.AddDetailRow();                    //为每条数据插入一个明细行
                            // Data goes into the row one above the last after AddDetailRow. For
                            // example, if the detail sheet has 5 rows after the add, row index 3
                            // is filled.
                            curDetailColNo = BusnessForm.fpDetailVoucher.ActiveSheet.RowCount - 2;
                            // Result columns are matched to detail columns by the column code in
                            // the header Tag. Both text and Tag are copied, and columns without a
                            // ColumnInfo or a matching detail column are skipped.
                            for (int j = 0; j < grdSourceData.ActiveSheet.ColumnCount; j++)                         //遍历数据页列,把数据写到相应凭证明细表关联列
                            {
                                if (grdSourceData.ActiveSheet.ColumnHeader.Cells[0, j].Tag != null)
                                {
                                    curColumnInfo = (ColumnInfo)grdSourceData.ActiveSheet.ColumnHeader.Cells[0, j].Tag;
                                    selectFieldEname = curColumnInfo.DicColumn.ColumnCode;
                                    busnessFormCol = BusnessForm.FpStyleMain.GetFieldVColNo(2, selectFieldEname);       //明细表列
                                    if (busnessFormCol != -1)
                                    {
                                        BusnessForm.fpDetailVoucher.ActiveSheet.Cells[curDetailColNo, busnessFormCol].Text = grdSourceData.ActiveSheet.Cells[i, j].Text;
                                        BusnessForm.fpDetailVoucher.ActiveSheet.Cells[curDetailColNo, busnessFormCol].Tag = grdSourceData.ActiveSheet.Cells[i, j].Tag;
                                    }
                                }
                            }
                            //显示结转金额=装入可用余额
                            int amtIndex = BusnessForm.FpStyleMain.GetFieldVColNo(2, "AMT");
                            int curbalIndex = BusnessForm.FpStyleMain.GetFieldVColNo(2, "CURBAL");
                            BusnessForm.fpDetailVoucher.ActiveSheet.Cells[curDetailColNo, amtIndex].Text = BusnessForm.fpDetailVoucher.ActiveSheet.Cells[curDetailColNo, curbalIndex].Text;
                            BusnessForm.fpDetailVoucher.ActiveSheet.Cells[curDetailColNo, amtIndex].Tag = BusnessForm.fpDetailVoucher.ActiveSheet.Cells[curDetailColNo, curbalIndex].Tag;

                            BusnessForm.fpDetailVoucher.ActiveSheet.Rows[curDetailColNo].VerticalAlignment = CellVerticalAlignment.Center;
                            // Leaves the caller's detail grid focused on the first cell of the
                            // last row written.
                            BusnessForm.fpDetailVoucher.ActiveSheet.SetActiveCell(curDetailColNo, 0);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception err)
            {
                // The data-right filter and the target row index are attached to the exception
                // before it is rethrown to the caller.
                AddExceptionData(this, err, "dataRight", dataRight);
                AddExceptionData(this, err, "voucherCurrentRowIndex", voucherCurrentRowIndex);
                throw err;
            }
        }
        /// <summary>
        /// 窗口加载
        /// </summary>
        private void BillOutGoSelectSourceForm_Load(object sender, EventArgs e)
        {
            try
            {
                List<VmVoucherMainSelect> voucherSelect = VMService.GetVmVoucherMainSelect(VoucherDefineInfo.VoucherID);
                string selectFieldEname = "";
                int busnessFormCol = -1;

                int groupFormRow = -1;
                int groupFormCol = -1;
                for (int i = 0; i < voucherSelect.Count; i++)
                {
                    selectFieldEname = DCService.GetSingleTableColumn(voucherSelect[i].ColumnID).ColumnCode;
                    busnessFormCol = BusnessForm.FpStyleMain.GetFieldVColNo(1, selectFieldEname); //主表列
                    if (busnessFormCol != -1)
                    {
                        GridUIC.GetFieldVColNo(groupVoucherDataGrid, selectFieldEname, GroupCount, out groupFormRow,
                            out groupFormCol);
                        if (groupFormRow != -1 && groupFormCol != -1)
                        {
                            groupVoucherDataGrid.ActiveSheet.Cells[groupFormRow, groupFormCol].Text =
                                BusnessForm.fpMainVoucher.ActiveSheet.Cells[VoucherCurrentRowIndex, busnessFormCol].Text;
                            groupVoucherDataGrid.ActiveSheet.Cells[groupFormRow, groupFormCol].Tag =
                                BusnessForm.fpMainVoucher.ActiveSheet.Cells[VoucherCurrentRowIndex, busnessFormCol].Tag;
                        }
                    }
                }
                int accRow = -1;
                int accCol = -1;
                GridUIC.GetFieldVColNo(groupVoucherDataGrid, FieldName_SFACCID, GroupCount, out accRow, out accCol);
            }
            catch (Exception err)
            {
                // Errors during loading are shown to the user instead of being thrown, so the
                // dialog still opens.
                ShowErrorMsg("加载窗口出现错误！错误信息：" + err.Message, err);
            }
        }
        /// <summary>
        /// 要素选择
        /// </summary>
        private void groupVoucherDataGrid_EditModeOn(object sender, EventArgs e)
        {
            try
            {
                if (SourceQueryConditonReadonly)
                {
                    groupVoucherDataGrid.CancelCellEditing();
                    return;
                }
                GridUIC.ClearActiveSheetRow(grdSourceData);
                // The ColumnInfo for a value cell sits in the label cell one column to the left,
                // following the label/value pairing of the condition grid.
                object tg = groupVoucherDataGrid.ActiveSheet.Cells[groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index, groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index - 1].Tag;
                if (tg == null)
                {
                    return;
                }

                ColumnInfo curColumnInfo = (ColumnInfo)tg;
                // Only InputStyle 2 opens the picker; other styles keep normal in-cell editing.
                if (curColumnInfo.VmMainShow.InputStyle == 2)
                {
                    int vRow = groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index;
                    int vCol = groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index;
                    string text = "";
                    object tag = null;
                    if (GridUIC.SelElementItemByForm(groupVoucherDataGrid, vRow, vCol, curColumnInfo) == DialogResult.OK)
                    {
                        text = groupVoucherDataGrid.ActiveSheet.Cells[vRow, vCol].Text;
                        tag = groupVoucherDataGrid.ActiveSheet.Cells[vRow, vCol].Tag;
                        groupVoucherDataGrid.ActiveSheet.Columns[vCol].ResetWidth();
                    }
                    else
                    {
                        // Closing the picker with anything but OK empties the condition: both text
                        // and Tag become empty.
                        text = "";
                        tag = null;
                    }
                    SetCellText setCellText = (textInput, tagInput) =>
                    {
                        groupVoucherDataGrid.ActiveSheet.ActiveCell.Text = textInput;
                        groupVoucherDataGrid.ActiveSheet.ActiveCell.Tag = tagInput;

                        float setWidth = this.groupVoucherDataGrid.ActiveSheet.ActiveColumn.GetPreferredWidth();
                        this.groupVoucherDataGrid.ActiveSheet.ActiveColumn.Width = setWidth;
                    };
                    // The edit is cancelled first and the chosen text and Tag are applied through
                    // BeginInvoke. This defers the write until the current event and the cancelled
                    // edit have finished, and the column is then resized to fit the new text.
                    groupVoucherDataGrid.CancelCellEditing();
                    BeginInvoke(setCellText, text, tag);
                }
                GridUIC.ClearActiveSheetRow(grdSourceData);
            }
            catch (Exception err)
            {
                ShowErrorMsg("设置查询条件时出现错误！错误信息：" + err.Message, err);
            }
        }
        /// <summary>
        /// 顶层Toolbar事件处理分发
        /// </summary>
        private void ultraToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Dispatches on the toolbar tool Key; the keys match the ButtonTool names created in
            // InitializeComponent.
            switch (e.Tool.Key)
            {
                case "Query":
                    QuerySourceVoucher();
                    break;
                case "OK":
                    int accRow = -1;
                    int accCol = -1;
                    GridUIC.GetFieldVColNo(groupVoucherDataGrid, FieldName_SFACCID, GroupCount, out accRow, out accCol);
                    // Same check as in QuerySourceVoucher: with an empty SFACCOUNT condition the
                    // dialog stays open and focus moves to that cell.
                    if (groupVoucherDataGrid.ActiveSheet.Cells[accRow, accCol].Text.Length == 0)
                    {
                        groupVoucherDataGrid.Select();
                        groupVoucherDataGrid.ActiveSheet.SetActiveCell(accRow, accCol);
                        ShowInformationMsg("返回前必须在查询条件中指定财政专户。");
                        return;
                    }
                    // Setting DialogResult to OK is what makes SelectSoruceData copy the
                    // conditions and checked rows back to the caller.
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
                case "Cancel":
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                case "SelectAll":
                    SelectOrClearAll(true);
                    break;
                case "UnSelectAll":
                    SelectOrClearAll(false);
                    break;
                case "ExportToExcel":
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.DefaultExt = "xls";
                    saveFileDialog.Filter = "Excel 文件|*.xls";
                    saveFileDialog.Title = "导出为";
                    if (saveFileDialog.ShowDialog(this) == DialogResult.OK && saveFileDialog.FileName.Length > 0)
                    {
                        // Exports the result grid with its custom column headers, saving only the
                        // rows visible under any filter.
                        grdSourceData.SaveExcel(saveFileDialog.FileName,
                            FarPoint.Excel.ExcelSaveFlags.SaveCustomColumnHeaders | FarPoint.Excel.ExcelSaveFlags.SaveAsFiltered);
                    }
                    else
                        return;
                    
                    // If the user agrees, Explorer opens with the saved file selected.
                    if (ShowQuestionMsg("导出操作已成功完成。是否打开导出目录？", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
                        {
                            Arguments = string.Format("/select, {0}", saveFileDialog.FileName),
                            FileName = "explorer.exe",
                            WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal
                        });

                    }
                    break;
            }
        }
        /// <summary>
        /// 单击时候选择
        /// </summary>
        private void grdSourceData_CellClick(object sender, CellClickEventArgs e)
        {
            if (e.Column == 0 && grdSourceData.ActiveSheet.Columns[0].CellType is CheckBoxCellType && grdSourceData.ActiveSheet.RowCount > 0)
            {
                if (grdSourceData.ActiveSheet.Cells[e.Row, 0].Value == null)
                {
                    grdSourceData.ActiveSheet.Cells[e.Row, 0].Value = true;
                }
                else if (grdSourceData.ActiveSheet.Cells[e.Row, 0].Value is bool)
                {
                    grdSourceData.ActiveSheet.Cells[e.Row, 0].Value = !(bool)grdSourceData.ActiveSheet.Cells[e.Row, 0].Value;
                }
                else
                {
                    grdSourceData.ActiveSheet.Cells[e.Row, 0].Value = false;
                }
            }
        }
        /// <summary>
        /// 查询来源凭证
        /// </summary>
        protected void QuerySourceVoucher()
        {
            try
            {
                int accRow = -1;
                int accCol = -1;
                GridUIC.GetFieldVColNo(groupVoucherDataGrid, FieldName_SFACCID, GroupCount, out accRow, out accCol);
                if (groupVoucherDataGrid.ActiveSheet.Cells[accRow, accCol].Text.Length == 0)
                {
                    groupVoucherDataGrid.Select();
                    groupVoucherDataGrid.ActiveSheet.SetActiveCell(accRow, accCol);
                    ShowInformationMsg("请指定财政专户查询条件。");
                    return;
                }
                string queryString = GenerateQueryString();
                QueryAndDisplayBTData(queryString);
            }
            catch (Exception err)
            {
                ShowErrorMsg("查询数据时出现错误。", err);
            }

        }

        /// <summary>
        /// 生成动态查询字符串
        /// </summary>
        /// <returns>生成的动态查询字符串</returns>
        private string GenerateQueryString()
        {
            try
            {
                StringBuilder sqlBuilderForWhere = new StringBuilder();

                if (!string.IsNullOrEmpty(DataRight))
                {
                    // Each part is wrapped in parentheses so an OR inside the data-right text or
                    // the conditions cannot bind across the joining "and".
                    sqlBuilderForWhere.Append(" (").Append(DataRight).Append(")");
                }
                string queryDomainCondition = GetQueryDomainCondition();
                if (!string.IsNullOrEmpty(queryDomainCondition))
                {
                    if (sqlBuilderForWhere.Length > 0)
                    {
                        sqlBuilderForWhere.Append(" and (").Append(queryDomainCondition).Append(")");
                    }
                    else
                    {
                        sqlBuilderForWhere.Append(" (").Append(queryDomainCondition).Append(")");
                    }
                }
                // The checkbox is ticked by default, so the query keeps only rows with a positive
                // t.curbal unless the user clears it.
                if (chkHaveAmt.Checked)
                {
                    if (sqlBuilderForWhere.Length > 0)
                    {
                        sqlBuilderForWhere.Append(" And (").Append(TableAliaseName).Append(".curbal>0)");
                    }
                    else
                    {
                        sqlBuilderForWhere.Append(" (").Append(TableAliaseName).Append(".curbal>0)");
                    }
                }

                // Example with DataRight "x=1", conditions "t.A=5" and the checkbox ticked: "
                // Where  (x=1) and (t.A=5) And (t.curbal>0)  and (t.PHRASECODE='60' )".
                sqlBuilderForWhere.AppendFormat("  and ({0}.PHRASECODE='60' )", TableAliaseName);

                if (sqlBuilderForWhere.Length > 0)
                {
                    sqlBuilderForWhere.Insert(0, " Where ");
                }

                return GridUIC.DynamicSqlA(VoucherMainTableDefine, SourceVoucherID, TableAliaseName, sqlBuilderForWhere.ToString());
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// 查询并显示业务数据
        /// </summary>
        /// <param name="queryString">查询字符串</param>
        private void QueryAndDisplayBTData(string queryString)
        {
            try
            {
                DataTable tableDataSource = SFBaseBO.FindDataBySQL(queryString);
                grdSourceData.Tag = tableDataSource;
                // For each grid column, slot 0 is the DataTable column giving the cell text and
                // slot 1 is the column giving the cell Tag; -1 means none. Column 0 is the
                // checkbox and is never mapped.
                int[,] columnIndex = new int[grdSourceData.ActiveSheet.ColumnCount, 2];
                ColumnInfo curColumnInfo = null;
                //预处理列对应关系
                for (int i = 1; i < grdSourceData.ActiveSheet.ColumnCount; i++)
                {
                    curColumnInfo = ((ColumnInfo)grdSourceData.ActiveSheet.ColumnHeader.Cells[0, i].Tag) as ColumnInfo;
                    if (curColumnInfo != null)
                    {
                        if (string.IsNullOrEmpty(curColumnInfo.DicColumn.SourceElement))
                        {
                            columnIndex[i, 0] = tableDataSource.Columns.IndexOf(curColumnInfo.DicColumn.ColumnCode);
                            columnIndex[i, 1] = -1;
                        }
                        else
                        {
                            // Element columns whose CodeFormat is not "####" read text from
                            // "<code>_1" and Tag from "<code>_2". For a code FUND, the text comes
                            // from FUND_1 and the Tag from FUND_2; otherwise the plain code column
                            // supplies the text only.
                            if (curColumnInfo.DicColumn.CodeFormat != "####")
                            {
                                columnIndex[i, 0] =
                                    tableDataSource.Columns.IndexOf(curColumnInfo.DicColumn.ColumnCode + "_1");
                                columnIndex[i, 1] =
                                    tableDataSource.Columns.IndexOf(curColumnInfo.DicColumn.ColumnCode + "_2");
                            }
                            else
                            {
                                columnIndex[i, 0] = tableDataSource.Columns.IndexOf(curColumnInfo.DicColumn.ColumnCode);
                                columnIndex[i, 1] = -1;
                            }
                        }
                    }
                    else
                    {
                        columnIndex[i, 0] = -1;
                        columnIndex[i, 1] = -1;
                    }
                }

                GridUIC.ClearActiveSheetRow(grdSourceData);
                grdSourceData.ActiveSheet.RowCount = tableDataSource.Rows.Count;

                string cellValueString = "";
                for (int m = 0; m < tableDataSource.Rows.Count; m++)
                {
                    for (int n = 1; n < grdSourceData.ActiveSheet.ColumnCount; n++)
                    {
                        if (columnIndex[n, 0] != -1)
                        {
                            cellValueString = tableDataSource.Rows[m][columnIndex[n, 0]].ToString();
                            // A value of exactly "[]" is not written, leaving the cell text empty.
                            if (cellValueString != "[]")
                            {
                                grdSourceData.ActiveSheet.Cells[m, n].Text = cellValueString;
                            }
                        }
                        if (columnIndex[n, 1] != -1)
                        {
                            grdSourceData.ActiveSheet.Cells[m, n].Tag = tableDataSource.Rows[m][columnIndex[n, 1]];
                        }
                    }
                    // Every newly loaded row starts unchecked.
                    grdSourceData.ActiveSheet.Cells[m, 0].Value = false;
                }
            }
            catch (Exception err)
            {
                AddExceptionData(this, err, "queryString", queryString);
                throw err;
            }
        }

        #endregion 加载业务数据
        /// <summary>
        /// 全选或者全部取消
        /// </summary>
        /// <param name="select">true时全选，否则全部取消</param>
        private void SelectOrClearAll(bool select)
        {
            for (int i = 0; i < grdSourceData.ActiveSheet.RowCount; i++)
            {
                grdSourceData.ActiveSheet.Cells[i, 0].Value = select;
            }
        }
        /// <summary>
        /// 获取查询条件域约束
        /// </summary>
        /// <returns>查询域所指定的条件</returns>
        private string GetQueryDomainCondition()
        {
            StringBuilder domainCondition = new StringBuilder();
            ColumnInfo curColumnInfo = null;
            string tableAliasName = TableAliaseName + ".";
            string cellText = "";
            for (int i = 0; i < this.groupVoucherDataGrid.ActiveSheet.RowCount; i++)
            {
                for (int j = 0; j < this.groupVoucherDataGrid.ActiveSheet.ColumnCount; j += 2)
                {
                    if (this.groupVoucherDataGrid.ActiveSheet.Cells[i, j].Tag != null)
                    {
                        curColumnInfo = (ColumnInfo)this.groupVoucherDataGrid.ActiveSheet.Cells[i, j].Tag;
                        //判断否输入式、要素中的内容
                        if (curColumnInfo.DicColumn.DataType.Equals("N") ||
                            curColumnInfo.DicColumn.DataType.Equals("L"))
                        {
                                if (string.IsNullOrEmpty(curColumnInfo.DicColumn.SourceElement))
                                {
                                    cellText = this.groupVoucherDataGrid.ActiveSheet.Cells[i, j + 1].Text;
                                    decimal numberValue;
                                    if (!string.IsNullOrEmpty(cellText) && decimal.TryParse(cellText, out numberValue))
                                    {
                                        domainCondition.Append(tableAliasName).Append(curColumnInfo.DicColumn.ColumnCode)
                                            .Append("=").Append(numberValue.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append(" And ");
                                    }
                                }
                                else
                                {
                                    //数字型要素直接引用要素标识
                                    if (this.groupVoucherDataGrid.ActiveSheet.Cells[i, j + 1].Tag != null)
                                    {
                                        var ei =
                                            (ElementItem)this.groupVoucherDataGrid.ActiveSheet.Cells[i, j + 1].Tag;
                                        domainCondition.Append(tableAliasName).Append(curColumnInfo.DicColumn.ColumnCode)
                                            .Append("=").Append(ei.ElementItemID).Append(" And ");
                                    }
                                }
                        }
                        //加#号等使用文本型        
                        else
                        {
                            // For other types, a CodeFormat other than "####" gives a prefix match
                            // on the typed text, with single quotes doubled. With "####", the
                            // picked element's ElementItemID is compared instead.
                            if (!curColumnInfo.DicColumn.CodeFormat.Equals("####"))
                            {
                                cellText = this.groupVoucherDataGrid.ActiveSheet.Cells[i, j + 1].Text;
                                if (!string.IsNullOrEmpty(cellText))
                                {
                                    domainCondition.Append(tableAliasName).Append(curColumnInfo.DicColumn.ColumnCode)
                                        .Append(" like '").Append(cellText.Replace("'",
                                        "''")).Append("%' And ");
                                }
                            }
                            else if (this.groupVoucherDataGrid.ActiveSheet.Cells[i, j + 1].Tag != null)
                            {
                                //要素
                                var ei =
                                    (ElementItem)this.groupVoucherDataGrid.ActiveSheet.Cells[i, j + 1].Tag;
                                domainCondition.Append(tableAliasName).Append(curColumnInfo.DicColumn.ColumnCode)
                                    .Append("=").Append(ei.ElementItemID).Append(" And ");
                            }
                        }
                    }
                }
            }
            if (domainCondition.Length > 0)
            {
                // Every appended condition ends in " And " (5 characters), so the last one is cut
                // off. For example, "t.A=5 And t.B like 'x%' And " becomes "t.A=5 And t.B like
                // 'x%'".
                domainCondition.Remove(domainCondition.Length - 5, 5);
            }
            return domainCondition.ToString();
        }
        /// <summary>
        /// Signature of the deferred write that groupVoucherDataGrid_EditModeOn passes to
        /// BeginInvoke.
        /// </summary>
        protected delegate void SetCellText(string text, object tag);

        /// <summary>
        /// Turns column 0 of the result grid into a visible 40-wide checkbox column. The query,
        /// transfer and select-all code all treat column 0 as the selection flag and the data
        /// columns as starting at 1.
        /// </summary>
        private void DealwithFirstColumn()
        {
            try
            {
                GridUIC.SetCheckCellType(grdSourceData, 0);
                grdSourceData.ActiveSheet.Columns[0].Visible = true;
                grdSourceData.ActiveSheet.Columns[0].Width = 40;

            }
            catch (Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components only when called from Dispose, not from a
            // finalizer, then lets the base form clean up.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// "Has available amount" filter; when ticked, GenerateQueryString adds t.curbal&gt;0.
        /// </summary>
        private CheckBox chkHaveAmt;

        /// <summary>
        /// Designer setup. The toolbar tools are created twice with the same keys: one set is
        /// placed on the toolbar and the other carries captions and images in the manager. The
        /// Controls.Add order sets the docking: the checkbox sits under the toolbar, then the
        /// condition grid, the splitter, and the result grid filling the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillOutGoSelectSourceForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnSelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool01 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool02 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool03 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool04 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool05 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnSelectAll");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool06 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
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
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Above;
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
            this.ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = 2;
            buttonTool01.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool01.SharedProps.Caption = "查询";
            buttonTool01.SharedProps.CustomizerCaption = "查询";
            buttonTool01.SharedProps.CustomizerDescription = "查询";
            buttonTool01.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool01.SharedProps.ToolTipText = "查询";
            appearance2.Image = 1;
            buttonTool02.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool02.SharedProps.Caption = "确定";
            buttonTool02.SharedProps.CustomizerCaption = "确定";
            buttonTool02.SharedProps.CustomizerDescription = "确定";
            buttonTool02.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool02.SharedProps.ToolTipText = "选择指标并返回";
            appearance3.Image = 0;
            buttonTool03.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool03.SharedProps.Caption = "取消";
            buttonTool03.SharedProps.CustomizerCaption = "取消";
            buttonTool03.SharedProps.CustomizerDescription = "取消操作";
            buttonTool03.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool03.SharedProps.ToolTipText = "返回";
            appearance4.Image = 3;
            buttonTool04.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool04.SharedProps.Caption = "全选";
            buttonTool04.SharedProps.CustomizerCaption = "全选";
            buttonTool04.SharedProps.CustomizerDescription = "全部选择";
            buttonTool04.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool04.SharedProps.ToolTipText = "选择全部指标";
            appearance5.Image = 4;
            buttonTool05.SharedProps.AppearancesSmall.Appearance = appearance5;
            buttonTool05.SharedProps.Caption = "全清";
            buttonTool05.SharedProps.CustomizerCaption = "全清";
            buttonTool05.SharedProps.CustomizerDescription = "全部清除";
            buttonTool05.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool05.SharedProps.ToolTipText = "取消选择全部指标";
            appearance6.Image = 5;
            buttonTool06.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool06.SharedProps.Caption = "另存";
            buttonTool06.SharedProps.CustomizerCaption = "另存";
            buttonTool06.SharedProps.CustomizerDescription = "导出指标信息";
            buttonTool06.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool01,
            buttonTool02,
            buttonTool03,
            buttonTool04,
            buttonTool05,
            buttonTool06});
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
            // Formulas and custom names must be loaded with R1C1 reference style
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
            // Formulas and custom names must be loaded with R1C1 reference style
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
    }
}
