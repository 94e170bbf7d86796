/*
 * Lets the user pick revenue vouchers from a superior level's special account and copy them as new
 * main rows into an owning BillRevenueForm. SelectSoruceData stores the owner and shows the form
 * modally, and Load then builds the condition grid from the owner's voucher-source columns and
 * reads the local area code. Picking an account in the condition grid sets SFACCID. Query turns
 * SFACCID into the superior's account id and fetches the superior voucher list over .NET Remoting,
 * hiding bill codes already used locally, and selecting a voucher row fetches its detail rows the
 * same way. After OK, each checked voucher row becomes a new owner row whose SOURCEBILLCODE and
 * AMT come from list columns 2 and 8.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

using LANDANEX.Framework;
using Raltetec.Tools.UtilityLib;

using Infragistics.Win.UltraWinToolbars;

using LANDANEX.WF;
using LANDANEX.WF.Model;

using LANDANEX.CA;

using LANDANEX.VM.Model;
using LANDANEX.VM;

using LANDANEX.DC;
using LANDANEX.DC.Model.Table;

using LANDANEX.PT;
using LANDANEX.PT.FpSpeadControl;


using FarPoint.Excel;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;


using LANDANEX.SF.UI.BasicForm;

using LANDANEX.BC.BLL;
using LANDANEX.BC.Model;

using VerificationObject;
using VerificationException;


using LANDANEX.SF.BLL;

namespace LANDANEX.SF.UI.BILL
{
    /// <summary>
    /// 收入导入窗体
    /// </summary>
    public partial class BillRevenueDownLoadForm : SFRootForm
    {
        #region Field
        /// <summary>
        /// Selected special account item id, with -1 meaning none chosen. QuerySourceVoucher scans
        /// the condition grid while it is -1, and starting an edit of the SFITEMTYPE condition
        /// resets it to -1.
        /// </summary>
        private int mSFACCID = -1;
        //行政区划代码
        private string xzqhbm;

        //行政区划名称
        private string xzqhmc;

        private FpSpreadStyle mGridUIC;

        /// <summary>
        /// 待查询的流程服务
        /// </summary>
        private IWFService wfService;

        /// <summary>
        /// 待查询的资金流程服务
        /// </summary>
        private ICAService caService;

        /// <summary>
        /// 待查询的基础数据服务
        /// </summary>
        private IDCService dcService;

        /// <summary>
        /// 待查询的模块化服务
        /// </summary>
        private IVMService vmService;

        /// <summary>
        /// 预算业务管理申报单的服务器端配置信息
        /// </summary>
        VmVoucherDefine voucherDefineInfo;
        DicTable voucherMainTableDefine;

        /// <summary>
        /// 用户的数据权限
        /// </summary>
        private string dataRight;

        /// <summary>
        /// 当前引用窗体(用于收入明细表)
        /// </summary>
        private BillRevenueForm mBusnessForm;

        /// <summary>
        /// 管理平台SQl的BO
        /// </summary>
        private ISFBaseBO mSFBaseBO;

        /// <summary>
        /// Signature of the deferred cell writer that groupDataGrid_EditModeOn posts through
        /// BeginInvoke, carrying the chosen text and its Tag.
        /// </summary>
        protected delegate void SetCellText(string text, object tag);

        #endregion

        #region Property
        /// <summary>
        /// (收入)资金账户
        /// </summary>
        public int SFACCID
        {
            get { return mSFACCID; }
            set { mSFACCID = value; }
        }
        /// <summary>
        /// 行政区划编码
        /// </summary>
        public string Xzqhbm
        {
            get { return xzqhbm; }
            set { xzqhbm = value; }
        }
        /// <summary>
        /// 行政区划名称
        /// </summary>
        public string Xzqhmc
        {
            get { return xzqhmc; }
            set { xzqhmc = value; }
        }

        private FpSpreadStyle GridUIC
        {
            get { return mGridUIC; }
        }

        /// <summary>
        /// Each service property creates its service through its factory on first read and reuses
        /// that instance afterwards.
        /// </summary>
        public IWFService WFService
        {
            get
            {
                if (wfService == null)
                {
                    wfService = WFServiceFactory.GetWFService();
                }

                return wfService;
            }
        }

        public ICAService CAService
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

        public IDCService DCService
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

        public IVMService VMService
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

        public DicTable VoucherMainTableDefine
        {
            get { return voucherMainTableDefine; }
            set { voucherMainTableDefine = value; }
        }
        public VmVoucherDefine VoucherDefineInfo
        {
            get { return voucherDefineInfo; }
            set { voucherDefineInfo = value; }
        }

        private String DataRight
        {
            get { return dataRight; }
            set { dataRight = value; }
        }
        private BillRevenueForm BusnessForm
        {
            get { return mBusnessForm; }
        }

        internal string TableAliaseName
        {
            get { return "t"; }
        }

        /// <summary>
        /// 管理平台SQl的BO
        /// </summary>
        public ISFBaseBO MSFBaseBO
        {
            get { return mSFBaseBO; }
            set { mSFBaseBO = value; }
        }
        #endregion

        /// <summary>
        /// Procedure id passed to the remote Query by GetSuperVoucherData for the superior voucher
        /// list. GET_SA_VCH_DETAIL serves GetSuperDetailData, and GetSuperSfAcctid passes its own
        /// literal id.
        /// </summary>
        private string GET_SA_VCH_MAIN = "4";

        private string GET_SA_VCH_DETAIL = "5";

        /// <summary>
        /// Column codes resolved through GetFieldVColNo to find where a received voucher's bill
        /// code and amount go in the owner's main grid.
        /// </summary>
        private readonly string FieldName_SOURCEBILLCODE = "SOURCEBILLCODE";
        private readonly string FieldName_AMT = "AMT";

        #region Constructed Method
        /// <summary>
        /// 收入导入窗体构造函数
        /// </summary>
        /// <param name="menuID">菜单ID,管理平台物理菜单ID</param>
        public BillRevenueDownLoadForm(int menuID)
        {
            // InitializeComponent must run first, because DealwithFirstColumn and the CellClick
            // subscription use the grids it creates.
            InitializeComponent();

            this.MenuID = menuID;
            mSFBaseBO = SFBOFactory.GetSFBaseBO();

            //初始化撤消值
            SFACCID = -1;

            // Turns column 0 of the voucher list into the check-box column that OK,
            // SelectAll/UnSelectAll and SelectSoruceData read as Boolean. It also shows column 0
            // of the detail grid at width 40.
            DealwithFirstColumn(groupVoucherDataGrid, 0);
            
            //选中细单的第一列的复选框选中或取消
            grdSourceData.CellClick += new CellClickEventHandler(grdSourceData_CellClick);
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 打开参照上级窗体
        /// </summary>
        /// <param name="busnessForm">当前引用窗体("收入信息表")</param>
        /// <param name="actionDesc">当前操作</param>
        /// <param name="dataRight">用户的数据权限</param>
        /// <param name="voucherCurrentRowIndex">当前选中主单据信息</param>
        /// <param name="sourceQueryConditionReadonly">是否允许修改查询条件
        /// false:允许 true:不允许</param>
        /// <param name="dialogResult">对话框的返回值</param>
        public void SelectSoruceData(BillRevenueForm busnessForm, WFActionDesc actionDesc,
            String dataRight, int voucherCurrentRowIndex,
            bool sourceQueryConditionReadonly, out DialogResult dialogResult)
        {
            try
            {
                //保存必要信息
                DataRight = dataRight;
                // mBusnessForm must be set before ShowDialog, because ShowDialog raises Load and
                // the Load handler reads the owner's bill type and grids; with no owner set, Load
                // reports an error.
                mBusnessForm = busnessForm;

                //弹出模态窗口
                dialogResult = this.ShowDialog(BusnessForm);

                // Only OK proceeds. The toolbar OK handler sets it only when at least one voucher
                // row is checked, and any other result skips the copy.
                if (dialogResult == DialogResult.OK)
                {
                    int NewRow = -1;
                    for (int i = 0; i < groupVoucherDataGrid.ActiveSheet.RowCount; i++)
                    {
                        // Checked rows are copied in grid order; a null check-box value converts
                        // to false and that row is skipped.
                        if (Convert.ToBoolean(groupVoucherDataGrid.ActiveSheet.Cells[i, 0].Value))
                        {
                            // The owner's sum row is removed first, so the row count taken next
                            // counts data rows only and serves as the new row's index, e.g. 5 data
                            // rows plus a sum row give NewRow 5.
                            BusnessForm.FpStyleMain.RemoveSumRow(BusnessForm.fpMainVoucher);
                            NewRow = BusnessForm.fpMainVoucher.ActiveSheet.RowCount;
                            
                            //添加主单数据
                            if (!busnessForm.RevenueManaUIC.AddMainRow(actionDesc))
                            {
                                // A failed AddMainRow ends the whole copy; rows checked further
                                // down are not added and dialogResult stays OK.
                                return;
                            }

                            BusnessForm.fpMainVoucher.ActiveSheet.SetActiveCell(NewRow, 0);
                                //激活新增的第一个单元格
                            BusnessForm.FpStyleMain.SetDefaultValue(1, NewRow);

                            // Fixed default values are set for each received row through
                            // BusnessForm.CurRow. The SOURCEBILLCODE written below is the column
                            // GetUseCodeList reads to hide vouchers already received.
                            BusnessForm.FpStyleMain.SetMainVoucherDefaultValue(BusnessForm.CurRow, "E10",
                                                                                       "ELEMENT10", "0204");
                            BusnessForm.FpStyleMain.SetMainVoucherDefaultValue(BusnessForm.CurRow, "BILLGENTYPE",
                                                                                       "BILLGENTYPE", "2");
                            BusnessForm.FpStyleMain.SetMainVoucherDefaultValue(BusnessForm.CurRow, "SFINTYPE",
                                                                                       "SFINTYPE", "0102");
                            BusnessForm.FpStyleMain.SetMainVoucherDefaultValue(BusnessForm.CurRow, "ISMERGE",
                                                                                       "ISMERGE", "0");

                            // List column 2 holds the returned table's column 1, because
                            // QueryAndDisplayVoucherData shifts every column right by one. That
                            // value is the bill code checked against the used-code list, and it
                            // goes into SOURCEBILLCODE.
                            int col1 = 2;
                            int Column = BusnessForm.FpStyleMain.GetFieldVColNo(1, FieldName_SOURCEBILLCODE);
                            BusnessForm.fpMainVoucher.ActiveSheet.Cells[NewRow, Column].Text =
                                groupVoucherDataGrid.ActiveSheet.Cells[i, col1].Text;
                            // Column 8, headed 合计金额, is copied as text into the owner's AMT
                            // column.
                            col1 = 8;
                            Column = BusnessForm.FpStyleMain.GetFieldVColNo(1, FieldName_AMT);
                            BusnessForm.fpMainVoucher.ActiveSheet.Cells[NewRow, Column].Text =
                                groupVoucherDataGrid.ActiveSheet.Cells[i, col1].Text;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The parameters are attached to the exception before it goes back to the caller.
                AddExceptionData(this, ex, "dataRight", dataRight);
                AddExceptionData(this, ex, "voucherCurrentRowIndex", voucherCurrentRowIndex);
                throw ex;
            }
        }
        #endregion
        #region Private Method
        private void groupVoucherDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Column 1 of the voucher list holds the voucher id, which is the returned table's
                // column 0. Its text must parse as Int32, or the handler shows an error.
                int index = 1;
                // The detail grid is cleared before the fetch, so a failed or empty fetch leaves
                // it empty instead of showing the previous voucher's lines.
                this.grdSourceData.ActiveSheet.RowCount = 0;
                if (groupVoucherDataGrid.ActiveSheet.ActiveRow != null)
                {
                    int voucherid = Convert.ToInt32(groupVoucherDataGrid.ActiveSheet.Cells[groupVoucherDataGrid.ActiveSheet.ActiveRowIndex, index].Text);
                    //加载源单据子表记录
                    DataSet detail_ds = GetSuperDetailData(this.SFACCID, this.xzqhbm, 
                            Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits),
                            voucherid);
                    //查询到源单据数据，并显示
                    QueryAndDisplayDetailData(detail_ds);
                }
            }
            catch (Exception ex)
            {
                // Errors from the remote fetch or the display stop here as a message, and the form
                // stays open.
                ShowErrorMsg("查询细单数据时出现错误。", ex);
            }
        }

        private void BillRevenueImpExcelForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                List<string> fieldList = new List<string>();

                // For each voucher source of the owner's bill type, the source column id is turned
                // into its column code. Each code found in the owner's main grid then adds its
                // ColumnInfo, keyed by column index.
                List<VmVoucherSource> vouchersource_list = VMService.GetVoucherSource(mBusnessForm.MainBillTypeID);
                for (int i = 0; i < vouchersource_list.Count; i++)
                {
                    fieldList.Add(DCService.GetSingleTableColumn(vouchersource_list[i].ColumnID).ColumnCode);
                }
                SortedList<int, ColumnInfo> indexList = new SortedList<int, ColumnInfo>();
                int index = -1;
                for (int i = 0; i < fieldList.Count; i++)
                {
                    index = mBusnessForm.FpStyleMain.GetFieldVColNo(1, fieldList[i]);

                    // A -1 index is skipped. SortedList.Add throws on a repeated key, so two
                    // sources that map to one column end Load with an error message.
                    if (index != -1)
                    {
                        indexList.Add(index, (ColumnInfo)mBusnessForm.fpMainVoucher.ActiveSheet.ColumnHeader.Cells[0, index].Tag);
                    }
                }
                // The handlers below need each editable cell in row 0 of groupDataGrid to have, in
                // the cell to its left, a Tag holding the ColumnInfo of the condition it edits.
                mBusnessForm.FpStyleMain.SetGroupVoucherDataGrid(mBusnessForm.fpMainVoucher, groupDataGrid, 3, true,
                                                             mBusnessForm.fpMainVoucher.ActiveSheet.RowCount - 1,
                                                             indexList);


                this.groupVoucherDataGrid.SelectionChanged += new SelectionChangedEventHandler(groupVoucherDataGrid_SelectionChanged);
                this.groupDataGrid.EditModeOn += new EventHandler(groupDataGrid_EditModeOn);

                groupVoucherDataGrid.ActiveSheet.RowCount = 0;
                this.grdSourceData.ActiveSheet.RowCount = 0;

                //还原一些特殊的列
                for (int n = 9; n < groupVoucherDataGrid.ActiveSheet.ColumnCount; n++)
                {
                    // Only columns 1 to 8 get headers in InitializeComponent. Every column from 9
                    // on is hidden, and column 0 keeps the check boxes.
                    groupVoucherDataGrid.ActiveSheet.Columns[n].Visible = false;
                }

                // Hides the id columns 1, 3 and 5 (headers 区划ID, 单位ID and 账户ID) and whichever
                // column is last.
                this.grdSourceData.ActiveSheet.Columns[1].Visible = false;
                this.grdSourceData.ActiveSheet.Columns[3].Visible = false;
                this.grdSourceData.ActiveSheet.Columns[5].Visible = false;
                this.grdSourceData.ActiveSheet.Columns[this.grdSourceData.ActiveSheet.ColumnCount - 1].Visible = false;

                //根据单位查询对应的本地的行政区划
                GetXzqh(ref xzqhbm, ref xzqhmc);
            }
            catch (Exception err)
            {
                // Any failure during Load is reported, and the form still opens with whatever was
                // already set up.
                ShowErrorMsg("加载窗口出现错误！错误信息：" + err.Message, err);
            }
        }

        private void groupDataGrid_EditModeOn(object sender, EventArgs e)
        {
            // The local delegate is built on each call and runs later through BeginInvoke.
            SetCellText SetCellText = null;
            try
            {
                // Editing any condition makes the current results stale, so both lists are cleared
                // before the new value is known.
                groupVoucherDataGrid.ActiveSheet.RowCount = 0;
                this.grdSourceData.ActiveSheet.RowCount = 0;

                // The label cell left of the active cell carries the ColumnInfo; a cell with no
                // such label is not a condition and is left to edit normally.
                object objTag = groupDataGrid.ActiveSheet.Cells[
                    groupDataGrid.ActiveSheet.ActiveCell.Row.Index,
                    groupDataGrid.ActiveSheet.ActiveCell.Column.Index - 1].Tag;
                if (objTag == null)
                {
                    return;
                }
                ColumnInfo info = (ColumnInfo)objTag;

                // Starting to edit the account condition drops the previous SFACCID, so a
                // cancelled pick leaves no account and Query falls back to scanning the grid.
                if (info.DicColumn.ColumnCode == "SFITEMTYPE")
                {
                    SFACCID = -1;
                }

                // Only InputStyle 2 takes this path, which uses the selection dialog instead of
                // in-cell typing; other styles edit in the cell.
                if (info.VmMainShow.InputStyle == 2)
                {
                    int row = groupDataGrid.ActiveSheet.ActiveCell.Row.Index;
                    int column = groupDataGrid.ActiveSheet.ActiveCell.Column.Index;
                    string text = "";
                    object tag = null;
                    // After OK, the cell's Text and Tag are read back. For the account condition
                    // the Tag is an ElementItem, and its ElementItemID becomes SFACCID.
                    if (mBusnessForm.FpStyleMain.SelElementItemByForm(this.groupDataGrid, row, column, info) == DialogResult.OK)
                    {
                        text = groupDataGrid.ActiveSheet.Cells[row, column].Text;
                        tag = groupDataGrid.ActiveSheet.Cells[row, column].Tag;

                        if (info.DicColumn.ColumnCode == "SFITEMTYPE")
                        {
                            ElementItem ele = (ElementItem)tag;
                            SFACCID = ele.ElementItemID;
                        }
                        groupDataGrid.ActiveSheet.Columns[column].ResetWidth();
                    }
                    else
                    {
                        // A cancelled dialog clears the cell to empty text and a null Tag.
                        text = "";
                        tag = null;
                    }
                    if (SetCellText == null)
                    {
                        SetCellText = delegate(string text1, object tag1)
                        {
                            groupDataGrid.ActiveSheet.ActiveCell.Text = text1;
                            groupDataGrid.ActiveSheet.ActiveCell.Tag = tag1;
                            float intWidth = groupDataGrid.ActiveSheet.ActiveColumn.GetPreferredWidth();
                            groupDataGrid.ActiveSheet.ActiveColumn.Width = intWidth;
                        };
                    }
                    // In-cell editing is cancelled and the write is posted with BeginInvoke. It
                    // therefore runs on the UI thread after this handler returns and then sizes
                    // the column to the new text.
                    groupDataGrid.CancelCellEditing();
                    this.BeginInvoke(SetCellText, text, tag);
                }
                
            }
            catch (Exception err)
            {
                ShowErrorMsg(Resource.ERROR_PM_10002, err);
            }
        }

        private void ultraToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Query":
                    {
                        //根据查询条件查询出上级的收入
                        QuerySourceVoucher();
                        break;
                    }
                case "OK":
                    {
                        try
                        {
                            // OK only closes the form when at least one voucher row is checked;
                            // the copy itself happens in SelectSoruceData after ShowDialog
                            // returns.
                            int SelNum = 0;
                            for (int i = 0; i < groupVoucherDataGrid.ActiveSheet.RowCount; i++)
                            {
                                if (Convert.ToBoolean(groupVoucherDataGrid.ActiveSheet.Cells[i, 0].Value))
                                {
                                    SelNum = SelNum + 1;
                                }
                            }
                            if (SelNum == 0)
                            {
                                ShowInformationMsg("请选择要接收的上级补助信息后再返回！");
                                break;
                            }
                            else
                            {
                                // Setting DialogResult on a modal form already ends ShowDialog,
                                // and Close is called as well.
                                this.DialogResult = DialogResult.OK;

                                this.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowErrorMsg("检查是否有选中的单据时出现错误！", ex);
                        }
                        break;
                    }
                case "Cancel":
                    {
                        // A Cancel result makes SelectSoruceData copy nothing.
                        this.DialogResult = DialogResult.Cancel;
                        //关闭窗体
                        this.Close();
                        break;
                    }
                case "SelectAll":
                    {
                        //选择、取消选择全部的支出类型
                        SelectOrClearAll(true);
                        break;
                    }
                case "UnSelectAll":
                    {
                        //取消、清除全部的支出类型
                        SelectOrClearAll(false);
                        break;
                    }
                case "ExportToExcel":
                    {
                        //导出信息
                        SaveFileDialog Save = new SaveFileDialog();
                        Save.DefaultExt = "xls";
                        Save.Filter = "Excel 文件|*.xls";
                        Save.Title = "导出为";
                        // The export only runs when the dialog returns OK with a non-empty name.
                        // The voucher list is saved with its custom headers and in its filtered
                        // view.
                        if (Save.ShowDialog(this) == DialogResult.OK && Save.FileName.Length > 0)
                        {
                            //导出数据到excel
                            groupVoucherDataGrid.SaveExcel(Save.FileName,
                                    ExcelSaveFlags.SaveCustomColumnHeaders | ExcelSaveFlags.SaveAsFiltered);

                            if (ShowQuestionMsg("导出操作已成功完成。是否打开导出目录？",
                                    MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) ==
                                    DialogResult.Yes)
                            {
                                // Explorer is started with the /select argument, so it opens the
                                // folder with the saved file highlighted.
                                System.Diagnostics.ProcessStartInfo si = new System.Diagnostics.ProcessStartInfo();
                                //将自定义属性设置到ProcessStartInfo属性里
                                si.Arguments = string.Format("/select, {0}", Save.FileName);
                                si.FileName = "explorer.exe";
                                si.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                                //启动 
                                System.Diagnostics.Process.Start(si);
                            }
                        }
                        break;
                    }
            }
        }

        private void grdSourceData_CellClick(object sender, CellClickEventArgs e)
        {
            // Toggles the detail grid's column-0 value on a click in that column, but only when
            // that column's cell type is a check box and rows exist. A null value becomes true, a
            // bool is negated and any other value becomes false.
            if ((e.Column == 0) &&
                (grdSourceData.ActiveSheet.Columns[0].CellType is CheckBoxCellType) &&
                grdSourceData.ActiveSheet.RowCount > 0)
            {
                if (grdSourceData.ActiveSheet.Cells[e.Row, 0].Value == null)
                {
                    grdSourceData.ActiveSheet.Cells[e.Row, 0].Value = true;
                }
                else if (grdSourceData.ActiveSheet.Cells[e.Row, 0].Value is bool)
                {
                    grdSourceData.ActiveSheet.Cells[e.Row, 0].Value =
                        !(bool)grdSourceData.ActiveSheet.Cells[e.Row, 0].Value;
                }
                else
                {
                    grdSourceData.ActiveSheet.Cells[e.Row, 0].Value = false;
                }
            }
        }

        /// <summary>
        /// 根据查询条件查询出上级的收入
        /// </summary>
        protected virtual void QuerySourceVoucher()
        {
            try
            {
                // A -1 account means no pick was recorded, so row 0 of the condition grid is
                // scanned. Each unlocked cell whose left neighbour's ColumnInfo is SFITEMTYPE
                // supplies the ElementItemID from its Tag. A null Tag there makes the ID read
                // throw, and the catch reports it.
                if (this.SFACCID == -1)
                {
                    for (int i = 1; i < groupDataGrid.ActiveSheet.ColumnCount; i++)
                    {
                        if (!groupDataGrid.ActiveSheet.Cells[0, i].Locked)
                        {
                            object objTag = groupDataGrid.ActiveSheet.Cells[0, i - 1].Tag;
                            if (objTag != null)
                            {
                                ColumnInfo info = (ColumnInfo)objTag;

                                if (info.DicColumn.ColumnCode == "SFITEMTYPE")
                                {
                                    this.SFACCID = ((ElementItem)groupDataGrid.ActiveSheet.Cells[0, i].Tag).ElementItemID;
                                }
                            }
                        }
                    }
                    // A value still at -1 means no account condition was filled in, so the query
                    // stops with a prompt.
                    if (this.SFACCID == -1)
                    {
                        ShowInformationMsg("请先选择要查询的上级专户明细！");
                        return;
                    }
                }
                //加载上级流水数据
                DataSet dsSuperVoucher = GetSuperVoucherData(this.SFACCID, this.xzqhbm, Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits));
                // The superior list and the locally used bill codes are both fetched for SFACCID.
                // The display then drops any superior voucher whose code is in the used list.
                List<string> usecode_list = GetUseCodeList(this.SFACCID);
                //查询到源单据数据，并显示
                QueryAndDisplayVoucherData(dsSuperVoucher, usecode_list);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("查询数据时出现错误。", ex);
            }
        }

        /// <summary>
        /// 显示明细数据
        /// </summary>
        private void QueryAndDisplayDetailData(DataSet source_ds)
        {
            string msg = this.ClassName + ".QueryAndDisplayDetailData()在显示细单时出现错误！";
            try
            {
                grdSourceData.ActiveSheet.RowCount = 0;
                // A null set, a set with no tables or an empty first table leaves the grid empty.
                if (source_ds != null && source_ds.Tables.Count > 0 && (source_ds.Tables[0].Rows.Count > 0))
                {
                    DataTable dt = source_ds.Tables[0];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The grid grows one row per table row, and table row i goes cell by cell
                        // into grid row i in the same column order, each value as a string.
                        grdSourceData.ActiveSheet.RowCount += 1;
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            grdSourceData.ActiveSheet.Cells[i, j].Value = dt.Rows[i][j].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures get the message attached and go back to the SelectionChanged handler,
                // which shows them.
                AddExceptionData(this, ex, "错误信息", msg);
                throw ex;
            }
        }

        /// <summary>
        /// 查询当前单位(本级)已经被使用的上级专户单据编号
        /// </summary>
        /// <returns></returns>
        private List<string> GetUseCodeList(int sfitemtype)
        {
            string MSG = "取得单据编码时出现错误！";

            try
            {
                //定义变量
                List<string> usecode_list = new List<string>();

                // Collects the distinct SOURCEBILLCODE values of local revenue rows for this
                // SFITEMTYPE whose BILLGENTYPE joins to an enum item with ITEMCODE '2'. The schema
                // prefix is placed in front of each table name unchanged.
                string SQLText = string.Format(
                  @"SELECT DISTINCT SOURCEBILLCODE FROM {0}T_SFREVENUE T,{0}T_DICENUMITEM E  
                  WHERE T.BILLGENTYPE=E.ITEMID(+) AND E.ELEMENTCODE='BILLGENTYPE' AND E.ITEMCODE='2' 
                        and T.SFITEMTYPE={1} ",
                 Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema
                , sfitemtype
                );

                // A null or empty result gives an empty list, so no superior voucher is hidden.
                DataTable dt = mSFBaseBO.FindDataBySQL(SQLText);

                if (dt != null && dt.Rows.Count > 0)
                {
                    //将上级流水号保存到队列中
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string sourcebillcode = dt.Rows[i]["SOURCEBILLCODE"].ToString();
                        usecode_list.Add(sourcebillcode);
                    }
                }
                return usecode_list;
            }
            catch (Exception ex)
            {
                // Errors are wrapped with the message and reach QuerySourceVoucher's catch.
                throw new Exception(MSG, ex);
            }
        }

        /// <summary>
        /// 加载上级专户数据到Grid中
        /// </summary>
        /// <param name="source_ds">上级专户数据集</param>
        /// <param name="usecode_list">本级已使用的单据</param>
        private void QueryAndDisplayVoucherData(DataSet source_ds, List<string> usecode_list)
        {
            string msg = "查询并显示上级专户数据时出现错误！";
            try
            {
                // Both lists are cleared, so a new query always discards earlier checks and
                // details.
                groupVoucherDataGrid.ActiveSheet.RowCount = 0;
                this.grdSourceData.ActiveSheet.RowCount = 0;

                if (source_ds != null && source_ds.Tables.Count > 0 && (source_ds.Tables[0].Rows.Count > 0))
                {
                    DataTable dt = source_ds.Tables[0];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Table column 1 is the bill code, and since table column j shows in grid
                        // column j+1 it lands in grid column 2. A code already in usecode_list
                        // produces no grid row.
                        string bllcode = dt.Rows[i][1].ToString();
                        if (usecode_list.Count == 0 || !usecode_list.Contains(bllcode))
                        {
                            int row;
                            groupVoucherDataGrid.ActiveSheet.RowCount += 1;
                            row = groupVoucherDataGrid.ActiveSheet.RowCount - 1;

                            for (int j = 0; j < dt.Columns.Count; j++)
                            {
                                groupVoucherDataGrid.ActiveSheet.Cells[row, j + 1].Value = dt.Rows[i][j].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Display errors are shown here and are not passed on.
                ShowErrorMsg(msg, ex);
            }
        }

        /// <summary>
        /// 取得上级专户数据
        /// </summary>
        /// <param name="sfacctid">专户ID(本级)</param>
        /// <param name="moneyunit">资金单位</param>
        /// <returns>上级专户数据集</returns>
        private DataSet GetSuperVoucherData(int sfacctid, String xzqhbm, int moneyunit)
        {
            string msg = "取得上级专户数据时出现错误！";
            try
            {
                string procID = GET_SA_VCH_MAIN;

                //得到上级的SFACCTID
                string super_sfacctid = GetSuperSfAcctid(sfacctid);
                // The local account id is first turned into the superior's account id; an empty
                // result also stops the query with its own message.
                if (super_sfacctid == null || super_sfacctid == "")
                {
                    throw new Exception("未找到对应的上级专户流水号！");
                }

                //收入专户信息服务类
                LocalAddBO bo = new LocalAddBO();
                //取得上级专户查询的ip地址和端口号
                AddressDTO addr = bo.GetSuperAddress();

                // The superior service address comes from LocalAddBO; without one the query stops.
                if (addr == null)
                {
                    throw new Exception("未找到对应的上级专户查询服务地址！");
                }

                // Parameters travel in a Queue, which keeps insertion order: area code, superior
                // account id, then the money unit as a string.
                Queue queue = new Queue();
                Object area = this.xzqhbm;
                queue.Enqueue(area);
                Object acctid = super_sfacctid;
                queue.Enqueue(acctid);
                Object ou = Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits);
                queue.Enqueue(ou.ToString());

                String year = LANDANEX.Framework.ApplicationContext.BusinessParameters.BudgetYear;
                string url = "tcp://" + addr.ServerAddress + ":" + addr.Port + "/VerificationBO";

                RemotingVerificationBO boTarget = (RemotingVerificationBO)Activator.GetObject(typeof(RemotingVerificationBO), url);

                VerificationExceptionWrapper wrapper1 = new VerificationExceptionWrapper();

                // Server-side errors come back in the ref wrapper and are not thrown. A set Exp is
                // rethrown here, and every failure leaves this method wrapped in a new Exception
                // carrying msg.
                DataSet ds = boTarget.Query(procID, year, queue, ref wrapper1);

                if (wrapper1.Exp != null)
                {
                    throw wrapper1.Exp;
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(msg, ex);
            }
        }

        /// <summary>
        /// 取得上级收入专户的明细项目
        /// </summary>
        /// <param name="sfacctid"></param>
        /// <returns></returns>
        private string GetSuperSfAcctid(int sfacctid)
        {
            string msg = ClassName + ".GetSuperSfAcctid()在得到上级的SFACCTID时出现错误！";
            string c_code = "";
            try
            {
                // Reads the local item code for the account id; a missing row throws.
                string s_sql = string.Format("SELECT itemcode FROM {0}t_dicsfaccountitem WHERE ITEMID='{1}'", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, sfacctid);
                DataTable dt = mSFBaseBO.FindDataBySQL(s_sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    c_code = dt.Rows[0]["itemcode"].ToString();
                }
                else
                {
                    throw new Exception("未找到对应的上级专户id！");
                }

                // An empty parameter queue is sent for this procedure, and the rows returned are
                // matched by ITEMCODE. For example, local id 57 with code X returns, as a string,
                // the ITEMID of the first returned row whose ITEMCODE is X; no match throws.
                string procId = "3";
                Queue queue = new Queue();
                DataSet tablemain = LoadSuperData(queue, procId);
                if (tablemain != null && tablemain.Tables.Count > 0)
                {
                    DataTable dt1 = tablemain.Tables[0];

                    foreach (var row in dt1.Rows)
                    {
                        if (c_code == ((DataRow)row)["ITEMCODE"].ToString())
                        {
                            return ((DataRow)row)["ITEMID"].ToString(); ;
                        }
                    }

                }
                throw new Exception("未找到对应的上级专户id！");
            }
            catch (Exception ex)
            {
                // Any failure gets msg attached and goes back to GetSuperVoucherData, which wraps
                // it again.
                AddExceptionData(this, ex, "错误信息", msg);
                throw ex;
            }
        }

        /// <summary>
        /// 获取上级数据
        /// </summary>
        /// <param name="queue">查询参数</param>
        /// <param name="procId">procId</param>
        /// <returns>已获取的上级数据集</returns>
        private DataSet LoadSuperData(Queue queue, String procId)
        {
            // Generic remote call used by GetSuperSfAcctid, sent to the same VerificationBO
            // endpoint for the current budget year.
            try
            {
                LocalAddBO bo = new LocalAddBO();
                string url;
                string year;
                VerificationExceptionWrapper wrapper;
                AddressDTO addr = bo.GetSuperAddress();
                url = "tcp://" + addr.ServerAddress + ":" + addr.Port + "/VerificationBO";
                year = LANDANEX.Framework.ApplicationContext.BusinessParameters.BudgetYear;
                RemotingVerificationBO boTarget = (RemotingVerificationBO)
                    Activator.GetObject(typeof(RemotingVerificationBO),
                                        url);
                wrapper = new VerificationExceptionWrapper();
                DataSet ds = boTarget.Query(procId, year, queue, ref wrapper);

                if (wrapper.Exp != null)
                {
                    // Here a server error becomes a new Exception that holds its ToString text.
                    // Any failure, including a null address at the url line, is wrapped under a
                    // fixed message.
                    throw new Exception(wrapper.Exp.ToString());
                }

                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception("SFAccountItemForm.Receive.LoadSuperData", ex);
            }
        }

        /// <summary>
        /// 取得上级专户数据
        /// </summary>
        /// <param name="sfacctid">专户ID(本级)</param>
        /// <param name="moneyunit">资金单位</param>
        /// <returns>上级专户数据集</returns>
        private DataSet GetSuperDetailData(int sfacctid, String xzqhbm, int moneyunit, int voucherid)
        {
            string msg = ClassName + ".GetSuperDetailData()在查询细单时出现错误！";

            try
            {
                // Fetches the detail rows of the one voucher id taken from the voucher list.
                String procID = GET_SA_VCH_DETAIL;

                //收入专户信息服务类
                LocalAddBO bo = new LocalAddBO();
                //设置参数信息
                AddressDTO addr = bo.GetSuperAddress();
                Queue queue = new Queue();
                Object area = this.xzqhbm;
                // The order here is voucher id, money unit, then area code, which differs from the
                // main query's order.
                queue.Enqueue(voucherid.ToString());
                Object ou = Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits);
                queue.Enqueue(ou.ToString());
                queue.Enqueue(area);
                string url = "tcp://" + addr.ServerAddress + ":" + addr.Port + "/VerificationBO";
                String year = LANDANEX.Framework.ApplicationContext.BusinessParameters.BudgetYear;

                RemotingVerificationBO boTarget = (RemotingVerificationBO)Activator.GetObject(typeof(RemotingVerificationBO), url);

                VerificationExceptionWrapper wrapper1 = new VerificationExceptionWrapper();

                DataSet ds1 = boTarget.Query(procID, year, queue, ref wrapper1);

                if (wrapper1.Exp != null)
                {
                    throw wrapper1.Exp;
                }

                return ds1;
            }
            catch (Exception ex)
            {
                // Failures get msg attached and go back to the SelectionChanged handler.
                AddExceptionData(this, ex, "错误信息", msg);
                throw ex;
            }
        }

        /// <summary>
        /// 根据单位查询对应的本地的行政区划
        /// </summary>
        /// <param name="xzqhbm"></param>
        /// <param name="xzqhmc"></param>
        private void GetXzqh(ref string xzqhbm, ref string xzqhmc)
        {
            string msg = "取得对应的本地的行政区划数据时出现错误！";

            try
            {
                // DBNAME is matched against the schema name with dots removed and upper-cased,
                // e.g. "abc." becomes "ABC".
                string s_sql = string.Format("SELECT XZQHBM,XZQHMC FROM {0}T_DMDATAMANAGERINFO WHERE DBNAME='{1}'",
                        Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema,
                        Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema.Replace(".", "").ToUpper());
                DataTable dta = mSFBaseBO.FindDataBySQL(s_sql);
                // When called from Load, the ref outputs are the form's own fields.
                if (dta != null && dta.Rows.Count > 0)
                {
                    xzqhbm = dta.Rows[0]["XZQHBM"].ToString();
                    xzqhmc = dta.Rows[0]["XZQHMC"].ToString();

                    //去掉编码后面的区划码
                    if (xzqhbm != null && xzqhbm != "" && xzqhbm.Length >= 9)
                    {
                        // Codes of 9 or more characters keep their first 8, so a 12-character code
                        // becomes 8 characters; codes of 8 or fewer stay unchanged.
                        xzqhbm = xzqhbm.Substring(0, 8);
                    }
                }
                else
                {
                    throw new Exception("未找到对应的行政区划！");
                }
            }
            catch (Exception ex)
            {
                // Errors are only shown, so on failure xzqhbm and xzqhmc keep their earlier values
                // and later queries run with them.
                ShowErrorMsg(msg, ex);
            }
        }

        /// <summary>
        /// 选择、取消选择全部的支出类型
        /// </summary>
        /// <param name="select">是否选择支出类型
        /// 		true	: 选择所有，
        /// 		false	: 取消所有</param>
        private void SelectOrClearAll(bool select)
        {
            //选择、取消选择全部的支出类型
            for (int i = 0; i < groupVoucherDataGrid.ActiveSheet.RowCount; i++)
            {
                // Only column 0 of the voucher list changes; the detail grid's values are left as
                // they are.
                groupVoucherDataGrid.ActiveSheet.Cells[i, 0].Value = select;
            }
        }

        /// <summary>
        /// 对第一个列增加复选框
        /// </summary>
        private void DealwithFirstColumn(FpSpread fsdata, int col)
        {
            try
            {
                // A column index at or beyond the sheet's column count leaves fsdata unchanged.
                if (col < fsdata.ActiveSheet.ColumnCount)
                {
                    if (!fsdata.ActiveSheet.Columns[col].Visible)
                    {
                        fsdata.ActiveSheet.Columns[col].Visible = true;
                    }
                    fsdata.ActiveSheet.Columns[col].HorizontalAlignment = CellHorizontalAlignment.Center;
                    fsdata.ActiveSheet.ColumnHeader.Cells[0, col].Text = "选择";
                    fsdata.ActiveSheet.Columns[col].CellType = new CheckBoxCellType();
                }

                // The detail grid's column at the same index is shown at width 40 whichever grid
                // fsdata is, and outside the bounds check.
                this.grdSourceData.ActiveSheet.Columns[col].Visible = true;
                this.grdSourceData.ActiveSheet.Columns[col].Width = 40;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
