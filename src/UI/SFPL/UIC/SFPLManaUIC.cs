/*
 * Drives a WinForms screen with three FarPoint grids: plan vouchers, the selected plan's expense
 * lines, and revenue vouchers linked to that plan. The constructor reads the form's Para1 to
 * Para4, builds one FpSpreadStyle for the main and detail grids and one for the revenue grid, and
 * wires all events. Queries fill the main grid, select row 0 and call QueryDetailVouchers, which
 * reloads both lower grids. In those grids each row Tag holds a DetailRowState, and the add,
 * delete and clear handlers take the sum row off before changing rows and add it back after. The
 * inherited EditState gates these actions, cancelling and closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using LANDANEX.SF.BLL;
using Infragistics.Win.UltraWinEditors;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread;
using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.PT.DC;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.UIControl;
using LANDANEX.VM.Model;
using LANDANEX.PT;
using LANDANEX.WF;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.WF.Model;
using LANDANEX.PT.UI;
using LANDANEX.MA.Model;
using LANDANEX.SF.UI.SFPL.Forms;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.SF.UI.BasicUIC;
using LANDANEX.SF.BLL.SFPL;

namespace LANDANEX.SF.UI.SFPL.UIC
{
    /// <summary>
    /// 指标转入专户视图层的逻辑控制类
    /// </summary>
    public class SFPLManaUIC : SFRootUIC
    {

        #region field、property
        /// <summary>
        /// The business form passed to the constructor. BussnessForm returns this same instance, so
        /// the two names are used interchangeably for the form's controls and its CurRow pointer.
        /// </summary>
        private LANDANEX.SF.UI.SFPL.Forms.SFPLManaForm curForm;
        /// <summary>
        /// Grid style helper for the main and detail grids, built in the constructor. It produces
        /// the main and detail SQL, maps field codes to visible column numbers, and adds or removes
        /// the detail sum row.
        /// </summary>
        private FpSpreadStyle sfPLDataGridStyleUIC;
        /// <summary>
        /// Grid style helper for the revenue grid alone, built in the constructor with no detail
        /// grid and no query panel. Its MainVoucherCtrl is the same grid as FPRevenueVoucher.
        /// </summary>
        private FpSpreadStyle sfRevenueDataGridStyleUIC;
        /// <summary>
        /// Created on the first read of NZService, so all plan queries share one service instance
        /// once creation succeeds.
        /// </summary>
        private IPlanManageService nzService;
        /// <summary>
        /// Parsed from Para2 in the constructor and handed to the selection dialog created by
        /// SelectBTBaseUIC. Being readonly, it cannot change after construction.
        /// </summary>
        private readonly int sfPlSourceVoucherId;
        private DicTable mSFRevenueTableDefine = null;//内转收入单表定义
        private VmVoucherDefine mSFRevenueVoucherDefine = null;//内转收入单VmVoucherDefine
        private ISFRevenueService mSFRevenueService = null;//内转收入单服务
        /// <summary>
        /// The revenue grid, taken from the form's fpIncomeVoucher in the constructor. Every
        /// revenue handler reaches it through FPRevenueVoucher.
        /// </summary>
        private FpSpread mFPRevenueVoucher = null;


        internal ISFRevenueService MSFRevenueService
        {
            get
            {
                try
                {
                    // Created on first access. An exception during creation is swallowed, so the
                    // getter then returns null and the next access tries again.
                    if (mSFRevenueService == null)
                        mSFRevenueService = SFBOFactory.GetSFRevenueService();
                }
                catch
                { }
                return mSFRevenueService;
            }
        }

        /// <summary>
        /// Same instance as curForm. There is no setter, so the form cannot be swapped after
        /// construction.
        /// </summary>
        internal LANDANEX.SF.UI.SFPL.Forms.SFPLManaForm BussnessForm
        {
            get
            {
                return curForm;
            }
        }

        /// <summary>
        /// UIC层主单DataGrid样式
        /// </summary>
        internal FpSpreadStyle SFPLDataGridStyleUIC
        {
            get { return sfPLDataGridStyleUIC; }
            set { sfPLDataGridStyleUIC = value; }
        }
        /// <summary>
        /// UIC层收入单DataGrid样式
        /// </summary>
        internal FpSpreadStyle SFRevenueDataGridStyleUIC
        {
            get { return sfRevenueDataGridStyleUIC; }
            set { sfRevenueDataGridStyleUIC = value; }
        }
        /// <summary>
        /// UIC层调用的入账服务类实例
        /// </summary>
        internal IPlanManageService NZService
        {
            get
            {
                try
                {
                    // Lazy creation like MSFRevenueService: a failure leaves the field null, the
                    // getter returns null, and the next read retries.
                    if (nzService == null)
                        nzService = SFBOFactory.GetSFPLManageService();
                }
                catch
                { }
                return nzService;
            }
        }
        /// <summary>
        /// Alias passed to every SQL builder here and used to qualify columns in the hand-written
        /// conditions, such as the BILLID filter in QueryDetailVouchers. Both must name the same
        /// alias.
        /// </summary>
        internal string TableAliaseName
        {
            get
            {
                return "t";
            }
        }

        private SFPLSelectBTUIC selectBTBaseUIC;
        /// <summary>
        /// Created on first use from the current form, a new SelectBTForm for sfPlSourceVoucherId,
        /// this controller and the main grid. Later calls reuse that one instance, so
        /// SelectBudgetAndUpdateDetailVoucher can read its SelectBTForm and GroupCount right after
        /// SelectBudgetTarget returns.
        /// </summary>
        private SFPLSelectBTUIC SelectBTBaseUIC
        {
            get
            {
                if (selectBTBaseUIC == null)
                {
                    selectBTBaseUIC = new SFPLSelectBTUIC(this.BussnessForm, new SelectBTForm(sfPlSourceVoucherId), this, FPMainVoucher);
                }
                return selectBTBaseUIC;
            }
        }

        /// <summary>
        /// Loaded in the constructor from Para3. Its VoucherID keys the merge-policy queries, the
        /// revenue grid's default values and the revenue SQL.
        /// </summary>
        public VmVoucherDefine SFRevenueVoucherDefine
        {
            get
            {
                return mSFRevenueVoucherDefine;
            }
            set
            {
                mSFRevenueVoucherDefine = value;
            }
        }
        /// <summary>
        /// Table definition of the revenue voucher's main table. It is fetched in the constructor
        /// from SFRevenueVoucherDefine.VoucherMainTable and passed to DynamicSql when revenue rows
        /// are loaded.
        /// </summary>
        internal DicTable MSFRevenueTableDefine
        {
            get
            {
                return mSFRevenueTableDefine;
            }
        }
        internal FpSpread FPRevenueVoucher
        {
            get
            {
                return mFPRevenueVoucher;
            }

        }
        #endregion

        #region constructor
        /// <summary>
        /// 构造函数，构造指标转入专户的逻辑控制对象
        /// </summary>
        /// <param name="nzForm">指标转入专户的Form</param>
        public SFPLManaUIC(LANDANEX.SF.UI.SFPL.Forms.SFPLManaForm nzForm)
            : base((LANDANEX.Framework.UI.BussinessBaseForm.BaseForm)nzForm, nzForm.fpMainVoucher, nzForm.fpDetailVoucher)
        {

            // Order matters in this block. Both style objects must exist before SetSingleSelect,
            // the event wiring and SetThreeBalColumnsReadOnly use them, and the revenue define
            // must load before its style is built.
            try
            {
                curForm = nzForm;
                // Para2 must be an integer string. A non-numeric value throws FormatException and,
                // through the rethrow below, aborts construction.
                sfPlSourceVoucherId = Convert.ToInt32(curForm.Para2);
                // Only the part before the first '#' is used: for example, Para4 "12#34" gives a
                // set id of 12. A Para4 without '#' is parsed whole.
                int revenueSetid = Convert.ToInt32(curForm.Para4.Split('#')[0]);
                // The window caption is the voucher name, a dash, and the name of the menu item
                // that opened the form.
                curForm.Text = VoucherDefineInfo.VoucherName + "-" + DCService.GetSingleElementItem("MENU", curForm.MenuID).ElemnetItemName;

                curForm.sbState.Panels[0].Text = "操作状态：浏览";//SBLANG
                SetVoucherQueryType(curForm.pnlQueryStateType, curForm.optUndoVoucher, curForm.optDoneVoucher);
                // Built against the main grid, the detail grid and the query panel, and keyed by
                // the main table id, the main bill type and the menu.
                SFPLDataGridStyleUIC = new FpSpreadStyle(FPMainVoucher, FPDetailVoucher, curForm.tlpQuery, VoucherMainTableDefine.TableID, curForm.MainBillTypeID, curForm.MenuID);
                // In modes "2" and "3", column 0 becomes a visible check column.
                // FPMainVoucher_CellClick toggles column 0 only when it has a CheckBoxCellType, so
                // this block is what makes the checks work.
                if ((BussnessForm.Para1 == "2") || (BussnessForm.Para1 == "3"))//para1等于2或3表示该指标转入专户支出明细需要钩选
                {
                    FPMainVoucher.ActiveSheet.Columns[0].Visible = true;
                    SFPLDataGridStyleUIC.SetCheckCellType(FPMainVoucher);
                    //树ui收起按钮隐藏
                    BussnessForm.tlbSource.Visible = false;
                    BussnessForm.tlbTarget.Visible = false;
                }
                // Mode "4" shows the status, user and date filters read by
                // QueryAllSFPlBillVoucher. It hides the done/undone radios, whose Checked values
                // the status dialog then sets.
                if (BussnessForm.Para1 == "4")
                {
                    //树ui收起按钮隐藏
                    BussnessForm.tlbSource.Visible = false;
                    BussnessForm.tlbTarget.Visible = false;
                    BussnessForm.pnlQueryStateType.Visible = true;
                    BussnessForm.pnlQueryStateType.Height = 30;
                    BussnessForm.optDoneVoucher.Visible = false;
                    BussnessForm.optUndoVoucher.Visible = false;
                    BussnessForm.lblSelectVoucherState.Visible = true;
                    BussnessForm.txtStatus.Visible = true;
                    // The text boxes are read-only so their values come only from the
                    // editor-button dialogs, which also set the Tag the query reads. The back
                    // color keeps them looking editable.
                    BussnessForm.txtStatus.ReadOnly = true;
                    BussnessForm.txtStatus.BackColor = System.Drawing.SystemColors.Window;
                    BussnessForm.txtStatus.EditorButtonClick += new EditorButtonEventHandler(this.txtStatus_EditorButtonClick);
                    BussnessForm.label1.Visible = true;
                    BussnessForm.startdateText.Visible = true;
                    BussnessForm.enddateText.Visible = true;
                    BussnessForm.label2.Visible = true;
                    BussnessForm.label3.Visible = true;
                    BussnessForm.txtUser.Visible = true;
                    BussnessForm.txtUser.ReadOnly = true;
                    BussnessForm.txtUser.BackColor = System.Drawing.SystemColors.Window;
                    BussnessForm.txtUser.EditorButtonClick += new EditorButtonEventHandler(this.txtUser_EditorButtonClick);
                    // The start defaults to midnight on the first day of the current month and the
                    // end to now, so the default window is the month to date.
                    BussnessForm.startdateText.DateTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                    BussnessForm.enddateText.DateTime = System.DateTime.Now;
                }
                // Must be assigned before the revenue style and the CellChanged wiring below,
                // because both read FPRevenueVoucher.
                this.mFPRevenueVoucher = BussnessForm.fpIncomeVoucher;
                // Para3 is the revenue voucher define id. A failed lookup here ends construction
                // through the rethrow.
                mSFRevenueVoucherDefine = base.VMService.GetSingleVoucherDefineByID(Convert.ToInt32(BussnessForm.Para3));
                mSFRevenueTableDefine = base.DCService.GetSingleTable(mSFRevenueVoucherDefine.VoucherMainTable);
                // The revenue style gets no detail grid and no query panel. The set id parsed from
                // Para4 is its last argument.
                SFRevenueDataGridStyleUIC = new FpSpreadStyle(this.FPRevenueVoucher, null, null, mSFRevenueVoucherDefine.VoucherMainTable, mSFRevenueVoucherDefine.VoucherID, revenueSetid);
                SFPLDataGridStyleUIC.SetSingleSelect();
                // Keeps column 0 visible while the grid scrolls horizontally.
                FPMainVoucher.ActiveSheet.FrozenColumnCount = 1;
                //初始化事件模块

                //菜单栏的单击事件
                curForm.utmMain.ToolClick += new ToolClickEventHandler(utmMain_ToolClick);
                //内转收入单中值发生变化时
                FPRevenueVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(this.ActiveSheet_CellChanged);
                //指标转入专户的主单中值发生变化时
                FPMainVoucher.Change += new ChangeEventHandler(FPMainVoucher_Change);
                //指标转入专户的主单选中行发生变化时
                FPMainVoucher.SelectionChanged += new SelectionChangedEventHandler(FPMainVoucher_SelectionChanged);
                //指标转入专户的主单单元格单击事件
                FPMainVoucher.CellClick += new CellClickEventHandler(FPMainVoucher_CellClick);
                //指标转入专户的支出明细可编辑列发生变化的事件
                DetailVoucherEnabledColumnChangedEvnetHandle = new SheetViewEventHandler(DetailVoucher_CellChanged);
                // The handler is kept in the inherited
                // DetailVoucherEnabledColumnChangedEvnetHandle field so
                // AddNewSelectedDetailVoucher can detach and reattach this exact delegate.
                FPDetailVoucher.ActiveSheet.CellChanged += DetailVoucherEnabledColumnChangedEvnetHandle;
                //关闭窗体时的事件
                curForm.FormClosing += new FormClosingEventHandler(NZForm_FormClosing);
                //切换已办/未办单据时的事件
                curForm.optDoneVoucher.CheckedChanged += new EventHandler(optVoucherQueryType_CheckedChanged);
                // Both radios share one handler, which clears the grids rather than running a
                // query.
                curForm.optUndoVoucher.CheckedChanged += new EventHandler(optVoucherQueryType_CheckedChanged);

                //指标转入专户支出明细的添加按钮单击事件
                BussnessForm.tlbAdd_S.Click += new EventHandler(tlbAdd_S_Click);
                //指标转入专户支出明细的删除按钮单击事件
                BussnessForm.tlbDelete_S.Click += new EventHandler(tlbDelete_S_Click);
                //指标转入专户支出明细的清除按钮单击事件
                BussnessForm.tlbClear_S.Click += new EventHandler(tlbClear_S_Click);
                //内转收入单的添加按钮单击事件
                BussnessForm.tlbAdd_T.Click += new EventHandler(tlbAdd_T_Click);
                //内转收入单的删除按钮单击事件
                BussnessForm.tlbDelete_T.Click += new EventHandler(tlbDelete_T_Click);
                //内转收入单的清除按钮单击事件
                BussnessForm.tlbClear_T.Click += new EventHandler(tlbClear_T_Click);
                // Relies on SFPLDataGridStyleUIC created above. The balance columns stay read-only
                // for every row.
                SetThreeBalColumnsReadOnly();//设置指标转入专户的支出明细中三个余额列的ReadOnly属性
                curForm.gbDetailRange.Text = "预算指标支出明细";
                curForm.gbIncomeRangle.Text = "转入专户明细";
                //设置编辑状态
                EditState = EditState.EditStateRead;
            }
            catch (Exception ex)
            {
                // Any failure during setup propagates to the code that creates the controller.
                throw ex;
            }

        }
        #endregion

        /// <summary>
        /// Tells whether a revenue row is to be merged, using the ISMERGE cell's Tag: an
        /// ElementItem with code "0" gives false and any other code gives true. A missing ISMERGE
        /// column or an empty Tag throws ApplicationException instead of assuming a value.
        /// tlbAdd_T_Click seeds new rows with code "1", so added rows merge unless the user changes
        /// it.
        /// </summary>
        public bool Merge(int rowIndex)
        {
            // GetFieldVColNo is used with 1 for main-grid columns and 2 for detail-grid columns. A
            // negative result means the field has no visible column.
            int idxMerge = SFRevenueDataGridStyleUIC.GetFieldVColNo(1, "ISMERGE");
            if (idxMerge < 0)
            {
                throw new ApplicationException("自有收入单未配置是否合并列！");
            }
            if (SFRevenueDataGridStyleUIC.MainVoucherCtrl.ActiveSheet.Cells[rowIndex, idxMerge].Tag == null)
            {
                throw new ApplicationException("未指定是否合并列！");
            }


            // The Tag must hold an ElementItem; the cast throws for any other type.
            if (((ElementItem)SFRevenueDataGridStyleUIC.MainVoucherCtrl.ActiveSheet.Cells[rowIndex, idxMerge].Tag).ElementItemCode == "0")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the column codes of every merge-policy row for the revenue voucher, in the order
        /// the database returns them and with no merge-id filter. An empty policy gives an empty
        /// list.
        /// </summary>
        public List<string> GetMergeFields()
        {
            List<string> mergeColumns;
            mergeColumns = new List<string>();
            string strSQL;
            // Schema is placed directly before each table name, so it must already end with
            // whatever separator the database needs.
            strSQL = string.Format(@"
select c.columncode
from {0}t_vmmergepolicy v
inner join {0}t_dictablecolumn c on v.columnid=c.columnid
where v.voucherid={1}", this.MSFRevenueService.Schema, this.SFRevenueVoucherDefine.VoucherID);

            DataTable dtTemp = this.MSFRevenueService.FindDataBySQL(strSQL);
            for (int i = 0; i < dtTemp.Rows.Count; ++i)
            {
                mergeColumns.Add(dtTemp.Rows[i][0].ToString());
            }
            return mergeColumns;
        }
        /// <summary>
        /// Finds the merge id tied to an account and returns that merge's column codes. First it
        /// looks for a relation from element SFMERGEDEFINE to element SFACCOUNT whose passive item
        /// equals sfaccount, and takes the first match's active item as the merge id. With no
        /// match, it falls back to the merge definition coded "00" for the voucher in Para3.
        /// </summary>
        public List<string> GetMergeFields(int sfaccount)
        {
            int mergeid = -1;
            List<string> mergeColumns;
            mergeColumns = new List<string>();
            string strSQL;
            strSQL = string.Format(@"select l.activeelementitem  from  {0}t_vmvoucherrelationemt t,{0}t_vmvoucherrelationdtl l 
                where t.activeelement='{1}' and t.passiveelement='{2}' and t.EMTID=l.EMTID
                      and l.passiveelementitem={3} ", this.MSFRevenueService.Schema, "SFMERGEDEFINE", "SFACCOUNT", sfaccount);
            DataTable dtTemp = this.MSFRevenueService.FindDataBySQL(strSQL);
            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                // Only the first relation row counts when several rows map the same account.
                mergeid = Convert.ToInt32(dtTemp.Rows[0][0].ToString());
            }
            else
            {
                // The fallback reads Rows[0] with no count check. A merge definition coded "00"
                // must therefore exist for this voucher, or an exception reaches the caller.
                strSQL = string.Format(@"select mergeid  from  {0}t_vmmergedefine where mergecode='00' and voucherid={1} ", this.MSFRevenueService.Schema, Convert.ToInt32(this.sfRevenueDataGridStyleUIC.BussnessBaseForm.Para3));

                dtTemp = this.MSFRevenueService.FindDataBySQL(strSQL);
                mergeid = Convert.ToInt32(dtTemp.Rows[0][0].ToString());
            }
            // Same policy query as GetMergeFields(), narrowed to the chosen merge id.
            strSQL = string.Format(@"
select c.columncode
from {0}t_vmmergepolicy v
inner join {0}t_dictablecolumn c on v.columnid=c.columnid
where v.voucherid={1} and v.mergeid={2}", this.MSFRevenueService.Schema, this.SFRevenueVoucherDefine.VoucherID, mergeid);

            dtTemp = this.MSFRevenueService.FindDataBySQL(strSQL);
            for (int i = 0; i < dtTemp.Rows.Count; ++i)
            {
                mergeColumns.Add(dtTemp.Rows[i][0].ToString());
            }
            return mergeColumns;
        }

        /// <summary>
        /// 查询指标转入专户的所有主单信息
        /// </summary>
        public void QueryAllSFPlBillVoucher()
        {
            try
            {
                // Builds a set of bill ids as SQL fragments joined with INTERSECT, then hands it
                // to the main-grid query. The first fragment depends on txtStatus.Tag. A value of
                // 0 or null (Convert.ToInt32 of null is 0) lists every bill of the menu's
                // workflow. Any other action id lists the done or undone bills for that action,
                // according to the radios.
                int wfDescId = WFService.FindWFDescByMenu(BussnessForm.MenuID);
                StringBuilder sbWhere = new StringBuilder();
                if (Convert.ToInt32(BussnessForm.txtStatus.Tag) == 0)
                {

                    sbWhere.Append(WFService.FindBillListByWFDescSQL(wfDescId));
                }
                else
                {
                    if (BussnessForm.optDoneVoucher.Checked)
                    {
                        sbWhere.Append(WFService.FindCompleteVoucherByActionSQL(Convert.ToInt32(BussnessForm.txtStatus.Tag)));
                    }
                    if (BussnessForm.optUndoVoucher.Checked)
                    {
                        sbWhere.Append(WFService.FindVoucherByActionSQL(Convert.ToInt32(BussnessForm.txtStatus.Tag)));
                    }
                }
                // The end date is moved forward one day before it is formatted without time, so
                // any time on the end date gives the next day's date as the upper bound. The start
                // date is sent as its own day.
                sbWhere.Append(" INTERSECT " + WFService.FindBillListByDateSQL(wfDescId, BussnessForm.startdateText.DateTime.ToString("yyyy-MM-dd"), BussnessForm.enddateText.DateTime.AddDays(1).ToString("yyyy-MM-dd")));
                // The user filter applies only when a specific user was picked. Undone bills are
                // filtered by caller and all others by owner, using the user id kept in
                // txtUser.Tag.
                if (BussnessForm.txtUser.Text != "所有人" && BussnessForm.txtUser.Text != "")
                {
                    if (BussnessForm.optUndoVoucher.Checked)
                    {
                        sbWhere.Append(" INTERSECT " + WFService.FindBillListByCallerSQL(wfDescId, Convert.ToInt32(BussnessForm.txtUser.Tag)));
                    }
                    else
                    {
                        sbWhere.Append(" INTERSECT " + WFService.FindBillListByOwnerSQL(wfDescId, Convert.ToInt32(BussnessForm.txtUser.Tag)));
                    }
                }
                // Data-right filter for the current user and menu, qualified with the table alias.
                // Below it is combined with the query-panel condition and the bill-id set.
                string categoryFilter = GetUserDataRightForMainVoucher(LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, BussnessForm.MenuID, TableAliaseName, VoucherMainTableDefine.TableID, BussnessForm.MainBillTypeID);

                string queryCondition = SFPLDataGridStyleUIC.GetQueryCondtion(TableAliaseName);
                string strSqlMain = SFPLDataGridStyleUIC.DynamicSql(this.VoucherMainTableDefine, BussnessForm.MainBillTypeID, TableAliaseName,
              GetQueryWhereForMainDetailVoucher(TableAliaseName, "PLANID", sbWhere.ToString(), categoryFilter, queryCondition));
                // All three grids are emptied before the query runs, so a failed or empty query
                // leaves them blank instead of showing stale rows.
                FPMainVoucher.ActiveSheet.RowCount = 0;
                FPDetailVoucher.ActiveSheet.RowCount = 0;
                FPRevenueVoucher.ActiveSheet.RowCount = 0;
                DataTable dtTemp = NZService.FindDataBySQL(strSqlMain);
                if (dtTemp.Rows.Count == 0)
                {
                    ShowInformationMsg("没有查询到数据。" + Environment.NewLine + Environment.NewLine + "以下几种情况可能导致查询不到数据：\t\t" + Environment.NewLine +
                "  1、没有业务数据；" + Environment.NewLine + "  2、查询条件过于严格；" + Environment.NewLine + "  3、没有数据权限。");
                }
                else
                {
                    // After the grid is filled, the first row is made active and CurRow is set to
                    // 0 before its details load, so FPMainVoucher_SelectionChanged compares
                    // against the row actually shown.
                    QueryAndShowVoucher(FPMainVoucher, dtTemp);
                    if (FPMainVoucher.ActiveSheet.RowCount > 0)
                    {
                        FPMainVoucher.Focus();
                        FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);
                        curForm.CurRow = 0;
                        QueryDetailVouchers(0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in building or running the query ends here as an error box;
                // nothing propagates to the caller.
                ShowErrorMsg("查询单据时出现错误!", ex);
            }
        }

        /// <summary>
        /// 查询指标转入专户的所有主单信息
        /// </summary>
        public void QuerySFPlVoucher()
        {
            try
            {
                // Pending work must be settled first. For add, edit or import, the user confirms
                // discarding it, with No as the default, and answering No leaves everything as it
                // is. Browse state goes straight to the query.
                switch (EditState)
                {
                    case EditState.EditStateAdd:
                        if (ShowQuestionMsg("查询操作将会取消已添加数据，继续查询吗？", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelAddData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case EditState.EditStateEdit:
                        if (ShowQuestionMsg("查询操作将会取消已修改数据，继续查询吗？", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelEditData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                    // Imported rows are dropped the same way as added ones, through CancelAddData.
                    case EditState.EditStateAddRange:
                        if (ShowQuestionMsg("查询操作将会取消已导入数据，继续查询吗？", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {

                            CancelAddData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                }
                // The bill-id list comes from the inherited helper and is driven by the state kept
                // in pnlQueryStateType.Tag and by the done/undone radios, not by the status dialog
                // used in QueryAllSFPlBillVoucher.
                string billIDList = this.GetVoucherBillIDList(curForm.MenuID, Convert.ToInt32(curForm.pnlQueryStateType.Tag), LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, curForm.optUndoVoucher.Checked, curForm.optDoneVoucher.Checked);
                string categoryFilter = GetUserDataRightForMainVoucher(LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, curForm.MenuID, TableAliaseName, VoucherMainTableDefine.TableID, curForm.MainBillTypeID);

                string queryCondition = SFPLDataGridStyleUIC.GetQueryCondtion(TableAliaseName);
                string strSqlMain = SFPLDataGridStyleUIC.DynamicSql(this.VoucherMainTableDefine, curForm.MainBillTypeID, TableAliaseName,
               GetQueryWhereForMainDetailVoucher(TableAliaseName, "PLANID", billIDList, categoryFilter, queryCondition));
                // Same reload order as QueryAllSFPlBillVoucher: clear, query, show, select row 0,
                // then load its details.
                FPMainVoucher.ActiveSheet.RowCount = 0;
                FPDetailVoucher.ActiveSheet.RowCount = 0;
                FPRevenueVoucher.ActiveSheet.RowCount = 0;
                DataTable dtTemp = NZService.FindDataBySQL(strSqlMain);
                if (dtTemp.Rows.Count == 0)
                {
                    ShowInformationMsg("没有查询到数据。" + Environment.NewLine + Environment.NewLine + "以下几种情况可能导致查询不到数据：\t\t" + Environment.NewLine +
                "  1、没有业务数据；" + Environment.NewLine + "  2、查询条件过于严格；" + Environment.NewLine + "  3、没有数据权限。");
                }
                else
                {
                    QueryAndShowVoucher(FPMainVoucher, dtTemp);
                    if (FPMainVoucher.ActiveSheet.RowCount > 0)
                    {
                        FPMainVoucher.Focus();
                        FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);
                        curForm.CurRow = 0;
                        QueryDetailVouchers(0);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("查询单据时出现错误!", ex);
            }
        }


        /// <summary>
        /// 查询指标转入专户的指定主单行的支出明细数据
        /// </summary>
        /// <param name="mainVoucherRowIndex">指定的主单行的行号</param>
        internal void QueryDetailVouchers(int mainVoucherRowIndex)
        {
            try
            {
                // Loads the detail lines and the linked revenue vouchers of one main row. The row
                // index must be valid and its BILLID cell must hold an integer, or the conversion
                // throws.
                curForm.Cursor = Cursors.WaitCursor;
                int billid = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, SFPLDataGridStyleUIC.GetFieldVColNo(1, "BILLID")].Text);//获取主单信息，需要显示在子表上
                string condition = string.Format(" WHERE {0}.BILLID = {1}", TableAliaseName, billid);//按主单ID查询
                string strSql = SFPLDataGridStyleUIC.DynamicSqlDetail(curForm.MainBillTypeID, TableAliaseName, condition);
                DataTable dtTemp = NZService.FindDataBySQL(strSql);
                QueryAndShowVoucher(FPDetailVoucher, dtTemp);
                int i;
                for (i = 0; i < FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    // Copies each row's FROMCTRLID into the Tag of cell 0.
                    // GetSelectedDetailVoucherList and AddNewSelectedDetailVoucher read this Tag
                    // to know which source controls are already present.
                    FPDetailVoucher.ActiveSheet.Cells[i, 0].Tag = FPDetailVoucher.ActiveSheet.Cells[i, SFPLDataGridStyleUIC.GetFieldVColNo(2, "FROMCTRLID")].Text;
                }
                // Balances, row states and cell 0 Tags are set before AddSumRow, so these loops
                // run over data rows only. SetThreeBalColumnsValue converts the FROMCTRLID text of
                // every row it visits.
                SetThreeBalColumnsValue();//设置指标转入专户支出明细指标中三个余额列的值
                for (i = 0; i < FPDetailVoucher.ActiveSheet.RowCount; i++)//将支出明细指标中的状态都设置为Browser
                {
                    // Loaded rows start as Browser. The CellChanged handlers turn them into
                    // Modify, and delete or clear turns them into Delete.
                    FPDetailVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.DetailRowStateBrowser;
                }
                SFPLDataGridStyleUIC.AddSumRow(FPDetailVoucher);//给支出总计行赋值

                //查询指标转入专户关联的内转收入单
                string planNo = FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, SFPLDataGridStyleUIC.GetFieldVColNo(1, "PLANNO")].Text;
                // Item id for ELEMENT10 code "0202". This is the same code that tlbAdd_T_Click
                // assigns to E10 on new revenue rows.
                int element10ItemId = DCService.GetSingleElementItem("ELEMENT10", "0202").ElementItemID;
                // A revenue row belongs to the plan in either of two cases. A t_mcstepdto record
                // with this plan number as sourcebillno names its BILLID as tobillid, or its own
                // sourcebillcode equals the plan number and its E10 is that item. Quotes in the
                // plan number are doubled for the SQL literal: for example, A'1 becomes 'A''1'.
                condition = string.Format(" WHERE ({0}.BILLID in (select distinct tobillid from {1}t_mcstepdto where sourcebillno='{2}') \r\n                        or ( {0}.sourcebillcode= '{2}' and  {0}.E10={3} ))  ", TableAliaseName, NZService.Schema, planNo.Replace("'", "''"), element10ItemId);
                strSql = SFRevenueDataGridStyleUIC.DynamicSql(MSFRevenueTableDefine, mSFRevenueVoucherDefine.VoucherID, TableAliaseName, condition);
                dtTemp = MSFRevenueService.FindDataBySQL(strSql);
                QueryAndShowVoucher(SFRevenueDataGridStyleUIC.MainVoucherCtrl, dtTemp);
                // Revenue rows also start as Browser, the state that ActiveSheet_CellChanged and
                // the revenue delete and clear handlers expect.
                for (int i2 = 0; i2 < SFRevenueDataGridStyleUIC.MainVoucherCtrl.ActiveSheet.RowCount; i2++)// '将收入单的状态设为'Browser'
                {
                    SFRevenueDataGridStyleUIC.MainVoucherCtrl.ActiveSheet.Rows[i2].Tag = DetailRowState.DetailRowStateBrowser;
                }
                SFRevenueDataGridStyleUIC.AddSumRow(SFRevenueDataGridStyleUIC.MainVoucherCtrl);//'给总计行赋值

            }
            catch (Exception ex)
            {
                // Attaches the row index to the exception through the inherited AddExceptionData,
                // then rethrows so the calling query or selection handler reports it. The finally
                // block restores the cursor either way.
                AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
            finally
            {
                curForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 选择指标转入专户的指标信息
        /// </summary>
        /// <param name="filterColumnsReadonly">需要过滤的字段的ReadOnly属性值</param>
        public void SelectSourceVoucher(bool filterColumnsReadonly)
        {
            try
            {
                // Selecting source budget lines needs an add, edit or import state. In browse
                // state the user is told and nothing changes.
                if (EditState == EditState.EditStateRead)
                {
                    ShowInformationMsg("浏览状态时不能选择支出指标！");
                    return;
                }
                string dataRight = GetUserAllDataRight(LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, curForm.MenuID, TableAliaseName, VoucherMainTableDefine.TableID);
                // A data right of "none" ends the selection silently. Any other string is passed
                // on as the filter for the selection dialog.
                if (dataRight == "none")
                {
                    return;
                }
                // Ids of the workflow definitions that precede this menu's workflow. They are
                // passed with the data right to SelectBudgetAndUpdateDetailVoucher.
                List<int> preWFDesc = GetPreWorkflowDefineId(curForm.MenuID);
                SelectBudgetAndUpdateDetailVoucher(dataRight, preWFDesc, filterColumnsReadonly);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("选择支出指标时出现错误！", ex);
            }
        }

        protected List<int> GetSelectedDetailVoucherList()
        {
            try
            {
                // Collects the source control id from the cell 0 Tag of every detail row, hidden
                // Delete rows included, since Rows.Count counts them. A null Tag converts to 0.
                // When reached through tlbAdd_S_Click, the sum row has already been removed.
                List<int> sourceVoucherCtrlIdList = new List<int>();
                for (int i = 0; i < FPDetailVoucher.ActiveSheet.Rows.Count; i++)
                {
                    sourceVoucherCtrlIdList.Add(Convert.ToInt32(FPDetailVoucher.ActiveSheet.Cells[i, 0].Tag));
                }
                return sourceVoucherCtrlIdList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Cancel()
        {
            try
            {
                // Asks for confirmation before discarding anything.
                Cancel(true);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("取消操作出现错误！", ex);
            }
        }

        public void Cancel(bool showMsg)
        {
            try
            {
                // With showMsg true, the discard happens only when the user answers OK. With false
                // it happens at once, as SelectBudgetAndUpdateDetailVoucher does after a cancelled
                // selection. Add and import both undo through CancelAddData, edit through
                // CancelEditData, and browse state does nothing.
                switch (EditState)
                {
                    case EditState.EditStateAdd:
                        if (showMsg)
                        {
                            if (ShowQuestionMsg("取消新增操作吗？") == DialogResult.OK)
                            {
                                CancelAddData();
                            }
                        }
                        else
                        {
                            CancelAddData();
                        }
                        break;
                    case EditState.EditStateEdit:
                        if (showMsg)
                        {
                            if (ShowQuestionMsg("取消修改操作吗？") == DialogResult.OK)
                            {
                                CancelEditData();
                            }
                        }
                        else
                        {
                            CancelEditData();
                        }
                        break;
                    case EditState.EditStateAddRange:
                        if (showMsg)
                        {
                            if (ShowQuestionMsg("取消导入操作吗？") == DialogResult.OK)
                            {
                                CancelAddData();
                            }
                        }
                        else
                        {
                            CancelAddData();
                        }
                        break;
                    case EditState.EditStateRead:
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("取消操作出现错误！", ex);
            }
        }

        /// <summary>
        /// 当主单中一行指标对应的支出明细已有记录时，是否允许重复添加相同的指标（与导入对话框的AllowRepeatAdd属性有区别）
        /// </summary>
        /// <returns>如果允许重复添加相同的指标，则返回true，否则返回false</returns>
        protected bool AllowRepeatAdd(int curMainVoucherRowIndex)
        {
            // Returns true whatever the row, so AddNewSelectedDetailVoucher adds every selected
            // control even when the detail grid already holds it.
            return true;
        }

        protected int[,] GetMappingBetweenColumnAndDataGrid(DataTable allOfDataItems)
        {
            try
            {
                ColumnInfo ci = null;
                // The result has one row per grid column. Entry [i,0] is the DataTable column that
                // supplies the cell text and [i,1] the one that supplies the cell Tag, with -1
                // meaning none. Row 0 is never filled and keeps 0,0; AddNewSelectedDetailVoucher
                // starts at column 1 and does not read it.
                int[,] indexMapping = new int[FPDetailVoucher.ActiveSheet.ColumnCount, 2];
                for (int i = 1; i < FPDetailVoucher.ActiveSheet.ColumnCount; i++)
                {
                    // The first header cell's Tag carries the ColumnInfo that describes the
                    // column. DataTable.Columns.IndexOf returns -1 for a missing name, which the
                    // caller also treats as "skip".
                    ci = ((ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag);
                    if (ci != null)
                    {
                        if (ci.DicColumn != null)
                        {
                            if (string.IsNullOrEmpty(ci.DicColumn.SourceElement))//填报列
                            {
                                //两个列的值从左到右依次放在DataTable的两个不同列中,先获得这些列
                                indexMapping[i, 0] = allOfDataItems.Columns.IndexOf(ci.DicColumn.ColumnCode); ;
                                indexMapping[i, 1] = -1;
                            }
                            else//使用预算科目列的情况
                            {
                                // For an element column whose CodeFormat is anything but "####",
                                // the text comes from code_1 and the Tag from code_2: a column
                                // coded ABC reads ABC_1 and ABC_2. With "####", only ABC is read,
                                // and only for the text.
                                if (ci.DicColumn.CodeFormat != "####")//4-2-2结构情况
                                {
                                    //两个列的值从左到右依次放在DataTable的两个不同列中,先获得这些列
                                    indexMapping[i, 0] = allOfDataItems.Columns.IndexOf(ci.DicColumn.ColumnCode + "_1"); ;
                                    indexMapping[i, 1] = allOfDataItems.Columns.IndexOf(ci.DicColumn.ColumnCode + "_2");
                                }
                                else//单结构情况
                                {
                                    indexMapping[i, 0] = allOfDataItems.Columns.IndexOf(ci.DicColumn.ColumnCode);
                                    indexMapping[i, 1] = -1;
                                }
                            }
                        }
                        else//显示列的情况
                        {
                            // Display-only columns have no DicColumn and are fed from the detail
                            // config's FColCode.
                            indexMapping[i, 0] = allOfDataItems.Columns.IndexOf(ci.VmDetailCfg.FColCode);
                            indexMapping[i, 1] = -1;
                        }
                    }
                    else//该列的ColumnInfo不存在的情况（隐藏列）
                    {
                        indexMapping[i, 0] = -1;
                        indexMapping[i, 1] = -1;
                    }
                }
                return indexMapping;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region 工具条单击事件
        /// <summary>
        /// 菜单栏的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void utmMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                curForm.Cursor = Cursors.WaitCursor;
                // Only the help and close keys do anything; other tools fall through. Any
                // exception is dropped silently, and the finally block restores the cursor.
                switch (e.Tool.Key)
                {
                    case "帮助":
                        curForm.ShowHelp("指标转入专户-" + curForm.Text);
                        break;
                    case "关闭":
                        curForm.Close();
                        break;
                }
            }
            catch
            {
                return;
            }
            finally
            {
                curForm.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region 指标转入专户的事件
        /// <summary>
        /// 内转收入单中值发生变化时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActiveSheet_CellChanged(object sender, SheetViewEventArgs e)
        {
            string strCaption = "主单行发生变化时出现错误！";
            try
            {
                curForm.Cursor = Cursors.WaitCursor;
                // Reads the active row and column instead of e.Row and e.Column, so it assumes the
                // change is in the cell the user is on. Nothing is tracked in browse state.
                if (EditState != LANDANEX.PT.UIControl.EditState.EditStateRead)
                {
                    // Rows whose Tag holds no DetailRowState are ignored.
                    if (FPRevenueVoucher.ActiveSheet.ActiveRow.Tag == null)
                    {
                        return;
                    }
                    int sfAccountColumnIndex = SFRevenueDataGridStyleUIC.GetFieldVColNo(1, "SFACCOUNT");
                    int sfItemTypeColumnIndex = SFRevenueDataGridStyleUIC.GetFieldVColNo(1, "SFITEMTYPE");
                    // Changing SFACCOUNT clears the SFITEMTYPE text and Tag, so an item type
                    // chosen under the previous account does not stay on the row. If the clearing
                    // raises CellChanged again, the type text is already empty and the block does
                    // not repeat.
                    if (sfAccountColumnIndex == FPRevenueVoucher.ActiveSheet.ActiveColumnIndex && FPRevenueVoucher.ActiveSheet.Cells[FPRevenueVoucher.ActiveSheet.ActiveRowIndex, sfItemTypeColumnIndex].Text != "")
                    {
                        FPRevenueVoucher.ActiveSheet.Cells[FPRevenueVoucher.ActiveSheet.ActiveRowIndex, sfItemTypeColumnIndex].Text = "";
                        FPRevenueVoucher.ActiveSheet.Cells[FPRevenueVoucher.ActiveSheet.ActiveRowIndex, sfItemTypeColumnIndex].Tag = null;
                    }
                    // Only Browser rows become Modify; Add and Delete rows keep their state.
                    if ((DetailRowState)FPRevenueVoucher.ActiveSheet.ActiveRow.Tag == DetailRowState.DetailRowStateBrowser)
                    {
                        FPRevenueVoucher.ActiveSheet.ActiveRow.Tag = DetailRowState.DetailRowStateModify;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(strCaption, ex);
                return;
            }
            finally
            {
                curForm.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// 关闭窗体时的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NZForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                string questionMsg = "";
                // Unsaved add, edit or import work brings up a prompt. Answering Cancel keeps the
                // form open, and any other answer lets it close. Browse state closes without
                // asking, and an error while asking also lets the form close.
                switch (EditState)
                {
                    case EditState.EditStateAdd:
                        questionMsg = string.Format("新建的{0}尚未保存，关闭窗口会丢失数据，确定关闭窗口吗？", VoucherDefineInfo.VoucherName);
                        e.Cancel = ShowQuestionMsg(questionMsg) == DialogResult.Cancel;
                        break;
                    case EditState.EditStateEdit:
                        questionMsg = string.Format("修改的{0}尚未保存，关闭窗口会丢失数据，确定关闭窗口吗？", VoucherDefineInfo.VoucherName);
                        e.Cancel = ShowQuestionMsg(questionMsg) == DialogResult.Cancel;
                        break;
                    case EditState.EditStateRead:
                        e.Cancel = false;
                        return;
                    case EditState.EditStateAddRange:
                        questionMsg = string.Format("导入的{0}尚未保存，关闭窗口会丢失数据，确定关闭窗口吗？", VoucherDefineInfo.VoucherName);
                        e.Cancel = ShowQuestionMsg(questionMsg) == DialogResult.Cancel;
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("关闭窗体时发生错误！", ex);
                e.Cancel = false;
            }
        }

        /// <summary>
        /// 切换已办/未办单据时的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optVoucherQueryType_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                curForm.Cursor = Cursors.WaitCursor;
                // Clears all three grids without querying, so the user must run a query to see
                // bills of the newly chosen kind. txtStatus_EditorButtonClick also sets these
                // radios and so clears the grids too.
                SFPLDataGridStyleUIC.ClearActiveSheetRow(FPMainVoucher);
                SFPLDataGridStyleUIC.ClearActiveSheetRow(FPDetailVoucher);
                SFRevenueDataGridStyleUIC.ClearActiveSheetRow(this.FPRevenueVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("切换单据状态时发生错误！", ex);
                return;
            }
            finally
            {
                curForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 指标转入专户的主单中值发生变化时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FPMainVoucher_Change(object sender, ChangeEventArgs e)
        {
        }

        /// <summary>
        /// 指标转入专户的主单选中行发生变化时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FPMainVoucher_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Details reload only when the selection moves to a different row, the state is
                // browse, and the grid has rows. In other states CurRow still moves, but the lower
                // grids keep the lines being edited.
                if (curForm.CurRow != e.Range.Row)//点击主单中的任意一行，查询其对应的支出明细数据
                {
                    if (EditState == EditState.EditStateRead)
                    {
                        try
                        {
                            BussnessForm.Cursor = Cursors.WaitCursor;
                            //查询指标转明细数据
                            if (EditState == EditState.EditStateRead && FPMainVoucher.ActiveSheet.RowCount > 0)
                            {
                                this.QueryDetailVouchers(e.Range.Row);
                            }
                        }
                        finally
                        {
                            BussnessForm.Cursor = Cursors.Default;
                        }
                    }
                }
                // CurRow is updated in every state. CancelAddData, CancelEditData and
                // tlbAdd_T_Click use it as the row being worked on.
                curForm.CurRow = e.Range.Row;
            }
            catch (Exception ex)
            {
                ShowErrorMsg("查询指标转入专户支出明细单数据时出现错误！", ex);
            }
        }
        /// <summary>
        /// 指标转入专户的主单单元格单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FPMainVoucher_CellClick(object sender, CellClickEventArgs e)
        {
            try
            {
                // Column 0 is toggled by hand: an unset value becomes true, and otherwise the bool
                // is inverted. Nothing happens unless column 0 is a checkbox column, as set up in
                // modes "2" and "3".
                if (e.Column == 0)//单击钩选列的情况
                {
                    if (FPMainVoucher.ActiveSheet.Columns[0].CellType is CheckBoxCellType && FPMainVoucher.ActiveSheet.RowCount > 0)
                    {
                        if (FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value == null)
                        {
                            FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = true;
                        }
                        else
                        {
                            FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = !(bool)FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("设置指标转入专户的钩选状态时出现错误！", ex);
            }
        }
        #endregion

        #region 指标转入专户的支出明细的事件
        /// <summary>
        /// 指标转入专户的支出明细可编辑列发生变化的事件
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">变化的单元格的行列信息</param>
        private void DetailVoucher_CellChanged(object sender, SheetViewEventArgs e)
        {
            try
            {
                curForm.Cursor = Cursors.WaitCursor;
                // The sum row is never tracked. Only edit state marks rows; in add and import
                // states, changes leave the row Tag untouched.
                if (SFPLDataGridStyleUIC.IsSumRow(FPDetailVoucher, e.Row))
                {
                    return;
                }
                if (EditState == EditState.EditStateEdit)
                {
                    bool activeSheetColumnIndexIsEnabled = false;
                    // A change counts only in a column listed in the inherited
                    // EditableColumnIndex. For example, with editable columns 5 and 7, a change in
                    // column 6 leaves the row as it is.
                    for (int i = 0; i < EditableColumnIndex.Count; i++)
                    {
                        if (e.Column == EditableColumnIndex[i])
                        {
                            activeSheetColumnIndexIsEnabled = true;
                            break;
                        }
                    }
                    if (activeSheetColumnIndexIsEnabled)//Enabled = True时只能控制输入
                    {
                        // Browser becomes Modify, while Add and Delete rows keep their state. This
                        // handler is detached while AddNewSelectedDetailVoucher fills new rows.
                        if ((DetailRowState)FPDetailVoucher.ActiveSheet.Rows[e.Row].Tag == DetailRowState.DetailRowStateBrowser)
                        {
                            FPDetailVoucher.ActiveSheet.Rows[e.Row].Tag = DetailRowState.DetailRowStateModify;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("支出明细单中可编辑列变化时，设置行的状态（DetailRowState）时出现错误！", ex);
            }
            finally
            {
                curForm.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region 自定义内部方法
        /// <summary>
        /// 使用已办/未办状态查询时，弹出的状态对话框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtStatus_EditorButtonClick(object sender, EventArgs e)
        {
            string strCaption = "选择单据状态时出现错误！";
            try
            {
                // The dialog lists the action states of the menu's workflow. The first ListView
                // column holds the action id kept in Tag, and the second holds the text shown.
                int wfDescId = WFService.FindWFDescByMenu(BussnessForm.MenuID);
                ChooseBillStatusForm chooseStatus = new ChooseBillStatusForm(wfDescId);
                if (chooseStatus.ShowDialog() == DialogResult.OK)
                {
                    if (chooseStatus.ListView.SelectedItems.Count == 1)
                    {
                        ListViewItem listviewitem = (ListViewItem)chooseStatus.ListView.SelectedItems[0];
                        // For a real action, the done/undone radios copy the dialog's
                        // finished/waiting choice. For id "0", both radios are cleared and
                        // QueryAllSFPlBillVoucher lists the whole workflow. No selection, or
                        // several, clears the text and Tag, which also converts to 0 there. A
                        // cancelled dialog changes nothing.
                        if (listviewitem.Text != "0")
                        {
                            BussnessForm.txtStatus.Text = listviewitem.SubItems[1].Text;
                            BussnessForm.txtStatus.Tag = listviewitem.Text;
                            BussnessForm.optDoneVoucher.Checked = chooseStatus.rdfinished.Checked;
                            BussnessForm.optUndoVoucher.Checked = chooseStatus.rdwaiting.Checked;
                        }
                        else
                        {
                            BussnessForm.txtStatus.Text = listviewitem.SubItems[1].Text;
                            BussnessForm.txtStatus.Tag = listviewitem.Text;
                            BussnessForm.optDoneVoucher.Checked = false;
                            BussnessForm.optUndoVoucher.Checked = false;
                        }
                    }
                    else
                    {
                        BussnessForm.txtStatus.Text = "";
                        BussnessForm.txtStatus.Tag = null;
                        BussnessForm.optDoneVoucher.Checked = false;
                        BussnessForm.optUndoVoucher.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(strCaption, ex);
            }
        }

        private void txtUser_EditorButtonClick(object sender, EventArgs e)
        {
            // One selected user puts the name in the text and the id in Tag; otherwise only the
            // text is cleared. QueryAllSFPlBillVoucher skips the user filter on empty text, so the
            // old Tag is not read then.
            ChooseUserForm selectUser = new ChooseUserForm();
            if (selectUser.ShowDialog() == DialogResult.OK)
            {
                if (selectUser.ListView.SelectedItems.Count == 1)
                {
                    ListViewItem listviewitem = (ListViewItem)selectUser.ListView.SelectedItems[0];
                    BussnessForm.txtUser.Text = listviewitem.SubItems[1].Text;
                    BussnessForm.txtUser.Tag = listviewitem.Text;
                }
                else
                {
                    BussnessForm.txtUser.Text = "";
                }
            }
        }

        /// <summary>
        /// 指标转入专户支出明细的添加按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlbAdd_S_Click(object sender, EventArgs e)
        {
            try
            {
                // The sum row comes off before the selection, so new rows are appended after the
                // data rows; DisplayNewSelectedBudget puts it back. Passing true keeps a cancelled
                // dialog from discarding the whole add.
                SFPLDataGridStyleUIC.RemoveSumRow(FPDetailVoucher);
                SelectSourceVoucher(true);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("添加支出明细指标时出现错误！", ex);
            }

        }

        /// <summary>
        /// 指标转入专户支出明细的删除按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlbDelete_S_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks run in order: browse state, empty grid, no active row, sum row. Each
                // one stops with a message.
                if (EditState == EditState.EditStateRead)
                {
                    ShowInformationMsg("浏览状态时不能删除支出明细指标！");
                    return;
                }
                if (FPDetailVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有支出数据。");
                    return;
                }
                if (FPDetailVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    ShowInformationMsg("请选择要删除的支出明细指标！");
                    return;
                }
                if (SFPLDataGridStyleUIC.IsSumRow(FPDetailVoucher, FPDetailVoucher.ActiveSheet.ActiveRowIndex))
                {
                    ShowInformationMsg("合计行不能删除。");
                    return;
                }
                // The sum row is removed before the delete and added back after, so AddSumRow sees
                // only the rows that remain.
                SFPLDataGridStyleUIC.RemoveSumRow(FPDetailVoucher);
                switch (EditState)
                {
                    // In add state nothing is stored yet, so the row is simply removed.
                    case EditState.EditStateAdd:
                        FPDetailVoucher.ActiveSheet.RemoveRows(FPDetailVoucher.ActiveSheet.ActiveRowIndex, 1);
                        break;
                    case EditState.EditStateAddRange:
                    case EditState.EditStateEdit:
                        // In edit and import states, loaded rows are hidden and tagged Delete
                        // instead of removed, so they stay in the grid with that state. Rows
                        // tagged Add are removed outright.
                        switch ((DetailRowState)FPDetailVoucher.ActiveSheet.ActiveRow.Tag)
                        {
                            case DetailRowState.DetailRowStateBrowser:
                            case DetailRowState.DetailRowStateModify:
                            case DetailRowState.DetailRowStateDelete:
                                FPDetailVoucher.ActiveSheet.ActiveRow.Visible = false;
                                FPDetailVoucher.ActiveSheet.ActiveRow.Tag = DetailRowState.DetailRowStateDelete;
                                break;
                            case DetailRowState.DetailRowStateAdd:
                                FPDetailVoucher.ActiveSheet.RemoveRows(FPDetailVoucher.ActiveSheet.ActiveRowIndex, 1);
                                break;
                        }
                        break;
                }
                SFPLDataGridStyleUIC.AddSumRow(FPDetailVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("删除支出指标时出现错误！", ex);
            }
        }

        /// <summary>
        /// 指标转入专户支出明细的清除按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlbClear_S_Click(object sender, EventArgs e)
        {
            try
            {
                if (EditState == EditState.EditStateRead)
                {
                    ShowInformationMsg("浏览状态时不能清除支出明细指标！");
                    return;
                }
                if (FPDetailVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有支出数据。");
                    return;
                }
                SFPLDataGridStyleUIC.RemoveSumRow(FPDetailVoucher);
                switch (EditState)
                {
                    case EditState.EditStateAdd:
                        FPDetailVoucher.ActiveSheet.RemoveRows(0, FPDetailVoucher.ActiveSheet.Rows.Count);
                        break;
                    case EditState.EditStateAddRange:
                    case EditState.EditStateEdit:
                        // Applies the same rule to every row. After RemoveRows the next row moves
                        // into index i, so i steps back. For example, with rows Add then Browser,
                        // row 0 is removed and i is decremented, so the loop next visits the
                        // Browser row, now at index 0.
                        for (int i = 0; i < FPDetailVoucher.ActiveSheet.Rows.Count; i++)
                        {
                            switch ((DetailRowState)FPDetailVoucher.ActiveSheet.Rows[i].Tag)
                            {
                                case DetailRowState.DetailRowStateBrowser:
                                case DetailRowState.DetailRowStateModify:
                                case DetailRowState.DetailRowStateDelete:
                                    FPDetailVoucher.ActiveSheet.Rows[i].Visible = false;
                                    FPDetailVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.DetailRowStateDelete;
                                    break;
                                case DetailRowState.DetailRowStateAdd:
                                    FPDetailVoucher.ActiveSheet.RemoveRows(i, 1);
                                    i--;
                                    break;
                            }
                        }
                        break;
                }
                SFPLDataGridStyleUIC.AddSumRow(FPDetailVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("清除支出指标时出现错误！", ex);
            }
        }

        /// <summary>
        /// 内转收入单的添加按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlbAdd_T_Click(object sender, EventArgs e)
        {
            try
            {
                if (EditState == EditState.EditStateRead)
                {
                    ShowInformationMsg("浏览状态时不能添加明细指标！");
                    return;
                }
                //先把当前空白行及合计行过滤掉
                SFRevenueDataGridStyleUIC.RemoveSumRow(FPRevenueVoucher);
                // The new row goes at the end of the data rows: with three data rows, rowIndex is
                // 3. When the grid is empty, Rows.Count++ returns the old count 0 and grows the
                // grid to one row.
                int rowIndex = FPRevenueVoucher.ActiveSheet.RowCount;
                if (rowIndex <= 0)
                {
                    rowIndex = FPRevenueVoucher.ActiveSheet.Rows.Count++;
                }
                else
                {
                    FPRevenueVoucher.ActiveSheet.Rows.Add(rowIndex, 1);
                }
                FPRevenueVoucher.ActiveSheet.Rows[rowIndex].VerticalAlignment = CellVerticalAlignment.Center;
                // Column 0 copies the text of column 0 of the current main row, CurRow.
                FPRevenueVoucher.ActiveSheet.Cells[rowIndex, 0].Text = FPMainVoucher.ActiveSheet.Cells[curForm.CurRow, 0].Text;
                // The row is tagged Add before the defaults are written. Later edits keep it Add,
                // and delete or clear removes it outright.
                FPRevenueVoucher.ActiveSheet.Rows[rowIndex].Tag = DetailRowState.DetailRowStateAdd;
                FPRevenueVoucher.Focus();
                FPRevenueVoucher.ActiveSheet.SetActiveCell(rowIndex, 2);
                // Defaults from the voucher's show configuration come first. Then E10, BILLGENTYPE
                // and ISMERGE are set to the fixed codes "0202", "1" and "1"; the ISMERGE value is
                // what Merge reads.
                SetDefaultValue(this.SFRevenueDataGridStyleUIC, SFRevenueVoucherDefine.VoucherID, rowIndex);
                SFRevenueDataGridStyleUIC.SetMainVoucherDefaultValue(rowIndex, "E10", "ELEMENT10", "0202");
                SFRevenueDataGridStyleUIC.SetMainVoucherDefaultValue(rowIndex, "BILLGENTYPE", "BILLGENTYPE", "1");
                SFRevenueDataGridStyleUIC.SetMainVoucherDefaultValue(rowIndex, "ISMERGE", "ISMERGE", "1");
                SFRevenueDataGridStyleUIC.AddSumRow(FPRevenueVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("添加内转收入指标时出现错误！", ex);
            }
        }

        /// <summary>
        /// 内转收入单的删除按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlbDelete_T_Click(object sender, EventArgs e)
        {
            try
            {
                // Same checks and Tag rules as tlbDelete_S_Click, applied to the revenue grid and
                // its style object.
                if (EditState == EditState.EditStateRead)
                {
                    ShowInformationMsg("浏览状态时不能删除收入指标！");
                    return;
                }
                if (FPRevenueVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有收入数据。");
                    return;
                }
                if (FPRevenueVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    ShowInformationMsg("请选择要删除的收入指标！");
                    return;
                }
                if (SFRevenueDataGridStyleUIC.IsSumRow(FPRevenueVoucher, FPRevenueVoucher.ActiveSheet.ActiveRowIndex))
                {
                    ShowInformationMsg("合计行不能删除。");
                    return;
                }
                SFRevenueDataGridStyleUIC.RemoveSumRow(FPRevenueVoucher);
                switch (EditState)
                {
                    case EditState.EditStateAdd:
                        FPRevenueVoucher.ActiveSheet.RemoveRows(FPRevenueVoucher.ActiveSheet.ActiveRowIndex, 1);
                        break;
                    case EditState.EditStateAddRange:
                    case EditState.EditStateEdit:
                        switch ((DetailRowState)FPRevenueVoucher.ActiveSheet.ActiveRow.Tag)
                        {
                            case DetailRowState.DetailRowStateBrowser:
                            case DetailRowState.DetailRowStateModify:
                            case DetailRowState.DetailRowStateDelete:
                                FPRevenueVoucher.ActiveSheet.ActiveRow.Visible = false;
                                FPRevenueVoucher.ActiveSheet.ActiveRow.Tag = DetailRowState.DetailRowStateDelete;
                                break;
                            case DetailRowState.DetailRowStateAdd:
                                FPRevenueVoucher.ActiveSheet.RemoveRows(FPRevenueVoucher.ActiveSheet.ActiveRowIndex, 1);
                                break;
                        }
                        break;
                }
                SFRevenueDataGridStyleUIC.AddSumRow(FPRevenueVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("删除收入指标时出现错误！", ex);
            }
        }

        /// <summary>
        /// 内转收入单的清除按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlbClear_T_Click(object sender, EventArgs e)
        {
            try
            {
                if (EditState == EditState.EditStateRead)
                {
                    ShowInformationMsg("浏览状态时不能清除收入指标！");
                    return;
                }
                if (FPRevenueVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有收入数据。");
                    return;
                }
                SFRevenueDataGridStyleUIC.RemoveSumRow(FPRevenueVoucher);
                switch (EditState)
                {
                    case EditState.EditStateAdd:
                        FPRevenueVoucher.ActiveSheet.RemoveRows(0, FPRevenueVoucher.ActiveSheet.Rows.Count);
                        break;
                    case EditState.EditStateAddRange:
                    case EditState.EditStateEdit:
                        // Same backward step as tlbClear_S_Click after an Add row is removed.
                        for (int i = 0; i < FPRevenueVoucher.ActiveSheet.Rows.Count; i++)
                        {
                            switch ((DetailRowState)FPRevenueVoucher.ActiveSheet.Rows[i].Tag)
                            {
                                case DetailRowState.DetailRowStateBrowser:
                                case DetailRowState.DetailRowStateModify:
                                case DetailRowState.DetailRowStateDelete:
                                    FPRevenueVoucher.ActiveSheet.Rows[i].Visible = false;
                                    FPRevenueVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.DetailRowStateDelete;
                                    break;
                                case DetailRowState.DetailRowStateAdd:
                                    FPRevenueVoucher.ActiveSheet.RemoveRows(i, 1);
                                    i--;
                                    break;
                            }
                        }
                        break;
                }
                SFRevenueDataGridStyleUIC.AddSumRow(FPRevenueVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("清除收入指标时出现错误！", ex);
            }
        }

        /// <summary>
        /// 取消新增数据时的相关操作
        /// </summary>
        private void CancelAddData()
        {
            // Undoes an add or import. It returns to browse state, removes the main row at CurRow
            // (expected to be the row being added), then empties the detail grid.
            EditState = EditState.EditStateRead;
            curForm.sbState.Panels[0].Text = "操作状态：浏览";//SBLANG

            FPMainVoucher.ActiveSheet.Cells[curForm.CurRow, 0].Text = "";
            FPMainVoucher.ActiveSheet.Rows.Remove(BussnessForm.CurRow, 1);
            FPDetailVoucher.ActiveSheet.RowCount = 0;
            // If rows remain, row 0 becomes active and its details and revenue vouchers reload
            // through QueryDetailVouchers. If none remain, only the revenue grid is cleared, since
            // the detail grid is already empty.
            if (FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                FPMainVoucher.ActiveSheet.ActiveRowIndex = 0;
                QueryDetailVouchers(0);
                SetDetailVoucherControlRealonly(true);
            }
            else
            {
                SFRevenueDataGridStyleUIC.ClearActiveSheetRow(SFRevenueDataGridStyleUIC.MainVoucherCtrl);
            }
        }

        /// <summary>
        /// 取消修改数据时的相关操作
        /// </summary>
        private void CancelEditData()
        {
            // Returns to browse state without removing the row. The row header text is restored
            // from the header cell's Tag, which must be set because ToString on a null Tag throws.
            // The details are then reloaded from the database, dropping unsaved line changes.
            EditState = LANDANEX.PT.UIControl.EditState.EditStateRead;
            curForm.sbState.Panels[0].Text = "操作状态：浏览";//SBLANG

            FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text = "";
            FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Text = FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Tag.ToString();
            QueryDetailVouchers(curForm.CurRow);
            SetDetailVoucherControlRealonly(true);
        }

        private void SetDefaultAMT(int rowIndex, int amtColumnInde, int ccid, decimal prePhraseCodeCurBal, decimal prePhraseCodeEndBal, decimal prePhraseCodeOriginalBal)
        {
            try
            {
                // The AMT cell gets the passed current balance as text; for example, 1500.00 shows
                // as "1500.00".
                FPDetailVoucher.ActiveSheet.Cells[rowIndex, SFPLDataGridStyleUIC.GetFieldVColNo(2, "AMT")].Text = prePhraseCodeCurBal.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void SelectBudgetAndUpdateDetailVoucher(string dataRight, List<int> preWFDesc, bool filterColumnsReadonly)
        {
            try
            {
                DataTable allOfDataItems = null;
                DialogResult dr;
                // SelectBudgetTarget receives the control ids already in the grid and shows the
                // dialog. It fills allOfDataItems by ref with the rows offered, returns the ids
                // chosen, and puts the dialog result in dr.
                List<int> newSelectedCtrlList = SelectBTBaseUIC.SelectBudgetTarget(GetSelectedDetailVoucherList(), dataRight, preWFDesc, ref allOfDataItems, filterColumnsReadonly, curForm.CurRow, out dr);
                // A cancelled dialog discards the whole pending add without a prompt only when
                // filterColumnsReadonly is false. Otherwise the main row is reset from the
                // dialog's group grid and the chosen lines are added.
                if (!filterColumnsReadonly && dr == DialogResult.Cancel)
                {
                    Cancel(false);
                    return;
                }
                else
                {
                    ResetMainVoucher(SFPLDataGridStyleUIC, SelectBTBaseUIC.SelectBTForm.groupVoucherDataGrid, curForm.CurRow, SelectBTBaseUIC.GroupCount);
                    DisplayNewSelectedBudget(newSelectedCtrlList, AllowRepeatAdd(curForm.CurRow), allOfDataItems);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void DisplayNewSelectedBudget(List<int> newSelectedCtrlIdList, bool allowRepeatAdd, DataTable allOfDataItems)
        {
            try
            {
                AddNewSelectedDetailVoucher(newSelectedCtrlIdList, NZService.Schema, allOfDataItems, allowRepeatAdd);
                // After the rows are added, focus moves to the first row's AMT cell so the amount
                // can be typed at once, and the sum row is put back last.
                if (FPDetailVoucher.ActiveSheet.RowCount > 0)
                {
                    FPDetailVoucher.Focus();
                    FPDetailVoucher.ActiveSheet.SetActiveCell(0, SFPLDataGridStyleUIC.GetFieldVColNo(2, "AMT"));
                }
                SFPLDataGridStyleUIC.AddSumRow(FPDetailVoucher);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void AddNewSelectedDetailVoucher(List<int> newSelectedCtrlIdList, string dbSchema, DataTable allOfDataItems, bool allowRepeatAdd)
        {
            try
            {
                int rowIndex;
                bool isAlreadyExist;
                List<int> notExistSourceVoucherCtrlIdList = new List<int>();
                int i;
                for (i = 0; i < newSelectedCtrlIdList.Count; i++)
                {
                    isAlreadyExist = false;
                    // Compares against the cell 0 Tag of every row, hidden Delete rows included.
                    // That Tag must be non-null, because ToString is called on it.
                    for (int j = 0; j < FPDetailVoucher.ActiveSheet.Rows.Count; j++)
                    {
                        if (FPDetailVoucher.ActiveSheet.Cells[j, 0].Tag.ToString() == newSelectedCtrlIdList[i].ToString())
                        {
                            isAlreadyExist = true;
                            break;
                        }
                    }
                    // Equivalent to allowRepeatAdd || !isAlreadyExist. With AllowRepeatAdd
                    // returning true, every selected id passes.
                    if (allowRepeatAdd || (!allowRepeatAdd && !isAlreadyExist))
                    {
                        notExistSourceVoucherCtrlIdList.Add(newSelectedCtrlIdList[i]);
                    }
                }

                DataRow[] allOfSelectedCtrlInfo;
                int[,] indexMapping = null;
                // The column mapping is built only when there is something to add.
                if (notExistSourceVoucherCtrlIdList.Count > 0)
                {
                    indexMapping = GetMappingBetweenColumnAndDataGrid(allOfDataItems);
                }

                string cellText;
                int amtColumnIndex = SFPLDataGridStyleUIC.GetFieldVColNo(2, "AMT");
                int j2;
                // Detached so the many programmatic cell writes below do not run
                // DetailVoucher_CellChanged on rows whose Tag is not yet set. The finally block
                // reattaches it even if a row fails.
                FPDetailVoucher.ActiveSheet.CellChanged -= this.DetailVoucherEnabledColumnChangedEvnetHandle;//解除事件绑定
                try
                {
                    for (i = 0; i < notExistSourceVoucherCtrlIdList.Count; i++)
                    {
                        // The filter is the dialog's control field equal to the id, for example
                        // "field=57". Only the first matching row is used, and an id with no match
                        // adds nothing.
                        allOfSelectedCtrlInfo = allOfDataItems.Select(SelectBTBaseUIC.CtrlFieldName + "=" + notExistSourceVoucherCtrlIdList[i]);
                        if (allOfSelectedCtrlInfo.Length > 0)
                        {
                            FarPoint.Win.Spread.Rows rows;
                            int num;
                            rows = FPDetailVoucher.ActiveSheet.Rows;
                            // Appends one row; rowIndex is the previous count, which is the index
                            // of the new last row.
                            rows.Count = (num = rows.Count) + 1;
                            rowIndex = num;
                            for (j2 = 1; j2 < FPDetailVoucher.ActiveSheet.ColumnCount; j2++)
                            {

                                if (indexMapping[j2, 0] != -1)
                                {
                                    cellText = allOfSelectedCtrlInfo[0][indexMapping[j2, 0]].ToString();
                                    // A source value of exactly "[]" leaves the cell text as it
                                    // was.
                                    if (cellText != "[]")
                                    {
                                        FPDetailVoucher.ActiveSheet.Cells[rowIndex, j2].Text = cellText;
                                    }
                                }
                                if (indexMapping[j2, 1] != -1)
                                {
                                    FPDetailVoucher.ActiveSheet.Cells[rowIndex, j2].Tag = allOfSelectedCtrlInfo[0][indexMapping[j2, 1]];
                                }
                            }
                            // CURBAL, ENDBAL, ORIGINALBAL and CCID must be columns of
                            // allOfDataItems. A missing column or a DBNull balance makes the
                            // conversion throw, and SelectSourceVoucher reports the error.
                            decimal curbal = Convert.ToDecimal(allOfSelectedCtrlInfo[0]["CURBAL"]);
                            decimal endbal = Convert.ToDecimal(allOfSelectedCtrlInfo[0]["ENDBAL"]);
                            decimal originalbal = Convert.ToDecimal(allOfSelectedCtrlInfo[0]["ORIGINALBAL"]);
                            SetDefaultAMT(rowIndex, amtColumnIndex, Convert.ToInt32(allOfSelectedCtrlInfo[0]["CCID"]), curbal, endbal, originalbal);
                            // The new row is tagged Add. Its cell 0 Tag takes the control id for
                            // later duplicate checks, and FROMCTRLID gets the same id as text for
                            // SetThreeBalColumnsValue.
                            FPDetailVoucher.ActiveSheet.Rows[rowIndex].Tag = DetailRowState.DetailRowStateAdd;
                            FPDetailVoucher.ActiveSheet.Cells[rowIndex, 0].Tag = allOfSelectedCtrlInfo[0][SelectBTBaseUIC.CtrlFieldName];
                            FPDetailVoucher.ActiveSheet.Cells[rowIndex, SFPLDataGridStyleUIC.GetFieldVColNo(2, "FROMCTRLID")].Text = allOfSelectedCtrlInfo[0][SelectBTBaseUIC.CtrlFieldName].ToString();
                        }
                    }
                }
                finally
                {
                    FPDetailVoucher.ActiveSheet.CellChanged += this.DetailVoucherEnabledColumnChangedEvnetHandle;//添加事件绑定
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void SetThreeBalColumnsReadOnly()
        {
            try
            {
                // Makes the three balance columns read-only at column level.
                // SetThreeBalColumnsValue also locks each cell after writing it.
                SFPLDataGridStyleUIC.SetColReadOnly(FPDetailVoucher, SFPLDataGridStyleUIC.GetFieldVColNo(2, "CURBAL"));
                SFPLDataGridStyleUIC.SetColReadOnly(FPDetailVoucher, SFPLDataGridStyleUIC.GetFieldVColNo(2, "ENDBAL"));
                SFPLDataGridStyleUIC.SetColReadOnly(FPDetailVoucher, SFPLDataGridStyleUIC.GetFieldVColNo(2, "ORIGINALBAL"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 设置指标转入专户支出明细中三个余额列的值
        /// </summary>
        internal void SetThreeBalColumnsValue()
        {
            try
            {
                // For each row, the FROMCTRLID text is taken as the control id, and its balance is
                // fetched from MAService with one call per row. The text must be an integer.
                int ctrlId = 0;
                MABalanceDTO balance = null;
                int endBalColumnIndex = SFPLDataGridStyleUIC.GetFieldVColNo(2, "ENDBAL");
                int curBalColumnIndex = SFPLDataGridStyleUIC.GetFieldVColNo(2, "CURBAL");
                int originalBalColumnIndex = SFPLDataGridStyleUIC.GetFieldVColNo(2, "ORIGINALBAL");
                for (int rowIndex = 0; rowIndex < FPDetailVoucher.ActiveSheet.RowCount; rowIndex++)
                {
                    ctrlId = Convert.ToInt32(FPDetailVoucher.ActiveSheet.Cells[rowIndex, SFPLDataGridStyleUIC.GetFieldVColNo(2, "FROMCTRLID")].Text);
                    balance = MAService.FindBalanceByCtrlID(ctrlId);
                    // Each balance is divided by the configured MoneyUnits, which must convert to
                    // an integer; for example, 30000 with MoneyUnits 10000 shows 3.
                    FPDetailVoucher.ActiveSheet.Cells[rowIndex, endBalColumnIndex].Text = (balance.EndBal / Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits)).ToString();
                    FPDetailVoucher.ActiveSheet.Cells[rowIndex, curBalColumnIndex].Text = (balance.CurBal / Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits)).ToString();
                    FPDetailVoucher.ActiveSheet.Cells[rowIndex, originalBalColumnIndex].Text = (balance.OriginalBal / Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits)).ToString();
                    SFPLDataGridStyleUIC.SetCellReadOnly(FPDetailVoucher, rowIndex, endBalColumnIndex, true);
                    SFPLDataGridStyleUIC.SetCellReadOnly(FPDetailVoucher, rowIndex, curBalColumnIndex, true);
                    SFPLDataGridStyleUIC.SetCellReadOnly(FPDetailVoucher, rowIndex, originalBalColumnIndex, true);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SFRevenue
        public void SetDefaultValue(FpSpreadStyle fs, int voucherid, int row)
        {
            int colNo = -1;
            FpSpread fp = fs.MainVoucherCtrl;
            LANDANEX.VM.Model.VmVoucherMainShow vm;
            LANDANEX.DC.Model.Table.DicTableColumn dtc;
            List<ElementItem> eis;

            // Fills default values into one row of a style's grid from the voucher's main show
            // configuration. Only entries with InputStyle 1 or 2 and COMPUTETYPE 0 are used.
            List<VmVoucherMainShow> vis = this.VMService.GetVoucherMainShow(voucherid);
            for (int i = 0; i < vis.Count; i++)
            {
                vm = vis[i];
                if (vm.InputStyle == 1 || vm.InputStyle == 2)
                {
                    switch ((int)vm.COMPUTETYPE)
                    {
                        case 0:
                            dtc = base.DCService.GetSingleTableColumn(vm.ColumnID);
                            // Items of the column's source element at its use level, limited by
                            // the current user and menu. The first item becomes the default.
                            eis = PTElement.GetElementItemsByLevel(dtc.SourceElement, dtc.UseLevel, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, this.curForm.MenuID);
                            colNo = fs.GetFieldVColNo(1, dtc.ColumnCode);
                            // Skipped when the column is not visible in the grid or no item is
                            // available.
                            if (colNo != -1 && eis.Count > 0)
                            {
                                // ShowStyle 1 writes the code, 2 the name, and 3 both as
                                // "[code]name": code 01 with name Alpha gives "[01]Alpha". Any
                                // other ShowStyle leaves the text unchanged but still sets the
                                // Tag.
                                switch (vm.ShowStyle)
                                {
                                    case 1:
                                        fp.ActiveSheet.Cells[row, colNo].Text = eis[0].ElementItemCode;
                                        break;
                                    case 2:
                                        fp.ActiveSheet.Cells[row, colNo].Text = eis[0].ElemnetItemName;
                                        break;
                                    case 3:
                                        fp.ActiveSheet.Cells[row, colNo].Text = "[" + eis[0].ElementItemCode + "]" + eis[0].ElemnetItemName;
                                        break;
                                }
                                // The Tag holds the whole ElementItem, the same kind of value
                                // Merge casts from the ISMERGE cell.
                                fp.ActiveSheet.Cells[row, colNo].Tag = eis[0];
                            }
                            break;

                    }
                }
            }
        }
        #endregion
    }
}
