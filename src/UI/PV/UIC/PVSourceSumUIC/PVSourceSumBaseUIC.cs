using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Drawing;
using LANDANEX.PT;
using LANDANEX.PT.DC;
using LANDANEX.PT.UIControl;
using LANDANEX.SF.UI.BasicUIC;
using LANDANEX.SF.UI.PV.Forms;
using LANDANEX.VM.Model;
using LANDANEX.SF.BLL.SFRP;
using LANDANEX.Framework;
using LANDANEX.SF.Model;
using LANDANEX.DC.Model.Table;
using LANDANEX.DC;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using LANDANEX.PT.FpSpeadControl;
using ApplicationContext = LANDANEX.Framework.ApplicationContext;

namespace LANDANEX.SF.UI.PV.UIC.PVSourceSumUIC
{
    /// <summary>
    /// 拨款凭证汇总的基类
    /// </summary>
    internal class PVSourceSumBaseUIC : RPBaseUIC
    {
        #region 变量声明

        /// <summary>
        /// The selection form whose grids, panels and checkboxes this class reads and rearranges;
        /// it is set once by the constructor and never replaced.
        /// </summary>
        private PVSelectSourceVoucherForm pvSelectSourceVoucherForm = null;
        /// <summary>
        /// Manage UIC of the target vouchers; the constructor takes the service, the main table
        /// alias and the menu id from it, and the cached target column lists read its two grids.
        /// </summary>
        private PVManageUIC pvManageUIC = null;
        /// <summary>
        /// Service that runs the raw SQL strings built in this class through FindDataBySQL and
        /// supplies the schema prefix put in front of table names.
        /// </summary>
        private ISFPManageService pvManageService = null;
        /// <summary>
        /// 一对多拨款单界面控件集合
        /// </summary>
        private List<ColumnInfo> bussnessMainVoucherColumnInfos = null;
        /// <summary>
        /// 财政授权支付单界面控件集合
        /// </summary>
        private List<ColumnInfo> bussnessDetailVoucherColumnInfos = null;
        /// <summary>
        /// 来源单明细单据定义字典集合
        /// </summary>
        private Dictionary<string, DicTableColumn> sourceVoucherDetailVoucherColumnInfos = null;
        /// <summary>
        /// 允许设置的汇总要素的列信息
        /// </summary>
        private List<ColumnInfo> sumElementColumnInfos = null;

        /// <summary>
        /// 来源单据的方格控件UIC
        /// </summary>
        private RPManageDataGridStyleUIC sourceVoucherGridUIC = null;
        /// <summary>
        /// 流程菜单ID
        /// </summary>
        private int menuId = 0;
        /// <summary>
        /// 业务数据主表别名：
        /// </summary>
        private string tableAliaseName = null;
        /// <summary>
        /// 授权范围
        /// </summary>
        private Dictionary<string, string> mElementDataRight = null;
        /// <summary>
        /// 前序工作流环节ID集合
        /// </summary>
        private List<int> preWFDescList = null;
        /// <summary>
        /// 来源单ID
        /// </summary>
        private int sourceVoucherID = 0;
        /// <summary>
        /// 来源拨款类型
        /// </summary>
        private string billGenType = null;
        /// <summary>
        /// 工作流的环节ID，目标拨款单(财政授权支付单)在此环节之前的操作都为来源单的准备阶段操作，此时，来源拨款单可以进行修改和生成目标拨款单
        /// </summary>
        private int wfDescId = 0;
        /// <summary>
        /// 汇总支付凭证时，用来存储支付凭证，直接支付的子表中的银行信息的索引值
        /// </summary>
        private List<int> directPaymentColumnsIndex = null;
        #endregion

        #region 属性

        /// <summary>
        /// 界面类
        /// </summary>
        public PVSelectSourceVoucherForm PVSelectSourceVoucherForm
        {
            get { return pvSelectSourceVoucherForm; }
        }
        /// <summary>
        /// 管理界面UIC
        /// </summary>
        protected PVManageUIC PVManageUIC
        {
            get { return pvManageUIC; }
        }
        /// <summary>
        /// 拨款服务对象
        /// </summary>
        protected ISFPManageService PVManageService
        {
            get { return pvManageService; }
        }
        /// <summary>
        /// 授权支付单主表界面的COLUMNINFO的列表集合
        /// </summary>
        private List<ColumnInfo> BussnessMainVoucherColumnInfos
        {
            get
            {
                // Built on first read from the header-row Tags of the manage UIC's main grid and
                // cached from then on, so columns added to that grid later are not picked up.
                // Columns whose header Tag is null are skipped, and the list keeps the grid's
                // column order, which is also the order in which the sum SQL emits its select
                // expressions.
                if (bussnessMainVoucherColumnInfos == null)
                {
                    bussnessMainVoucherColumnInfos = new List<ColumnInfo>();
                    for (int i = 0; i < PVManageUIC.FPMainVoucher.ActiveSheet.ColumnCount; i++)
                    {
                        if (PVManageUIC.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag != null)
                        {
                            bussnessMainVoucherColumnInfos.Add((ColumnInfo)PVManageUIC.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag);
                        }
                    }
                }
                return bussnessMainVoucherColumnInfos;
            }
        }
        /// <summary>
        /// 授权支付单明细单界面的COLUMNINFO的列表集合
        /// </summary>
        private List<ColumnInfo> BussnessDetailVoucherColumnInfos
        {
            get
            {
                // Same lazy cache as the main list, but over the manage UIC's detail grid;
                // GenerateBussnessVoucherDetailDataSQL walks it to produce one select expression
                // per target detail column.
                if (bussnessDetailVoucherColumnInfos == null)
                {
                    bussnessDetailVoucherColumnInfos = new List<ColumnInfo>();
                    for (int i = 0; i < PVManageUIC.FPDetailVoucher.ActiveSheet.ColumnCount; i++)
                    {
                        if (PVManageUIC.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag != null)
                        {
                            bussnessDetailVoucherColumnInfos.Add((ColumnInfo)PVManageUIC.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag);
                        }
                    }
                }
                return bussnessDetailVoucherColumnInfos;
            }
        }
        /// <summary>
        /// 来源单明细单据COLUMNINFO的集合
        /// 按字段名建立索引，方便检索
        /// </summary>
        private Dictionary<string, DicTableColumn> SourceVoucherDetailVoucherColumnInfos
        {
            get
            {
                // Indexes by ColumnCode only the source detail columns whose definition carries a
                // SourceElement, because only element columns can back a sum checkbox.
                // Dictionary.Add throws on a repeated ColumnCode. SourceVoucherGridUIC must
                // already exist, so the first read has to come after
                // InitializeSourceVoucherDataGrid.
                if (sourceVoucherDetailVoucherColumnInfos == null)
                {
                    sourceVoucherDetailVoucherColumnInfos = new Dictionary<string, DicTableColumn>();
                    ColumnInfo ci = null;
                    for (int i = 0; i < SourceVoucherGridUIC.DetailVoucherCtrl.ActiveSheet.ColumnCount; i++)
                    {
                        if (SourceVoucherGridUIC.DetailVoucherCtrl.ActiveSheet.ColumnHeader.Cells[0, i].Tag != null)
                        {
                            ci = (ColumnInfo)SourceVoucherGridUIC.DetailVoucherCtrl.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                            if (ci.DicColumn != null && !string.IsNullOrEmpty(ci.DicColumn.SourceElement))
                            {
                                sourceVoucherDetailVoucherColumnInfos.Add(ci.DicColumn.ColumnCode, ci.DicColumn);
                            }
                        }
                    }
                }
                return sourceVoucherDetailVoucherColumnInfos;
            }
        }
        /// <summary>
        /// 允许设置的汇总要素的列信息的集合
        /// </summary>
        private List<ColumnInfo> SumElementColumnInfos
        {
            get
            {
                // Chooses which target main columns get a sum checkbox. Codes already used as
                // query-domain fields in the group grid are collected first and excluded.
                // RECIACCOUNT is always put at the front. Any other column qualifies only when it
                // has a SourceElement and some source detail column has the same SourceElement and
                // the same UseLevel, so the value can be grouped from the detail lines.
                if (sumElementColumnInfos == null)
                {
                    sumElementColumnInfos = new List<ColumnInfo>();

                    #region 获取设置的汇总要素

                    // Hashtable.Add throws ArgumentException when a key is repeated, so one column
                    // code set in two group-grid cells, or two tagged cells without a DicColumn
                    // (both map to ""), stops the build with an exception.
                    Hashtable hashColumnCodes = new Hashtable();
                    ColumnInfo ci = null;
                    for (int i = 0; i < PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.RowCount; i++)
                    {
                        ci = (ColumnInfo)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, 0].Tag;
                        if (ci != null)
                        {
                            if (ci.DicColumn != null)
                            {
                                hashColumnCodes.Add(ci.DicColumn.ColumnCode, "");
                            }
                            else
                            {
                                hashColumnCodes.Add("", "");
                            }
                        }
                        // The group grid keeps field/value pairs side by side: the field Tag sits
                        // in column 0, 2, 4 and its value in the next column. With GroupCount 3, j
                        // takes the values 1 and 2, so columns 2 and 4 are read. With a
                        // ColumnCount of 4, j=1 reads column 2, and j=2 stops at the check below
                        // because 4 >= 4.
                        if (GroupCount > 1)
                        {
                            for (int j = 1; j < GroupCount; j++)
                            {
                                // Stops before reading a tag column that the grid does not have,
                                // which keeps a narrower grid from throwing on the cell index.
                                if (j * 2 >= PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ColumnCount)
                                {
                                    break;
                                }
                                ci = (ColumnInfo)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, j * 2].Tag;
                                if (ci != null)
                                {
                                    if (ci.DicColumn != null)
                                    {
                                        hashColumnCodes.Add(ci.DicColumn.ColumnCode, "");
                                    }
                                    else
                                    {
                                        hashColumnCodes.Add("", "");
                                    }
                                }
                            }
                        }
                    }

                    #endregion

                    #region 授权支付通知书主界面对应的字段

                    // mt holds the column code of the current target column, or "" when it has no
                    // dictionary column, so the RECIACCOUNT test and the hashtable lookup work in
                    // both cases.
                    string mt = "";
                    bool same = false;
                    for (int i = 0; i < BussnessMainVoucherColumnInfos.Count; i++)
                    {
                        if (BussnessMainVoucherColumnInfos[i].DicColumn != null)
                        {
                            mt = BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode;
                        }
                        else
                        {
                            mt = "";
                        }
                        // RECIACCOUNT is inserted at index 0 without the element and group-grid
                        // checks, so it becomes the first checkbox, which SetSumElementControls
                        // then ticks and disables.
                        if (mt == "RECIACCOUNT")
                        {
                            sumElementColumnInfos.Insert(0, BussnessMainVoucherColumnInfos[i]);
                            continue;
                        }
                        // A column already used as a query-domain field is left out, because every
                        // selected source row already shares that value and grouping by it would
                        // add nothing.
                        if (BussnessMainVoucherColumnInfos[i].DicColumn != null &&
                            !string.IsNullOrEmpty(BussnessMainVoucherColumnInfos[i].DicColumn.SourceElement) &&
                           !hashColumnCodes.ContainsKey(mt))
                        {
                            same = false;
                            // Scans every source detail element column for a matching
                            // SourceElement and UseLevel; the loop does not break on a match, but
                            // the flag stays true once it is set.
                            foreach (DicTableColumn dtc in SourceVoucherDetailVoucherColumnInfos.Values)
                            {
                                if (dtc.SourceElement == BussnessMainVoucherColumnInfos[i].DicColumn.SourceElement &&
                                   dtc.UseLevel == BussnessMainVoucherColumnInfos[i].DicColumn.UseLevel)
                                {
                                    same = true;
                                }
                            }
                            if (same)
                            {
                                sumElementColumnInfos.Add(BussnessMainVoucherColumnInfos[i]);
                            }
                        }
                    }

                    #endregion

                }
                return sumElementColumnInfos;
            }
        }
        /// <summary>
        /// 查询授权支付单明细数据的SQL语句，对象表的别名
        /// </summary>
        private string AliaseNameOfQueryDetailDataSQL
        {
            // Alias of the wrapped detail subquery in all three SQL builders and in
            // MainVoucherValueOfLines. The AMT sums write "s.AMT" literally, so changing this
            // value also means changing those literals.
            get
            {
                return "s";
            }
        }
        /// <summary>
        /// 来源拨款单据的方格控件UIC
        /// </summary>
        protected RPManageDataGridStyleUIC SourceVoucherGridUIC
        {
            // Created in InitializeSourceVoucherDataGrid; most members index grid columns through
            // it with GetFieldVColNo (1 for the source main grid, 2 for the source detail grid),
            // so they fail while it is still null.
            get { return sourceVoucherGridUIC; }
            set { sourceVoucherGridUIC = value; }
        }
        /// <summary>
        /// 最多允许设置的分组数量
        /// </summary>
        public int GroupCount
        {
            // Fixed at 3 pairs per group-grid row. SumElementColumnInfos and
            // GenerateSourceVoucherQueryDomain both read tag columns 0, 2 and 4 from it, and it is
            // also passed to SetGroupVoucherDataGridForQueryDomain in InitializeUI.
            get { return 3; }
        }
        /// <summary>
        /// 流程菜单ID
        /// </summary>
        protected int MenuId
        {
            get { return menuId; }
        }
        /// <summary>
        /// 前序工作流环节ID集合
        /// </summary>
        protected List<int> PreWFDescList
        {
            // Workflow step ids handed to GenerateWFCondition; main rows are shown only when they
            // were completed at one of these steps.
            get { return preWFDescList; }
            set { preWFDescList = value; }
        }
        /// <summary>
        /// 来源单ID
        /// </summary>
        public int SourceVoucherID
        {
            get { return sourceVoucherID; }
            set { sourceVoucherID = value; }
        }
        /// <summary>
        /// 用户对数据要素授权的范围集合。键为数据要素的元素代码，值为授权的范围。
        /// </summary>
        protected Dictionary<string, string> ElementDataRight
        {
            // Read only by GetDataRightForSourceVoucher, which skips any entry whose value is null
            // or empty.
            get { return mElementDataRight; }
        }
        /// <summary>
        /// 来源拨款类型
        /// </summary>
        internal string BillGenType
        {
            get
            {
                return billGenType;
            }
            set
            {
                billGenType = value;
            }
        }
        /// <summary>
        /// 工作流的环节，来源单(拨款单)在此环节之前都不允许 取消汇总(拆单)
        /// </summary>
        protected int WFDescId
        {
            // Set in the constructor from the menu id through WFService. Both "already generated"
            // filters compare it with the workflow step of existing target voucher records.
            get { return wfDescId; }
        }
        /// <summary>
        /// 来源单在业务数据表中的流水号字段名
        /// </summary>
        internal virtual string SourceVoucherRelationField
        {
            // Relation column shared by the main and detail data. It is used as a SQL column after
            // the table alias, to find the main and detail grid columns whose cell Tag holds the
            // id, and as the CASE subject in MainVoucherValueOfLines.
            get
            {
                return "BILLID";
            }
        }
        /// <summary>
        /// 收款账号的类型；
        /// 0：收款账号；
        /// 1：直接支付账号
        /// 2：没有收款账号
        /// </summary>
        protected virtual int ReciAccountType
        {
            // The base value -1 matches no case in EditReciAccount, GenerateLeftJoinForReciAccount
            // or ReplaceReciAccountColumnsInQuerySQL, so each of them throws its
            // ApplicationException until a subclass returns a value that the switch handles.
            get
            {
                return -1;
            }
        }
        /// <summary>
        /// 汇总支付凭证时，用来存储支付凭证，直接支付的子表中的银行信息的索引值
        /// </summary>
        protected List<int> DirectPaymentColumnsIndex
        {
            get
            {
                try
                {
                    // Filled once, on the first read after SourceVoucherGridUIC exists. Before
                    // that the property returns null. A bank column that is not found (-1) is left
                    // out. The empty catch swallows any lookup failure and keeps whatever indices
                    // were already added, which are then cached for good.
                    if (SourceVoucherGridUIC != null && directPaymentColumnsIndex == null)
                    {
                        directPaymentColumnsIndex = new List<int>();
                        // Looks up each of the five detail columns in the source detail grid (type
                        // 2); ShowHideDirectPaymentColumns toggles exactly the indices collected
                        // here.
                        int itemIndex = SourceVoucherGridUIC.GetFieldVColNo(2, "BANKNAME");
                        if (itemIndex != -1)
                        {
                            directPaymentColumnsIndex.Add(itemIndex);
                        }
                        itemIndex = SourceVoucherGridUIC.GetFieldVColNo(2, "BANKNO");
                        if (itemIndex != -1)
                        {
                            directPaymentColumnsIndex.Add(itemIndex);
                        }
                        itemIndex = SourceVoucherGridUIC.GetFieldVColNo(2, "ACCONAME");
                        if (itemIndex != -1)
                        {
                            directPaymentColumnsIndex.Add(itemIndex);
                        }
                        itemIndex = SourceVoucherGridUIC.GetFieldVColNo(2, "BANKACCOUNT");
                        if (itemIndex != -1)
                        {
                            directPaymentColumnsIndex.Add(itemIndex);
                        }
                        itemIndex = SourceVoucherGridUIC.GetFieldVColNo(2, "APPROCON");
                        if (itemIndex != -1)
                        {
                            directPaymentColumnsIndex.Add(itemIndex);
                        }
                    }
                }
                catch (Exception)
                {
                    
                }
                return directPaymentColumnsIndex;
            }
        }
        /// <summary>
        /// 来源单据的明细单据定义表中要素列在业务表中的记录标识，在汇总的时候使用。
        /// </summary>
        protected virtual string SourceDetailVoucherKeyColumnName
        {
            // GenerateLeftJoinForReciAccountSum uses this name both to find the key column in the
            // detail grid and as the column in the generated CASE. If the name is not found in the
            // grid, that method throws, so a subclass that sums with receiver type 0 or 1 needs to
            // return a real column name.
            get
            {
                return "";
            }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="selectSourceVoucherForm">一对一始拨款单选择界面类</param>
        /// <param name="pvManageUIC">变动单管理界面UIC类</param>
        internal PVSourceSumBaseUIC(PVSelectSourceVoucherForm selectSourceVoucherForm, PVManageUIC pvManageUIC,
                                    Dictionary<string, string> elementDataRight, List<int> preWFDescList,
                                    int sourceVoucherId, string billGenType)
            : base(pvManageUIC.pvManageForm, selectSourceVoucherForm.grdSourceVoucherMain, selectSourceVoucherForm.grdSourceVoucherDetail)
        {
            // The base class receives the manage form and the selection form's source main and
            // detail grids; the fields below cache what the other members need from the manage
            // UIC.
            pvSelectSourceVoucherForm = selectSourceVoucherForm;
            this.pvManageUIC = pvManageUIC;
            pvManageService = pvManageUIC.PVManageService;
            tableAliaseName = pvManageUIC.TableAliaseName;
            menuId = pvManageUIC.pvManageForm.MenuID;
            mElementDataRight = elementDataRight;
            this.preWFDescList = preWFDescList;
            sourceVoucherID = sourceVoucherId;
            this.billGenType = billGenType;
            // Uses MenuId, so menuId has to be assigned first, as it is a few lines above.
            wfDescId = WFService.FindWFDescByMenu(MenuId);
            // The source voucher id is used as a voucher definition id here. It supplies the main
            // table definition and, for one-to-many vouchers only, the detail table definition. If
            // the lookup returns null, both definitions keep whatever the base class holds.
            VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(sourceVoucherID);
            if (VoucherDefineInfo != null)
            {
                VoucherMainTableDefine = DCService.GetSingleTable(VoucherDefineInfo.VoucherMainTable);
                if (VoucherDefineInfo.VoucherStyle == (int)VoucherStyleEnum.OneToMany)
                {
                    // Only one-to-many vouchers get a detail table definition.
                    // SumSourceVoucherData reads VoucherDetailTableDefine.KeyColumn when detail
                    // summing is chosen, so that option relies on this branch having run.
                    VoucherDetailTableDefine = DCService.GetSingleTable(VoucherDefineInfo.VoucherDetailTable);
                }
            }
        }
        #endregion

        #region SumSourceVoucherToGeneratePVBellView方法

        /// <summary>
        /// 按分组要素汇总来源单据（单）据
        /// </summary>
        /// <param name="sumData">汇总后生成支付凭证的数据</param>
        /// <param name="bussnessVoucherdetailDataSQL">获取业务数据明细数据的SQL语句</param>
        /// <param name="bussnessMainVoucherSumColumnInfos">支付凭证主表对应的来源单的列对象集合（按照支付凭证主表的列名索引）</param>
        internal virtual void SumSourceVoucherData(ref DataTable sumData,
                                                   ref string bussnessVoucherdetailDataSQL,
                                                   ref SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos)
        {
            try
            {
                // Builds the detail query of every ticked main row with the receiver-account join
                // in its summing form. When no row is ticked, the result is "", and the sum SQL
                // below then wraps an empty subquery.
                string querySourceVoucherDetailDataSQL = GenerateQueryDetailDataDataSQL(true);
                string sumSql = "";
                // SumDetailCheckbox switches between one sum row per source detail record (grouped
                // by the detail table's key column) and grouping by the ticked element checkboxes
                // plus the receiver columns.
                if (PVSelectSourceVoucherForm.SumDetailCheckbox.Checked)
                {
                    sumSql = GenerateDetailSumDataSQL(querySourceVoucherDetailDataSQL, VoucherDetailTableDefine.KeyColumn, ref bussnessMainVoucherSumColumnInfos);
                }
                else
                {
                    sumSql = GenerateSumDataSQL(querySourceVoucherDetailDataSQL, ref bussnessMainVoucherSumColumnInfos);
                }
                // Runs the sum query; each row becomes the data of one payment voucher and is
                // returned to the caller through the ref parameter.
                sumData = PVManageService.FindDataBySQL(sumSql);
                // The SQL for the target detail lines is built over the same inner query but not
                // executed here. The caller gets it through the ref parameter, together with the
                // sorted list of grouped columns filled by the chosen sum builder.
                bussnessVoucherdetailDataSQL = GenerateBussnessVoucherDetailDataSQL(querySourceVoucherDetailDataSQL);
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion

        #region InitializeUI方法

        /// <summary>
        /// 初始化界面,设置界面
        /// </summary>
        internal virtual void InitializeUI()
        {
            try
            {
                // Shows the sum-element group, the source grid panel and the settings panel, and
                // enables the splitter for this mode.
                PVSelectSourceVoucherForm.grpSumElement.Visible = true;
                PVSelectSourceVoucherForm.pnlSourceVoucherDataGrid.Visible = true;
                PVSelectSourceVoucherForm.pnlVoucherSetting.Visible = true;
                PVSelectSourceVoucherForm.splMid.Enabled = true;
                //支付凭证单据类型的数据要素下拉框基本信息查询，只有一个“直接支付”的单据类型
                PVManageUIC.RPDataGridStyleUIC.SetGroupVoucherDataGridForQueryDomain(SourceVoucherID, PVSelectSourceVoucherForm.groupVoucherDataGrid, GroupCount, true, ApplicationContext.BusinessParameters.UserID, MenuId);
                // Subclass hook that runs once the group grid exists and before the source grids
                // are built.
                SpecialOperateForGroupControl();
                // Creates SourceVoucherGridUIC. The hook and SetSumElementControls that follow
                // depend on it, SetSumElementControls through the cached source detail column
                // dictionary, so this order has to stay.
                InitializeSourceVoucherDataGrid();
                SpecialOperatingAfterInitializeSourceVoucherDataGrid();
                // Builds the checkboxes and stores them in pnlSumElement.Tag, where
                // GenerateSumDataSQL later looks them up.
                SetSumElementControls();

                // Handlers are attached only after the grids exist. EndUI detaches the same three.
                // Calling InitializeUI twice without EndUI would attach each handler twice.
                PVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn += new EventHandler(groupVoucherDataGrid_EditModeOn);
                FPMainVoucher.ButtonClicked += new EditorNotifyEventHandler(FPMainVoucher_ButtonClicked);
                PVManageUIC.RPDataGridStyleUIC.SetElementItemList += new SetElementItemListEventHanler(SourceVoucherGridUIC_SetElementItemList);
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// 界面结束操作
        /// </summary>
        internal virtual void EndUI()
        {
            //事件取消订阅
            PVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn -= new EventHandler(groupVoucherDataGrid_EditModeOn);
            // Removing with a new delegate instance works because delegates compare equal by
            // target and method; after this the selection form no longer calls into this instance.
            FPMainVoucher.ButtonClicked -= new EditorNotifyEventHandler(FPMainVoucher_ButtonClicked);
            PVManageUIC.RPDataGridStyleUIC.SetElementItemList -= new SetElementItemListEventHanler(SourceVoucherGridUIC_SetElementItemList);
        }
        #endregion

        #region QuerySourceVoucher方法

        /// <summary>
        /// 查询财政授权支付通知书
        /// </summary>
        internal virtual void QuerySourceVoucher()
        {
            try
            {
                // Drops all detail rows first, so no detail lines of a previous result stay behind
                // without a ticked main row.
                FPDetailVoucher.ActiveSheet.RowCount = 0;
                string whereCondition = GenerateWhereConditionString();
                string sql = GenerateQueryString(whereCondition);
                // The distinct wrapper runs last, around the full main query with its WHERE
                // clause.
                sql = GenerateFilterRepeatRowCondition(sql);
                // Replaces the main grid's content (clearData true) with the result; 1 marks the
                // main grid when the relation column is looked up.
                QueryAndDisplaySourceVoucherData(FPMainVoucher, sql, 1, true);
                // New rows start unticked, so no detail rows are loaded until the user ticks a box
                // in column 0.
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    FPMainVoucher.ActiveSheet.Cells[i, 0].Value = false;
                }
            }
            catch (Exception error)
            {
                // Errors are shown to the user here instead of being passed to the caller.
                ShowErrorMsg(Resource.ERROR_PV_61010, error);
            }
        }
        #endregion

        #region 查询相关需派生类实现的方法

        /// <summary>
        /// 获取查询授权支付单据的特殊条件
        /// </summary>
        /// <param name="tableAliaseName">业务数据主表别名</param>
        /// <returns></returns>
        internal virtual string GetQuerySourceVoucherSpecialCondition(string tableAliaseName)
        {
            // An empty result is skipped by GenerateWhereConditionString; a subclass returns a
            // condition that uses the given alias.
            return "";
        }
        /// <summary>
        /// 获取授权支付单明细的流水号列的名称（也就是明细工作流的记录ID字段名称）
        /// </summary>
        /// <returns></returns>
        internal virtual string GetDetailVoucherKeyFieldName()
        {
            // Subclasses return the detail key column. It fills {3} in both "already generated"
            // filters and becomes the source of the BILLDETAILLID column in the target detail SQL.
            return "";
        }
        #endregion

        #region 验证方法

        /// <summary>
        /// 验证汇总后是否有数据
        /// </summary>
        /// <returns></returns>
        internal virtual bool ValidateHaveSumData()
        {
            // Looks only at the source detail grid's row count, which is zero when no main row is
            // ticked or every ticked row had no detail lines left.
            return FPDetailVoucher.ActiveSheet.RowCount != 0;
        }
        #endregion

        #region 生成非授权支付单数据过滤条件

        /// <summary>
        /// 生成授权支付单还没有生成支付凭证的数据的过滤条件
        /// </summary>
        /// <param name="wfdescId">工作流环节ID的值</param>
        /// <param name="tableAliaseName">业务数据主表别名</param>
        /// <returns></returns>
        internal virtual string GenerateFilterCreatedRowCondition(int wfdescId, string tableAliaseName)
        {
            try
            {
                // A source line counts as already generated when a payment detail line with the
                // same relation id and detail key belongs to a voucher of the same generation type
                // whose workflow record at step {1} has status 0 or 1. {0} is inserted without
                // quotes, so BillGenType has to be numeric text. With alias "a", type "2" and step
                // 15 the test reads m.billgentype=2 and a.BILLID=n.billid and w.wfdescid=15.
                return string.Format(
                    @"not exists(
   select 0 from t_sfpayvoucher m, t_sfpaydetail n, t_wfdto w
   where m.billgentype={0} and m.sfpayid=n.sfpayid and {2}.{4}=n.billid and 
         m.sfpayid=w.billid and w.wfdescid={1} and (w.status=0 or w.status=1) and 
         {2}.{3}=n.billdetaillid)",
                     BillGenType,
                     wfdescId,
                     tableAliaseName,
                     GetDetailVoucherKeyFieldName(),
                     SourceVoucherRelationField);
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// 生成过滤脚本，过滤已经被处理过的来源单明细数据
        /// </summary>
        /// <param name="wfdescId">工作流环节的ID</param>
        /// <param name="tableAliaseName">业务数据的表别名</param>
        /// <returns></returns>
        internal virtual string GenerateFilterCreatedRowConditionForQuerySourceVoucerDetailData(int wfdescId, string tableAliaseName)
        {
            try
            {
                // Same test as GenerateFilterCreatedRowCondition, but against the other pair of
                // voucher and detail tables. It is used for detail-line queries
                // (QuerySourceVoucherDetailRows and GenerateQueryDetailDataDataSQL), while the
                // main-grid query uses the other one.
                return string.Format(
                    @"not exists(
   select 0 from t_rptargpayvoucher m, t_rptargpaydetail n, t_wfdto w 
   where m.billgentype={0} and m.TARGPAYID=n.TARGPAYID and {2}.{4}=n.billid and 
         m.targpayid=w.billid and w.wfdescid={1} and (w.status=0 or w.status=1) and 
         {2}.{3}=n.billdetaillid)",
                     BillGenType,
                     wfdescId,
                     tableAliaseName,
                     GetDetailVoucherKeyFieldName(),
                     SourceVoucherRelationField);
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// 生成来源单据的过滤条件（过滤已经生成目标单据的记录）
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        internal virtual string GenerateFilterRepeatRowCondition(string sql)
        {
            // Wraps the complete main query so that identical rows collapse into one; the outer
            // alias r only names the subquery, and subclasses may override this method to filter
            // further.
            return string.Format("select distinct r.* from ({0}) r", sql);
        }
        #endregion

        #region EditReciAccount方法

        /// <summary>
        /// 委托类型
        /// </summary>
        /// <param name="rowIndex">明细单据方格控件的行索引</param>
        /// <param name="reciAccountID">收款账号的ID</param>
        /// <param name="reciAccountName">收款账号的名称</param>
        /// <param name="reciBankName">银行名称</param>
        /// <param name="reciBankNO">银行号</param>
        /// <param name="reciAccount">银行账号</param>
        private delegate void DelegateSetReciAccountInfo(int rowIndex, int reciAccountID,
                                                         string reciAccountName, string reciAccount,
                                                         string reciBankName, string reciBankNO);
        /// <summary>
        /// 设置收款账号信息
        /// </summary>
        internal void EditReciAccount()
        {
            try
            {
                // The row being edited in the source detail grid; the posted writes below go to
                // this row even if the active cell moves before they run.
                int activeRowIndex = FPDetailVoucher.ActiveSheet.ActiveCell.Row.Index;
                DataTable dt = null;
                switch (ReciAccountType)
                {
                    case 0://收款账号
                        {
                            // The parameters bind by position, so this anonymous method's names,
                            // not the delegate type's, decide the meaning: the second to fifth
                            // strings are name, bank name, bank number and account. The call below
                            // passes itemnamedisp, unitbankname, unitbankcode and unitaccount in
                            // that same order.
                            DelegateSetReciAccountInfo dsri = delegate(int rowIndex, int reciAccountID, string reciName, string reciBankName, string reciBankNO, string reciAccount)
                            {
                                // Each target column is looked up again when the write runs.
                                // Because the write runs through BeginInvoke, an
                                // ApplicationException for a missing column is raised later in the
                                // form's message loop, not inside this method's try block.
                                int x = SourceVoucherGridUIC.GetFieldVColNo(2, "RECIACCOUNTID");
                                if (x == -1)
                                {
                                    throw new ApplicationException(string.Format("{0}的明细单，没有定义[RECIACCOUNTID]列！",VoucherDefineInfo.VoucherName));
                                }
                                FPDetailVoucher.ActiveSheet.Cells[rowIndex, x].Text = reciAccountID.ToString();
                                x = SourceVoucherGridUIC.GetFieldVColNo(2, "RECINAME");
                                if (x == -1)
                                {
                                    throw new ApplicationException(string.Format("{0}的明细单，没有定义[RECINAME]列！",VoucherDefineInfo.VoucherName));
                                }
                                FPDetailVoucher.ActiveSheet.Cells[rowIndex, x].Text = reciName;
                                x = SourceVoucherGridUIC.GetFieldVColNo(2, "RECIBANKNAME");
                                if (x == -1)
                                {
                                    throw new ApplicationException(string.Format("{0}的明细单，没有定义[RECIBANKNAME]列！", VoucherDefineInfo.VoucherName));
                                }
                                FPDetailVoucher.ActiveSheet.Cells[rowIndex, x].Text = reciBankName;
                                x = SourceVoucherGridUIC.GetFieldVColNo(2, "RECIBANKNO");
                                if (x == -1)
                                {
                                    throw new ApplicationException(string.Format("{0}的明细单，没有定义[RECIBANKNO]列！", VoucherDefineInfo.VoucherName));
                                }
                                FPDetailVoucher.ActiveSheet.Cells[rowIndex, x].Text = reciBankNO;
                                x = SourceVoucherGridUIC.GetFieldVColNo(2, "RECIACCOUNT");
                                if (x == -1)
                                {
                                    throw new ApplicationException(string.Format("{0}的明细单，没有定义[RECIACCOUNT]列！", VoucherDefineInfo.VoucherName));
                                }
                                FPDetailVoucher.ActiveSheet.Cells[rowIndex, x].Text = reciAccount;
                            };
                            // The agency id is taken from the BDGAGENCY cell's Tag. When that Tag
                            // is null, this case does nothing and no selection form is shown.
                            int bdgAgencyColIndex = SourceVoucherGridUIC.GetFieldVColNo(2, "BDGAGENCY");
                            if (SourceVoucherGridUIC.DetailVoucherCtrl.ActiveSheet.Cells[activeRowIndex, bdgAgencyColIndex].Tag != null)
                            {
                                int bdgagencyid = System.Convert.ToInt32(SourceVoucherGridUIC.DetailVoucherCtrl.ActiveSheet.Cells[activeRowIndex, bdgAgencyColIndex].Tag);
                                // Finds the account item ids linked to this agency through the
                                // voucher relation tables, where the agency element (UNITINFO) is
                                // the active side and the account element (BASEACCOUNT) is the
                                // passive side.
                                string sql2 = string.Format(@"select d.passiveelementitem 
                            from {0}t_vmvoucherrelationdtl d 
                            where d.activeelementitem={1} and d.emtid = (
                                select e.emtid
                                from {0}t_vmvoucherrelationemt e 
                                where e.activeelement='{2}' and e.passiveelement='{3}')",
                                                            PVManageService.Schema, bdgagencyid, "UNITINFO", "BASEACCOUNT");
                                DataTable ds = PVManageService.FindDataBySQL(sql2);

                                // The account element's table definition supplies the table code
                                // and the code, key and name columns for the queries and the list
                                // below.
                                DicTable dt2 = DCService.GetSingleTable(DCService.GetSingleElement("BASEACCOUNT").TableID);
                                string sql3 = "";
                                // Joins the found ids with commas; rows 12 and 40 give "12,40" for
                                // the IN list.
                                for (int i = 0; i < ds.Rows.Count; i++)
                                {
                                    sql3 += ds.Rows[i][0].ToString();
                                    if (i < ds.Rows.Count - 1)
                                    {
                                        sql3 += ",";
                                    }
                                }
                                // With no linked account, the query uses "1=2" so it returns no
                                // rows while keeping the columns that the list-building code
                                // reads; sql3 is passed to the format call but has no placeholder
                                // there.
                                if (sql3.Length == 0)
                                {
                                    sql2 = string.Format(@"select * from {0}{1} t where 1=2 order by t.{3}",
                                    PVManageService.Schema, dt2.TableCode, sql3, dt2.CodeColumn);
                                }
                                else
                                {
                                    sql2 = string.Format(@"select * from {0}{1} t where t.itemid in ({2}) order by t.{3}",
                                                            PVManageService.Schema, dt2.TableCode, sql3, dt2.CodeColumn);
                                }
                                dt = PVManageService.FindDataBySQL(sql2);
                                // Turns each account row into an ElementItem for the selection
                                // form, taking code, id and name from the table definition's code,
                                // key and name columns.
                                List<ElementItem> eis = new List<ElementItem>();
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    ElementItem item = new ElementItem();
                                    item.ElementItemCode = dt.Rows[i][dt2.CodeColumn].ToString();
                                    item.ElementItemID = System.Convert.ToInt32(dt.Rows[i][dt2.KeyColumn]);
                                    item.ElemnetItemName = dt.Rows[i][dt2.NameColumn].ToString();
                                    eis.Add(item);
                                }
                                // Shows only the accounts linked to the agency. An id above 0 is
                                // treated as a real pick; otherwise the row's receiver fields are
                                // cleared.
                                ElementItem e = PTElement.GetSingleElementItemByFormWithList(eis);
                                if (e.ElementItemID > 0)
                                {
                                    //根据选择收款账号的项内码，从收款账号表里查询所需要的信息
                                    sql2 = string.Format(@"select t.itemnamedisp, t.unitbankname, t.unitbankcode, t.unitaccount FROM {0}{1} T WHERE T.ITEMID={2}",
                                         PVManageService.Schema, dt2.TableCode, e.ElementItemID);
                                    dt = PVManageService.FindDataBySQL(sql2);
                                    if (dt.Rows.Count > 0)
                                    {
                                        // The write is posted through BeginInvoke and closing the
                                        // cell editor happens at once, so the new values reach the
                                        // grid after the editing that started this call has
                                        // finished.
                                        BussnessForm.BeginInvoke(dsri, activeRowIndex, e.ElementItemID, dt.Rows[0]["itemnamedisp"].ToString(),
                                                                   dt.Rows[0]["unitbankname"].ToString(),
                                                                   dt.Rows[0]["unitbankcode"].ToString(), 
                                                                   dt.Rows[0]["unitaccount"].ToString());
                                    }
                                    else
                                    {
                                        // The chosen item has no row in the account table, so the
                                        // receiver cells are cleared and the id becomes -1.
                                        BussnessForm.BeginInvoke(dsri, activeRowIndex, -1, "", "", "", "");
                                    }
                                    FPDetailVoucher.CancelCellEditing();
                                }
                                else
                                {
                                    //选中的单位银行账号的项内码无效
                                    BussnessForm.BeginInvoke(dsri, activeRowIndex, -1, "", "", "", "");
                                    FPDetailVoucher.CancelCellEditing();
                                }
                            }
                            break;
                        }
                    case 1://直接支付
                        {
                            // Here the parameter names follow the delegate type's order: name,
                            // account, bank name, bank number. The call below passes DIREDISPNAME,
                            // DIREACCOUNT, DIREBANKNAME and DIREBANKCODE to match.
                            DelegateSetReciAccountInfo dsri = delegate(int rowIndex, int reciAccountID, string reciAccountName, string reciAccount,
                                                                        string reciBankName, string reciBankNO)
                            {
                                int x = SourceVoucherGridUIC.GetFieldVColNo(2, "RECIACCOUNTID");
                                if (x == -1)
                                {
                                    throw new ApplicationException(string.Format("{0}的明细单，没有定义[RECIACCOUNTID]列！",VoucherDefineInfo.VoucherName));
                                }
                                FPDetailVoucher.ActiveSheet.Cells[rowIndex, x].Text = reciAccountID.ToString();
                                x = SourceVoucherGridUIC.GetFieldVColNo(2, "RECIACCOUNT");
                                if (x == -1)
                                {
                                    throw new ApplicationException(string.Format("{0}的明细单，没有定义[RECIACCOUNT]列！",VoucherDefineInfo.VoucherName));
                                }
                                FPDetailVoucher.ActiveSheet.Cells[rowIndex, x].Text = reciAccount.ToString();
                                x = SourceVoucherGridUIC.GetFieldVColNo(2, "RECIBANKNAME");
                                if (x == -1)
                                {
                                    throw new ApplicationException(string.Format("{0}的明细单，没有定义[RECIBANKNAME]列！",VoucherDefineInfo.VoucherName));
                                }
                                FPDetailVoucher.ActiveSheet.Cells[rowIndex, x].Text = reciBankName.ToString();
                                x = SourceVoucherGridUIC.GetFieldVColNo(2, "RECIBANKNO");
                                if (x == -1)
                                {
                                    throw new ApplicationException(string.Format("{0}的明细单，没有定义[RECIBANKNO]列！",VoucherDefineInfo.VoucherName));
                                }
                                FPDetailVoucher.ActiveSheet.Cells[rowIndex, x].Text = reciBankNO.ToString();
                                x = SourceVoucherGridUIC.GetFieldVColNo(2, "RECINAME");
                                if (x == -1)
                                {
                                    throw new ApplicationException(string.Format("{0}的明细单，没有定义[RECINAME]列！",VoucherDefineInfo.VoucherName));
                                }
                                FPDetailVoucher.ActiveSheet.Cells[rowIndex, x].Text = reciAccountName.ToString();
                            };
                            // Direct-payment accounts are chosen from the whole DIREBANK element
                            // as filtered by user, menu and account set, not from a list linked to
                            // the row's agency as in case 0.
                            ElementItem e = PTElement.GetSingleElementItemByForm("DIREBANK", ApplicationContext.BusinessParameters.UserID, PVManageUIC.pvManageForm.MenuID, ApplicationContext.BusinessParameters.AcctID);
                            if (e.ElementItemID > 0)
                            {
                                // Gets the physical table of the DIREBANK element so its display
                                // name, bank name, bank code and account can be read by item id.
                                string tableCode = DCService.GetSingleTable(DCService.GetSingleElement("DIREBANK").TableID).TableCode;
                                string sql2 = string.Format("SELECT T.DIREDISPNAME, T.DIREBANKNAME, T.DIREBANKCODE, T.DIREACCOUNT FROM {0}{1} T WHERE T.ITEMID={2}",
                                PVManageService.Schema, tableCode, e.ElementItemID);
                                dt = PVManageService.FindDataBySQL(sql2);
                                if (dt.Rows.Count > 0)
                                {
                                    // Posted in the order name, account, bank name, bank number,
                                    // matching this case's anonymous method.
                                    BussnessForm.BeginInvoke(dsri, activeRowIndex, e.ElementItemID, dt.Rows[0]["DIREDISPNAME"].ToString(),
                                                               dt.Rows[0]["DIREACCOUNT"].ToString(),
                                                               dt.Rows[0]["DIREBANKNAME"].ToString(), 
                                                               dt.Rows[0]["DIREBANKCODE"].ToString());
                                }
                                else
                                {
                                    // No table row for the chosen item; the receiver cells are
                                    // cleared and the id becomes -1.
                                    BussnessForm.BeginInvoke(dsri, activeRowIndex, -1, "", "", "", "");
                                }
                                FPDetailVoucher.CancelCellEditing();
                            }
                            else
                            {
                                // An id of 0 or less counts as no choice, so the receiver cells
                                // are cleared.
                                BussnessForm.BeginInvoke(dsri, activeRowIndex, -1, "", "", "", "");
                                FPDetailVoucher.CancelCellEditing();
                            }
                            break;
                        }
                    default:
                        // Reached when ReciAccountType is 2, the base -1 or any other value not
                        // handled above.
                        throw new ApplicationException("PVSourceSumBaseUIC的子类没有重写 ReciAccountType 属性！");
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        #endregion

        #region SpecialOperatingAfterInitializeSourceVoucherDataGrid方法

        /// <summary>
        /// 方格初始化完毕后，需要进行的特殊操作
        /// </summary>
        protected virtual void SpecialOperatingAfterInitializeSourceVoucherDataGrid()
        {

        }
        #endregion

        #region ShowHideDirectPaymentColumns方法

        /// <summary>
        /// 隐藏｜显示授权支付单据明细里对公账户和对私账户列
        /// </summary>
        /// <param name="visible">隐藏｜显示授权支付单据明细里对公账户和对私账户列 标志</param>
        protected void ShowHideDirectPaymentColumns(bool visible)
        {
            try
            {
                // Shows or hides the bank columns found by DirectPaymentColumnsIndex. Before
                // SourceVoucherGridUIC exists that list is null and reading Count throws.
                for (int i = 0; i < DirectPaymentColumnsIndex.Count; i++)
                {
                    FPDetailVoucher.ActiveSheet.Columns[DirectPaymentColumnsIndex[i]].Visible = visible;
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion

        #region OnEditConditionelement方法

        /// <summary>
        /// 编辑查询条件时，执行操作
        /// </summary>
        /// <param name="valueRowIndex"></param>
        /// <param name="valueColIndex"></param>
        /// <param name="columnInfo"></param>
        protected virtual void OnEditSourceVoucherCondition(int valueRowIndex, int valueColIndex, ColumnInfo columnInfo)
        {

        }

        #endregion

        #region QueryAndDisplaySourceVoucherData 方法

        /// <summary>
        /// 查询并显示支付凭证
        /// </summary>
        /// <param name="dataGrid">显示业务数据的方格控件类</param>
        /// <param name="queryString">查询数据的SQL语句</param>
        /// <param name="mainOrDetial">查询的记录类型；1：来源单据的主表；2：来源单据的明细</param>
        /// <param name="clearData">清除表内原有数据标志</param>
        protected virtual void QueryAndDisplaySourceVoucherData(FpSpread dataGrid, string queryString, int mainOrDetial, bool clearData)
        {
            try
            {
                // Runs the query the caller built; for the main grid it is the distinct-wrapped
                // main query, for the detail grid the query of one main row's detail lines.
                DataTable dt = PVManageService.FindDataBySQL(queryString);
                // An empty main result also clears the detail grid. Any empty result returns
                // without changing the target grid or its Tag.
                if (dt.Rows.Count == 0)
                {
                    if (clearData)
                    {
                        SourceVoucherGridUIC.ClearActiveSheetRow(FPDetailVoucher);
                    }
                    // Lists possible reasons for the empty result: no business data, conditions
                    // too strict, or no data rights.
                    ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");
                    return;
                }
                // Keeps the most recent result table on the grid's Tag; in append mode this
                // replaces the table of earlier appends.
                dataGrid.Tag = dt;
                #region 生成表格列与数据表的列的对应关系
                ColumnInfo ci = null;
                 // For each grid column, slot 0 is the data column whose text goes into the cell
                 // and slot 1 the data column whose value goes into the cell Tag; -1 means none.
                 // Grid column 0 is the checkbox column and is never mapped.
                 int[,] colsMapping = new int[dataGrid.ActiveSheet.ColumnCount, 2];
                for (int i = 1; i < dataGrid.ActiveSheet.ColumnCount; i++)
                {
                    ci = (ColumnInfo)dataGrid.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                    if (ci != null)
                    {
                        if (ci.DicColumn != null)
                        {
                            // Plain columns and "####" coded columns come back as one data column
                            // with the same name. Other element columns come back in two parts:
                            // NAME_1, the text shown, and NAME_2, the value kept in the Tag. For
                            // an element column named DEPT the cell shows DEPT_1 and its Tag holds
                            // DEPT_2.
                            if (string.IsNullOrEmpty(ci.DicColumn.SourceElement) ||
                                ci.DicColumn.CodeFormat == "####")
                            {
                                colsMapping[i, 0] = dt.Columns.IndexOf(ci.DicColumn.ColumnCode);
                                colsMapping[i, 1] = -1;
                            }
                            else
                            {
                                colsMapping[i, 0] = dt.Columns.IndexOf(ci.DicColumn.ColumnCode + "_1");
                                colsMapping[i, 1] = dt.Columns.IndexOf(ci.DicColumn.ColumnCode + "_2");
                            }
                        }
                        else if (dt.Columns.Contains(ci.VmDetailCfg.FColCode))
                        {
                            colsMapping[i, 0] = dt.Columns.IndexOf(ci.VmDetailCfg.FColCode);
                            colsMapping[i, 1] = -1;
                        }
                        else
                        {
                            colsMapping[i, 0] = dt.Columns.IndexOf(ci.VmDetailCfg.FColCode + "_1");
                            colsMapping[i, 1] = dt.Columns.IndexOf(ci.VmDetailCfg.FColCode + "_2");
                        }
                    }
                    else
                    {
                        colsMapping[i, 0] = -1;
                        colsMapping[i, 1] = -1;
                    }
                }
                #endregion
                // In replace mode the grid gets exactly the new row count. In append mode new rows
                // go after the existing ones: with 3 rows present and 2 fetched, RowCount becomes
                // 5 and the data lands in rows 3 and 4.
                int startindex = 0;
                if (clearData)
                {
                    SourceVoucherGridUIC.ClearActiveSheetRow(dataGrid);
                    dataGrid.ActiveSheet.RowCount = dt.Rows.Count;
                    startindex = 0;
                }
                else
                {
                    // Both branches set startindex to the current row count, because that count is
                    // 0 in the else branch.
                    if (dataGrid.ActiveSheet.RowCount > 0)
                    {
                        startindex = dataGrid.ActiveSheet.RowCount;
                    }
                    else
                    {
                        startindex = 0;
                    }
                    dataGrid.ActiveSheet.RowCount += dt.Rows.Count;
                }
                string value = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    int j;
                    #region 生成行数据

                    for (j = 1; j < dataGrid.ActiveSheet.ColumnCount; j++)
                    {
                        if (colsMapping[j, 0] != -1)
                        {
                            // A stored value of "[]" is not written, so that cell keeps its text,
                            // which is empty for a freshly added row.
                            value = dt.Rows[i][colsMapping[j, 0]].ToString();
                            #region 处理数据库中的[]字符
                            if (value != "[]")
                            {
                                dataGrid.ActiveSheet.Cells[startindex + i, j].Text = value;
                            }
                            #endregion
                        }
                        if (colsMapping[j, 1] != -1)
                        {
                            // The Tag gets the raw data value, such as the id part of an element
                            // pair, not its text.
                            dataGrid.ActiveSheet.Cells[startindex + i, j].Tag = dt.Rows[i][colsMapping[j, 1]];
                        }
                    }
                    #endregion
                    #region 查询数据表的BILLID值
                    // Puts the relation id in the Tag of the grid's relation column.
                    // FPMainVoucher_ButtonClicked, GenerateQueryDetailDataDataSQL,
                    // MainVoucherValueOfLines and QuerySourceVoucherDetailRows read it from there,
                    // and the query result must contain that column or the DataRow indexer throws.
                    int columnIndex = SourceVoucherGridUIC.GetFieldVColNo(mainOrDetial, SourceVoucherRelationField);
                    dataGrid.ActiveSheet.Cells[startindex + i, columnIndex].Tag = dt.Rows[i][SourceVoucherRelationField];
                    #endregion
                }
                dataGrid.Focus();
            }
            catch (Exception error)
            {
                // Adds the failing SQL to the exception data before rethrowing it, so the caller's
                // error display can include it.
                this.AddExceptionData(error, "queryString", queryString);
                throw error;
            }
        }
        #endregion

        #region SpecialOperateForGroupControl方法

        /// <summary>
        /// 对支付凭证汇总操作页面的子类组合控件进行特殊的操作
        /// </summary>
        protected virtual void SpecialOperateForGroupControl()
        {
        }
        #endregion

        #region 事件实现方法

        /// <summary>
        /// 处理方格绑定参数输入项的数据选择动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void groupVoucherDataGrid_EditModeOn(object sender, EventArgs e)
        {
            try
            {
                // In the group grid the field's ColumnInfo sits in the cell to the left of the
                // value being edited; editing column 3 reads the Tag of column 2.
                object tag = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[
                    PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index,
                    PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index - 1].Tag;
                if (tag == null) return;
                ColumnInfo ci = (ColumnInfo)tag;
                // Fields marked ForbidModify ignore editing completely.
                if (ci.ForbidModify) return;
                // Only select-element fields that are read-only for typing open the selection
                // form; all other fields are edited in the cell as usual.
                if (ci.VmMainShow.InputStyle == (int)InputStyleEnum.SelectElement &&
                    ci.VmMainShow.IsReadOnly == (int)IsUsedEnum.IsUsed)
                {
                    int valueRowIndex = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index;
                    int valueColIndex = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index;
                    string text = "";
                    object valueTag = null;
                    // On OK the selection form has written the chosen text and item into the cell,
                    // so both are read back from it before editing is cancelled.
                    if (PVManageUIC.RPDataGridStyleUIC.
                        SelElementItemByForm(PVSelectSourceVoucherForm.groupVoucherDataGrid,
                        valueRowIndex, valueColIndex, ci) == DialogResult.OK)
                    {
                        text = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[valueRowIndex, valueColIndex].Text;
                        valueTag = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[valueRowIndex, valueColIndex].Tag;
                        PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[valueColIndex].ResetWidth();
                        PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumn.ResetWidth();
                        // The values are captured, editing is cancelled, and they are reapplied
                        // through BeginInvoke so they land after the current edit-mode event has
                        // returned.
                        PVSelectSourceVoucherForm.groupVoucherDataGrid.CancelCellEditing();
                        SetCellText sct = new SetCellText(SetCellTextAndTag);
                        PVSelectSourceVoucherForm.BeginInvoke(sct, text, valueTag);
                        //重新查询授权支付单用到的条件发生变化，所以明细和主表方格内原查询数据要清除
                        SourceVoucherGridUIC.ClearActiveSheetRow(FPMainVoucher);
                        SourceVoucherGridUIC.ClearActiveSheetRow(FPDetailVoucher);
                        // Subclass hook that runs after both source grids have been emptied
                        // because of the changed condition.
                        OnEditSourceVoucherCondition(valueRowIndex, valueColIndex, ci);
                    }
                    else
                    {
                        // On cancel the cell editor is simply closed and the cell keeps its
                        // earlier value.
                        text = "";
                        valueTag = null;
                        PVSelectSourceVoucherForm.groupVoucherDataGrid.CancelCellEditing();
                    }

                }
            }
            catch (Exception error)
            {
                // Shows the error instead of passing it on, so a failing selection does not break
                // the grid's event loop.
                ShowErrorMsg(Resource.ERROR_RP_10002, error);
            }
        }
        /// <summary>
        /// 单击按钮，在一对一拨款单查询语句前面或后面添加绑定参数查询语句
        /// </summary>
        /// <param name="sender">方格控件</param>
        /// <param name="e">事件参数</param>
        private void FPMainVoucher_ButtonClicked(object sender, EditorNotifyEventArgs e)
        {
            try
            {
                // Only clicks on the checkbox column in column 0 change the detail grid; other
                // button columns are ignored.
                if (e.Column == 0)
                {
                    // Saves the previously active row in the form before the clicked row becomes
                    // active.
                    PVSelectSourceVoucherForm.CurRow = FPMainVoucher.ActiveSheet.ActiveRowIndex;
                    FPMainVoucher.ActiveSheet.ActiveRowIndex = e.Row;
                    // The cell already holds the new state. Ticking appends this document's detail
                    // lines; unticking removes the detail rows whose relation Tag equals this
                    // row's. A null Tag converts to 0.
                    if (System.Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value))
                    {
                        QuerySourceVoucherDetailRows(e.Row);
                    }
                    else
                    {
                        int tag1 = SourceVoucherGridUIC.GetFieldVColNo(1, SourceVoucherRelationField);
                        int tag = System.Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[e.Row, tag1].Tag);
                        int idWFDTO = SourceVoucherGridUIC.GetFieldVColNo(2, SourceVoucherRelationField);
                        // Walks backwards so that RemoveRows does not shift rows that have not
                        // been checked yet.
                        for (int i = FPDetailVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
                        {
                            if (tag == System.Convert.ToInt32(FPDetailVoucher.ActiveSheet.Cells[i, idWFDTO].Tag))
                            {
                                FPDetailVoucher.ActiveSheet.RemoveRows(i, 1);
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // Errors are shown to the user, not passed on.
                ShowErrorMsg(Resource.ERROR_PV_61011, error);
            }
        }
        /// <summary>
        /// 复选当前页面上所有的数据
        /// </summary>
        public void FPMainVoucher_SelectAll()
        {
            try
            {
                // Empties the detail grid first, so rows that were already ticked do not get their
                // detail lines twice.
                for (int i = FPDetailVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
                {
                    FPDetailVoucher.ActiveSheet.RemoveRows(i, 1);
                }
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    FPMainVoucher.ActiveSheet.Cells[i, 0].Value = true;
                    // Runs one detail query per main row, so selecting everything costs as many
                    // queries as there are main rows.
                    QuerySourceVoucherDetailRows(i);
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// 复选单据
        /// </summary>
        public void FPMainVoucher_ClearAll()
        {
            try
            {
                // Unticks every main row and then removes every detail row, leaving both grids
                // consistent without any query.
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    FPMainVoucher.ActiveSheet.Cells[i, 0].Value = false;
                }
                for (int i = FPDetailVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
                {
                    FPDetailVoucher.ActiveSheet.RemoveRows(i, 1);
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// 设置要素（指方格项内码对应的名称和编码）下拉列表的数据
        /// </summary>
        /// <param name="e">事件参数；要素的列类</param>
        protected virtual void SourceVoucherGridUIC_SetElementItemList(SetElementItemListEventArgs e)
        {

        }
        #endregion

        #region GenerateBussnessVoucherDetailDataSQL方法

        /// <summary>
        /// 生成授权支付单明细的查询SQL脚本
        /// </summary>
        /// <param name="querySourceVoucherDetailDataSQL">查询授权支付单明细数据的SQL脚本</param>
        /// <returns></returns>
        private string GenerateBussnessVoucherDetailDataSQL(string querySourceVoucherDetailDataSQL)
        {
            try
            {
                // Builds one select expression per target detail column over the source detail
                // query wrapped as the s alias. Every expression ends with a comma that is removed
                // after the loop.
                StringBuilder selectColumns = new StringBuilder();
                string columnName = "";
                string sourceElement = "";
                int selectFieldColumnIndex = -1;
                List<ExistRefDataTip> listEDT = null;
                ColumnInfo ci = null;
                for (int i = 0; i < BussnessDetailVoucherColumnInfos.Count; i++)
                {
                    if (BussnessDetailVoucherColumnInfos[i].DicColumn != null)
                    {
                        columnName = BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode;
                        sourceElement = BussnessDetailVoucherColumnInfos[i].DicColumn.SourceElement;
                    }
                    else
                    {
                        columnName = BussnessDetailVoucherColumnInfos[i].VmDetailCfg.FColCode;
                        sourceElement = "";
                    }
                    // The target's detail key and relation columns are taken from the subclass's
                    // detail key field and from the relation field.
                    if (columnName == "BILLDETAILLID")
                    {
                        //组织流水列
                        selectColumns.Append(AliaseNameOfQueryDetailDataSQL);
                        selectColumns.Append(".").Append(GetDetailVoucherKeyFieldName());
                        selectColumns.Append(" As ").Append("BILLDETAILLID,");
                        continue;
                    }
                    if (columnName == "BILLID")
                    {
                        //组织业务表主表关联字段列
                        selectColumns.Append(AliaseNameOfQueryDetailDataSQL);
                        selectColumns.Append(".").Append(SourceVoucherRelationField);
                        selectColumns.Append(" As ").Append("BILLID,");
                        continue;
                    }
                    // To find the source detail column behind an element column, the source
                    // columns referring to the same element are looked up. With none, the target's
                    // own name is used. With one, that column is used. With several, only a column
                    // with the target's exact code is accepted; otherwise the result is -1 and the
                    // target column gets the constant -1.
                    if (!string.IsNullOrEmpty(sourceElement))
                    {
                        //查找引用了同要素的要素
                        listEDT = DCService.TableElementExistRef(VoucherDefineInfo.VoucherDetailTable, sourceElement);
                        //优先获取key与当前要素相同的值
                        if (listEDT.Count == 0)
                        {
                            selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, columnName);
                        }
                        else
                        {
                            selectFieldColumnIndex = -1;
                            if (listEDT.Count == 1)
                            {
                                selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, listEDT[0].ColumnCode);
                            }
                            else
                            {
                                for (int j = 0; j < listEDT.Count; j++)
                                {
                                    if (columnName == listEDT[j].ColumnCode)
                                    {
                                        selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, listEDT[j].ColumnCode);
                                        break;
                                    }
                                }
                            }
                        }
                        if (selectFieldColumnIndex != -1)
                        {
                            // The header Tag of the matched source detail column decides how the
                            // value is copied.
                            ci = (ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, selectFieldColumnIndex].Tag;
                            if (!string.IsNullOrEmpty(ci.DicColumn.SourceElement))
                            {
                                // A coded source column is copied as its _1/_2 pair under the
                                // target's code; a "####" column is copied as one value under the
                                // target's code.
                                if (ci.DicColumn.CodeFormat != "####")
                                {
                                    selectColumns.Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectColumns.Append(ci.DicColumn.ColumnCode);
                                    selectColumns.Append("_1 as ");
                                    selectColumns.Append(BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append("_1,");
                                    selectColumns.Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectColumns.Append(ci.DicColumn.ColumnCode);
                                    selectColumns.Append("_2 as ");
                                    selectColumns.Append(BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append("_2,");
                                }
                                else
                                {
                                    selectColumns.Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectColumns.Append(ci.DicColumn.ColumnCode);
                                    selectColumns.Append(" as ");
                                    selectColumns.Append(BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append(",");
                                }
                            }
                            else
                            {
                                // A source column that is not an element has no text part, so _1
                                // is an empty string and its single value becomes _2.
                                selectColumns.Append("'' as ");
                                selectColumns.Append(BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_1,");
                                selectColumns.Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectColumns.Append(ci.DicColumn.ColumnCode);
                                selectColumns.Append(" as ");
                                selectColumns.Append(BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_2,");
                            }
                        }
                        else
                        {
                            // No source column found: the constant -1 is emitted under the bare
                            // target code, without the _1/_2 suffixes.
                            selectColumns.Append("-1 as ").Append(BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode).Append(",");
                        }
                        continue;
                    }
                    // Non-element target columns take the source column of the same code. From an
                    // element source, string type S takes the _1 text and numeric type N takes the
                    // _2 value; any other type gets null.
                    if (BussnessDetailVoucherColumnInfos[i].DicColumn != null)
                    {
                        selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, columnName);
                        if (selectFieldColumnIndex != -1)
                        {
                            ci = (ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, selectFieldColumnIndex].Tag;
                            if (ci.DicColumn != null)
                            {
                                if (!string.IsNullOrEmpty(ci.DicColumn.SourceElement))
                                {
                                    if (BussnessDetailVoucherColumnInfos[i].DicColumn.DataType == "S")
                                    {
                                        selectColumns.Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                        selectColumns.Append(ci.DicColumn.ColumnCode);
                                        selectColumns.Append("_1 as ");
                                        selectColumns.Append(BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append(",");
                                    }
                                    else if (BussnessDetailVoucherColumnInfos[i].DicColumn.DataType == "N")
                                    {
                                        selectColumns.Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                        selectColumns.Append(ci.DicColumn.ColumnCode);
                                        selectColumns.Append("_2 as ");
                                        selectColumns.Append(BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append(",");
                                    }
                                    else
                                    {
                                        selectColumns.Append("null as ");
                                        selectColumns.Append(BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append(",");
                                    }
                                }
                                else
                                {
                                    selectColumns.Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectColumns.Append(ci.DicColumn.ColumnCode);
                                    selectColumns.Append(" as ");
                                    selectColumns.Append(BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append(",");
                                }
                            }
                            else
                            {
                                selectColumns.Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectColumns.Append(ci.VmDetailCfg.FColCode);
                                selectColumns.Append(" as ");
                                selectColumns.Append(BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append(",");
                            }
                        }
                        else
                        {
                            // No source detail column of that name exists, so the target column is
                            // null.
                            selectColumns.Append("null as ");
                            selectColumns.Append(BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                            selectColumns.Append(",");
                        }
                        continue;
                    }
                    selectColumns.Append("'' as ");
                    selectColumns.Append(BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                    selectColumns.Append(",");
                }

                StringBuilder sqlExpress = new StringBuilder();
                sqlExpress.Append("SELECT ");
                // Drops the final comma. With no target detail columns the builder is empty and
                // Remove(-1, 1) throws ArgumentOutOfRangeException.
                sqlExpress.Append(selectColumns.Remove(selectColumns.Length - 1, 1).ToString());
                sqlExpress.Append(" FROM (");
                // The source detail query becomes the inner subquery and all expressions above
                // refer to it through the alias.
                sqlExpress.Append(querySourceVoucherDetailDataSQL);
                sqlExpress.Append(") ");
                sqlExpress.Append(AliaseNameOfQueryDetailDataSQL);
                return sqlExpress.ToString();
            }
            catch (Exception error)
            {
                this.AddExceptionData(error, "querySourceVoucherDetailDataSQL", querySourceVoucherDetailDataSQL);
                throw error;
            }
        }
        #endregion

        #region GenerateSumDataSQL方法

        /// <summary>
        /// 生成分组要素汇总SQL语句
        /// </summary>
        /// <param name="querySourceVoucherDetailDataSQL">查询支付凭证明细数据的SQL脚本</param>
        ///<param name="bussnessMainVoucherSumColumnInfos">支付凭证主表对应的来源单的列对象集合（按照支付凭证主表的列名索引）</param>
        /// <returns></returns>
        private string GenerateSumDataSQL(string querySourceVoucherDetailDataSQL,
                                          ref SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos)
        {
            try
            {
                // Two lists are built side by side: select expressions and the GROUP BY columns;
                // each group column also gets an entry in the caller's sorted list, keyed by its
                // s-qualified expression.
                StringBuilder selectColumns = new StringBuilder();
                StringBuilder groupSelectColumns = new StringBuilder();
                // The checkbox dictionary placed in the panel's Tag by SetSumElementControls; keys
                // are target column codes, so InitializeUI must have run.
                Dictionary<string, CheckBox> checkboxs = (Dictionary<string, CheckBox>)PVSelectSourceVoucherForm.pnlSumElement.Tag;
                CheckBox cb = null;
                string columnName = "";
                string sourceElement = "";
                int selectFieldColumnIndex = -1;
                int selectFieldColumnIndex2 = -1;
                List<ExistRefDataTip> listEDT = null;
                List<ExistRefDataTip> listEDT2 = null;
                ColumnInfo ci = null;
                ColumnInfo ci2 = null;
                List<ElementItem> eis = null;
                for (int i = 0; i < BussnessMainVoucherColumnInfos.Count; i++)
                {
                    if (BussnessMainVoucherColumnInfos[i].DicColumn != null)
                    {
                        columnName = BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode;
                        sourceElement = BussnessMainVoucherColumnInfos[i].DicColumn.SourceElement;
                    }
                    else
                    {
                        columnName = "";
                        sourceElement = "";
                    }
                    // The amount is the only summed measure; it refers to s.AMT literally and so
                    // depends on the subquery alias being "s".
                    if (columnName == "AMT")
                    {
                        selectColumns.Append("SUM(s.AMT)");
                        selectColumns.Append(" as AMT,");
                        continue;
                    }
                    // RECIACCOUNT, RECIBANKNAME, RECIBANKNO and RECINAME are grouped in every
                    // case, so lines with different receivers never merge into one voucher.
                    // SortedList.Add throws if such a key is already present in the list the
                    // caller passed.
                    if (columnName == "RECIACCOUNT")
                    {
                        selectColumns.Append(AliaseNameOfQueryDetailDataSQL);
                        selectColumns.Append(".RECIACCOUNT As RECIACCOUNT,");
                        groupSelectColumns.Append(AliaseNameOfQueryDetailDataSQL);
                        groupSelectColumns.Append(".RECIACCOUNT,");
                        bussnessMainVoucherSumColumnInfos.Add(AliaseNameOfQueryDetailDataSQL + ".RECIACCOUNT",
                            BussnessMainVoucherColumnInfos[i]);
                        continue;
                    }
                    if (columnName == "RECIBANKNAME")
                    {
                        selectColumns.Append(AliaseNameOfQueryDetailDataSQL);
                        selectColumns.Append(".RECIBANKNAME,");
                        groupSelectColumns.Append(AliaseNameOfQueryDetailDataSQL);
                        groupSelectColumns.Append(".RECIBANKNAME,");
                        bussnessMainVoucherSumColumnInfos.Add(AliaseNameOfQueryDetailDataSQL + ".RECIBANKNAME",
                            BussnessMainVoucherColumnInfos[i]);
                        continue;
                    }
                    if (columnName == "RECIBANKNO")
                    {
                        selectColumns.Append(AliaseNameOfQueryDetailDataSQL);
                        selectColumns.Append(".RECIBANKNO,");
                        groupSelectColumns.Append(AliaseNameOfQueryDetailDataSQL);
                        groupSelectColumns.Append(".RECIBANKNO,");
                        bussnessMainVoucherSumColumnInfos.Add(AliaseNameOfQueryDetailDataSQL + ".RECIBANKNO",
                            BussnessMainVoucherColumnInfos[i]);
                        continue;
                    }

                    if (columnName == "RECINAME")
                    {
                        selectColumns.Append(AliaseNameOfQueryDetailDataSQL);
                        selectColumns.Append(".RECINAME,");
                        groupSelectColumns.Append(AliaseNameOfQueryDetailDataSQL);
                        groupSelectColumns.Append(".RECINAME,");
                        bussnessMainVoucherSumColumnInfos.Add(AliaseNameOfQueryDetailDataSQL + ".RECINAME",
                           BussnessMainVoucherColumnInfos[i]);
                        continue;
                    }

                    // The generation type is put in as a quoted constant, the same on every sum
                    // row.
                    if (columnName == "BILLGENTYPE")
                    {
                        //拨款类型显示为“
                        selectColumns.Append("'").Append(BillGenType).Append("'");
                        selectColumns.Append(" As BILLGENTYPE,");
                        continue;
                    }
                    // Columns with a checkbox are checked before the general element handling, so
                    // the checkbox decides between grouping and MAX. RECIACCOUNT never gets here
                    // because it is handled above.
                    if (checkboxs.ContainsKey(columnName))
                    {
                        //查找引用了同要素的要素
                        listEDT = DCService.TableElementExistRef(VoucherDefineInfo.VoucherDetailTable, sourceElement);
                        //优先获取key与当前要素相同的值
                        if (listEDT.Count == 0)
                        {
                            selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, columnName);
                        }
                        else
                        {
                            selectFieldColumnIndex = -1;
                            if (listEDT.Count == 1)
                            {
                                selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, listEDT[0].ColumnCode);
                            }
                            else
                            {
                                for (int j = 0; j < listEDT.Count; j++)
                                {
                                    if (columnName == listEDT[j].ColumnCode)
                                    {
                                        selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, listEDT[j].ColumnCode);
                                        break;
                                    }
                                }
                            }
                        }
                        // A checkbox column has to exist in the source details; otherwise summing
                        // stops with this exception.
                        if (selectFieldColumnIndex == -1)
                        {
                            throw new Exception("无法找到汇总列[" + columnName + "]在来源单的明细单据中的对应列定义！汇总操作无法继续！");
                        }
                        ci = (ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, selectFieldColumnIndex].Tag;
                        cb = checkboxs[columnName];
                        // Ticked, element-coded: both the text and the id are selected and
                        // grouped, and s.CODE_2 is recorded. For a ticked DEPT element column this
                        // yields "s.DEPT_1 as DEPT_1, s.DEPT_2 as DEPT_2" and groups by
                        // s.DEPT_1,s.DEPT_2.
                        if (cb.Checked)
                        {
                            //选中的列为汇总要素的列，按照此列进行分组
                            if (!string.IsNullOrEmpty(ci.DicColumn.SourceElement))
                            {
                                selectColumns.Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectColumns.Append(ci.DicColumn.ColumnCode);
                                selectColumns.Append("_1 as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_1,");
                                selectColumns.Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectColumns.Append(ci.DicColumn.ColumnCode);
                                selectColumns.Append("_2 as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_2,");

                                groupSelectColumns.Append(AliaseNameOfQueryDetailDataSQL);
                                groupSelectColumns.Append(".");
                                groupSelectColumns.Append(ci.DicColumn.ColumnCode);
                                groupSelectColumns.Append("_1,");
                                groupSelectColumns.Append(AliaseNameOfQueryDetailDataSQL);
                                groupSelectColumns.Append(".");
                                groupSelectColumns.Append(ci.DicColumn.ColumnCode);
                                groupSelectColumns.Append("_2,");
                                bussnessMainVoucherSumColumnInfos.Add(AliaseNameOfQueryDetailDataSQL + "." + ci.DicColumn.ColumnCode + "_2",
                                    BussnessMainVoucherColumnInfos[i]);
                            }
                            else
                            {
                                selectColumns.Append("'' as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_1,");
                                selectColumns.Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectColumns.Append(ci.DicColumn.ColumnCode);
                                selectColumns.Append(" as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_2,");

                                groupSelectColumns.Append(AliaseNameOfQueryDetailDataSQL);
                                groupSelectColumns.Append(".");
                                groupSelectColumns.Append(ci.DicColumn.ColumnCode);
                                groupSelectColumns.Append(",");
                                bussnessMainVoucherSumColumnInfos.Add(AliaseNameOfQueryDetailDataSQL + "." + ci.DicColumn.ColumnCode,
                                    BussnessMainVoucherColumnInfos[i]);
                            }
                        }
                        else
                        {
                            //未选中的列，取拨款明细对应的值
                            if (!string.IsNullOrEmpty(ci.DicColumn.SourceElement))
                            {
                                selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectColumns.Append(ci.DicColumn.ColumnCode);
                                selectColumns.Append("_1) as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_1,");
                                selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectColumns.Append(ci.DicColumn.ColumnCode);
                                selectColumns.Append("_2) as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_2,");
                            }
                            else
                            {
                                selectColumns.Append("'' as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_1,");
                                selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectColumns.Append(ci.DicColumn.ColumnCode);
                                selectColumns.Append(") as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_2,");
                            }
                        }
                        continue;
                    }
                    // Other element columns are taken from the source details when a matching
                    // column exists there, using the same lookup rule as for the checkbox columns,
                    // and always through MAX.
                    if (!string.IsNullOrEmpty(sourceElement))
                    {
                        #region 在授权支付单据明细单中寻找与要素对应的列
                        //查找引用了同要素的要素
                        listEDT = DCService.TableElementExistRef(VoucherDefineInfo.VoucherDetailTable, sourceElement);
                        //优先获取key与当前要素相同的值
                        if (listEDT.Count == 0)
                        {
                            selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, columnName);
                        }
                        else
                        {
                            selectFieldColumnIndex = -1;
                            if (listEDT.Count == 1)
                            {
                                selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, listEDT[0].ColumnCode);
                            }
                            else
                            {
                                for (int j = 0; j < listEDT.Count; j++)
                                {
                                    if (columnName == listEDT[j].ColumnCode)
                                    {
                                        selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, listEDT[j].ColumnCode);
                                        break;
                                    }
                                }
                            }
                        }
                        if (selectFieldColumnIndex != -1)
                        {
                            ci = (ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, selectFieldColumnIndex].Tag;
                            if (!string.IsNullOrEmpty(ci.DicColumn.SourceElement))
                            {
                                if (ci.DicColumn.CodeFormat != "####")
                                {
                                    selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectColumns.Append(ci.DicColumn.ColumnCode);
                                    selectColumns.Append("_1) as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append("_1,");
                                    selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectColumns.Append(ci.DicColumn.ColumnCode);
                                    selectColumns.Append("_2) as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append("_2,");
                                }
                                else
                                {
                                    selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectColumns.Append(ci.DicColumn.ColumnCode);
                                    selectColumns.Append(") as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append(",");
                                }
                            }
                            else
                            {
                                selectColumns.Append("'' as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_1,");
                                selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectColumns.Append(ci.DicColumn.ColumnCode);
                                selectColumns.Append(") as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_2,");
                            }
                        }
                        #endregion
                        else
                        {
                        #region 当来源单据汇总列在明细单据中找不到与其对应的要素，在来源单据的主表中查找该列的对应引用列
                        // Not found in the details: the same lookup runs against the source main
                        // table and the main grid (type 1).
                        listEDT2 = DCService.TableElementExistRef(VoucherDefineInfo.VoucherMainTable, sourceElement);
                        if (listEDT2.Count == 0)
                        {
                            selectFieldColumnIndex2 = SourceVoucherGridUIC.GetFieldVColNo(1, columnName);
                        }
                        else
                        {
                            selectFieldColumnIndex2 = -1;
                            if (listEDT2.Count == 1)
                            {
                                selectFieldColumnIndex2 = SourceVoucherGridUIC.GetFieldVColNo(1, listEDT2[0].ColumnCode);
                            }
                            else
                            {
                                for (int j = 0; j < listEDT2.Count; j++)
                                {
                                    if (columnName == listEDT2[j].ColumnCode)
                                    {
                                        selectFieldColumnIndex2 = SourceVoucherGridUIC.GetFieldVColNo(1, listEDT2[j].ColumnCode);
                                        break;
                                    }
                                }
                            }
                        }
                        // Main-table values are not in the detail subquery, so they come in as
                        // CASE expressions built from the ticked main-grid rows.
                        if (selectFieldColumnIndex2 != -1)
                        {
                            //从主表获取
                            ci2 = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, selectFieldColumnIndex2].Tag;
                            if (!string.IsNullOrEmpty(ci2.DicColumn.SourceElement))
                            {
                                if (ci2.DicColumn.CodeFormat != "####")
                                {
                                    // Each line takes the value of its own ticked source
                                    // document in the main grid.
                                    selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, false));
                                    selectColumns.Append(" as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append("_1,");
                                    selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, true));
                                    selectColumns.Append(" as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append("_2,");
                                }
                                else
                                {
                                    selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, false));
                                    selectColumns.Append(" as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append(",");
                                }
                            }
                            else
                            {
                                // Fallback when the main column is not an element: the first item
                                // of the element that this user may see on this menu becomes a
                                // constant name/id pair; with no items, -1 is emitted under the
                                // bare code.
                                eis = PTElement.GetElementItemsByCode(sourceElement, ApplicationContext.BusinessParameters.UserID, MenuId);
                                if (eis.Count > 0)
                                {
                                    selectColumns.Append("'").Append(eis[0].ElemnetItemName).Append("' as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append("_1,");
                                    selectColumns.Append("").Append(eis[0].ElementItemID).Append(" as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append("_2,");
                                }
                                else
                                {
                                    selectColumns.Append("-1 as ").Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode).Append(",");
                                }
                            }
                        }
                        else
                        {
                            // Found in neither source table: the same constant fallback from the
                            // element's first visible item is used.
                            eis = PTElement.GetElementItemsByCode(sourceElement, ApplicationContext.BusinessParameters.UserID, MenuId);
                            if (eis.Count > 0)
                            {
                                selectColumns.Append("'").Append(eis[0].ElemnetItemName).Append("' as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_1,");
                                selectColumns.Append("").Append(eis[0].ElementItemID).Append(" as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_2,");
                            }
                            else
                            {
                                selectColumns.Append("-1 as ").Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode).Append(",");
                            }
                        }
                        #endregion
                    }
                       continue;
                    }
                    // Non-element target columns with a definition: the detail column of the same
                    // code comes first, through MAX; S types take the _1 part of an element
                    // source, N types the _2 part, and other types get null.
                    if (BussnessMainVoucherColumnInfos[i].DicColumn != null)
                    {
                        selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, columnName);
                        if (selectFieldColumnIndex != -1)
                        {
                            ci = (ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, selectFieldColumnIndex].Tag;
                            if (ci.DicColumn != null)
                            {
                                if (!string.IsNullOrEmpty(ci.DicColumn.SourceElement))
                                {
                                    if (BussnessMainVoucherColumnInfos[i].DicColumn.DataType == "S")
                                    {
                                        selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                        selectColumns.Append(ci.DicColumn.ColumnCode);
                                        selectColumns.Append("_1) as ");
                                        selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append(",");
                                    }
                                    else if (BussnessMainVoucherColumnInfos[i].DicColumn.DataType == "N")
                                    {
                                        selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                        selectColumns.Append(ci.DicColumn.ColumnCode);
                                        selectColumns.Append("_2) as ");
                                        selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append(",");
                                    }
                                    else
                                    {
                                        selectColumns.Append("null as ");
                                        selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append(",");
                                    }
                                }
                                else
                                {
                                    selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectColumns.Append(ci.DicColumn.ColumnCode);
                                    selectColumns.Append(") ");
                                    selectColumns.Append(" as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append(",");
                                }
                            }
                            else
                            {
                                selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectColumns.Append(ci.VmDetailCfg.FColCode);
                                selectColumns.Append(") as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append(",");
                            }
                        }
                        else
                        {
                            // Not found in the details: the value of the same-named main-grid
                            // column is taken through a CASE expression; S and plain columns use
                            // the cell text, N uses the cell Tag.
                            selectFieldColumnIndex2 = SourceVoucherGridUIC.GetFieldVColNo(1, columnName);
                            if (selectFieldColumnIndex2 != -1)
                            {
                                ci2 = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, selectFieldColumnIndex2].Tag;
                                if (ci2.DicColumn != null)
                                {
                                    if (!string.IsNullOrEmpty(ci2.DicColumn.SourceElement))
                                    {
                                        if (BussnessMainVoucherColumnInfos[i].DicColumn.DataType == "S")
                                        {
                                            selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, false));
                                            selectColumns.Append(" as ");
                                            selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectColumns.Append(",");
                                        }
                                        else if (BussnessMainVoucherColumnInfos[i].DicColumn.DataType == "N")
                                        {
                                            //选中的列为汇总要素的列，按照此列进行分组
                                            selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, true));
                                            selectColumns.Append(" as ");
                                            selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectColumns.Append(",");
                                        }
                                        else
                                        {
                                            selectColumns.Append("null as ");
                                            selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectColumns.Append(",");
                                        }
                                    }
                                    else
                                    {
                                        //选中的列为汇总要素的列，按照此列进行分组
                                        selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, false));
                                        selectColumns.Append(" as ");
                                        selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append(",");
                                    }
                                }
                                else
                                {
                                    //选中的列为汇总要素的列，按照此列进行分组
                                    selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, false));
                                    selectColumns.Append(" as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append(",");
                                }
                            }
                            else
                            {
                                // Found in neither grid, so the target column is null.
                                selectColumns.Append("null as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append(",");
                            }
                        }
                        continue;
                    }
                    selectColumns.Append("'' as ");
                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                    selectColumns.Append(",");
                }

                StringBuilder sqlExpress = new StringBuilder();
                sqlExpress.Append("SELECT ");
                sqlExpress.Append(selectColumns.Remove(selectColumns.Length - 1, 1).ToString());
                sqlExpress.Append(" FROM (");
                sqlExpress.Append(querySourceVoucherDetailDataSQL);
                sqlExpress.Append(") ");
                sqlExpress.Append(AliaseNameOfQueryDetailDataSQL);
                sqlExpress.Append(" GROUP BY ");
                // GROUP BY needs at least one entry; the receiver columns and the ticked
                // checkboxes provide them. If there were none, Remove(-1, 1) would throw
                // ArgumentOutOfRangeException.
                sqlExpress.Append(groupSelectColumns.Remove(groupSelectColumns.Length - 1, 1).ToString());
                return sqlExpress.ToString();
            }
            catch (Exception error)
            {
                this.AddExceptionData(error, "querySourceVoucherDetailDataSQL", querySourceVoucherDetailDataSQL);
                throw error;
            }
        }
        #endregion

        #region GenerateDetailSumDataSQL方法
        /// <summary>
        /// 生成分明细汇总SQL语句
        /// </summary>
        /// <param name="querySourceVoucherDetailDataSQL">查询支付凭证明细数据的SQL脚本</param>
        /// <param name="sourceKeyColumnName">表明细记录标识的值</param>
        /// <param name="bussnessMainVoucherSumColumnInfos">支付凭证主表对应的来源单的列对象集合（按照支付凭证主表的列名索引）</param>
        /// <returns></returns>
        private string GenerateDetailSumDataSQL(string querySourceVoucherDetailDataSQL, string sourceKeyColumnName,
                                          ref SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos)
        {
            try
            {
                // Detail summing groups by the source detail key instead of by elements, so each
                // source detail record becomes its own sum row and no checkbox is consulted.
                StringBuilder selectColumns = new StringBuilder();
                string columnName = "";
                string sourceElement = "";
                int selectFieldColumnIndex = -1;
                int selectFieldColumnIndex2 = -1;
                List<ExistRefDataTip> listEDT = null;
                List<ExistRefDataTip> listEDT2 = null;
                ColumnInfo ci = null;
                ColumnInfo ci2 = null;
                List<ElementItem> eis = null;
                for (int i = 0; i < BussnessMainVoucherColumnInfos.Count; i++)
                {
                    if (BussnessMainVoucherColumnInfos[i].DicColumn != null)
                    {
                        columnName = BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode;
                        sourceElement = BussnessMainVoucherColumnInfos[i].DicColumn.SourceElement;
                    }
                    else
                    {
                        columnName = "";
                        sourceElement = "";
                    }
                    if (columnName == "AMT")
                    {
                        selectColumns.Append("SUM(s.AMT)");
                        selectColumns.Append(" as AMT,");
                        continue;
                    }
                    // The receiver columns go through MAX here instead of being grouped, since a
                    // single detail record has one receiver.
                    if (columnName == "RECIACCOUNT")
                    {
                        selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".RECIACCOUNT) As RECIACCOUNT,");
                        continue;
                    }
                    if (columnName == "RECIBANKNAME")
                    {
                        selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".RECIBANKNAME) As RECIBANKNAME,");
                        continue;
                    }
                    if (columnName == "RECIBANKNO")
                    {
                        selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".RECIBANKNO) As RECIBANKNO,");
                        continue;
                    }

                    if (columnName == "RECINAME")
                    {
                        selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".RECINAME) As RECINAME,");
                        continue;
                    }

                    if (columnName == "BILLGENTYPE")
                    {
                        //拨款类型显示为“                        
                        selectColumns.Append("'").Append(BillGenType).Append("'");
                        selectColumns.Append(" As BILLGENTYPE,");
                        continue;
                    }
                    // N01 carries the detail key itself; its sorted-list entry uses "@" plus the
                    // key name instead of an s-qualified expression.
                    if (columnName == "N01")
                    {
                        selectColumns.Append(AliaseNameOfQueryDetailDataSQL).Append(".").Append(sourceKeyColumnName).Append(" as N01,");
                        bussnessMainVoucherSumColumnInfos.Add("@" + sourceKeyColumnName, BussnessMainVoucherColumnInfos[i]);
                        continue;
                    }
                    // Element columns follow the same path as in GenerateSumDataSQL: the detail
                    // column first, then the main grid through CASE, then the first visible
                    // element item, then -1.
                    if (!string.IsNullOrEmpty(sourceElement))
                    {
                        #region 在授权支付单据明细单中寻找与要素对应的列
                        //查找引用了同要素的要素
                        listEDT = DCService.TableElementExistRef(VoucherDefineInfo.VoucherDetailTable, sourceElement);
                        //优先获取key与当前要素相同的值
                        if (listEDT.Count == 0)
                        {
                            selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, columnName);
                        }
                        else
                        {
                            selectFieldColumnIndex = -1;
                            if (listEDT.Count == 1)
                            {
                                selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, listEDT[0].ColumnCode);
                            }
                            else
                            {
                                for (int j = 0; j < listEDT.Count; j++)
                                {
                                    if (columnName == listEDT[j].ColumnCode)
                                    {
                                        selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, listEDT[j].ColumnCode);
                                        break;
                                    }
                                }
                            }
                        }
                        if (selectFieldColumnIndex != -1)
                        {
                            ci = (ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, selectFieldColumnIndex].Tag;
                            if (!string.IsNullOrEmpty(ci.DicColumn.SourceElement))
                            {
                                if (ci.DicColumn.CodeFormat != "####")
                                {
                                    selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectColumns.Append(ci.DicColumn.ColumnCode);
                                    selectColumns.Append("_1) as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append("_1,");
                                    selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectColumns.Append(ci.DicColumn.ColumnCode);
                                    selectColumns.Append("_2) as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append("_2,");
                                }
                                else
                                {
                                    selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectColumns.Append(ci.DicColumn.ColumnCode);
                                    selectColumns.Append(") as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append(",");
                                }
                            }
                            else
                            {
                                selectColumns.Append("'' as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_1,");
                                selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectColumns.Append(ci.DicColumn.ColumnCode);
                                selectColumns.Append(") as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append("_2,");
                            }
                        }
                        #endregion
                        else
                        {
                            #region 当来源单据汇总列在明细单据中找不到与其对应的要素，在来源单据的主表中查找该列的对应引用列
                            listEDT2 = DCService.TableElementExistRef(VoucherDefineInfo.VoucherMainTable, sourceElement);
                            if (listEDT2.Count == 0)
                            {
                                selectFieldColumnIndex2 = SourceVoucherGridUIC.GetFieldVColNo(1, columnName);
                            }
                            else
                            {
                                selectFieldColumnIndex2 = -1;
                                if (listEDT2.Count == 1)
                                {
                                    selectFieldColumnIndex2 = SourceVoucherGridUIC.GetFieldVColNo(1, listEDT2[0].ColumnCode);
                                }
                                else
                                {
                                    for (int j = 0; j < listEDT2.Count; j++)
                                    {
                                        if (columnName == listEDT2[j].ColumnCode)
                                        {
                                            selectFieldColumnIndex2 = SourceVoucherGridUIC.GetFieldVColNo(1, listEDT2[j].ColumnCode);
                                            break;
                                        }
                                    }
                                }
                            }
                            if (selectFieldColumnIndex2 != -1)
                            {
                                //从主表获取
                                ci2 = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, selectFieldColumnIndex2].Tag;
                                if (!string.IsNullOrEmpty(ci2.DicColumn.SourceElement))
                                {
                                    if (ci2.DicColumn.CodeFormat != "####")
                                    {
                                        selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, false));
                                        selectColumns.Append(" as ");
                                        selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append("_1,");
                                        selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, true));
                                        selectColumns.Append(" as ");
                                        selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append("_2,");
                                    }
                                    else
                                    {
                                        selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, false));
                                        selectColumns.Append(" as ");
                                        selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append(",");
                                    }
                                }
                                else
                                {
                                    eis = PTElement.GetElementItemsByCode(sourceElement, ApplicationContext.BusinessParameters.UserID, MenuId);
                                    if (eis.Count > 0)
                                    {
                                        selectColumns.Append("'").Append(eis[0].ElemnetItemName).Append("' as ");
                                        selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append("_1,");
                                        selectColumns.Append("").Append(eis[0].ElementItemID).Append(" as ");
                                        selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append("_2,");
                                    }
                                    else
                                    {
                                        selectColumns.Append("-1 as ").Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode).Append(",");
                                    }
                                }
                            }
                            else
                            {
                                eis = PTElement.GetElementItemsByCode(sourceElement, ApplicationContext.BusinessParameters.UserID, MenuId);
                                if (eis.Count > 0)
                                {
                                    selectColumns.Append("'").Append(eis[0].ElemnetItemName).Append("' as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append("_1,");
                                    selectColumns.Append("").Append(eis[0].ElementItemID).Append(" as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append("_2,");
                                }
                                else
                                {
                                    selectColumns.Append("-1 as ").Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode).Append(",");
                                }
                            }

                            #endregion
                        }
                        continue;
                    }
                    // Non-element columns follow the same order as in GenerateSumDataSQL: the
                    // same-named detail column through MAX, then the same-named main-grid column
                    // through CASE, then null.
                    if (BussnessMainVoucherColumnInfos[i].DicColumn != null)
                    {
                        selectFieldColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, columnName);
                        if (selectFieldColumnIndex != -1)
                        {
                            ci = (ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, selectFieldColumnIndex].Tag;
                            if (ci.DicColumn != null)
                            {
                                if (!string.IsNullOrEmpty(ci.DicColumn.SourceElement))
                                {
                                    if (BussnessMainVoucherColumnInfos[i].DicColumn.DataType == "S")
                                    {
                                        selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                        selectColumns.Append(ci.DicColumn.ColumnCode);
                                        selectColumns.Append("_1) as ");
                                        selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append(",");
                                    }
                                    else if (BussnessMainVoucherColumnInfos[i].DicColumn.DataType == "N")
                                    {
                                        selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                        selectColumns.Append(ci.DicColumn.ColumnCode);
                                        selectColumns.Append("_2) as ");
                                        selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append(",");
                                    }
                                    else
                                    {
                                        selectColumns.Append("null as ");
                                        selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append(",");
                                    }
                                }
                                else
                                {
                                    selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectColumns.Append(ci.DicColumn.ColumnCode);
                                    selectColumns.Append(") ");
                                    selectColumns.Append(" as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append(",");
                                }
                            }
                            else
                            {
                                selectColumns.Append("MAX(").Append(AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectColumns.Append(ci.VmDetailCfg.FColCode);
                                selectColumns.Append(") as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append(",");
                            }
                        }
                        else
                        {
                            selectFieldColumnIndex2 = SourceVoucherGridUIC.GetFieldVColNo(1, columnName);
                            if (selectFieldColumnIndex2 != -1)
                            {
                                ci2 = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, selectFieldColumnIndex2].Tag;
                                if (ci2.DicColumn != null)
                                {
                                    if (!string.IsNullOrEmpty(ci2.DicColumn.SourceElement))
                                    {
                                        if (BussnessMainVoucherColumnInfos[i].DicColumn.DataType == "S")
                                        {
                                            selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, false));
                                            selectColumns.Append(" as ");
                                            selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectColumns.Append(",");
                                        }
                                        else if (BussnessMainVoucherColumnInfos[i].DicColumn.DataType == "N")
                                        {
                                            //选中的列为汇总要素的列，按照此列进行分组
                                            selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, true));
                                            selectColumns.Append(" as ");
                                            selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectColumns.Append(",");
                                        }
                                        else
                                        {
                                            selectColumns.Append("null as ");
                                            selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectColumns.Append(",");
                                        }
                                    }
                                    else
                                    {
                                        //选中的列为汇总要素的列，按照此列进行分组
                                        selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, false));
                                        selectColumns.Append(" as ");
                                        selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectColumns.Append(",");
                                    }
                                }
                                else
                                {
                                    //选中的列为汇总要素的列，按照此列进行分组
                                    selectColumns.Append(MainVoucherValueOfLines(selectFieldColumnIndex2, false));
                                    selectColumns.Append(" as ");
                                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectColumns.Append(",");
                                }
                            }
                            else
                            {
                                selectColumns.Append("null as ");
                                selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectColumns.Append(",");
                            }
                        }
                        continue;
                    }
                    selectColumns.Append("'' as ");
                    selectColumns.Append(BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                    selectColumns.Append(",");
                }

                StringBuilder sqlExpress = new StringBuilder();
                sqlExpress.Append("SELECT ");
                sqlExpress.Append(selectColumns.Remove(selectColumns.Length - 1, 1).ToString());
                sqlExpress.Append(" FROM (");
                sqlExpress.Append(querySourceVoucherDetailDataSQL);
                sqlExpress.Append(") ");
                sqlExpress.Append(AliaseNameOfQueryDetailDataSQL);
                // Groups by the bare key name, which the database resolves against the single
                // subquery s; that is the same column the select list reads as s.key.
                sqlExpress.Append(" GROUP BY ").Append(sourceKeyColumnName);
                return sqlExpress.ToString();
            }
            catch (Exception error)
            {
                this.AddExceptionData(error, "querySourceVoucherDetailDataSQL", querySourceVoucherDetailDataSQL);
                throw error;
            }
        }
        #endregion

        #region GenerateQueryDetailDataDataSQL方法

        /// <summary>
        /// 生成查询授权支付单据明细记录SQL脚本
        /// </summary>
        /// <returns></returns>
        private string GenerateQueryDetailDataDataSQL(bool forSumData)
        {
            try
            {
                // Uses the detail-line "already generated" filter, so lines already taken into a
                // target voucher are left out of summing.
                string whereCondition = GenerateFilterCreatedRowConditionForQuerySourceVoucerDetailData(WFDescId, TableAliaseName);
                StringBuilder subWhere = new StringBuilder("");
                subWhere.Append(" WHERE ");
                subWhere.Append(TableAliaseName);
                subWhere.Append(".");
                subWhere.Append(SourceVoucherRelationField);
                subWhere.Append(" IN (");
                bool selected = false;
                // Relation column of the main grid; its cell Tag holds each document's id, as set
                // by QueryAndDisplaySourceVoucherData.
                int columnIndex = SourceVoucherGridUIC.GetFieldVColNo(1, SourceVoucherRelationField);
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    // Collects the ids of the ticked rows. With rows 101 and 105 ticked and alias
                    // a, the clause reads " WHERE a.BILLID IN (101,105) AND " followed by the
                    // filter.
                    if (System.Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {
                        subWhere.Append(FPMainVoucher.ActiveSheet.Cells[i, columnIndex].Tag);
                        subWhere.Append(",");
                        selected = true;
                    }
                }
                if (selected)
                {
                    subWhere.Remove(subWhere.Length - 1, 1);
                    subWhere.Append(")");
                    subWhere.Append(" AND ").Append(whereCondition);
                }
                else
                {
                    // Nothing ticked gives "", and the caller's sum SQL then selects from an empty
                    // subquery.
                    return "";
                }
                // forSumData is passed through so the receiver-account join takes its summing
                // form, which uses the account ids currently typed in the detail grid.
                return GenerateSourceVoucherDetailQuerySQL(subWhere.ToString(), forSumData);
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion

        #region MainVoucherValueOfLines方法

        /// <summary>
        /// The main grid's column value of each line's own source document, as an SQL expression
        /// over the ticked documents: with rows 101 and 105 ticked, MAX(CASE s.BILLID WHEN 101 THEN
        /// 'x' WHEN 105 THEN 'y' END). With tag the cell's id is taken, -1 where it has none;
        /// otherwise its text, quotes doubled.
        /// </summary>
        private string MainVoucherValueOfLines(int columnIndex, bool tag)
        {
            // Finds the main grid's relation column, whose Tag values become the WHEN branches.
            int relationIndex = SourceVoucherGridUIC.GetFieldVColNo(1, SourceVoucherRelationField);
            StringBuilder value = new StringBuilder("MAX(CASE ");
            value.Append(AliaseNameOfQueryDetailDataSQL).Append(".").Append(SourceVoucherRelationField);
            // Walks the same ticked rows that GenerateQueryDetailDataDataSQL put into its IN list,
            // so each detail line's relation id has a WHEN branch. A line without one would get
            // NULL, since there is no ELSE.
            for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                if (System.Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                {
                    value.Append(" WHEN ").Append(FPMainVoucher.ActiveSheet.Cells[i, relationIndex].Tag).Append(" THEN ");
                    if (tag)
                    {
                        object id = FPMainVoucher.ActiveSheet.Cells[i, columnIndex].Tag;
                        // Ids are written without quotes; an empty Tag becomes -1 so that the CASE
                        // stays numeric.
                        value.Append(id == null || id == DBNull.Value ? "-1" : id.ToString());
                    }
                    else
                    {
                        // Text values are quoted with single quotes doubled, so a cell showing
                        // O'Neil becomes 'O''Neil'.
                        value.Append("'").Append(FPMainVoucher.ActiveSheet.Cells[i, columnIndex].Text.Replace("'", "''")).Append("'");
                    }
                }
            }
            return value.Append(" END)").ToString();
        }
        #endregion

        #region GenerateWhereConditionString方法

        /// <summary>
        /// 生成Where条件语句
        /// </summary>
        /// <returns></returns>
        private string GenerateWhereConditionString()
        {
            try
            {
                // Joins up to five conditions with AND, each in parentheses, in this order:
                // workflow, data rights, query domain, subclass filter, already-generated filter;
                // an empty one is skipped and WHERE is prefixed only when something remains.
                StringBuilder where = new StringBuilder("");
                //工作流环节的条件
                string wfCondition = GenerateWFCondition(PreWFDescList, TableAliaseName);
                if (!string.IsNullOrEmpty(wfCondition))
                {
                    if (where.Length > 0)
                    {
                        where.Append(" AND ");
                    }
                    where.Append(" (").Append(wfCondition).Append(")");
                }
                //数据权限条件
                string dataRightCondition = GetDataRightForSourceVoucher();
                if (!string.IsNullOrEmpty(dataRightCondition))
                {
                    if (where.Length > 0)
                    {
                        where.Append(" AND ");
                    }
                    where.Append(" (").Append(dataRightCondition).Append(")");
                }
                //范围条件
                string queryDomain = GenerateSourceVoucherQueryDomain(TableAliaseName);
                if (!string.IsNullOrEmpty(queryDomain))
                {
                    if (where.Length > 0)
                    {
                        where.Append(" AND ");
                    }
                    where.Append("(").Append(queryDomain).Append(")");
                }
                //特殊条件(由派生类重写，获取特殊过滤条件)
                string specialFilterCondition = GetQuerySourceVoucherSpecialCondition(TableAliaseName);
                if (!string.IsNullOrEmpty(specialFilterCondition))
                {
                    if (where.Length > 0)
                    {
                        where.Append(" AND ");
                    }
                    where.Append("(").Append(specialFilterCondition).Append(")");
                }
                //已经拨款的数据记录的过滤条件
                string filterCondition = GenerateFilterCreatedRowCondition(WFDescId, TableAliaseName);
                if (!string.IsNullOrEmpty(filterCondition))
                {
                    if (where.Length > 0)
                    {
                        where.Append(" AND ");
                    }
                    where.Append("(").Append(filterCondition).Append(")");
                }
                if (where.Length > 0)
                {
                    where.Insert(0, " WHERE ");
                }
                return where.ToString();
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion

        #region GetDataRightForSourceVoucher方法

        /// <summary>
        /// 获取授权支付单的数据权限
        /// </summary>
        /// <returns></returns>
        private string GetDataRightForSourceVoucher()
        {
            StringBuilder dataRight = new StringBuilder();
            List<ExistRefDataTip> listEDT = new List<ExistRefDataTip>();
            string elementCode = "";
            string columnCode = "";
            string tmp = "";
            // Collects, in upper case, the column codes shown on the source main voucher; only
            // those columns take part in data-right conditions.
            List<VmVoucherMainShow> lvvms = VMService.GetVoucherMainShow(VoucherDefineInfo.VoucherID);
            List<string> columnCodes = new List<string>();
            for (int i = 0; i < lvvms.Count; i++)
            {
                columnCodes.Add(DCService.GetSingleTableColumn(lvvms[i].ColumnID).ColumnCode.ToUpper());
            }
            foreach (string key in ElementDataRight.Keys)
            {
                elementCode = ElementDataRight[key];
                // An element without an authorised range adds no condition.
                if (string.IsNullOrEmpty(elementCode)) continue;
                // Main-table columns that refer to the element; an element with no such column is
                // skipped.
                listEDT = DCService.TableElementExistRef(VoucherMainTableDefine.TableID, key);
                if (listEDT.Count == 0) continue;
                for (int i = 0; i < listEDT.Count; i++)
                {
                    columnCode = listEDT[i].ColumnCode.ToUpper();
                    if (columnCodes.Contains(columnCode))
                    {
                        // The data-right service builds one condition per shown column; "(1=1)"
                        // means no restriction and is left out. Two conditions X and Y give "X AND
                        // Y".
                        tmp = CAService.DealwithDataRightString(elementCode, key, TableAliaseName, columnCode);
                        if (tmp != "(1=1)")
                        {
                            dataRight.Append(tmp).Append(" AND ");
                        }
                    }
                }
            }
            // Any non-empty result ends with the 5 characters of " AND ", which are cut here.
            if (dataRight.Length >= 5)
            {
                dataRight.Remove(dataRight.Length - 5, 5);
                return dataRight.ToString();
            }
            return "";
        }
        #endregion

        #region GenerateQueryString方法

        /// <summary>
        /// 生成工作流环节的条件
        /// </summary>
        /// <param name="tableAliaseName">主表的别名</param>
        /// <returns></returns>
        protected string GenerateWFCondition(List<int> preWFDescList, string tableAliaseName)
        {
            try
            {
                StringBuilder wfCondition = new StringBuilder();
                // SQL that selects vouchers completed at the given earlier steps; an empty string
                // turns into "1=0", so no main rows are shown.
                string woorkFlowVoucherSql = WFService.FindCompleteVoucherByWFDescSQL(preWFDescList);
                if (woorkFlowVoucherSql.Length == 0)
                {
                    wfCondition.Append("1=0");
                }
                else
                {
                    // Gives, for example, "a.BILLID IN (<completed-voucher SQL>)" with alias a.
                    wfCondition.Append(tableAliaseName).Append(".").Append(SourceVoucherRelationField);
                    wfCondition.Append(" IN (").Append(woorkFlowVoucherSql).Append(")");
                }
                return wfCondition.ToString();
            }
            catch (Exception error)
            {
                this.AddExceptionData(error, "tableAliaseName", tableAliaseName);
                throw error;
            }
        }
        /// <summary>
        /// 生成授权支付单的范围条件
        /// </summary>
        /// <param name="tableAliaseName">授权支付单主表别名</param>
        /// <returns>范围条件</returns>
        private string GenerateSourceVoucherQueryDomain(string tableAliaseName)
        {
            try
            {
                // Reads each group-grid row as up to three field/value pairs: Tag column 0 with
                // value column 1, 2 with 3, and 4 with 5; every filled pair adds "alias.COL=value
                // AND ".
                StringBuilder where = new StringBuilder();
                ColumnInfo ci = null;
                for (int i = 0; i < PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.RowCount; i++)
                {
                    ci = (ColumnInfo)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, 0].Tag;
                    GenerateSourceVoucherQueryDomainByOneCell(where, tableAliaseName,
                        PVSelectSourceVoucherForm.groupVoucherDataGrid, ci, i, 1);
                    if (GroupCount > 1)
                    {
                        for (int j = 1; j < GroupCount; j++)
                        {
                            if (j * 2 >= PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ColumnCount) break;
                            // Pairs without a field Tag are skipped; the first pair is passed on
                            // even without one, and the callee ignores a null ColumnInfo.
                            if (PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, j * 2].Tag == null) continue;
                            ci = (ColumnInfo)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, j * 2].Tag;
                            GenerateSourceVoucherQueryDomainByOneCell(where, tableAliaseName,
                                PVSelectSourceVoucherForm.groupVoucherDataGrid, ci, i, j * 2 + 1);
                        }
                    }
                }
                // Cuts the trailing " AND " (5 characters) left by the last pair.
                if (where.Length > 0)
                {
                    where.Remove(where.Length - 5, 5);
                }
                return where.ToString();
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// 生成一个授权支付单范围条件片段
        /// </summary>
        /// <param name="where">条件语句</param>
        /// <param name="tableAliaseName">授权支付单主表的别名</param>
        /// <param name="queryDomainCtrl">范围设置方格控件</param>
        /// <param name="ci">ColumnInfo实例对象</param>
        /// <param name="rowIndex">范围Sheet的Row值</param>
        /// <param name="columnIndex">范围Sheet的Columns值</param>
        private void GenerateSourceVoucherQueryDomainByOneCell(StringBuilder where, string tableAliaseName,
            FpSpread queryDomainCtrl, ColumnInfo ci, int rowIndex, int columnIndex)
        {
            try
            {
                // Only pairs with a field and non-empty value text add a condition.
                if (ci != null && !string.IsNullOrEmpty(queryDomainCtrl.ActiveSheet.Cells[rowIndex, columnIndex].Text))
                {
                    where.Append(tableAliaseName);
                    where.Append(".");
                    where.Append(ci.DicColumn.ColumnCode);
                    where.Append("=");
                    // Columns of type N and L are compared unquoted; every other type is put in
                    // single quotes.
                    if (ci.DicColumn.DataType != "N" && ci.DicColumn.DataType != "L")
                    {
                        where.Append("'");
                    }
                    if (!string.IsNullOrEmpty(ci.DicColumn.SourceElement))
                    {
                        if (ci.VmMainShow.InputStyle == (int)InputStyleEnum.InputElement ||
                            ci.VmMainShow.InputStyle == (int)InputStyleEnum.SelectElement)
                        {
                            // Coded element fields chosen through input or selection compare by
                            // the chosen item's id from the cell Tag, or 0 without one. A DEPT
                            // field showing a department whose item id is 37 gives "a.DEPT=37 AND
                            // " for type N and "a.DEPT='37' AND " for type S.
                            if (ci.DicColumn.CodeFormat != "####")
                            {
                                if (queryDomainCtrl.ActiveSheet.Cells[rowIndex, columnIndex].Tag != null)
                                {
                                    where.Append(((ElementItem)queryDomainCtrl.ActiveSheet.Cells[rowIndex, columnIndex].Tag).ElementItemID);
                                }
                                else
                                {
                                    where.Append("0");
                                }
                            }
                            else
                            {
                                where.Append(queryDomainCtrl.ActiveSheet.Cells[rowIndex, columnIndex].Text.Replace("'", "''"));
                            }
                        }
                        else
                        {
                            where.Append(queryDomainCtrl.ActiveSheet.Cells[rowIndex, columnIndex].Text.Replace("'", "''"));
                        }
                    }
                    else
                    {
                        where.Append(queryDomainCtrl.ActiveSheet.Cells[rowIndex, columnIndex].Text.Replace("'", "''"));
                    }

                    if (ci.DicColumn.DataType != "N" && ci.DicColumn.DataType != "L")
                    {
                        where.Append("'");
                    }

                    where.Append(" AND ");
                }
            }
            catch (Exception error)
            {
                // Alias and cell position are attached to the exception so that a failing pair can
                // be traced back to the group grid.
                this.AddExceptionData(error, "tableAliaseName", tableAliaseName);
                this.AddExceptionData(error, "rowIndex", rowIndex);
                this.AddExceptionData(error, "columnIndex", columnIndex);
                throw error;
            }
        }
        #endregion

        #region GenerateQueryString方法

        /// <summary>
        /// 生成授权支付单的查询SQL语句
        /// </summary>
        /// <param name="whereCondition">查询条件</param>
        /// <returns></returns>
        private string GenerateQueryString(string whereCondition)
        {
            try
            {
                // The grid UIC builds the main select for this voucher definition and alias and
                // appends the given WHERE text.
                return SourceVoucherGridUIC.DynamicSqlA(VoucherMainTableDefine, SourceVoucherID, TableAliaseName, whereCondition);
            }
            catch (Exception error)
            {
                this.AddExceptionData(error, "whereCondition", whereCondition);
                throw error;
            }
        }
        #endregion

        #region QuerySourceVoucherDetailRows方法

        /// <summary>
        /// 查询来源单的明细单据数据
        /// </summary>
        /// <param name="mainVoucherRowIndex">主表方格控件的当前行索引</param>
        private void QuerySourceVoucherDetailRows(int mainVoucherRowIndex)
        {
            try
            {
                // Reads the row's relation id from its Tag; a row without a Tag throws at ToString
                // and the error is passed to the caller.
                int flowSerialColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(1, SourceVoucherRelationField);
                string flowSerialValue = FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, flowSerialColumnIndex].Tag.ToString();
                string whereCondition = GenerateFilterCreatedRowConditionForQuerySourceVoucerDetailData(WFDescId, TableAliaseName);
                // For id 101 and alias a this gives " WHERE a.BILLID=101 AND not exists(...)",
                // keeping lines already taken into a target voucher out of the grid.
                string where = string.Format(" WHERE {0}.{1}={2} AND {3}", TableAliaseName, SourceVoucherRelationField, flowSerialValue, whereCondition);
                string querySourceDetailVoucherSql = GenerateSourceVoucherDetailQuerySQL(where, false);
                // Appends (clearData false) to the detail grid, so other ticked documents keep
                // their lines; 2 marks the detail grid for the relation column lookup.
                QueryAndDisplaySourceVoucherData(FPDetailVoucher, querySourceDetailVoucherSql, 2, false);
            }
            catch (Exception error)
            {
                this.AddExceptionData(error, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw error;
            }
        }
        #endregion

        #region GenerateSourceVoucherDetailQuerySQL方法

        /// <summary>
        /// 生成来源单的明细数据的查询SQL语句
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
        private string GenerateSourceVoucherDetailQuerySQL(string where, bool forSumData)
        {
            try
            {
                // The receiver-account join uses the alias "u", and the replacement below refers
                // to that same alias.
                string leftJoinResult = GenerateLeftJoinForReciAccount(forSumData, "u", TableAliaseName);
                string sql = SourceVoucherGridUIC.DynamicSqlDetailA(SourceVoucherID, TableAliaseName, where, leftJoinResult);
                // Swaps the empty receiver placeholders in the generated select list for the
                // joined table's columns.
                return ReplaceReciAccountColumnsInQuerySQL(sql, TableAliaseName, "u");
            }
            catch (Exception error)
            {
                this.AddExceptionData(error, "where", where);
                throw error;
            }
        }
        /// <summary>
        /// 生成Generate Left Join For Reci Account
        /// </summary>
        /// <param name="SourceVoucherDetaileTableAliaseName">原始单据的明细表别名</param>
        /// <returns></returns>
        protected virtual string GenerateLeftJoinForReciAccount(bool forSumData, string reciAccountTableAliaseName, string sourceVoucherDetaileTableAliaseName)
        {
            switch (ReciAccountType)
            {
                case 0://收款账号
                    // Base-account element table, joined for receiver type 0.
                    string BASEACCOUNT = DCService.GetSingleTable(DCService.GetSingleElement("BASEACCOUNT").TableID).TableCode;
                    if (forSumData)
                    {
                        // For summing, the join follows the account ids that are currently in the
                        // detail grid, so any manual edits are included.
                        return GenerateLeftJoinForReciAccountSum(BASEACCOUNT, reciAccountTableAliaseName);
                    }
                    else
                    {
                        // For display, each agency gets the linked account with the smallest item
                        // code through the UNITINFO to BASEACCOUNT relation, joined on the detail
                        // alias's bdgagency column.
                        string str = string.Format(@"
  left join (         
             select t2.activeelementitem as bdgagency,
                    {1}.ITEMNAMEDISP,{1}.UNITBANKNAME, 
                    {1}.UNITBANKCODE, {1}.UNITACCOUNT, {1}.ITEMID
                     from        
             (select distinct {0}t_vmvoucherrelationdtl.activeelementitem,min({0}{1}.itemcode) accountcode
              from {0}t_vmvoucherrelationdtl,{0}{1}
             where {0}t_vmvoucherrelationdtl.passiveelementitem={1}.itemid
              and {0}t_vmvoucherrelationdtl.emtid=(
                            select {0}t_vmvoucherrelationemt.emtid 
                            from {0}t_vmvoucherrelationemt 
                            where {0}t_vmvoucherrelationemt.activeelement='UNITINFO' 
                            and {0}t_vmvoucherrelationemt.passiveelement='BASEACCOUNT')
              group by {0}t_vmvoucherrelationdtl.activeelementitem
              ) t2 left join {1}
              on t2.accountcode={1}.itemcode
            ) {3} on {2}.bdgagency={3}.bdgagency
", PVManageService.Schema, BASEACCOUNT, sourceVoucherDetaileTableAliaseName, reciAccountTableAliaseName);
                        return str;
                    }
                case 1://直接支付
                    // Direct-bank element table, joined for receiver type 1.
                    string DIREBANK = DCService.GetSingleTable(DCService.GetSingleElement("DIREBANK").TableID).TableCode;
                    if (forSumData)
                    {
                        return GenerateLeftJoinForReciAccountSum(DIREBANK, reciAccountTableAliaseName);
                    }
                    else
                    {
                        // For display, every line is joined to the first direct-bank item by item
                        // code; with no item, the join uses -1.
                        DataTable dt = PVManageService.FindDataBySQL("select itemid from t_dicbasedirebank order by itemcode");
                        int ssz = -1;
                        if (dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value)
                            ssz = System.Convert.ToInt32(dt.Rows[0][0]);

                        return string.Format("left join {0}{1} {2} on {2}.itemid={3}", PVManageService.Schema,
                            DIREBANK, reciAccountTableAliaseName, ssz.ToString());
                    }
                case 2://没有收款账号
                    // Receiver type 2 adds no join.
                    return "";
                default:
                    throw new ApplicationException("PVSourceSumBaseUIC的子类没有重写 ReciAccountType 属性！");
            }
        }
        /// <summary>
        /// 生成支付凭证的明细单据时的汇总算法的收款账号
        /// </summary>
        /// <param name="leftJoinTableCode">要关联的数据的表代码</param>
        /// <param name="reciAccountTableAliaseName">收款账号代码的内码值，也就是账户的明细表名</param>
        /// <returns>收款账号代码的内码值，也就是账户的明细表名</returns>
        private string GenerateLeftJoinForReciAccountSum(string leftJoinTableCode, string reciAccountTableAliaseName)
        {
            // Both the detail key column and RECIACCOUNTID must exist in the source detail grid;
            // otherwise an ApplicationException names the missing column.
            int keyColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, SourceDetailVoucherKeyColumnName);
            if (keyColumnIndex == -1)
            {
                throw new ApplicationException(string.Format("{0}的明细单，没有定义主健标识列：{1}！",VoucherDefineInfo.VoucherName,SourceDetailVoucherKeyColumnName));
            }
            int reciAccountColumnIndex = SourceVoucherGridUIC.GetFieldVColNo(2, "RECIACCOUNTID");
            if (reciAccountColumnIndex == -1)
            {
                throw new ApplicationException(string.Format("{0}的明细单，没有定义[RECIACCOUNTID]列！", VoucherDefineInfo.VoucherName));
            }
            //按明细记录的内码来保存账户的内码值
            int detailKey = -1;
            int reciAccountKey = -1;
            Dictionary<int, List<int>> dicReciDetails = new Dictionary<int, List<int>>();

            // Groups detail keys by the account id typed in each row; an empty cell counts as -1.
            // Cell text that is not an integer makes Convert.ToInt32 throw FormatException.
            for (int i = 0; i < FPDetailVoucher.ActiveSheet.Rows.Count; i++)
            {
                if (FPDetailVoucher.ActiveSheet.Cells[i, reciAccountColumnIndex].Text.Length == 0)
                {
                    reciAccountKey = -1;
                }
                else
                {
                    reciAccountKey = System.Convert.ToInt32(FPDetailVoucher.ActiveSheet.Cells[i, reciAccountColumnIndex].Text);
                }
                detailKey = System.Convert.ToInt32(FPDetailVoucher.ActiveSheet.Cells[i, keyColumnIndex].Text);
                if (!dicReciDetails.ContainsKey(reciAccountKey))
                {
                    dicReciDetails.Add(reciAccountKey, new List<int>());
                }
                dicReciDetails[reciAccountKey].Add(detailKey);
            }


            // With keys 1 and 2 on account 7 and key 3 without an account, the result is "left
            // join <schema><table> u on u.itemid=(case when t.KEY in(1,2) then 7 when t.KEY in(3)
            // then -1  else -1 end)", where KEY stands for the subclass's key column and t is the
            // alias the join expects for the detail rows.
            StringBuilder whenThen = new StringBuilder();
            whenThen.Append("left join ").Append(PVManageService.Schema).Append(leftJoinTableCode).Append(" ").Append(reciAccountTableAliaseName);
            whenThen.Append(" on ").Append(reciAccountTableAliaseName).Append(".itemid=");
            whenThen.Append("(case ");
            foreach (int key in dicReciDetails.Keys)
            {
                whenThen.Append("when t.").Append(SourceDetailVoucherKeyColumnName).Append(" in(");
                for (int i = 0; i < dicReciDetails[key].Count; i++)
                {
                    whenThen.Append(dicReciDetails[key][i]).Append(",");
                }
                whenThen.Remove(whenThen.Length - 1, 1);
                whenThen.Append(") then ").Append(key).Append(" ");
            }
            whenThen.Append(" else -1 end)");
            return whenThen.ToString();
        }
        /// <summary>
        /// 替换收款账号的相关字段
        /// </summary>
        /// <param name="querySQL">带收款账号相关字段的 SQL 语句</param>
        /// <param name="tableAliaseName">主表的别名</param>
        /// <param name="reciAccountTableAliaseName">收款账号表的别名</param>
        /// <returns>替换两带收款账号相关字段后的SQL语句</returns>
        protected virtual string ReplaceReciAccountColumnsInQuerySQL(string querySQL, string tableAliaseName, string reciAccountTableAliaseName)
        {
            string newSql = "";
            switch (ReciAccountType)
            {
                case 0://收款账号
                    newSql = querySQL;
                    // RECIACCOUNTID is replaced before RECIACCOUNT because "'' as RECIACCOUNT" is
                    // also the start of "'' as RECIACCOUNTID"; in the other order the ID column
                    // would be broken.
                    newSql = newSql.Replace("'' as RECIACCOUNTID", string.Format("{0}.ITEMID as RECIACCOUNTID", reciAccountTableAliaseName));
                    newSql = newSql.Replace("'' as RECIACCOUNT", string.Format("{0}.UNITACCOUNT as RECIACCOUNT",  reciAccountTableAliaseName));
                    // Bank name and number are matched together with their trailing comma; only
                    // text that matches a placeholder exactly is replaced.
                    newSql = newSql.Replace("'' as RECIBANKNAME,", string.Format("{0}.UNITBANKNAME as RECIBANKNAME,", reciAccountTableAliaseName));
                    newSql = newSql.Replace("'' as RECIBANKNO,", string.Format("{0}.UNITBANKCODE as RECIBANKNO,", reciAccountTableAliaseName));
                    newSql = newSql.Replace("'' as RECINAME", string.Format("{0}.ITEMNAMEDISP as RECINAME ", reciAccountTableAliaseName));
                    return newSql;
                case 1://直接支付
                    newSql = querySQL;
                    // Same substitution as case 0, but taking the direct-bank table's columns;
                    // RECIACCOUNTID again comes first for the same prefix reason.
                    newSql = newSql.Replace("'' as RECIACCOUNTID", string.Format("{0}.ITEMID as RECIACCOUNTID", reciAccountTableAliaseName));
                    newSql = newSql.Replace("'' as RECIACCOUNT", string.Format("{0}.DIREACCOUNT as RECIACCOUNT",reciAccountTableAliaseName));
                    newSql = newSql.Replace("'' as RECIBANKNAME,", string.Format("{0}.DIREBANKNAME as RECIBANKNAME,",reciAccountTableAliaseName));
                    newSql = newSql.Replace("'' as RECIBANKNO,", string.Format("{0}.DIREBANKCODE as RECIBANKNO,",reciAccountTableAliaseName));
                    newSql = newSql.Replace("'' as RECINAME", string.Format("{0}.DIREDISPNAME as RECINAME ",reciAccountTableAliaseName));
                    return newSql;
                default:
                    // Only types 0 and 1 are handled here; any other value, 2 included, reaches
                    // this exception.
                    throw new ApplicationException("PVSourceSumBaseUIC的子类没有重写 ReciAccountType 属性！");
            }
        }
        #endregion

        #region InitializeSourceVoucherDataGrid方法

        /// <summary>
        /// 初始化授权支付单数据方格
        /// </summary>
        private void InitializeSourceVoucherDataGrid()
        {
            try
            {
                // Binds the grid UIC to the inherited main and detail grids for the source main
                // table, voucher definition and menu; the other members rely on its column
                // lookups.
                SourceVoucherGridUIC = new RPManageDataGridStyleUIC(FPMainVoucher, FPDetailVoucher, null,
                        VoucherMainTableDefine.TableID, SourceVoucherID, MenuId);
                //处理第一列
                DealwithFirstColumn();
                bool locked = false;
                // RECIACCOUNT and RECINAME must exist in the source details and are unlocked for
                // manual entry; a missing one throws, which stops InitializeUI.
                int index = SourceVoucherGridUIC.GetFieldVColNo(2, "RECIACCOUNT");
                if (index == -1)
                {
                    throw new ApplicationException(string.Format("{0}的明细单，没有定义[RECIACCOUNT]列！",VoucherDefineInfo.VoucherName));
                }
                FPDetailVoucher.ActiveSheet.Columns[index].Locked = locked;

                index = SourceVoucherGridUIC.GetFieldVColNo(2, "RECINAME");
                if (index == -1)
                {
                    throw new ApplicationException(string.Format("{0}的明细单，没有定义[RECINAME]列！", VoucherDefineInfo.VoucherName));
                }
                FPDetailVoucher.ActiveSheet.Columns[index].Locked = locked;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// 处理方格第一列
        /// </summary>
        private void DealwithFirstColumn()
        {
            try
            {
                // Turns column 0 of the main grid into a visible two-state checkbox column titled
                // "选择", 40 wide and frozen so it stays in view while scrolling; the row handlers
                // and the SQL builders read the tick state from it.
                FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, 0].Text = "选择";
                FPMainVoucher.ActiveSheet.Columns[0].Visible = true;
                FPMainVoucher.ActiveSheet.Columns[0].Width = 40;
                CheckBoxCellType cell_chk = new CheckBoxCellType();
                cell_chk.ThreeState = false;
                FPMainVoucher.ActiveSheet.Columns[0].CellType = cell_chk;
                FPMainVoucher.ActiveSheet.FrozenColumnCount = 1;
                // The detail grid has no selection column, so none of its columns are frozen.
                FPDetailVoucher.ActiveSheet.FrozenColumnCount = 0;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion

        #region SetSumElementControls方法

        /// <summary>
        /// 设置要素汇总控件
        /// </summary>
        private void SetSumElementControls()
        {
            try
            {
                string columnCode = "";
                CheckBox cb = null;
                CheckBox lastCB = null;
                Dictionary<string, CheckBox> diccb = new Dictionary<string, CheckBox>();
                // Rebuilds the panel from scratch: the detail-sum checkbox goes back at (10,5) and
                // the element checkboxes follow to its right.
                PVSelectSourceVoucherForm.pnlSumElement.Controls.Clear();
                PVSelectSourceVoucherForm.pnlSumElement.Controls.Add(PVSelectSourceVoucherForm.SumDetailCheckbox);
                PVSelectSourceVoucherForm.SumDetailCheckbox.Location = new Point(10, 5);
                // Reading SumElementColumnInfos builds and caches the list on first use, so later
                // changes to the group grid do not change the set of checkboxes.
                for (int i = 0; i < SumElementColumnInfos.Count; i++)
                {
                    cb = new CheckBox();
                    cb.Tag = SumElementColumnInfos[i];
                    cb.AutoSize = true;
                    if (SumElementColumnInfos[i].DicColumn != null)
                    {
                        columnCode = SumElementColumnInfos[i].DicColumn.ColumnCode;
                        cb.Text = SumElementColumnInfos[i].DicColumn.ColumnName;
                        cb.Name = string.Format("chk{0}", SumElementColumnInfos[i].DicColumn.ColumnCode);
                    }
                    else
                    {
                        columnCode = "";
                        cb.Text = "";
                        cb.Name = string.Format("chk{0}", i);
                    }
                    // Lays the checkboxes out in a row 10 pixels apart: with a detail checkbox 80
                    // wide, the first box starts at x=100; if that box is 60 wide, the next starts
                    // at x=170.
                    if (i == 0)
                    {
                        cb.Location = new Point(PVSelectSourceVoucherForm.SumDetailCheckbox.Left + PVSelectSourceVoucherForm.SumDetailCheckbox.Size.Width + 10, 5);
                    }
                    else
                    {
                        cb.Location = new Point(lastCB.Left + lastCB.Size.Width + 10, 5);
                    }
                    cb.TabIndex = i;
                    cb.UseVisualStyleBackColor = true;
                    cb.Checked = false;
                    cb.Enabled = true;
                    // The receiver-account box is ticked and disabled because the grouped sum
                    // groups by the receiver columns in every case.
                    if (columnCode == "RECIACCOUNT")
                    {
                        cb.Checked = true;
                        cb.Enabled = false;
                        PVSelectSourceVoucherForm.toolTip.SetToolTip(cb, "按收款账号汇总来源单的明细记录，同一账号的明细记录生成一张凭证");
                    }
                    else
                    {
                        PVSelectSourceVoucherForm.toolTip.SetToolTip(cb, string.Format("按{0}汇总来源单的明细记录，同一{0}的明细记录生成一张凭证", SumElementColumnInfos[i].DicColumn.ColumnName));
                    }
                    PVSelectSourceVoucherForm.pnlSumElement.Controls.Add(cb);
                    lastCB = cb;
                    // Keyed by column code; a column without a definition uses "", and
                    // Dictionary.Add throws if a code repeats.
                    diccb.Add(columnCode, cb);
                }
                // GenerateSumDataSQL reads the checkboxes back from this Tag by target column
                // code.
                PVSelectSourceVoucherForm.pnlSumElement.Tag = diccb;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion

        #region SetCellTextAndTag 方法
        /// <summary>
        /// 委托，为当前单元格赋值的委托
        /// </summary>
        /// <param name="text"></param>
        /// <param name="tag"></param>
        private delegate void SetCellText(string text, object tag);
        /// <summary>
        /// 根据传入的文本和对象类型，为当前组合控件的方格中的单元格赋值
        /// </summary>
        /// <param name="text"></param>
        /// <param name="tag"></param>
        private void SetCellTextAndTag(string text, object tag)
        {
            // Runs later through BeginInvoke and writes to whichever group-grid cell is active at
            // that moment, which is the one just edited unless focus has moved.
            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Text = text;
            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Tag = tag;
            // Widens the active column to fit the new text.
            float width = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumn.GetPreferredWidth();
            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumn.Width = width;
        }
        #endregion

    }
}
