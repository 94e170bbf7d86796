/*
 * Drives the expense-list voucher management screen. It wires a main grid of vouchers and a detail
 * grid to a data service, queries vouchers under the user's data rights, and lets the user add
 * rows either by hand or from summarized source vouchers before handing them to a workflow action
 * on save. The constructor runs four init steps in a fixed order, and most later operations branch
 * on the inherited EditState (Browse, Add, Edit). Pending rows carry the workflow action ID in the
 * Tag of their SFPAYID cell, and Save and CancelAddData find them through that Tag. Column
 * positions are looked up once through the grid style helper and cached in nullable fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Excel;
using System.Globalization;
using System.Data;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.PT.UIControl;
using LANDANEX.SF.BLL;
using LANDANEX.SF.UI.PV.Forms;
using LANDANEX.SF.BLL.SFRP;
using LANDANEX.SF.UI.BasicUIC;
using LANDANEX.DC;
using LANDANEX.WF.Model;
using LANDANEX.PT.FpSpeadControl;
using ApplicationContext = LANDANEX.Framework.ApplicationContext;

namespace LANDANEX.SF.UI.PV.UIC
{
    /// <summary>
    /// 支出清单发生单（单位版及财政版视图管理）
    /// </summary>
    public class PVManageUIC : RPManageBaseUIC
    {
        /// <summary>
        /// Form whose controls this controller drives. It is assigned in InitManageUIC_Ext, which
        /// the constructor calls before the other init steps, so the later steps and all handlers
        /// can rely on it.
        /// </summary>
        internal PVManageForm pvManageForm;

        /// <summary>
        /// Backing cache for EditableColumnIndex. It stays null until the first read and is never
        /// rebuilt afterwards, so it reflects the detail grid's columns as they were at that
        /// moment.
        /// </summary>
        private List<int> editableColumnIndex;

        /// <summary>
        /// 选择来源单据UIC
        /// </summary>
        private PVSelectSourceVoucherUIC selectSourceVoucherUIC;

        /// <summary>
        /// 选择来源单据窗口
        /// </summary>
        private PVSelectSourceVoucherForm pvSelectSourceVoucherForm;

        /// <summary>
        /// 支出清单管理服务接口
        /// </summary>
        private ISFPManageService pvManageService;

        /// <summary>
        /// 汇总计划单的列定义
        /// </summary>
        private SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos;

        /// <summary>
        /// 当前数据权限
        /// </summary>
        private string dataRight;

        /// <summary>
        /// 票据类型列索引
        /// </summary>
        private int? billGenTypeColIndex;

        /// <summary>
        /// 合计金额列索引
        /// </summary>
        private int? amtColIndex;
        
        /// <summary>
        /// 单据流水号列索引
        /// </summary>
        private int? targPayNOColIndex;

        /// <summary>
        /// 单据流水号列索引
        /// </summary>
        private int? targPayIDColIndex;

        /// <summary>
        /// 单位名称列索引
        /// </summary>
        private int? mPayNameColIndex;

        /// <summary>
        /// 单位银行列索引
        /// </summary>
        private int? mPayBankNameColIndex;

        /// <summary>
        /// 单位银行账号列索引
        /// </summary>
        private int? mPayBankNOColIndex;

        /// <summary>
        /// 单位账号列索引
        /// </summary>
        private int? mPayAccountColIndex;


        /// <summary>
        /// 填单人列索引
        /// </summary>
        private int? mFillPersonColIndex;

        /// <summary>
        /// 填单日期列索引
        /// </summary>
        private int? mFillDateColIndex;

        /// <summary>
        /// 收款单位要素表名称
        /// </summary>
        private string mPayNameElementTableName;

        /// <summary>
        /// 单据来源字典，
        /// </summary>
        private Dictionary<string, string> billGenTypeName;

        /// <summary>
        /// 支出清单设置信息
        /// </summary>
        private PVVoucherSetting mPVVoucherSetting;
        /// <summary>
        /// 初始化支出清单管理界面控制器
        /// </summary>
        /// <param name="pvManageForm">支出清单管理窗体</param>
        private void InitManageUIC_Ext(PVManageForm pvManageForm)
        {
            // Stores the form, gets the expense-list service from the factory and loads the
            // per-user voucher settings. The payee element table name starts empty, so
            // UpdatePayNameColumns resolves it the first time it needs it. Any failure propagates
            // to the constructor.
            try
            {
                this.pvManageForm = pvManageForm;
                pvManageService = SFBOFactory.GetSFPManageService();
                mPayNameElementTableName = "";
                // Settings are keyed by the current user's ID. AppendNewSumData later reads their
                // YTLY and CustomYT values to fill the DIGEST column of new rows.
                mPVVoucherSetting = new PVVoucherSetting(ApplicationContext.BusinessParameters.UserID.ToString());
                mPVVoucherSetting.LoadVoucherSetting();

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 初始化单据界面
        /// </summary>
        private void InitFrmInfo_Ext()
        {
            // Prepares the form: toolbar, a title made of the voucher name, "-" and the menu
            // item's name, the browse status text, the executed/unexecuted option panel and the
            // detail group caption. It then puts the controller in Browse state, before any event
            // handler is bound.
            try
            {
                //设置界面的工具栏
                pvManageForm.LoadToolBarButtons();
                //设置界面的标题
                pvManageForm.Text = VoucherDefineInfo.VoucherName + "-" + DCService.GetSingleElementItem("MENU", pvManageForm.MenuID).ElemnetItemName;
                //设置界面的状态栏
                pvManageForm.sbState.Panels[0].Text = "操作状态：浏览";
                //设置查询类型（未执行 已执行）
                SetVoucherQueryType(pvManageForm.pnlQueryStateType, pvManageForm.optUndoVoucher, pvManageForm.optDoneVoucher);
                //设置明细gb的标题
                pvManageForm.gbDetailRange.Text = VoucherDefineInfo.VoucherCaption + "明细";
                //设置单据当前编辑状态为浏览
                EditState = EditState.Browse;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 初始化事件绑定关系
        /// </summary>
        private void InitBindingEvent_Ext()
        {
            // Binds the toolbar, closing, query option and grid events to this controller. Both
            // radio options share one handler and are bound to Click. The CellChanged handler is
            // attached to the sheet that is active now, and the edit routines detach and reattach
            // that same handler around their bulk writes.
            try
            {
                pvManageForm.utmMain.ToolClick += new ToolClickEventHandler(utmMain_ToolClick);
                pvManageForm.FormClosing += new FormClosingEventHandler(PlanManageForm_FormClosing);
                pvManageForm.optDoneVoucher.Click += new EventHandler(optVoucherQueryType_CheckedChanged);
                pvManageForm.optUndoVoucher.Click += new EventHandler(optVoucherQueryType_CheckedChanged);
                FPMainVoucher.CellClick += new CellClickEventHandler(FPMainVoucher_CellClick);
                FPMainVoucher.SelectionChanged += new SelectionChangedEventHandler(FPMainVoucher_SelectionChanged);
                FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(ActiveSheet_CellChanged);
                FPMainVoucher.EditModeOn += new EventHandler(FPMainVoucher_EditModeOn);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 设置单据明细的数据格式
        /// </summary>
        private void InitGrid_Ext()
        {
            try
            {
                // Creates the grid style helper over both grids, the query panel, the main table
                // ID, the bill type and the menu. This must happen before any column index
                // property is read, because each of them calls GetFieldVColNo on this helper.
                PVDataGridStyleUIC = new RPManageDataGridStyleUIC(FPMainVoucher, FPDetailVoucher, pvManageForm.tlpQuery, VoucherMainTableDefine.TableID, pvManageForm.MainBillTypeID,pvManageForm.MenuID);
                // The rest of this class treats column 0 of the main grid as the check box column:
                // FPMainVoucher_CellClick tests its cell type, and GetSelectedSumAmt reads its
                // values.
                RPDataGridStyleUIC.SetSingleSelect();
                RPDataGridStyleUIC.SetCheckCellType(FPMainVoucher);
                // Freezing one column keeps the check box column visible while the user scrolls
                // horizontally.
                FPMainVoucher.ActiveSheet.FrozenColumnCount = 1;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// 明细账可编辑的列索引集
        /// </summary>
        private List<int> EditableColumnIndex
        {
            get
            {
                try
                {
                    // Built lazily from the detail grid header. A column is added when its header
                    // cell Tag holds a ColumnInfo whose VmDetailCfg.IsReadOnly is 0. For example,
                    // with four columns where only columns 1 and 3 have IsReadOnly 0, the list
                    // becomes [1, 3]. Exceptions during the scan are swallowed, so a partly filled
                    // list can be returned, and because it is non-null it is kept.
                    if (editableColumnIndex == null)
                    {
                        editableColumnIndex = new List<int>();
                        ColumnInfo columnInfo = null;
                        for (int i = 0; i < FPDetailVoucher.ActiveSheet.ColumnCount; i++)
                        {
                            columnInfo = (ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                            if (columnInfo != null && columnInfo.VmDetailCfg != null && columnInfo.VmDetailCfg.IsReadOnly == 0)
                            {
                                editableColumnIndex.Add(i);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                return editableColumnIndex;
            }
        }

        /// <summary>
        /// 选择来源单据UIC
        /// </summary>
        private PVSelectSourceVoucherUIC SelectSourceVoucherUIC
        {
            get
            {
                // Created on first use with the form, the lazily created selection window and this
                // controller, and reused afterwards. SelectSourceVoucher and AddMenualData read
                // PVSourceSumBaseUIC, GroupCount and the window's group grid from this same
                // instance after the dialog closes.
                if (selectSourceVoucherUIC == null)
                {
                    //初始化添加来源单据Form
                    selectSourceVoucherUIC = new PVSelectSourceVoucherUIC(pvManageForm, PVSelectSourceVoucherForm, this);
                }
                return selectSourceVoucherUIC;
            }
        }

        /// <summary>
        /// 选择来源单据窗口
        /// </summary>
        private PVSelectSourceVoucherForm PVSelectSourceVoucherForm
        {
            get
            {
                // One selection window per controller, created on first access and then reused by
                // every later selection.
                if (pvSelectSourceVoucherForm == null)
                {
                    pvSelectSourceVoucherForm = new PVSelectSourceVoucherForm();
                }
                return pvSelectSourceVoucherForm;
            }
        }

        /// <summary>
        /// 支出清单管理服务接口
        /// </summary>
        internal ISFPManageService PVManageService
        {
            get { return pvManageService; }
        }

        /// <summary>
        /// 当前数据权限
        /// </summary>
        private string DataRight
        {
            get
            {
                // A null or empty cached value triggers a fresh lookup for the user, menu, table
                // alias and main table. SelectSourceVoucher clears the field when the lookup
                // yields "none", so the next read asks again.
                if (string.IsNullOrEmpty(dataRight))
                {
                    dataRight = GetUserAllDataRight(ApplicationContext.BusinessParameters.UserID, pvManageForm.MenuID,
                        TableAliaseName, VoucherMainTableDefine.TableID);
                }
                return dataRight;
            }
        }

        /// <summary>
        /// 票据类型列索引
        /// </summary>
        internal int? BillGenTypeColIndex
        {
            get
            {
                // Resolved once through GetFieldVColNo for BILLGENTYPE. Once HasValue is true the
                // helper is not called again, so the index stays fixed for the controller's
                // lifetime even if the grid's columns are rebuilt.
                if (!billGenTypeColIndex.HasValue)
                {
                    billGenTypeColIndex = RPDataGridStyleUIC.GetFieldVColNo(1, "BILLGENTYPE");
                }
                return billGenTypeColIndex;
            }
        }

        /// <summary>
        /// 合计金额列索引
        /// </summary>
        internal int? AMTColIndex
        {
            get
            {
                // Cached the same way. GetSumAmt, GetSelectedSumAmt and the cell click handler
                // call GetFieldVColNo for AMT directly rather than going through this cache.
                if (!amtColIndex.HasValue)
                {
                    amtColIndex = RPDataGridStyleUIC.GetFieldVColNo(1, "AMT");
                }
                return amtColIndex;
            }
        }

        /// <summary>
        /// 单据流水号列索引
        /// </summary>
        internal int? TargPayNOColIndex
        {
            get
            {
                // Cached SFPAYNO column. The same field name is also the print sort column that
                // PrintOrderColumn returns.
                if (!targPayNOColIndex.HasValue)
                {
                    targPayNOColIndex = RPDataGridStyleUIC.GetFieldVColNo(1, "SFPAYNO");
                }
                return targPayNOColIndex;
            }
        }


        /// <summary>
        /// 单据流水号列索引
        /// </summary>
        public int? TargPayIDColIndex
        {
            get
            {
                // Cached SFPAYID column. Its cell Text holds the voucher key used by the detail
                // and reload queries. On rows added in this session, its Tag holds the workflow
                // action ID.
                if (!targPayIDColIndex.HasValue)
                {
                    targPayIDColIndex = RPDataGridStyleUIC.GetFieldVColNo(1, "SFPAYID");
                }
                return targPayIDColIndex;
            }
        }


        /// <summary>
        /// 单位名称列索引
        /// </summary>
        public int? PayNameColIndex
        {
            get
            {
                // PAYNAME column. When this cell is empty or has no Tag, AppendNewSumData falls
                // back to the first LIQUBANK element code.
                if (!mPayNameColIndex.HasValue)
                {
                    mPayNameColIndex = RPDataGridStyleUIC.GetFieldVColNo(1, "PAYNAME");
                }
                return mPayNameColIndex;
            }
        }

        /// <summary>
        /// 单位银行列索引
        /// </summary>
        public int? PayBankNameColIndex
        {
            get
            {
                // Bank name column. UpdatePayNameColumns fills or clears it together with the bank
                // number and account columns.
                if (!mPayBankNameColIndex.HasValue)
                {
                    mPayBankNameColIndex = RPDataGridStyleUIC.GetFieldVColNo(1, "PAYBANKNAME");
                }
                return mPayBankNameColIndex;
            }

        }


        /// <summary>
        /// 单位银行账号列索引
        /// </summary>
        public int? PayBankNOColIndex
        {
            get
            {
                if (!mPayBankNOColIndex.HasValue)
                {
                    mPayBankNOColIndex = RPDataGridStyleUIC.GetFieldVColNo(1, "PAYBANKNO");
                }
                return mPayBankNOColIndex;
            }

        }


        /// <summary>
        /// 单位账号列索引
        /// </summary>
        public int? PayAccountColIndex
        {
            get
            {
                if (!mPayAccountColIndex.HasValue)
                {
                    mPayAccountColIndex = RPDataGridStyleUIC.GetFieldVColNo(1, "PAYACCOUNT");
                }
                return mPayAccountColIndex;
            }

        }


        /// <summary>
        /// 填单人列索引
        /// </summary>
        public int? FillPersonColIndex
        {
            get
            {
                // Fill person column. AppendNewSumData writes the logged-in user name into it on
                // each appended row.
                if (!mFillPersonColIndex.HasValue)
                {
                    mFillPersonColIndex = RPDataGridStyleUIC.GetFieldVColNo(1, "FILLPERSON");
                }
                return mFillPersonColIndex;
            }

        }

        /// <summary>
        /// 填单日期列索引
        /// </summary>
        public int? FillDateColIndex
        {
            get
            {
                // Fill date column. AppendNewSumData writes today's date into it as yyyy-MM-dd on
                // each appended row.
                if (!mFillDateColIndex.HasValue)
                {
                    mFillDateColIndex = RPDataGridStyleUIC.GetFieldVColNo(1, "FILLDATE");
                }
                return mFillDateColIndex;
            }

        }

        /// <summary>
        /// 收款单位要素表名称
        /// </summary>
        public string PayNameElementTableName
        {
            // Empty until UpdatePayNameColumns resolves an element's table code. After that, the
            // non-empty value is reused for every later payee lookup.
            get { return mPayNameElementTableName; }
            set { mPayNameElementTableName = value; }
        }

        /// <summary>
        /// 主键列索引
        /// </summary>
        protected override int? KeyColIndex
        {
            // Supplies the SFPAYID column to the base class as the row key column.
            get { return TargPayIDColIndex; }
        }

        /// <summary>
        /// 打印排序列
        /// </summary>
        protected override string PrintOrderColumn
        {
            // Print output is ordered by the SFPAYNO field.
            get { return "SFPAYNO"; }
        }

        /// <summary>
        /// 当前的DataGrid类容器
        /// </summary>
        internal RPManageDataGridStyleUIC PVDataGridStyleUIC
        {
            // Another name for the inherited RPDataGridStyleUIC. Getting or setting either name
            // works on the same helper.
            get { return RPDataGridStyleUIC; }
            set { RPDataGridStyleUIC = value; }
        }

        /// <summary>
        /// 单据来源字典，
        /// </summary>
        public Dictionary<string, string> BillGenTypeName
        {
            get
            {
                // Built once with codes "0" to "6". Code "0" is the manual entry type that
                // AddMenualData writes and FPMainVoucher_SelectionChanged checks. Codes "1" and
                // "6" map to the same text. A code outside these keys makes SetBillGenTypeName
                // throw KeyNotFoundException. The setter can replace the whole map.
                if (billGenTypeName == null)
                {
                    billGenTypeName = new Dictionary<string, string>();
                    billGenTypeName.Add("0", "手工录入");
                    billGenTypeName.Add("1", "专户支出");
                    billGenTypeName.Add("2", "汇总计划");
                    billGenTypeName.Add("3", "实拨拨款");
                    billGenTypeName.Add("4", "结算清单");
                    billGenTypeName.Add("5", "支付凭证");
                    billGenTypeName.Add("6", "专户支出");
                }
                return billGenTypeName;
            }
            set { billGenTypeName = value; }
        }

        /// <summary>
        /// 支出清单设置信息
        /// </summary>
        internal PVVoucherSetting PVVoucherSetting
        {
            get
            {
                return mPVVoucherSetting;
            }
        }
        /// <summary>
        /// The base class receives the form and both grids before the init steps run. The steps
        /// must keep this order: form and service, then form text and Browse state, then event
        /// bindings, then the grid helper. The MaxLength line reads BillGenTypeColIndex, which
        /// needs the helper created in InitGrid_Ext. It also casts that column's cell type to
        /// TextCellType, so any other cell type on BILLGENTYPE makes construction throw.
        /// </summary>
        public PVManageUIC(PVManageForm pvManageForm)
            : base(pvManageForm, pvManageForm.fpMainVoucher, pvManageForm.fpDetailVoucher)
        {
            try
            {
                //初始化计划追加管理UIC
                InitManageUIC_Ext(pvManageForm);
                //初始化界面信息
                InitFrmInfo_Ext();

                //初始化控件绑定事件
                InitBindingEvent_Ext();

                //设置单据明细的数据格式
                InitGrid_Ext();

                ((TextCellType)FPMainVoucher.ActiveSheet.Columns[BillGenTypeColIndex.Value].CellType).MaxLength = 10;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 查找数据
        /// </summary>
        public void QueryPVVoucher()
        {
            // Pending work is never discarded silently. In Add or Edit state the user is asked,
            // with No as the default button. Yes cancels the pending rows or edit through the
            // matching cancel routine. No leaves everything as it was and skips the query.
            try
            {
                //首先排他
                switch (EditState)
                {
                    case EditState.Add:
                        if (ShowQuestionMsg(Resource.INFO_PV_61007, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelAddData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case EditState.Edit:
                        if (ShowQuestionMsg(Resource.INFO_PV_61008, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelEditData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                }

                //先清空数据并禁用读取外键
                RPDataGridStyleUIC.ClearActiveSheetRow(FPMainVoucher);
                // Both grids are emptied before querying. When nothing is found, the user sees
                // empty grids while the status bar totals keep their previous text.
                RPDataGridStyleUIC.ClearActiveSheetRow(FPDetailVoucher);

                //再查询
                //BillIDList
                string idList = GetVoucherBillIDList(pvManageForm.MenuID, Convert.ToInt32(pvManageForm.pnlQueryStateType.Tag), ApplicationContext.BusinessParameters.UserID, pvManageForm.optUndoVoucher.Checked, pvManageForm.optDoneVoucher.Checked);
                //数据权限
                string userDataRight = GetUserDataRightForMainVoucher(ApplicationContext.BusinessParameters.UserID, pvManageForm.MenuID, TableAliaseName, VoucherMainTableDefine.TableID, pvManageForm.MainBillTypeID);
                //SQL
                string dynamicSql = RPDataGridStyleUIC.DynamicSql(VoucherMainTableDefine, pvManageForm.MainBillTypeID, TableAliaseName, GetQueryWhereForMainDetailVoucher(TableAliaseName, "SFPAYID", idList, userDataRight, RPDataGridStyleUIC.GetQueryCondtion(TableAliaseName)));

                FPMainVoucher.ActiveSheet.RowCount = 0;
                FPDetailVoucher.ActiveSheet.RowCount = 0;

                // The SQL built above combines three parts against the SFPAYID key: the bill ID
                // list for the menu and the chosen executed/unexecuted option, the user's data
                // right on the main voucher, and the conditions entered in the query panel. An
                // empty result shows the three usual causes and ends the query.
                DataTable dtResult = PVManageService.FindDataBySQL(dynamicSql);
                if (dtResult.Rows.Count == 0)
                {
                    ShowInformationMsg("没有查询到数据。" + Environment.NewLine + Environment.NewLine + "以下几种情况可能导致查询不到数据：\t\t" + Environment.NewLine + "  1、没有业务数据；" + Environment.NewLine + "  2、查询条件过于严格；" + Environment.NewLine + "  3、没有数据权限。");
                    return;
                }

                //填充数据
                QueryAndShowVoucher(FPMainVoucher, dtResult);

                //计算合计金额
                pvManageForm.sbState.Panels[1].Text = "合计数：" + GetSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
                // The total above is formatted with "N" and the invariant culture, so 1234567.5
                // shows as 1,234,567.50. The selected total is reset to zero with the same
                // six-character label that FPMainVoucher_CellClick strips when it parses the panel
                // back.
                pvManageForm.sbState.Panels[2].Text = "选中项合计：0.00元";

                //将票据来源的取值改为文字(2013-10-29:需要在设置Data为Text后)
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    // This has to run after the grid is filled, because SetBillGenTypeName reads
                    // the raw code from the cell Text and moves it into the Tag. Calling it twice
                    // on one row would use the display name as a key and throw.
                    SetBillGenTypeName(i);
                }


                //第一行选中,查询明细
                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    // With at least one row, the first row becomes active and its details are
                    // loaded. In Browse state that means reading the detail rows for that row's
                    // SFPAYID.
                    FPMainVoucher.Focus();
                    FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);
                    QueryDetailVouchers(0);
                }

            }
            catch (Exception ex)
            {
                // Query errors are reported to the user here and are not rethrown.
                ShowErrorMsg("单据查询出现错误！", ex);
            }
        }

        /// <summary>
        /// 根据行索引动态获取明细数据（详细数据农读取将根据编辑状态区分读取）
        /// </summary>
        /// <param name="mainVoucherRowIndex"></param>
        internal void QueryDetailVouchers(int mainVoucherRowIndex)
        {
            try
            {
                // Loading depends on the state. Browse reads saved details from the database by
                // SFPAYID. Add rebuilds them from the source query text held in FPMainVoucher.Tag.
                // Edit, or any other state, leaves the detail grid untouched. The wait cursor is
                // reset in finally even when loading fails.
                pvManageForm.Cursor = Cursors.WaitCursor;

                switch (EditState)
                {
                    case EditState.Browse:
                        QueryDetailVouchersInViewState(mainVoucherRowIndex);
                        break;
                    case EditState.Add:
                        QueryDetailVouchersInAddState(mainVoucherRowIndex);
                        break;
                    case EditState.Edit:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The row index is attached to the exception's data before it is rethrown, so the
                // failing row travels with the exception.
                AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
            finally
            {
                pvManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 获得合计金额
        /// </summary>
        /// <returns></returns>
        public decimal GetSumAmt()
        {
            // Sums the AMT text of every main row, skipping empty cells, then multiplies the
            // result by MoneyUnits converted to int. For example, amounts 100.50 and 200 give
            // 300.50 when MoneyUnits is 1 and 3005000 when it is 10000. AMT text that is not a
            // number throws FormatException to the caller.
            decimal sum = new decimal(0);
            int targMoneyColIndex = PVDataGridStyleUIC.GetFieldVColNo(1, "AMT");
            for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                if (!String.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[i, targMoneyColIndex].Text))
                {
                    sum += Convert.ToDecimal(FPMainVoucher.ActiveSheet.Cells[i, targMoneyColIndex].Text);
                }
            }
            return sum * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits);
        }

        /// <summary>
        /// 获得选中金额
        /// </summary>
        /// <returns></returns>
        public decimal GetSelectedSumAmt()
        {
            // Same sum, but only over rows whose column 0 value is the boolean true. A null or
            // non-boolean check value counts as unchecked. This recomputes from the grid, unlike
            // the running total that FPMainVoucher_CellClick keeps in status panel 2.
            decimal sum = new decimal(0);
            int targMoneyColIndex = PVDataGridStyleUIC.GetFieldVColNo(1, "AMT");
            for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                if (FPMainVoucher.ActiveSheet.Cells[i, 0].Value != null && FPMainVoucher.ActiveSheet.Cells[i, 0].Value is bool && (bool)FPMainVoucher.ActiveSheet.Cells[i, 0].Value)
                {
                    if (!String.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[i, targMoneyColIndex].Text))
                    {
                        sum += Convert.ToDecimal(FPMainVoucher.ActiveSheet.Cells[i, targMoneyColIndex].Text);
                    }
                }
            }
            return sum * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits);
        }

        /// <summary>
        /// 选择来源单据
        /// </summary>
        public void SelectSourceVoucher(WFActionDesc actionDesc)
        {
            try
            {
                // A source can only be selected after the controller is in Add or Edit state. In
                // Browse state only a notice is shown.
                if (EditState == EditState.Browse)
                {
                    ShowInformationMsg(Resource.INFO_PV_61006);
                    return;
                }
                // A data right of "none" means the user may not pick any source. The cache is
                // cleared so it is read again next time, and the pending add or edit is discarded
                // without a prompt.
                if (DataRight == "none")
                {
                    dataRight = "";
                    Cancel(false);
                    return;
                }
                //支出清单账单来源的
                DataTable sourceData = null;
                string sumBillTable = null;
                // The column info list is replaced here and then filled by the selection dialog
                // through the ref parameter. AppendNewSumData locks those columns, and
                // GetDetailVoucherDataInAddState builds its WHERE clause from their keys.
                bussnessMainVoucherSumColumnInfos = new SortedList<string, ColumnInfo>();

                List<string> dataEleCodesInMenu = CAService.FindAllElementCodesOfDataRightFieldInOneMenu(pvManageForm.MenuID);
                Dictionary<string, string> dicDatas = new Dictionary<string, string>();
                // Collects one data right string per element code configured for the menu.
                // Dictionary.Add throws if the list repeats a code.
                for (int i = 0; i < dataEleCodesInMenu.Count; i++)
                {
                    dicDatas.Add(dataEleCodesInMenu[i], CAService.FindDataRight(ApplicationContext.BusinessParameters.UserID, pvManageForm.MenuID, dataEleCodesInMenu[i]));
                }

                // The dialog fills sourceData with the summarized rows and sumBillTable with the
                // query text that GetDetailVoucherDataInAddState later uses as the start of its
                // detail query.
                DialogResult rs = SelectSourceVoucherUIC.SelectSourceVoucher(dicDatas, ref sourceData, ref sumBillTable, ref bussnessMainVoucherSumColumnInfos);

                // Closing the dialog with Cancel discards the pending add or edit without asking.
                if (rs == DialogResult.Cancel)
                {
                    Cancel(false);
                    return;

                }
                // Source type "0" means manual entry: one blank row is added instead of appending
                // source rows.
                if (SelectSourceVoucherUIC.PVSourceSumBaseUIC.BillGenType == "0")
                {
                    AddMenualData(actionDesc);
                }
                else
                {
                    // The source query text is kept on the main grid's Tag, and detail loading in
                    // Add state reads it back from there.
                    FPMainVoucher.Tag = sumBillTable;
                    AppendNewSumData(sourceData, actionDesc);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_PV_61009, ex);
            }
        }

        /// <summary>
        /// 取消录入或修改（单据增加没有保存前或单据修改）
        /// </summary>
        public void Cancel()
        {
            try
            {
                // The parameterless overload always asks before discarding.
                Cancel(true);
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_PV_61001, ex);
            }
        }

        /// <summary>
        /// 取消编辑
        /// </summary>
        /// <param name="showMsg">是否提示</param>
        public void Cancel(bool showMsg)
        {
            try
            {
                // In Add or Edit state the user is asked only when showMsg is true, and the cancel
                // goes ahead only on an OK answer. With showMsg false it is discarded at once.
                // Browse does nothing. Errors are shown rather than rethrown.
                switch (EditState)
                {
                    case EditState.Add:
                        if (showMsg)
                        {
                            if (ShowQuestionMsg(Resource.INFO_PV_61001) == DialogResult.OK)
                            {
                                CancelAddData();
                            }
                        }
                        else
                        {
                            CancelAddData();
                        }
                        break;
                    case EditState.Edit:
                        if (showMsg)
                        {
                            if (ShowQuestionMsg(Resource.INFO_PV_61002) == DialogResult.OK)
                            {
                                CancelEditData();
                            }
                        }
                        else
                        {
                            CancelEditData();
                        }
                        break;
                    case EditState.Browse:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_PV_61001, ex);
            }
        }

        /// <summary>
        /// 将单据来源改为文字描述并缓存当前值
        /// </summary>
        /// <param name="mainVoucherRowIndex"></param>
        public void SetBillGenTypeName(int mainVoucherRowIndex)
        {
            try
            {
                string billGenTypeValue = FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, BillGenTypeColIndex.Value].Text;
                FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, BillGenTypeColIndex.Value].Tag = billGenTypeValue;
                FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, BillGenTypeColIndex.Value].Text = BillGenTypeName[billGenTypeValue];
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
        }

        /// <summary>
        /// 保存数据（调用工作流）
        /// </summary>
        public override void Save(BaseForm form, FpSpread fpMainVoucher, int curRow, string errMsg)
        {
            try
            {
                // Hands the pending voucher to the workflow engine through the form's
                // RaiseInvokeWorkflowAction. In Browse state nothing is pending, so only a notice
                // is shown.
                if (EditState == EditState.Browse)
                {
                    ShowInformationMsg(Resource.INFO_RP_10003);
                    return;
                }

                string BillIDList = "";
                // In Add state the action ID comes from the first row, counted from the top, whose
                // SFPAYID cell Tag is non-empty. AddMenualData and AppendNewSumData write the
                // action's ActionDescID there.
                if (EditState == EditState.Add)
                {
                    //获得SFPAYID列表
                    for (int i = 0; i < fpMainVoucher.ActiveSheet.RowCount; i++)
                    {
                        if (fpMainVoucher.ActiveSheet.Cells[i, TargPayIDColIndex.Value].Tag != null)
                        {
                            if (!String.IsNullOrEmpty(fpMainVoucher.ActiveSheet.Cells[i, TargPayIDColIndex.Value].Tag.ToString()))
                            {
                                BillIDList = fpMainVoucher.ActiveSheet.Cells[i, TargPayIDColIndex.Value].Tag.ToString();
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // In Edit state the Tag of the row at curRow is used directly, and ToString on
                    // a null Tag throws, which is reported with errMsg. The selected total written
                    // to panel 1 here is replaced by the full total once the workflow call
                    // returns.
                    BillIDList = fpMainVoucher.ActiveSheet.Cells[curRow, TargPayIDColIndex.Value].Tag.ToString();
                    pvManageForm.sbState.Panels[1].Text = "选择项合计:" + GetSelectedSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
                }

                // The ID string goes through Convert.ToInt32, so it must hold a whole number. An
                // empty string means that no pending row carried an ID.
                if (!String.IsNullOrEmpty(BillIDList))
                {
                    form.RaiseInvokeWorkflowAction(form, form.MenuID, ApplicationContext.BusinessParameters.UserID, Convert.ToInt32(BillIDList));
                    pvManageForm.sbState.Panels[1].Text = "合计数:" + GetSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
                }
                else
                {
                    ShowErrorMsg("保存方法没有取得动作定义流水号，因此不能继续。" + Environment.NewLine + Environment.NewLine + "要解决该问题，请与开发人员联系。");
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(errMsg, ex);

            }
        }

        /// <summary>
        /// 界面左上角菜单
        /// </summary>
        ///<param name="sender">对象</param>
        ///<param name="e">事件</param>
        private void utmMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Dispatches three toolbar keys; any other key does nothing. Every exception is
            // swallowed here, including the wrapped one that SaveExcelFile throws when an export
            // fails. The cursor is always reset.
            try
            {
                pvManageForm.Cursor = Cursors.WaitCursor;

                switch (e.Tool.Key)
                {
                    case "SaveExcel"://保存为Excel文件
                        SaveExcelFile();
                        break;
                    case "帮助"://帮助
                        pvManageForm.ShowHelp();
                        break;
                    case "关闭"://关闭
                        pvManageForm.Close();
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                pvManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 选择已执行/未执行RadioBtn触发事件方法
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void optVoucherQueryType_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Switching between executed and unexecuted vouchers is refused while adding or
                // editing, and the unexecuted option is forced back on. In Browse state both grids
                // are only emptied, and the user must run the query again to see rows for the new
                // option.
                if (EditState != EditState.Browse)
                {
                    ShowInformationMsg(string.Format(string.Format(Resource.INFO_PV_61005, VoucherDefineInfo.VoucherName)));
                    pvManageForm.optUndoVoucher.Checked = true;
                    return;
                }
                else
                {
                    pvManageForm.Cursor = Cursors.WaitCursor;
                    RPDataGridStyleUIC.ClearActiveSheetRow(FPMainVoucher);
                    RPDataGridStyleUIC.ClearActiveSheetRow(FPDetailVoucher);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_PV_61003, ex);
            }
            finally
            {
                pvManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 窗体关闭事件（编辑状态下关闭给出保存提示）
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void PlanManageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In Add or Edit state the user is asked, and only a Cancel answer keeps the form
            // open. In Browse state the form always closes. If showing the question fails, the
            // error is shown and closing goes ahead.
            try
            {
                string s = "";
                switch (EditState)
                {
                    case EditState.Add:
                        s = string.Format(Resource.INFO_PV_61003, VoucherDefineInfo.VoucherName);
                        e.Cancel = (ShowQuestionMsg(s) == DialogResult.Cancel);
                        break;
                    case EditState.Edit:
                        s = string.Format(Resource.INFO_PV_61004, VoucherDefineInfo.VoucherName);
                        e.Cancel = (ShowQuestionMsg(s) == DialogResult.Cancel);
                        break;
                    case EditState.Browse:
                        e.Cancel = false;
                        return;
                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                ShowErrorMsg(Resource.ERROR_PV_61005, exception);
                e.Cancel = false;
            }
        }

        /// <summary>
        /// 设置单据打印或预览时要动态设置的值（采用元数据配置元素+方法的形式进行设置）
        /// </summary>
        /// <param name="e">特殊值参数</param>
        /// <param name="vp">报表打印对象</param>
        protected override void VoucherPrintManage_SetSpecialValues(SetSpecialValuesArgs e, VoucherPrint vp)
        {
            try
            {
                // DATPRINTDATE is added with Add, so if the key already exists the exception is
                // caught here and the TXTEXPFUNC split below is skipped.
                e.CtrlValues.Add("DATPRINTDATE", PrintDatetime);
                //和表里的字段同名，需要更名
                if (e.CtrlValues.ContainsKey("TXTEXPFUNC"))
                {
                    string txtexpfunc = e.CtrlValues["TXTEXPFUNC"].ToString();
                    //添加一个类别名称数据项
                    if (e.CtrlValues.ContainsKey("TXTLEI"))
                    {
                        // The three name items are first set to empty whether or not they already
                        // exist, so a short code leaves its missing parts blank instead of keeping
                        // old values.
                        e.CtrlValues["TXTLEI"] = "";
                    }
                    else
                    {
                        e.CtrlValues.Add("TXTLEI", "");
                    }
                    //添加一个款名称数据项
                    if (e.CtrlValues.ContainsKey("TXTKUAN"))
                    {
                        e.CtrlValues["TXTKUAN"] = "";
                    }
                    else
                    {
                        e.CtrlValues.Add("TXTKUAN", "");
                    }
                    //添加一个项名称数据项
                    if (e.CtrlValues.ContainsKey("TXTXIANG"))
                    {
                        e.CtrlValues["TXTXIANG"] = "";
                    }
                    else
                    {
                        e.CtrlValues.Add("TXTXIANG", "");
                    }

                    //按照编码的组成部分（类3位、款2位、项2位）设置类款项的名称
                    if (txtexpfunc.Length >= 3)
                    {
                        // The code is split by position into three, two and two characters. For
                        // example, "2010301" gives TXTLEI "201", TXTKUAN "03" and TXTXIANG "01".
                        // "20103" gives "201" and "03" and leaves TXTXIANG empty. A code shorter
                        // than three characters leaves all three empty.
                        e.CtrlValues["TXTLEI"] = txtexpfunc.Substring(0, 3);
                    }
                    if (txtexpfunc.Length >= 5)
                    {
                        e.CtrlValues["TXTKUAN"] = txtexpfunc.Substring(3, 2);
                    }
                    if (txtexpfunc.Length >= 7)
                    {
                        e.CtrlValues["TXTXIANG"] = txtexpfunc.Substring(5, 2);
                    }
                }

            }
            catch (Exception ex)
            {
                ShowErrorMsg("设置要特殊显示的凭证信息项（如打印日期）时出现错误！", ex);
            }
        }

        /// <summary>
        /// 主表单元格数据改变触发事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void ActiveSheet_CellChanged(object sender, SheetViewEventArgs e)
        {
            // The handler detaches itself while it runs and reattaches in finally, so sheet writes
            // made inside it do not raise it again. The same detach/reattach pattern wraps the
            // bulk writes in the add and cancel methods.
            try
            {
                //先禁用单元格修改事件触发
                FPMainVoucher.ActiveSheet.CellChanged -= new SheetViewEventHandler(ActiveSheet_CellChanged);

                //获得修改的单元格列号
                int col = e.Column;
                int payElementColIndex = PayNameColIndex.Value;
            }
            catch
            {
            }
            finally
            {
                //启用单元格数据快变事件
                FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(ActiveSheet_CellChanged);
            }
        }

        /// <summary>
        /// 主表单元格点击事件
        /// </summary>
        /// <param name="sender">事件触发对象</param>
        /// <param name="e">事件参数</param>
        private void FPMainVoucher_CellClick(object sender, CellClickEventArgs e)
        {
            try
            {
                // When a column 0 check box is clicked, the selected total in status panel 2 is
                // adjusted by that row's amount instead of being recomputed with
                // GetSelectedSumAmt.
                int targMoneyColIndex = PVDataGridStyleUIC.GetFieldVColNo(1, "AMT");
                if (e.Column == 0 && FPMainVoucher.ActiveSheet.Columns[0].CellType is CheckBoxCellType && FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    string sumText = pvManageForm.sbState.Panels[2].Text.Trim();
                    // The panel text is parsed back: Remove(0, 6) drops the six-character label,
                    // and the last character, the unit, is dropped further down. For example,
                    // "选中项合计：1,000.00元" becomes "1,000.00". Any writer of this panel must keep a
                    // label of exactly that length.
                    string sumTextValue = sumText.Remove(0, 6);
                    // An empty amount aborts the click with an error and leaves the check state
                    // unchanged.
                    if (string.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[e.Row, targMoneyColIndex].Text))
                    {
                        ShowErrorMsg("金额列不能为空！");
                        return;
                    }
                    decimal currRowSum = Convert.ToDecimal(FPMainVoucher.ActiveSheet.Cells[e.Row, targMoneyColIndex].Text);
                    // A check value that was never set counts as unchecked: it becomes checked,
                    // and amount × MoneyUnits is added. For example, a total of 1,000.00, a row
                    // amount of 250 and MoneyUnits 1 give 1,250.00.
                    if (FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value == null)
                    {
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = true;
                        pvManageForm.sbState.Panels[2].Text = "选中项合计：" + (Convert.ToDecimal(sumTextValue.Remove(sumTextValue.Length - 1, 1)) + currRowSum * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits)).ToString("N", CultureInfo.InvariantCulture) + "元";
                    }
                    else if (FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value is bool)
                    {
                        // A boolean value is toggled. Checking adds, and unchecking subtracts, the
                        // same amount × MoneyUnits.
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = !(bool)FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value;
                        if ((bool)FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value)
                        {
                            pvManageForm.sbState.Panels[2].Text = "选中项合计：" + (Convert.ToDecimal(sumTextValue.Remove(sumTextValue.Length - 1, 1)) + currRowSum * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits)).ToString("N", CultureInfo.InvariantCulture) + "元";

                        }
                        else
                        {
                            pvManageForm.sbState.Panels[2].Text = "选中项合计：" + (Convert.ToDecimal(sumTextValue.Remove(sumTextValue.Length - 1, 1)) - currRowSum * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits)).ToString("N", CultureInfo.InvariantCulture) + "元";
                        }
                    }
                    else
                    {
                        // Any other kind of value is reset to false without changing the total.
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("设置计划的钩选状态时出现错误", ex);
            }
            finally
            {
                pvManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 主表单元格聚焦行发生变化触发事件
        /// </summary>
        /// <param name="sender">事件触发对象</param>
        /// <param name="e">事件参数</param>
        private void FPMainVoucher_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Details reload only in Browse state, and only when the focused row differs from
                // the form's CurRow, so selecting the same row again does not query again.
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    return;
                }
                if (BussnessForm.CurRow != e.Range.Row && EditState == EditState.Browse)
                {
                    // The raw bill source code is read from the Tag that SetBillGenTypeName wrote.
                    // Manual rows, code "0", have no source details: the detail grid is emptied
                    // and CurRow is left unchanged.
                    if (FPMainVoucher.ActiveSheet.Cells[e.Range.Row, BillGenTypeColIndex.Value].Tag.ToString() == "0")
                    {
                        FPDetailVoucher.ActiveSheet.RowCount = 0;
                        return;
                    }
                    QueryDetailVouchers(e.Range.Row);
                    // CurRow is updated after a successful load. CancelEditData later uses it as
                    // the row being edited.
                    BussnessForm.CurRow = e.Range.Row;
                }

            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_PV_61002, ex);
            }
        }

        /// <summary>
        /// 单元格进入编辑状态时触发事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void FPMainVoucher_EditModeOn(object sender, EventArgs e)
        {
            try
            {
                // Offers a pick list when the user starts editing an empty DIGEST cell. Columns
                // without a ColumnInfo header Tag, and columns marked ForbidModify, keep normal
                // editing.
                object columnInfoObj = FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, FPMainVoucher.ActiveSheet.ActiveColumnIndex].Tag;
                if (columnInfoObj == null)
                {
                    return;
                }

                ColumnInfo columnInfo = (ColumnInfo)columnInfoObj;

                //禁止修改列？
                if (columnInfo.ForbidModify)
                {
                    return;
                }

                int actRowIndex = FPMainVoucher.ActiveSheet.ActiveCell.Row.Index;
                int actColIndex = FPMainVoucher.ActiveSheet.ActiveCell.Column.Index;

                if (columnInfo.DicColumn.ColumnCode.ToUpper() == "DIGEST" && FPMainVoucher.ActiveSheet.ActiveCell.Text.Length == 0)
                {
                    string strActRowColText = "";
                    object actRowColTag = null;
                    // CodeType is set to 1 on the column's shared ColumnInfo, which also changes
                    // that definition for later use. The picker is then opened for the
                    // PURPOSEOFFUND element.
                    columnInfo.DicColumn.CodeType = 1;
                    if (RPDataGridStyleUIC.SelElementItemByForm(this.FPMainVoucher, actRowIndex, actColIndex, columnInfo, "PURPOSEOFFUND") == DialogResult.OK)
                    {
                        // Only an OK result captures the chosen text and Tag. Otherwise empty text
                        // and a null Tag are written back.
                        strActRowColText = FPMainVoucher.ActiveSheet.ActiveCell.Text;
                        actRowColTag = FPMainVoucher.ActiveSheet.ActiveCell.Tag;
                    }
                    FPMainVoucher.CancelCellEditing();
                    SetCellText sct = new SetCellText(SetCellTextAndTag);
                    // BeginInvoke posts SetCellTextAndTag to the grid's message queue, so the text
                    // and Tag are written only after this handler and the editing cancellations
                    // around it have returned.
                    this.FPMainVoucher.BeginInvoke(sct, new object[5] { FPMainVoucher, actRowIndex, actColIndex, strActRowColText, actRowColTag });
                    this.FPMainVoucher.CancelCellEditing();
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_PV_61013, ex);
            }
        }

        /// <summary>
        /// 界面另存为Excel菜单
        /// </summary>
        private void SaveExcelFile()
        {
            try
            {
                // Exports only the main grid, using SaveAsFiltered. Nothing is written when the
                // grid is empty or the dialog is dismissed.
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    MessageBox.Show("无主单数据！", "提示");
                    return;
                }
                DialogResult res = pvManageForm.saveFileDialogExel.ShowDialog();
                if (res == DialogResult.OK)
                {
                    string filen = pvManageForm.saveFileDialogExel.FileName;
                    FPMainVoucher.SaveExcel(filen, ExcelSaveFlags.SaveAsFiltered);
                }

            }
            catch (System.Exception err)
            {
                // Export failures are rethrown as a new exception carrying the original message.
                // The toolbar handler that calls this method swallows it.
                throw new Exception("另存为Excel文件出错！" + err.Message.ToString());
            }


        }

        /// <summary>
        /// 手工录入数据
        /// </summary>
        private void AddMenualData(WFActionDesc actionDesc)
        {
            try
            {
                //禁用单元格修改事件触发
                FPMainVoucher.ActiveSheet.CellChanged -= new SheetViewEventHandler(ActiveSheet_CellChanged);

                //设置行号
                int RowIndex = FPMainVoucher.ActiveSheet.RowCount;
                // On an empty sheet, Rows.Count++ grows the sheet to one row and yields the old
                // count, 0, as the new index. Otherwise one row is inserted at the end. Either
                // way, RowIndex is the new last row.
                if (RowIndex <= 0)
                {
                    RowIndex = FPMainVoucher.ActiveSheet.Rows.Count++;
                }
                else
                {
                    FPMainVoucher.ActiveSheet.Rows.Add(RowIndex, 1);
                }
                FPMainVoucher.ActiveSheet.Rows[RowIndex].VerticalAlignment = CellVerticalAlignment.Center;
                // The form's CurRow now points at the new row, and focus and the active cell move
                // to its first column.
                pvManageForm.CurRow = RowIndex;
                FPMainVoucher.Focus();
                FPMainVoucher.ActiveSheet.SetActiveCell(RowIndex, 0);
                //清空明细账
                RPDataGridStyleUIC.ClearActiveSheetRow(FPDetailVoucher);

                //重置明细账Grid列属性
                ResetMainVoucher(RPDataGridStyleUIC, FPMainVoucher, SelectSourceVoucherUIC.PVSelectSourceVoucherForm.groupVoucherDataGrid, RowIndex, SelectSourceVoucherUIC.GroupCount);

                //所有列取消只读
                for (int CIndex = 0; CIndex < FPMainVoucher.ActiveSheet.ColumnCount; CIndex++)
                {
                    // ResetMainVoucher, above, was given the selection window's group grid and
                    // GroupCount. Here every cell of the new row is then unlocked for manual
                    // entry.
                    RPDataGridStyleUIC.SetCellReadOnly(FPMainVoucher, RowIndex, CIndex, false);
                }

                //只读票据来源
                FPMainVoucher.ActiveSheet.Cells[RowIndex, BillGenTypeColIndex.Value].Text = "0";
                // The source code "0" is written and locked. SetBillGenTypeName then shows the
                // manual-entry text while keeping "0" in the Tag that the selection handler reads.
                FPMainVoucher.ActiveSheet.Cells[RowIndex, BillGenTypeColIndex.Value].Locked = true;
                SetBillGenTypeName(RowIndex);

                // The workflow action ID goes into the SFPAYID cell Tag. Save reads it from there,
                // and CancelAddData removes rows whose Tag is non-empty.
                FPMainVoucher.ActiveSheet.Cells[RowIndex, TargPayIDColIndex.Value].Tag = actionDesc.ActionDescID.ToString();

                //只读第一个单元格
                FPMainVoucher.ActiveSheet.Cells[RowIndex, 0].Text = actionDesc.ActionDescID.ToString();//临时使用
                // Column 0 carries the same action ID as text and is locked.
                FPMainVoucher.ActiveSheet.Cells[RowIndex, 0].Locked = true;

                //标记行头，将行头显示符号替换为“*”，为了更明显地显示当前新增行
                FPMainVoucher.ActiveSheet.RowHeader.Cells[RowIndex, 0].Tag = FPMainVoucher.ActiveSheet.RowHeader.Cells[RowIndex, 0].Text;
                // The original row header text is kept in the header Tag and replaced by "*" to
                // mark the pending row. CancelEditData restores the header from that Tag.
                FPMainVoucher.ActiveSheet.RowHeader.Cells[RowIndex, 0].Text = "*";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                //重启启用单元格数据快变事件
                FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(ActiveSheet_CellChanged);
            }
        }

        /// <summary>
        /// 追加计划数据
        /// </summary>
        /// <param name="sumData">计划数据（多行）</param>
        private void AppendNewSumData(DataTable sumData, WFActionDesc actionDesc)
        {
            // Appends one main row per source row, mapping grid columns to source columns by name.
            // Each row is then stamped with the action ID, its element IDs are resolved to items,
            // defaults are filled and the summary columns are locked. CellChanged stays detached
            // for the whole run.
            try
            {
                //禁用单元格修改事件触发
                FPMainVoucher.ActiveSheet.CellChanged -= new SheetViewEventHandler(ActiveSheet_CellChanged);
                //将数据插入主单
                //定义每列对应的数据索引数组：序号0=codeColIndex或数值；序号1=nameColIndex;
                ColumnInfo ci;
                int[,] columnIndexs = null;
                int i;

                //循环处理每行
                if (sumData.Rows.Count > 0)
                {
                    // columnIndexs[i, 0] is the source column for the cell text and
                    // columnIndexs[i, 1] the source column for its Tag, with -1 meaning none.
                    // Column 0, the check box, is never mapped. When the source is empty the array
                    // stays null, which is harmless because the row loop below does not run.
                    columnIndexs = new int[FPMainVoucher.ActiveSheet.ColumnCount, 2];
                    for (i = 1; i < FPMainVoucher.ActiveSheet.ColumnCount; i++)
                    {
                        //取得每列数据对应的列信息ColumnInfo
                        ci = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                        if (ci != null)
                        {
                            if (ci.DicColumn != null)
                            {
                                // Plain columns, and element columns whose CodeFormat is "####",
                                // take their text from the source column with the same code. Other
                                // element columns take text from CODE_1 and the Tag from CODE_2;
                                // for example, a column coded AGENCY reads AGENCY_1 and AGENCY_2.
                                // IndexOf returns -1 when a name is missing.
                                if (string.IsNullOrEmpty(ci.DicColumn.SourceElement) || ci.DicColumn.CodeFormat == "####")
                                {
                                    columnIndexs[i, 0] = sumData.Columns.IndexOf(ci.DicColumn.ColumnCode);
                                    columnIndexs[i, 1] = -1;
                                }
                                else
                                {
                                    columnIndexs[i, 0] = sumData.Columns.IndexOf(ci.DicColumn.ColumnCode + "_1");
                                    columnIndexs[i, 1] = sumData.Columns.IndexOf(ci.DicColumn.ColumnCode + "_2");
                                }
                            }
                            else
                            {
                                columnIndexs[i, 0] = -1;
                                columnIndexs[i, 1] = -1;
                            }
                        }
                        else
                        {
                            columnIndexs[i, 0] = -1;
                            columnIndexs[i, 1] = -1;
                        }
                    }
                }
                //将数据插入主单
                string strData = "";
                int RowIndex = -1; //被追加的行索引
                int preColIndex = -1;
                // The PAYACCOUNTID column is skipped during the copy.
                int payAccColIndex = RPDataGridStyleUIC.GetFieldVColNo(1, "PAYACCOUNTID");

                for (int dRowIndex = 0; dRowIndex < sumData.Rows.Count; dRowIndex++)
                {
                    // Each pass appends a row at the end through the post-increment on Rows.Count,
                    // which yields the new row's index.
                    RowIndex = FPMainVoucher.ActiveSheet.Rows.Count++;
                    for (int cIndex = 1; cIndex < FPMainVoucher.ActiveSheet.ColumnCount; cIndex++)
                    {
                        if (cIndex != payAccColIndex)
                        {
                            //只要有代码列则加入（不管是否有名称）
                            if (columnIndexs[cIndex, 0] != -1)
                            {
                                strData = sumData.Rows[dRowIndex][columnIndexs[cIndex, 0]].ToString();
                                // A literal "[]" value is not copied, leaving the cell as it was.
                                if (strData != "[]")
                                {
                                    FPMainVoucher.ActiveSheet.Cells[RowIndex, cIndex].Text = strData;
                                }
                            }
                            if (columnIndexs[cIndex, 1] != -1)
                            {
                                // The Tag receives the raw source value, which
                                // ReQueryOneMainVoucherRowForElementItem then swaps for an element
                                // item when it is numeric.
                                FPMainVoucher.ActiveSheet.Cells[RowIndex, cIndex].Tag = sumData.Rows[dRowIndex][columnIndexs[cIndex, 1]];
                            }
                            
                        }
                    }
                    // Every row from one call gets the same action ID, both in its SFPAYID Tag and
                    // as its column 0 text.
                    FPMainVoucher.ActiveSheet.Cells[RowIndex, TargPayIDColIndex.Value].Tag = actionDesc.ActionDescID.ToString();
                    FPMainVoucher.ActiveSheet.Cells[RowIndex, 0].Text = actionDesc.ActionDescID.ToString();//临时使用
                    FPMainVoucher.ActiveSheet.Cells[RowIndex, 0].Locked = true;
                    // The copy has just put the raw bill source code into the cell text, so the
                    // name conversion runs exactly once here.
                    SetBillGenTypeName(RowIndex);
                    // Converts numeric element IDs in this row to items and marks the row with Tag
                    // 1. GetDetailVoucherDataInAddState relies on that mark to read ElementItemID
                    // from the Tags.
                    ReQueryOneMainVoucherRowForElementItem(RowIndex);


                    //如果没有收款单位信息，则设置为清算银行
                    if (string.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[RowIndex, PayNameColIndex.Value].Text) || FPMainVoucher.ActiveSheet.Cells[RowIndex, PayNameColIndex.Value].Tag == null)
                    {
                        // A row with no payee text, or no payee Tag, gets the code of the first
                        // LIQUBANK element item and a null Tag. If that element has no items, the
                        // cell is left as it is.
                        List<ElementItem> items = DCService.GetElementItemsByCode("LIQUBANK");
                        if (items.Count > 0)
                        {
                            FPMainVoucher.ActiveSheet.Cells[RowIndex, PayNameColIndex.Value].Text = items[0].ElementItemCode;
                            FPMainVoucher.ActiveSheet.Cells[RowIndex, PayNameColIndex.Value].Tag = null;
                        }
                    }

                    //填单人、填单日期等其它栏目数据录入
                    FPMainVoucher.ActiveSheet.Cells[RowIndex, FillPersonColIndex.Value].Text = ApplicationContext.BusinessParameters.UserName;
                    FPMainVoucher.ActiveSheet.Cells[RowIndex, FillDateColIndex.Value].Text = DateTime.Now.ToString("yyyy-MM-dd");

                    // These summary columns feed the WHERE clause built by
                    // GetDetailVoucherDataInAddState, and they are locked on each new row.
                    foreach (string key in bussnessMainVoucherSumColumnInfos.Keys)
                    {
                        preColIndex = RPDataGridStyleUIC.GetFieldVColNo(1, bussnessMainVoucherSumColumnInfos[key].DicColumn.ColumnCode);
                        FPMainVoucher.ActiveSheet.Cells[RowIndex, preColIndex].Locked = true;
                    }

                    //标记行头，将行头显示符号替换为“*”，为了更明显地显示当前新增行
                    FPMainVoucher.ActiveSheet.RowHeader.Cells[RowIndex, 0].Tag = FPMainVoucher.ActiveSheet.RowHeader.Cells[RowIndex, 0].Text;
                    FPMainVoucher.ActiveSheet.RowHeader.Cells[RowIndex, 0].Text = "*";//*

                    int PurposeOfFundColIndex = RPDataGridStyleUIC.GetFieldVColNo(1, "DIGEST");
                    // The DIGEST column is filled from the voucher setting. XMMC, GS and Zy leave
                    // it untouched, Custom writes CustomYT, and any other setting writes an empty
                    // string. The -1 check covers layouts without a DIGEST column.
                    if (PurposeOfFundColIndex != -1)
                    {
                        string PurposeOfFundValue = "";
                        switch (PVVoucherSetting.YTLY)
                        {
                            case YTLY.XMMC:
                            case YTLY.GS:
                            case YTLY.Zy:
                                break;
                            case YTLY.Custom:
                                PurposeOfFundValue = PVVoucherSetting.CustomYT;
                                FPMainVoucher.ActiveSheet.Cells[RowIndex, PurposeOfFundColIndex].Text = PurposeOfFundValue;
                                break;
                            default:
                                FPMainVoucher.ActiveSheet.Cells[RowIndex, PurposeOfFundColIndex].Text = PurposeOfFundValue;
                                break;
                        }
                    }
                }

                // After the loop the last row becomes active, and its details are built from the
                // source query.
                RowIndex = FPMainVoucher.ActiveSheet.RowCount - 1;
                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    FPMainVoucher.ActiveSheet.ActiveRowIndex = RowIndex;
                    FPMainVoucher.ActiveSheet.ActiveColumnIndex = 0;
                }
                QueryDetailVouchers(FPMainVoucher.ActiveSheet.RowCount - 1);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                //重新启用单元格修改事件触发
                FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(ActiveSheet_CellChanged);
            }
        }

        /// <summary>
        /// 开始浏览状态下查询明细视图数据
        /// </summary>
        /// <param name="mainVoucherRowIndex">明细对应主单行索引</param>
        private void QueryDetailVouchersInViewState(int mainVoucherRowIndex)
        {
          
            try
            {
                // Reads the row's SFPAYID text as an int and queries the detail view for it; for
                // example, alias T and value 57 give " WHERE T.SFPAYID = 57". The local named
                // targPayIDColIndex holds that value. Non-numeric text throws. The wait cursor set
                // here is reset by QueryDetailVouchers.
                pvManageForm.Cursor = Cursors.WaitCursor;
                int targPayIDColIndex = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, RPDataGridStyleUIC.GetFieldVColNo(1, "SFPAYID")].Text);
                string strSqlCondition = string.Format(" WHERE {0}.{1} = {2}", TableAliaseName

                     , "SFPAYID", targPayIDColIndex);
                string strSql = RPDataGridStyleUIC.DynamicSqlDetail(pvManageForm.MainBillTypeID, TableAliaseName, strSqlCondition);
                QueryAndShowVoucher(FPDetailVoucher, PVManageService.FindDataBySQL(strSql));

            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
        }

        /// <summary>
        /// 增加状态下的浏览状态
        /// </summary>
        /// <param name="mainVoucherRowIndex"></param>
        private void QueryDetailVouchersInAddState(int mainVoucherRowIndex)
        {
            
            try
            {
                // In Add state, details come from the source query filtered by the current row's
                // summary values, and they are then copied into the detail grid.
                DataTable ddTable = GetDetailVoucherDataInAddState(mainVoucherRowIndex);
                ShowDetailVoucherData(ddTable);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
        }

        /// <summary>
        /// 根据新增或者修改状态下的主单行数据获取明细数据
        /// </summary>
        /// <param name="mainVoucherRowIndex">新增行索引</param>
        /// <returns>明细数据表</returns>
        private DataTable GetDetailVoucherDataInAddState(int mainVoucherRowIndex)
        {
            try
            {
                pvManageForm.Cursor = Cursors.WaitCursor;
                // This is the query text that SelectSourceVoucher saved on the main grid's Tag. A
                // null Tag throws here.
                string queryTable = FPMainVoucher.Tag.ToString();

                StringBuilder strWhere = new StringBuilder();
                int colIndex = -1;
                // Each summary key adds one condition followed by " AND ". Keys are visited in the
                // SortedList's key order.
                foreach (string key in bussnessMainVoucherSumColumnInfos.Keys)
                {

                    //如果ELEMENT字段前面有@,则说明为消耗汇总条件
                    if (key.StartsWith("@"))//本价某月消耗汇总
                    {

                        // Keys prefixed with @ compare the field named by the rest of the key with
                        // the row's N01 value. Grouping commas are stripped and the number is
                        // written in invariant form; for example, key @SUMAMT with N01 text
                        // "1,234.50" gives SUMAMT=1234.50. Empty text gives SUMAMT IS NULL.
                        strWhere.Append(key.TrimStart(new char[] { '@' }));
                        colIndex = RPDataGridStyleUIC.GetFieldVColNo(1, "N01");
                        if (string.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, colIndex].Text))
                        {
                            strWhere.Append(" IS NULL ");
                        }
                        else
                        {
                            strWhere.Append("=");
                            decimal sumValue = decimal.Parse(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, colIndex].Text.Replace(",", ""), NumberStyles.Number, CultureInfo.InvariantCulture);
                            strWhere.Append(sumValue.ToString(CultureInfo.InvariantCulture));
                            strWhere.Append("");
                        }
                        strWhere.Append(" AND ");
                    }
                    //收款单位
                    else if (bussnessMainVoucherSumColumnInfos[key].DicColumn.ColumnCode.ToUpper() == "RECINAME" ||
                       bussnessMainVoucherSumColumnInfos[key].DicColumn.ColumnCode.ToUpper() == "RECIACCOUNT" ||
                       bussnessMainVoucherSumColumnInfos[key].DicColumn.ColumnCode.ToUpper() == "RECIBANKNAME" ||
                       bussnessMainVoucherSumColumnInfos[key].DicColumn.ColumnCode.ToUpper() == "RECIBANKNO")
                    {
                        // Payee name, account, bank name and bank number are compared as quoted
                        // text, with commas removed and single quotes doubled, so A'B becomes
                        // 'A''B'. Empty text gives IS NULL.
                        strWhere.Append(key);
                        colIndex = RPDataGridStyleUIC.GetFieldVColNo(1, bussnessMainVoucherSumColumnInfos[key].DicColumn.ColumnCode);
                        if (string.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, colIndex].Text))
                        {
                            strWhere.Append(" IS NULL ");
                        }
                        else
                        {
                            strWhere.Append("='");
                            strWhere.Append(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, colIndex].Text.Replace(",", "").Replace("'", "''"));
                            strWhere.Append("'");
                        }
                        strWhere.Append(" AND ");
                    }
                    else
                    {
                        colIndex = RPDataGridStyleUIC.GetFieldVColNo(1, bussnessMainVoucherSumColumnInfos[key].DicColumn.ColumnCode);
                        // Other keys compare against the cell Tag, and a DBNull Tag gives "key is
                        // null". Rows marked with Tag 1 hold ElementItem objects, so their
                        // ElementItemID is used; otherwise the Tag's own string is used.
                        if (FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, colIndex].Tag != DBNull.Value)
                        {
                            strWhere.Append(key);
                            strWhere.Append("=");
                            if (FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag != null && Convert.ToInt32(FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag) == 1)
                            {
                                strWhere.Append(((ElementItem)FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, colIndex].Tag).ElementItemID);
                            }
                            else
                            {
                                strWhere.Append(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, colIndex].Tag.ToString());
                            }
                            strWhere.Append(" AND ");
                        }
                        else
                        {
                            strWhere.Append(key);
                            strWhere.Append(" is null AND ");
                        }
                    }
                }
                string strSql = "";
                if (strWhere.Length > 0)
                {
                    // Insert puts " WHERE " in front and returns the same builder, whose Length
                    // now includes it. Remove then drops the last five characters, the trailing "
                    // AND ". For example, "A=1 AND B=2 AND " becomes " WHERE A=1 AND B=2". With no
                    // keys, the base query runs unfiltered.
                    strSql = queryTable + strWhere.Insert(0, " WHERE ").Remove(strWhere.Length - 5, 5).ToString();
                }
                else
                {
                    strSql = queryTable;
                }
                return PVManageService.FindDataBySQL(strSql);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
        }

        /// <summary>
        /// 用于增加状态下显示明细状态
        /// </summary>
        /// <param name="detailData"></param>
        private void ShowDetailVoucherData(DataTable detailData)
        {
            try
            {
                // An empty result leaves the detail grid as it was. Otherwise the grid is cleared
                // and refilled.
                if (detailData.Rows.Count == 0)
                {
                    return;
                }
                FPDetailVoucher.ActiveSheet.RowCount = 0;//清空Grid
                ColumnInfo ci;
                int[,] columnIndexs = null;

                // Same mapping as in AppendNewSumData, except that a column without a DicColumn
                // takes its text from the source column named by VmDetailCfg.FColCode.
                columnIndexs = new int[FPDetailVoucher.ActiveSheet.ColumnCount, 2];//属性数据索引数组：序号0=codeColIndex或数值；序号1=nameColIndex;
                for (int i = 1; i < FPDetailVoucher.ActiveSheet.ColumnCount; i++)
                {
                    //取得每列数据对应的列信息ColumnInfo
                    ci = (ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                    if (ci != null)
                    {
                        if (ci.DicColumn != null)
                        {
                            if (string.IsNullOrEmpty(ci.DicColumn.SourceElement) || ci.DicColumn.CodeFormat == "####")
                            {
                                columnIndexs[i, 0] = detailData.Columns.IndexOf(ci.DicColumn.ColumnCode);
                                columnIndexs[i, 1] = -1;
                            }
                            else
                            {
                                columnIndexs[i, 0] = detailData.Columns.IndexOf(ci.DicColumn.ColumnCode + "_1");
                                columnIndexs[i, 1] = detailData.Columns.IndexOf(ci.DicColumn.ColumnCode + "_2");
                            }
                        }
                        else
                        {
                            columnIndexs[i, 0] = detailData.Columns.IndexOf(ci.VmDetailCfg.FColCode);
                            columnIndexs[i, 1] = -1;
                        }
                    }
                    else
                    {
                        columnIndexs[i, 0] = -1;
                        columnIndexs[i, 1] = -1;
                    }
                }
                for (int i = 0; i < detailData.Rows.Count; i++)
                {
                    // Each source row is appended through the post-increment on Rows.Count. "[]"
                    // values are not copied, and the _2 columns fill the Tags.
                    int RowIndex = FPDetailVoucher.ActiveSheet.Rows.Count++;

                    for (int j = 1; j < FPDetailVoucher.ActiveSheet.ColumnCount; j++)
                    {
                        //只要有代码列则加入（不管是否有名称）
                        if (columnIndexs[j, 0] != -1)
                        {
                            string strData = detailData.Rows[i][columnIndexs[j, 0]].ToString();
                            if (strData != "[]")
                            {
                                FPDetailVoucher.ActiveSheet.Cells[RowIndex, j].Text = strData;
                            }
                        }
                        if (columnIndexs[j, 1] != -1)
                        {
                            FPDetailVoucher.ActiveSheet.Cells[RowIndex, j].Tag = detailData.Rows[i][columnIndexs[j, 1]];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///  服务指定的主单行数据对应的收款单位
        /// </summary>
        /// <param name="mainVoucherRowIndex"></param>
        internal void ReQueryOneMainVoucherRowForElementItem(int mainVoucherRowIndex)
        {
            try
            {

                // Returns at once for rows already marked with Tag 1, so repeated calls do not
                // query the element service again.
                if (FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag != null && FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag != DBNull.Value && Convert.ToInt32(FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag) == 1)
                {
                    return;
                }

                ColumnInfo columnInfo = null;
                ElementItem element;
                int id = 0;
                for (int i = 0; i < FPMainVoucher.ActiveSheet.ColumnCount; i++)
                {
                    columnInfo = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                    // Only visible columns (ShowWidth above 0) are converted, and only when their
                    // InputStyle is not 3, they have a source element and their cell Tag is a
                    // value type, meaning a raw numeric ID.
                    if (columnInfo != null && columnInfo.VmMainShow.ShowWidth > 0 && columnInfo.VmMainShow.InputStyle != 3 && columnInfo.DicColumn != null && !string.IsNullOrEmpty(columnInfo.DicColumn.SourceElement) && FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, i].Tag != null && FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, i].Tag != DBNull.Value && FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, i].Tag is ValueType)
                    {
                        id = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, i].Tag);
                        // The ID is looked up in the column's source element, and the item
                        // replaces the ID in the Tag.
                        element = DCService.GetSingleElementItem(columnInfo.DicColumn.SourceElement, id);
                        FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, i].Tag = element;
                        // ShowStyle 1 shows the item code and 2 its name. Style 3 shows
                        // "[code]name", such as "[001]Office", or nothing when either part is
                        // missing. Any other style keeps the current text.
                        switch (columnInfo.VmMainShow.ShowStyle)
                        {
                            case 1:
                                FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, i].Text = element.ElementItemCode;
                                break;
                            case 2:
                                FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, i].Text = element.ElemnetItemName;
                                break;
                            case 3:
                                if (!string.IsNullOrEmpty(element.ElemnetItemName) && !string.IsNullOrEmpty(element.ElementItemCode))
                                {
                                    FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, i].Text = string.Format("[{0}]{1}", element.ElementItemCode, element.ElemnetItemName);
                                }
                                else
                                {
                                    FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, i].Text = "";
                                }
                                break;
                        }
                    }
                }
                // The row is marked as converted even when no column qualified.
                FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag = 1;
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
        }

        /// <summary>
        /// 取消添加
        /// </summary>
        private void CancelAddData()
        {
            try
            {
                //禁用单元格修改事件触发
                FPMainVoucher.ActiveSheet.CellChanged -= new SheetViewEventHandler(ActiveSheet_CellChanged);
                // The state returns to Browse first, so the detail reload below reads saved data
                // from the database.
                EditState = EditState.Browse;
                pvManageForm.sbState.Panels[0].Text = "操作状态：浏览";
                //从尾部往头部循环移动，保证行头的序号的正确变化
                for (int rIndex = FPMainVoucher.ActiveSheet.RowCount - 1; rIndex >= 0; rIndex--)
                {
                    // Rows are scanned from last to first, so removing one does not shift the rows
                    // still to be visited. Only rows with a non-empty SFPAYID Tag, the ones added
                    // in this session, are removed.
                    if (FPMainVoucher.ActiveSheet.Cells[rIndex, TargPayIDColIndex.Value].Tag != null)
                    {
                        if (!String.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[rIndex, TargPayIDColIndex.Value].Tag.ToString()))
                        {
                            FPMainVoucher.ActiveSheet.Cells[rIndex, TargPayIDColIndex.Value].Tag = "";
                            FPMainVoucher.ActiveSheet.Cells[rIndex, 0].Text = "";
                            FPMainVoucher.ActiveSheet.Rows.Remove(rIndex, 1);
                        }
                    }
                }
                FPDetailVoucher.ActiveSheet.RowCount = 0;
                // If saved rows remain, the first becomes active, its details are loaded and the
                // detail controls are set read-only. Single selection is restored in every case.
                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    FPMainVoucher.ActiveSheet.ActiveRowIndex = 0;
                    QueryDetailVouchers(0);
                    SetDetailVoucherControlRealonly(true);
                }
                PVDataGridStyleUIC.SetSingleSelect();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                //重新启用单元格数据快变事件
                FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(ActiveSheet_CellChanged);
            }
        }

        /// <summary>
        /// 取消修改(注：将当前记录从编辑态回写数据刷新为“浏览态”)
        /// </summary>
        private void CancelEditData()
        {
            try
            {
                //禁用单元格修改事件触发
                FPMainVoucher.ActiveSheet.CellChanged -= new SheetViewEventHandler(ActiveSheet_CellChanged);
                //获得被修改行索引
                int RowIdx = BussnessForm.CurRow;
                // Reverts the row at the form's CurRow to its stored state and returns the
                // controller to Browse.
                EditState = EditState.Browse;
                pvManageForm.sbState.Panels[0].Text = "操作状态：浏览";
                // Clears the pending action ID and unlocks column 0.
                FPMainVoucher.ActiveSheet.Cells[RowIdx, TargPayIDColIndex.Value].Tag = "";
                FPMainVoucher.ActiveSheet.Cells[RowIdx, 0].Locked = false;

                // The header text that the add methods saved in the header Tag is put back in
                // place of "*".
                FPMainVoucher.ActiveSheet.RowHeader.Cells[RowIdx, 0].Text = FPMainVoucher.ActiveSheet.RowHeader.Cells[RowIdx, 0].Tag.ToString();

                // The row's SFPAYID text is parsed as an int, and the main row is queried again by
                // that key.
                string strTargPayID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[RowIdx, TargPayIDColIndex.Value].Text).ToString(CultureInfo.InvariantCulture);
                string strSqlSumBill = RPDataGridStyleUIC.DynamicSql(VoucherMainTableDefine, pvManageForm.MainBillTypeID, TableAliaseName, string.Format("Where {0}.SFPAYID={1}", TableAliaseName, strTargPayID));
                DataTable dtRes = PVManageService.FindDataBySQL(strSqlSumBill);
                string strData = "";
                // Result column c is written to grid column c + 1, because grid column 0 is the
                // check box, and every written cell is locked. The query must return at least one
                // row, since Rows[0] is read unconditionally.
                for (int cIndex = 0; cIndex < dtRes.Columns.Count; cIndex++)
                {
                    strData = dtRes.Rows[0][cIndex].ToString();
                    if (!strData.Equals("[]"))
                    {
                        FPMainVoucher.ActiveSheet.Cells[RowIdx, cIndex + 1].Text = strData;
                    }
                    FPMainVoucher.ActiveSheet.Cells[RowIdx, cIndex + 1].Locked = true;
                }
                FPMainVoucher.ActiveSheet.RowHeader.Cells[RowIdx, 0].Text = FPMainVoucher.ActiveSheet.RowHeader.Cells[RowIdx, 0].Tag.ToString();
                PVDataGridStyleUIC.SetSingleSelect();
                // Both totals are recomputed from the grid, and the selected-total label keeps the
                // six-character length that the click handler strips.
                pvManageForm.sbState.Panels[1].Text = "合计数：" + GetSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
                pvManageForm.sbState.Panels[2].Text = "选择项合计：" + GetSelectedSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                //重新启用单元格数据快变事件
                FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(ActiveSheet_CellChanged);
            }
        }

        /// <summary>
        /// 根据收款单位代码更新其关联列（包括银行账号、银行名称、银行账号）
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="colIndex">列索引</param>
        private void UpdatePayNameColumns(int rowIndex, int colIndex)
        {
            //取得列的DicColumn
            ColumnInfo curCi = null;
            // Resolves a payee code typed into a cell to its element item, then fills the bank
            // name, bank number and account columns from the payee's table. Returns at once when
            // the column has no ColumnInfo.
            if (FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, colIndex].Tag != null)
            {
                curCi = ((ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, colIndex].Tag);
            }
            else
            {
                return;
            }
            //如果填写了支付金额列收款单位代码，且支付金额列收款银行Tag为空，则查询并填充
            if (FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Text.Trim().Length > 0 && FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag == null)
            {
                // A code without an item yet is looked up in the column's source element, and the
                // result is stored in the Tag. If the lookup yields null, the else branch below
                // clears the payee and bank cells.
                string code = FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Text;
                if (code.Length > 0)
                {
                    ElementItem o = DCService.GetSingleElementItem(curCi.DicColumn.SourceElement, code);
                    FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag = o;
                }
            }
            //如果填写了支付金额列收款单位代码，可能要查询收款单位对应的银行账户
            if (FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Text.Trim().Length > 0 && FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag != null)
            {
                // The table code is resolved once from a column's source element, then reused for
                // every later call, whichever column makes it.
                if (PayNameElementTableName.Length == 0)
                {
                    PayNameElementTableName = DCService.GetSingleTableByElement(curCi.DicColumn.SourceElement).TableCode;
                }
                int itemId = -1;
                // The item ID comes from an ElementItem Tag or a numeric Tag. Any other Tag leaves
                // it at -1.
                if (FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag is ElementItem)
                {
                    ElementItem item = ((ElementItem)(FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag));
                    itemId = item.ElementItemID;
                }
                else if (FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag is ValueType)
                {
                    itemId = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag);
                }
                //如果查询到该收款单位的默认银行账户
                string queryStr = string.Format("SELECT * FROM {0}{1} WHERE ITEMID={2}", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, PayNameElementTableName, itemId);
                // Reads the payee table, under the application's configured schema prefix, by
                // ITEMID, for example ITEMID=42. Only the first row is used, and when no row comes
                // back the cells stay unchanged.
                DataTable queryTable = pvManageService.FindDataBySQL(queryStr);
                if (queryTable.Rows.Count > 0)
                {
                    // SetText replaces the typed code with the ITEMNAME text.
                    FPMainVoucher.ActiveSheet.SetText(rowIndex, colIndex, queryTable.Rows[0]["ITEMNAME"].ToString());
                    FPMainVoucher.ActiveSheet.Cells[rowIndex, PayBankNameColIndex.Value].Text = queryTable.Rows[0]["BANKNAME"].ToString();
                    FPMainVoucher.ActiveSheet.Cells[rowIndex, PayBankNOColIndex.Value].Text = queryTable.Rows[0]["BANKNO"].ToString();
                    FPMainVoucher.ActiveSheet.Cells[rowIndex, PayAccountColIndex.Value].Text = queryTable.Rows[0]["ACCOUNTCODE"].ToString();
                }
            }
            else
            {
                //如果支付金额列收款单位代码为空，则清空其关联银行账户信息
                FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Text = "";
                // With no code, or no item found, the payee text and the three bank columns are
                // cleared.
                FPMainVoucher.ActiveSheet.Cells[rowIndex, PayBankNameColIndex.Value].Text = "";
                FPMainVoucher.ActiveSheet.Cells[rowIndex, PayBankNOColIndex.Value].Text = "";
                FPMainVoucher.ActiveSheet.Cells[rowIndex, PayAccountColIndex.Value].Text = "";
            }
        }

        /// <summary>
        /// 设置单元格的值并添加Tag（用于异步添加单元格的值）
        /// </summary>
        /// <param name="fsdata">FpSpread</param>
        /// <param name="row">行索引</param>
        /// <param name="col">列索引</param>
        /// <param name="text">值</param>
        /// <param name="tag">Tag</param>
        private void SetCellTextAndTag(FpSpread fsdata, int row, int col, string text, object tag)
        {
            // Target of the SetCellText delegate that FPMainVoucher_EditModeOn posts. The five
            // arguments it passes must keep this order: grid, row, column, text, tag.
            fsdata.ActiveSheet.Cells[row, col].Text = text;
            fsdata.ActiveSheet.Cells[row, col].Tag = tag;
        }

        #region 异步设置单元格值的代理

        //异步设置单元格的值委托
        private delegate void SetCellText(FpSpread fsdata, int row, int col, string text, object tag);

        #endregion

       
    }
}
