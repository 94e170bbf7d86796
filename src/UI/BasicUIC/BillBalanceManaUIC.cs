/*
 * Controls a two-grid voucher form: a main grid lists balance bills and a detail grid shows the
 * lines of the selected bill. The constructor reads Para1 to choose between a progress mode and a
 * query mode, builds one FpSpreadStyle shared as currForm.FpStyleMain and CurrFpSpreadStyle, and
 * hooks the grid, radio-button and form events. QueryBill builds SQL from the status, data-right
 * and query-panel filters and fills the main grid, then loads the first row's details through
 * QueryDetail; later main-row selections load details the same way. EditState gates every editing
 * action, and currForm.CurRow records which main row the detail grid belongs to. Detail-row edits
 * take the sum row out before changing rows and add it back after, so the total matches the rows
 * that remain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANDANEX.Framework.UI;
using System.Data;
using FarPoint.Win.Spread;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.SF.UI.BILL;
using FarPoint.Win.Spread.CellType;
using LANDANEX.MA.Model;
using LANDANEX.SF.BLL;
using LANDANEX.Framework;
using LANDANEX.SF.Model;
using Infragistics.Win.UltraWinEditors;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.PT.UIControl;
using LANDANEX.PT.UI;
using LANDANEX.PT.DC;
using LANDANEX.WF.Model;
using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.VM.Model;
using LANDANEX.DC.Model;
using Infragistics.Win;

namespace LANDANEX.SF.UI.BasicUIC
{
    /// <summary>
    /// Works on the grids through FPMainVoucher and FPDetailVoucher, which are the fpMainVoucher
    /// and fpDetailVoucher controls handed to the base constructor. EditState decides which actions
    /// are allowed, and the edit methods check it before they change anything.
    /// </summary>
    public class BillBalanceManaUIC : SFRootUIC
    {
        /// <summary>
        /// Holds the same form object that the BussnessForm property returns; most methods read
        /// this field directly.
        /// </summary>
        private BillBalanceForm currForm;
        /// <summary>
        /// Stays null until SFBillService is first read, and is then reused.
        /// </summary>
        private ISFOutGoService SFBillBll;

        /// <summary>
        /// 补充业务窗体类型
        /// </summary>
        public BillBalanceForm BussnessForm
        {
            get { return currForm; }
            set { currForm = value; }
        }

        /// <summary>
        /// The alias "t" is used for the main table in every SQL string built here: the dynamic
        /// main query, the data-right filter and the BILLID filter in QueryDetail.
        /// SelectSourceVoucher passes the literal "t", so the two must stay the same.
        /// </summary>
        public string TableAliaseName
        {
            get { return "t"; }
        }

        /// <summary>
        /// Creates the service through SFBOFactory on first access and caches it in SFBillBll.
        /// SetReciAccountCellText reads it for the schema prefix and for the bank-account lookup.
        /// </summary>
        internal ISFOutGoService SFBillService
        {
            get
            {
                // Lazy creation means a form that never picks a receiving account never builds
                // this service.
                if (this.SFBillBll == null)
                {
                    this.SFBillBll = SFBOFactory.GetSFOutGoService();
                }
                return this.SFBillBll;
            }
        }

        /// <summary>
        /// 构造函数派发单据
        /// </summary>
        /// <param name="bussnessForm">补充业务窗体</param>
        public BillBalanceManaUIC(BillBalanceForm bussnessForm)
            : base(bussnessForm, bussnessForm.fpMainVoucher, bussnessForm.fpDetailVoucher)
        {
            try
            {
                // Stored first because every branch below, including the deferred close, reads
                // currForm.
                currForm = bussnessForm;
                //设置单据状态筛选
                if (currForm.Para1.ToUpper() == "BILLBALANCEACTIONUIC")  //进度管理
                {
                    // Para1 is compared upper-cased, so its case does not matter.
                    // BILLBALANCEACTIONUIC sets up the done/undone radio filter through
                    // SetVoucherQueryType. BILLBALANCEQUERYUIC shows status, date and user
                    // pickers. Any other value shuts the form down.
                    SetVoucherQueryType(currForm.pnlQueryStateType, currForm.optUndoVoucher, currForm.optDoneVoucher);
                }
                else if (currForm.Para1.ToUpper() == "BILLBALANCEQUERYUIC") //查询单据
                {
                    // Query mode shows the state panel at a fixed height of 30 and hides both
                    // radio buttons. Their Checked values are still read by QueryBill and set by
                    // the status picker.
                    currForm.pnlQueryStateType.Visible = true;
                    currForm.pnlQueryStateType.Height = 30;
                    currForm.optDoneVoucher.Visible = false;
                    currForm.optUndoVoucher.Visible = false;
                    currForm.lblSelectVoucherState.Visible = true;
                    currForm.txtStatus.Visible = true;
                    // The text box is read-only, so its value changes only through the
                    // editor-button dialog; the Window back colour keeps it from looking disabled.
                    currForm.txtStatus.ReadOnly = true;
                    currForm.txtStatus.BackColor = SystemColors.Window;
                    currForm.txtStatus.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtStatus_EditorButtonClick);
                    currForm.label1.Visible = true;
                    currForm.startdateText.Visible = true;
                    currForm.enddateText.Visible = true;
                    currForm.label2.Visible = true;
                    currForm.label3.Visible = true;
                    currForm.txtUser.Visible = true;
                    // Like txtStatus, the user box is filled only by its picker dialog in
                    // txtUser_EditorButtonClick.
                    currForm.txtUser.ReadOnly = true;
                    currForm.txtUser.BackColor = SystemColors.Window;
                    currForm.txtUser.EditorButtonClick += new EditorButtonEventHandler(txtUser_EditorButtonClick);
                    // The start date is the first day of the current month at midnight: formatting
                    // with "yyyy-MM-01" and parsing back turns the 17th of a month into the 1st of
                    // that month. The end date is the current moment.
                    currForm.startdateText.DateTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                    currForm.enddateText.DateTime = DateTime.Now;
                }
                else
                {
                    // The shutdown is posted with BeginInvoke, so it runs from the message loop
                    // after the constructor has returned. Every control is hidden first so nothing
                    // can be used before the error message shows.
                    currForm.BeginInvoke(new CloseFormDeleget(delegate
                    {
                        foreach (Control con in currForm.Controls)
                        {
                            con.Visible = false;
                        }
                        ShowErrorMsg("系统配置错误：没有为窗体配置正确的界面控制器！");
                        currForm.Close();
                    }));
                    // This return skips the rest of setup, so in this case no grid style is built
                    // and no event handlers are attached.
                    return;
                }

                // The caption comes from the MENU element item whose id is currForm.MenuID. The
                // form title gets a fixed prefix and the detail group box gets a suffix.
                string menuName = DCService.GetSingleElementItem("MENU", currForm.MenuID).ElemnetItemName;
                currForm.Text = "财政专户" + menuName;
                currForm.gbDetailRange.Text = menuName + "明细单";
               
                //初始化主单据的Fpspread样式
                currForm.FpStyleMain = InitFpreadStyle(currForm.MainBillTypeID, currForm.fpMainVoucher, currForm.fpDetailVoucher, true);
                // CurrFpSpreadStyle and currForm.FpStyleMain now hold the same FpSpreadStyle, and
                // the code below uses the two names interchangeably. It was built with needQuery
                // true, so the query panel tlpQuery is attached; QueryBill reads that panel
                // through GetQueryCondtion.
                CurrFpSpreadStyle = currForm.FpStyleMain;

                //是否展现主单的选择状态CheckBox
                if (currForm.Para2.ToUpper() == "CHECK")
                {
                    // Only Para2 equal to CHECK, in any case, shows column 0 as a check box.
                    // FPMainVoucher_CellClick toggles values only when this column has a
                    // CheckBoxCellType.
                    FPMainVoucher.ActiveSheet.Columns[0].Visible = true;
                    BussnessForm.FpStyleMain.SetCheckCellType(FPMainVoucher);
                }
                // Column 0 is frozen in every mode, so it stays in view when the grid scrolls
                // sideways.
                FPMainVoucher.ActiveSheet.FrozenColumnCount = 1;
                // Single selection keeps one main row current, which matches the single CurRow
                // that drives the detail grid.
                CurrFpSpreadStyle.SetSingleSelect();//单选

                //主单行发生变化
                currForm.fpMainVoucher_Sheet1.CellChanged += new SheetViewEventHandler(fpMainVoucher_Sheet1_CellChanged);
                // FormClosing asks before unsaved new, edited or imported data is lost. EditModeOn
                // opens pickers for recipient and digest cells in the detail grid.
                currForm.FormClosing += new FormClosingEventHandler(BillBalanceForm_FormClosing);
                currForm.fpDetailVoucher.EditModeOn += new EventHandler(fpDetailVoucher_EditModeOn);

                // SelectionChanged loads the selected bill's details, CellClick toggles the check
                // box, and both radio buttons share one handler that clears the grids.
                FPMainVoucher.SelectionChanged += new SelectionChangedEventHandler(fpMainVoucher_SelectionChanged);
                FPMainVoucher.CellClick += new CellClickEventHandler(FPMainVoucher_CellClick);
                currForm.optDoneVoucher.CheckedChanged += new EventHandler(optVoucherQueryType_CheckedChanged);
                currForm.optUndoVoucher.CheckedChanged += new EventHandler(optVoucherQueryType_CheckedChanged);
            }
            catch (Exception ex)
            {
                // Any failure during setup goes to the code that is creating the controller, and
                // the form is left only partly configured.
                throw ex;
            }
        }

        /// <summary>
        /// 主单据单元格点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FPMainVoucher_CellClick(object sender, CellClickEventArgs e)
        {
            // Handles clicks on the main grid; only the selection column reacts.
            try
            {
                // Toggling needs three things: a click in column 0, a CheckBoxCellType on that
                // column (set only when Para2 is CHECK), and at least one row in the sheet.
                if (e.Column == 0)  //选择设置
                {
                    if (FPMainVoucher.ActiveSheet.Columns[0].CellType is FarPoint.Win.Spread.CellType.CheckBoxCellType
                        && FPMainVoucher.ActiveSheet.RowCount > 0)
                    {
                        // A null value counts as unchecked, so the first click sets true. After
                        // that the stored bool is flipped, so true becomes false and false becomes
                        // true.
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
                // The error is shown to the user and not rethrown, so the grid simply keeps its
                // old value.
                ShowErrorMsg("设置专户拨款通知单的钩选状态时出现错误！", ex);
            }
        }

        /// <summary>
        /// 主单据某行的单元格发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fpMainVoucher_Sheet1_CellChanged(object sender, SheetViewEventArgs e)
        {
            // Clears the detail grid when a main-row cell changes outside browse mode.
            string errorMsg = "主单行发生变化时出现错误！";
            try
            {
                currForm.Cursor = Cursors.WaitCursor;
                // In every state except EditState.浏览, any change to a main-row cell empties the
                // detail grid. In browse mode the details are left as they are.
                if (EditState != EditState.浏览)
                {
                    currForm.FpStyleMain.ClearActiveSheetRow(FPDetailVoucher);
                }
                
            }
            catch (Exception ex)
            {
                ShowErrorMsg(errorMsg, ex);
            }
            finally
            {
                // The cursor is reset in finally, so it returns to normal even when clearing
                // fails.
                currForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 主单据的选择发生变化
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">变化参数</param>
        public void fpMainVoucher_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Loads the details of the newly selected main row, after first settling any unsaved
            // work.
            string errorMsg = "主单据行选择变化时出现错误！";
            try
            {
                // Nothing is done for a selection with no row (-1), for the row already in CurRow,
                // or for an empty sheet. The CurRow check keeps a repeated selection of the same
                // row from reloading its details.
                if (e.Range.Row == -1 || currForm.CurRow == e.Range.Row || FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    return;
                }

                string msg = "";
                // With unsaved new or edited data, the user is asked first. Answering No returns
                // before CurRow changes, so the old row stays current. Answering Yes discards the
                // data through CancelAddData or CancelEditData; both set EditState.浏览, so the
                // detail load below can run.
                switch (EditState)
                {
                    case EditState.新增:
                        msg = "新增的数据尚未保存，切换操作会使数据丢失，继续吗？";
                        if (ShowQuestionMsg(msg) == DialogResult.No) return;
                        CancelAddData();
                        break;
                    case EditState.编辑:
                        msg = "修改新增的数据尚未保存，切换操作会使数据丢失，继续吗？";
                        if (ShowQuestionMsg(msg) == DialogResult.No) return;
                        CancelEditData();
                        break;
                }

                currForm.Cursor = Cursors.WaitCursor;
                // CurRow is updated before the details load, so QueryDetail and any later cancel
                // work on the new row.
                currForm.CurRow = e.Range.Row;

                // Details load only in browse mode. In EditState.导入 the switch above does not
                // prompt, so CurRow moves but the detail grid is not reloaded.
                if (EditState == EditState.浏览 && FPMainVoucher.ActiveSheet.RowCount > 0
                    && FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    FPMainVoucher.Focus();
                    FPMainVoucher.ActiveSheet.SetActiveCell(e.Range.Row, 0);
                    // GetFieldVColNo with grid 1 looks up the main grid's BILLID column and
                    // returns -1 when that column is not configured. Both that case and an empty
                    // cell skip the load. Non-numeric text makes Convert.ToInt32 throw, and the
                    // catch below shows the error.
                    int billidcol = currForm.FpStyleMain.GetFieldVColNo(1, "BILLID");
                    if (billidcol >= 0)
                    {
                        string billid = FPMainVoucher.ActiveSheet.Cells[currForm.CurRow, billidcol].Text;
                        if (billid.Length > 0)
                        {
                            QueryDetail(Convert.ToInt32(billid));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(errorMsg, ex);
            }
        }

       
        /// <summary>
        /// “已办单据--待办单据”单选按钮状态发生变化
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">参数</param>
        private void optVoucherQueryType_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between done and undone bills only empties both grids; the user must run
            // QueryBill again, which reads the new radio state.
            try
            {
                currForm.Cursor = Cursors.WaitCursor;
                currForm.FpStyleMain.ClearActiveSheetRow(FPMainVoucher);
                currForm.FpStyleMain.ClearActiveSheetRow(FPDetailVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("切换单据状态时发生错误！", ex);
            }
            finally
            {
                currForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 取消新增
        /// </summary>
        public void CancelAddData()
        {
            // Discards the unsaved main row at CurRow, so CurRow must point at the row that was
            // added. It is also used by QueryBill to throw away imported rows.
            EditState = LANDANEX.PT.UIControl.EditState.浏览;
            BussnessForm.sbState.Panels[0].Text = "操作状态：浏览";
            // Column 0 is cleared before the row is removed.
            FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text = "";
            FPMainVoucher.ActiveSheet.Rows.Remove(BussnessForm.CurRow,1);
            // Setting RowCount to 0 drops every detail row, including the sum row.
            FPDetailVoucher.ActiveSheet.RowCount = 0;
            if (FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                // The first remaining row becomes active, but CurRow is not changed here.
                FPMainVoucher.ActiveSheet.ActiveRowIndex = 0;
            }
        }

        /// <summary>
        /// 取消对数据的修改
        /// </summary>
        public void CancelEditData()
        {
            // Drops unsaved edits by restoring the row header and reloading everything from the
            // database.
            EditState = LANDANEX.PT.UIControl.EditState.浏览;
            BussnessForm.sbState.Panels[0].Text = "操作状态：浏览";
            FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text = "";
            // The header Tag is expected to hold the original header text, which is the value the
            // add-row methods store there; a null Tag would throw at ToString.
            FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Text = FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Tag.ToString();
            // EditState is already EditState.浏览 at this point, so the QueryBill switch does not
            // prompt again, and the reload replaces every edited value.
            QueryBill();
        }

        /// <summary>
        /// 查询单据
        /// </summary>
        public void QueryBill()
        {
            // Refills the main grid from the database for the current filters, then loads the
            // first bill's details.
            try
            {
                // Pending new, edited or imported data is confirmed first, with No as the default
                // button. Yes discards it; No returns and leaves both grids untouched.
                switch (EditState)
                {
                    case EditState.新增:
                        if (ShowQuestionMsg(Resource.INFO_41016, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelAddData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case EditState.编辑:
                        if (ShowQuestionMsg(Resource.INFO_41017, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelEditData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                    // Imported rows are discarded the same way as a new row, through
                    // CancelAddData.
                    case EditState.导入:
                        if (ShowQuestionMsg("查询操作将会取消已导入数据，继续查询吗？",
                            MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelAddData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                }

                //获取单据列表的筛选条件
                string voucherFilter = GetVoucherBillIDList(BussnessForm.MenuID,
                    Convert.ToInt32(BussnessForm.pnlQueryStateType.Tag), LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, BussnessForm.optUndoVoucher.Checked, BussnessForm.optDoneVoucher.Checked);

                // The voucher definition and its main-table definition are fetched again on every
                // query and stored on the base. VoucherDefineInfo feeds SetDefaultValue and the
                // closing prompts, and VoucherMainTableDefine feeds SelectSourceVoucher. The
                // voucher filter above combines the menu, the status held in
                // pnlQueryStateType.Tag, the current user and the two radio buttons.
                base.VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(BussnessForm.MainBillTypeID);
                base.VoucherMainTableDefine = DCService.GetSingleTable(VoucherDefineInfo.VoucherMainTable);

                // Limits the rows to what the current user may see for this menu and main table,
                // written against alias t.
                string dataRightFilter = GetUserDataRightForMainVoucher(LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID,
                        BussnessForm.MenuID, TableAliaseName, VoucherMainTableDefine.TableID, BussnessForm.MainBillTypeID);
                // Turns the values entered in the query panel into a condition on alias t.
                string queryFilter = CurrFpSpreadStyle.GetQueryCondtion(TableAliaseName);

                // GetQueryWhereForMainDetailVoucher joins the three filters, keyed on BALANCEID,
                // into one WHERE clause. DynamicSql then builds the select from the main table
                // definition and the voucher type.
                string sql = CurrFpSpreadStyle.DynamicSql(VoucherMainTableDefine, BussnessForm.MainBillTypeID, TableAliaseName,
                    GetQueryWhereForMainDetailVoucher(TableAliaseName, "BALANCEID", voucherFilter, dataRightFilter, queryFilter));

                // The main grid is emptied before the query, so a query that returns no rows
                // leaves it empty and does not keep stale bills.
                FPMainVoucher.ActiveSheet.RowCount = 0;

                DataTable dt = SFBOFactory.GetSFBaseBO().FindDataBySQL(sql);

                // With no rows, the detail grid is cleared too and a message lists the likely
                // causes. CurRow is not touched in this case.
                if (dt.Rows.Count == 0)
                {
                    CurrFpSpreadStyle.ClearActiveSheetRow(FPDetailVoucher);
                    ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");
                    return;
                }

                //查询主单据数据
                QueryAndShowVoucher(FPMainVoucher, dt);

                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    FPMainVoucher.Focus();
                    // The first row is loaded directly because setting the active cell in code may
                    // not raise SelectionChanged. CurRow is set to the first row here.
                    FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);
                    // Setting CurRow to 0 also makes a later SelectionChanged on row 0 return
                    // early, because that row is already current.
                    currForm.CurRow = 0;
                    
                    int billidcol = CurrFpSpreadStyle.GetFieldVColNo(1, "BILLID");
                    if (billidcol >= 0)
                    {
                        // ActiveRowIndex is 0 after SetActiveCell(0, 0), so this reads the first
                        // bill's BILLID. An empty value leaves the detail grid as it was.
                        string billid = FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRowIndex, billidcol].Text;
                        if (billid.Length > 0)
                        {
                            QueryDetail(Convert.ToInt32(billid));
                        }
                    }
                }
                

            }
            catch (Exception ex)
            {
                // Query errors are shown and not rethrown, so callers continue with whatever the
                // grids hold.
                ShowErrorMsg(Resource.ERROR_40002, ex);
            }
        }

        /// <summary>
        /// 查询明细单的数据
        /// </summary>
        /// <param name="billid">主单的billid</param>
        public void QueryDetail(int billid)
        {
            // Fills the detail grid for one bill, refreshes each line's balance, then adds the sum
            // row.
            string errorMsg = "在查询细单时出现错误！";
            try
            {
                BussnessForm.Cursor = Cursors.WaitCursor;
                // For billid 125 the filter is " WHERE t.BILLID = 125". The parameter is an int,
                // so only digits and a sign can appear in the SQL.
                string billidFilter = string.Format(" WHERE {0}.BILLID = {1}", TableAliaseName, billid);

                // DynamicSqlDetail builds the detail select for the main voucher type and applies
                // the BILLID filter.
                string sql = CurrFpSpreadStyle.DynamicSqlDetail(BussnessForm.MainBillTypeID, TableAliaseName, billidFilter);
                DataTable dt = SFBOFactory.GetSFBaseBO().FindDataBySQL(sql);
                QueryAndShowVoucher(FPDetailVoucher, dt);

                //计算当前余额
                int curbal = CurrFpSpreadStyle.GetFieldVColNo(2, "CURBAL");
                // Grid 2 is the detail grid. A CURBAL column found at index 0 or above is filled
                // below, and the CCID column supplies the key for each balance lookup.
                int ccid = CurrFpSpreadStyle.GetFieldVColNo(2, "CCID");
                for (int i = 0; i < FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    // Every loaded row is tagged 正常, so it can be told apart from rows tagged 新增
                    // by the add-row methods and from rows tagged 修改.
                    FPDetailVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.正常;
                    // Each row costs one MAService.FindBalance call with the CCID text of that
                    // row. The returned CurBal overwrites whatever the query put in the cell. The
                    // sum row is added only after this loop, so the loop never reads a CCID from
                    // it.
                    if (curbal > 0)
                    {
                        MABalanceDTO balDto = MAService.FindBalance(60, Convert.ToInt32(FPDetailVoucher.ActiveSheet.Cells[i, ccid].Text));
                        FPDetailVoucher.ActiveSheet.Cells[i, curbal].Text = balDto.CurBal.ToString();
                    }
                }

                //加上细单合计行
                CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
            }
            catch (Exception ex)
            {
                // The error is logged with AddExceptionData and then rethrown, so QueryBill or the
                // selection handler shows the message.
                AddExceptionData(this, ex, "错误信息", errorMsg);
                throw ex;
            }
            finally
            {
                // The cursor resets here. It also ends the wait cursor that
                // fpMainVoucher_SelectionChanged sets before calling this method.
                BussnessForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 选择数据
        /// </summary>
        internal void SelectSourceVoucher(bool sourceQueryConditionReadonly)
        {
            // Opens the source-data picker, but only in EditState.新增 or EditState.编辑; browse and
            // import states just show a message.
            try
            {
                if (EditState == EditState.浏览)  //浏览模式，不能选择来源数据
                {
                    ShowInformationMsg("浏览状态下不能选择来源收入数据。");
                    return;
                }

                if (EditState == EditState.导入)
                {
                    ShowInformationMsg("导入数据时不能选择来源收入数据。！");
                    return;
                }

                // The "none" right stops the action without a message. Any other value is passed
                // on as the filter for the source dialog.
                string dataRight = GetUserAllDataRight(LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, currForm.MenuID, "t", VoucherMainTableDefine.TableID);
                if (dataRight == "none")
                {
                    return;
                }

                SelectSourceDataAndUpdateDetailVoucher(dataRight, sourceQueryConditionReadonly);
            }
            catch (System.Exception ex)
            {
                // The exception text is added to the message shown, and the error is not rethrown.
                ShowErrorMsg("选择来源数据时出现错误！错误信息：" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 复制并添加一行
        /// </summary>
        internal void AddSourceVoucher()
        {
            // Inserts a copy of the active detail row directly below it, as a new row.
            try
            {
                if (EditState == EditState.浏览)  //浏览模式，不能选择来源数据
                {
                    ShowInformationMsg("浏览状态下不能作加行操作。");
                    return;
                }

                // A detail row must be active, because it is the row that gets copied.
                if (FPDetailVoucher.ActiveSheet.RowCount == 0 || FPDetailVoucher.ActiveSheet.ActiveRow == null)
                {
                    ShowInformationMsg("请先选中要复制的行后再操作。");
                    return;
                }

                int activeIndex = FPDetailVoucher.ActiveSheet.ActiveRowIndex;
                // The copy goes right after the active row. For an active row at index 2 the new
                // row is index 3, and the rows after it move down by one.
                FPDetailVoucher.ActiveSheet.Rows.Add(activeIndex + 1, 1);

                // The Value and Tag of each cell are copied except BILLID and BALANCEID, which
                // stay empty in the copy. Because the Tag is copied, picked element items travel
                // with the displayed text.
                for (int i = 0; i < FPDetailVoucher.ActiveSheet.ColumnCount; i++)
                {
                    if (i != CurrFpSpreadStyle.GetFieldVColNo(2, "BILLID")
                        && i != CurrFpSpreadStyle.GetFieldVColNo(2, "BALANCEID"))
                    {
                        FPDetailVoucher.ActiveSheet.Cells[activeIndex + 1, i].Value = FPDetailVoucher.ActiveSheet.Cells[activeIndex, i].Value;
                        FPDetailVoucher.ActiveSheet.Cells[activeIndex + 1, i].Tag = FPDetailVoucher.ActiveSheet.Cells[activeIndex, i].Tag;
                    }
                }

                FPDetailVoucher.ActiveSheet.Rows[activeIndex + 1].VerticalAlignment = CellVerticalAlignment.Center;
                // The header Tag stores the header text, which is what CancelEditData later
                // restores.
                FPDetailVoucher.ActiveSheet.RowHeader.Cells[activeIndex + 1, 0].Tag = FPDetailVoucher.ActiveSheet.RowHeader.Cells[activeIndex + 1, 0].Text;
                currForm.FpStyleMain.SetRowNewState(2, activeIndex + 1);
                FPDetailVoucher.ActiveSheet.SetActiveCell(activeIndex + 1, 0);
                // The 新增 tag keeps FpSpread_CellChanged from turning this row into 修改 later.
                FPDetailVoucher.ActiveSheet.Rows[activeIndex + 1].Tag = DetailRowState.新增;
            }
            catch (System.Exception ex)
            {
                // The exception text is added to the message shown, and the error is not rethrown.
                ShowErrorMsg("复制并加行时出现错误！错误信息：" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 选择来源数据
        /// </summary>
        private void SelectSourceDataAndUpdateDetailVoucher(string dataRight, bool sourceQueryConditionReadonly)
        {
            try
            {
                DialogResult dr;
                // The dialog gets the CCIDs already in the detail grid, with the sum row left out,
                // together with the data right, CurRow and the read-only flag. Its DialogResult
                // comes back through dr.
                BillBalanceSelectSourceForm selectSourceForm = new BillBalanceSelectSourceForm(currForm.MenuID);
                selectSourceForm.SelectSoruceData(BussnessForm, GetSelectedDetailVoucherList(),
                    dataRight, currForm.CurRow, sourceQueryConditionReadonly, out dr);

                // Cancel changes nothing. Any other result moves the active cell to the BILLSEQNO
                // column of the grid's bottom row, if that column is configured.
                if (dr == DialogResult.Cancel)
                {
                    return;
                }
                else
                {
                    //设置焦点以自动计算
                    if (FPDetailVoucher.ActiveSheet.RowCount > 0)
                    {
                        int sumColNo = BussnessForm.FpStyleMain.GetFieldVColNo(2, "BILLSEQNO");
                        if (sumColNo != -1)
                        {
                            FPDetailVoucher.ActiveSheet.SetActiveCell(FPDetailVoucher.ActiveSheet.RowCount - 1, sumColNo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go to SelectSourceVoucher, which shows them.
                throw ex;
            }
        }

        /// <summary>
        /// Collects the CCID of each detail row in grid order. The sum row is skipped, duplicates
        /// are kept, and an empty grid gives an empty list.
        /// </summary>
        protected List<int> GetSelectedDetailVoucherList()
        {
            try
            {
                List<int> ccidList = new List<int>();
                for (int i = 0; i < FPDetailVoucher.ActiveSheet.Rows.Count; i++)
                {
                    if (currForm.FpStyleMain.IsSumRow(FPDetailVoucher, i))  //合计行
                    {
                        continue;
                    }
                    int ccid = currForm.FpStyleMain.GetCCID(FPDetailVoucher, i, 2);
                    ccidList.Add(ccid);
                }

                return ccidList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 设置Fp样式
        /// </summary>
        private LANDANEX.PT.FpSpeadControl.FpSpreadStyle InitFpreadStyle(int billid, FarPoint.Win.Spread.FpSpread fspreadMain, FarPoint.Win.Spread.FpSpread fspreadDetail, bool needQuery)
        {
            // The billid argument is a voucher type id, since the constructor passes
            // MainBillTypeID. Its definition gives the main table, whose TableID goes into the
            // style. needQuery decides whether the query panel tlpQuery is attached or null is
            // passed.
            VmVoucherDefine voucherDefine = VMService.GetSingleVoucherDefineByID(billid);
            DicTable dtTable = DCService.GetSingleTable(voucherDefine.VoucherMainTable);

            if (needQuery)
            {
                return new FpSpreadStyle(fspreadMain, fspreadDetail, currForm.tlpQuery, dtTable.TableID, billid, currForm.MenuID);
            }
            else
            {
                return new FpSpreadStyle(fspreadMain, fspreadDetail, null, dtTable.TableID, billid, currForm.MenuID);
            }
        }

        /// <summary>
        /// 调用增加明细行
        /// </summary>
        public void AddDetailRow()
        {
            // Appends a blank detail row that holds configured default values, and keeps the sum
            // row last.
            string errorMsg = this.GetType().ToString() + ".AddDetailRow()在 添加支出明细 时出现错误！";
            try
            {
                FpSpread fsPaymentMain = currForm.FpStyleMain.MainVoucherCtrl;
                FpSpread fsPaymentDetail = currForm.FpStyleMain.DetailVoucherCtrl;

                // A main bill must exist and be active; without one the user is asked to pick a
                // bill first.
                if (fsPaymentMain.ActiveSheet.Rows.Count > 0 && fsPaymentMain.ActiveSheet.ActiveRowIndex >= 0)
                {
                    if (EditState == LANDANEX.PT.UIControl.EditState.浏览)
                    {
                        ShowInformationMsg(Resource.INFO_41001);
                        return;
                    }
                    //编辑状态才能操作

                    currForm.FpStyleMain.RemoveSumRow(fsPaymentDetail);

                    // Once the sum row is removed, ipos equals the number of data rows, since both
                    // branches of the conditional give RowCount. With 3 data rows, ipos is 3 and
                    // the new row becomes the last row.
                    int ipos = fsPaymentDetail.ActiveSheet.RowCount == 0 ? 0 : fsPaymentDetail.ActiveSheet.RowCount;

                    // An empty sheet is grown by one row; otherwise a row is inserted at ipos,
                    // which is the end of the sheet.
                    if (ipos <= 0)
                    {
                        fsPaymentDetail.ActiveSheet.Rows.Count += 1;
                    }
                    else
                    {
                        fsPaymentDetail.ActiveSheet.Rows.Add(ipos, 1);
                    }

                    fsPaymentDetail.ActiveSheet.Rows[ipos].VerticalAlignment = CellVerticalAlignment.Center;
                    // The header Tag stores the header text, which is what CancelEditData
                    // restores.
                    fsPaymentDetail.ActiveSheet.RowHeader.Cells[ipos, 0].Tag = fsPaymentDetail.ActiveSheet.RowHeader.Cells[ipos, 0].Text;
                    currForm.FpStyleMain.SetRowNewState(2, ipos);

                    fsPaymentDetail.ActiveSheet.SetActiveCell(ipos, 0);
                    fsPaymentDetail.ActiveSheet.Rows[ipos].Tag = LANDANEX.PT.UIControl.DetailRowState.新增;
                    // Defaults are filled before the sum row returns, so any default amounts count
                    // in the total.
                    SetDefaultValue(ipos);

                    currForm.FpStyleMain.AddSumRow(fsPaymentDetail);
                }
                else
                {
                    ShowInformationMsg("请选中一个主单");
                }
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown to the caller.
                AddExceptionData(this, ex, "错误信息", errorMsg);
                throw ex;
            }
        }

        /// <summary>
        /// 删除明细行
        /// </summary>
        public void DelDetailRow()
        {
            // Deletes the active detail row. The checks run in this order: browse state, empty
            // grid, no active row, and sum row. Each failed check shows its own message.
            string errorMsg = "删除细单行时出现错误！";
            try
            {
                FpSpread fsPaymentMain = currForm.FpStyleMain.MainVoucherCtrl;
                FpSpread fsPaymentDetail = currForm.FpStyleMain.DetailVoucherCtrl;

                if (EditState == LANDANEX.PT.UIControl.EditState.浏览)
                {
                    ShowInformationMsg(Resource.INFO_41002);
                    return;
                }

                if (fsPaymentDetail.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有可删除数据。");
                    return;
                }

                if (fsPaymentDetail.ActiveSheet.ActiveRowIndex < 0)
                {
                    ShowInformationMsg(Resource.INFO_41003);
                    return;
                }

                if (currForm.FpStyleMain.IsSumRow(fsPaymentDetail, fsPaymentDetail.ActiveSheet.ActiveRowIndex))
                {
                    ShowInformationMsg("合计行不能删除。");
                    return;
                }

                currForm.FpStyleMain.RemoveSumRow(fsPaymentDetail);
                fsPaymentDetail.ActiveSheet.RemoveRows(fsPaymentDetail.ActiveSheet.ActiveRowIndex, 1);
                // The sum row is removed and re-added so the total matches the rows that remain.
                // The sum row itself is never the row deleted.
                currForm.FpStyleMain.AddSumRow(fsPaymentDetail);
            }
            catch (Exception ex)
            {
                // The error is shown and not rethrown.
                ShowErrorMsg(errorMsg, ex);
            }
        }

        /// <summary>
        /// 设置细单行默认值
        /// </summary>
        /// <param name="row"></param>
        public void SetDefaultValue(int row)
        {
            // Fills a new detail row from the voucher's detail configuration; col is reused on
            // each pass of the loop.
            int col = -1;
            //设置数据
            List<VmVoucherDetailCfg> cfgList = VMService.GetVoucherDetailConfig(VoucherDefineInfo.VoucherID);

            foreach (VmVoucherDetailCfg cfg in cfgList)
            {
                // For columns with InputStyle 1 or 2, the first element item at the column's use
                // level, for the current user and menu, becomes the default. ShowStyle 1 writes
                // the code, 2 the name, and 3 "[code]name"; code 101 with name A becomes "[101]A".
                if ((cfg.InputStyle == 1 || cfg.InputStyle == 2))
                {
                    DicTableColumn column = DCService.GetSingleTableColumn(cfg.ColumnID);
                    //获取本级元素
                    List<ElementItem> colList = PTElement.GetElementItemsByLevel(column.SourceElement, column.UseLevel, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, currForm.MenuID);
                    col = CurrFpSpreadStyle.GetFieldVColNo(2, column.ColumnCode);
                    // Nothing is written when the column is not on the detail grid (-1) or the
                    // user has no items at that level.
                    if (col != -1 && colList.Count > 0)
                    {
                        switch (cfg.ShowStyle)
                        {
                            case 1:
                                FPDetailVoucher.ActiveSheet.Cells[row, col].Text = colList[0].ElementItemCode;
                                break;
                            case 2:
                                FPDetailVoucher.ActiveSheet.Cells[row, col].Text = colList[0].ElemnetItemName;
                                break;
                            case 3:
                                FPDetailVoucher.ActiveSheet.Cells[row, col].Text = "[" + colList[0].ElementItemCode + "]" + colList[0].ElemnetItemName;
                                break;
                        }
                        // The Tag gets the ElementItem even when ShowStyle is not 1, 2 or 3, in
                        // which case the Text is left as it was.
                        FPDetailVoucher.ActiveSheet.Cells[row, col].Tag = colList[0];
                    }
                }
                else if (cfg.ColumnID > -1)
                {
                    // Other configured columns get a default only when their CodeFormat is
                    // "####-##-##": the user's login time written as a string.
                    DicTableColumn column = DCService.GetSingleTableColumn(cfg.ColumnID);
                    col = CurrFpSpreadStyle.GetFieldVColNo(2, column.ColumnCode);
                    if (column.CodeFormat.Equals("####-##-##"))
                    {
                        FPDetailVoucher.ActiveSheet.Cells[row, col].Text = LANDANEX.Framework.ApplicationContext.BusinessParameters.UserLoginTime.ToString();
                    }
                }
            }
        }
     

        private void fpDetailVoucher_Sheet1_CellChanged(object sender, SheetViewEventArgs e)
        {
            string errorMsg = "记录细单状态时出现错误！";
            try
            {
                currForm.Cursor = Cursors.WaitCursor;
                if (currForm.FpStyleMain != null && currForm.FpStyleMain.IsSumRow(FPDetailVoucher, e.Row))  //合计行
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(errorMsg, ex);
            }
            finally
            {
                currForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks before the form closes while new, edited or imported data is unsaved. The voucher
        /// name from VoucherDefineInfo goes into each question.
        /// </summary>
        private void BillBalanceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                string msg = "";
                switch (EditState)
                {
                    case EditState.新增:
                        msg = string.Format("新建的{0}尚未保存，关闭窗口会丢失数据，确定关闭窗口吗？",
                            VoucherDefineInfo.VoucherName);
                        // The close is stopped only when the dialog returns Cancel; any other
                        // answer lets the form close and the data is lost.
                        e.Cancel = ShowQuestionMsg(msg) == DialogResult.Cancel;
                        break;
                    case EditState.编辑:
                        msg = string.Format("修改的{0}尚未保存，关闭窗口会丢失数据，确定关闭窗口吗？",
                            VoucherDefineInfo.VoucherName);
                        e.Cancel = ShowQuestionMsg(msg) == DialogResult.Cancel;
                        break;
                    case EditState.浏览:
                        // In browse mode the form closes without asking.
                        e.Cancel = false;
                        break;
                    case EditState.导入:
                        msg = string.Format("导入的{0}尚未保存，关闭窗口会丢失数据，确定关闭窗口吗？",
                            VoucherDefineInfo.VoucherName);
                        e.Cancel = ShowQuestionMsg(msg) == DialogResult.Cancel;
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("关闭窗体前检查数据状态时出现错误！", ex);
                // When the check itself fails, the close still goes ahead.
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Lets the user pick a bill status for query mode. The workflow description id comes from
        /// ActionUIC's WFService for the current menu.
        /// </summary>
        private void txtStatus_EditorButtonClick(object sender, EventArgs e)
        {
            string ErrorMsg = "选择单据状态时出现错误！";
            try
            {
                int DescID = ((BaseUIC)currForm.ActionUIC).WFService.FindWFDescByMenu(currForm.MenuID);
                ChooseBillStatusForm chooseStatusForm = new ChooseBillStatusForm(DescID);
                //显示界面
                if (chooseStatusForm.ShowDialog() == DialogResult.OK)
                {
                    // Exactly one selected item is needed. Its Text is the status code, kept in
                    // txtStatus.Tag, and its second column is the text shown.
                    if (chooseStatusForm.ListView.SelectedItems.Count == 1)
                    {
                        ListViewItem item = chooseStatusForm.ListView.SelectedItems[0];
                        if (item.Text != "0")
                        {
                            currForm.txtStatus.Text = item.SubItems[1].Text;
                            currForm.txtStatus.Tag = item.Text;
                            // The radio buttons copy the dialog's finished and waiting choices.
                            // Changing Checked raises optVoucherQueryType_CheckedChanged, which
                            // clears both grids whenever the value actually changes.
                            currForm.optDoneVoucher.Checked = chooseStatusForm.rdfinished.Checked;
                            currForm.optUndoVoucher.Checked = chooseStatusForm.rdwaiting.Checked;
                        }
                        else
                        {
                            // Status code "0" sets both radio buttons to false, so neither the
                            // done nor the undone filter is checked.
                            currForm.txtStatus.Text = item.SubItems[1].Text;
                            currForm.txtStatus.Tag = item.Text;
                            currForm.optDoneVoucher.Checked = false;
                            currForm.optUndoVoucher.Checked = false;
                        }
                    }
                    else
                    {
                        // When nothing is selected the status text and tag are cleared, so QueryBill
                        // falls back to drafts.
                        currForm.txtStatus.Text = "";
                        // Closing the dialog with OK but no single selection clears the status and
                        // both radio buttons. Cancelling the dialog leaves everything as it was.
                        currForm.txtStatus.Tag = null;
                        currForm.optDoneVoucher.Checked = false;
                        currForm.optUndoVoucher.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(ErrorMsg, ex);
            }
        }

        /// <summary>
        /// Lets the user pick a user for query mode: the name is shown and the id from the item's
        /// Text is kept in the Tag.
        /// </summary>
        private void txtUser_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            ChooseUserForm chooseUserForm = new ChooseUserForm();
            if (chooseUserForm.ShowDialog() == DialogResult.OK)
            {
                if (chooseUserForm.ListView.SelectedItems.Count == 1)
                {
                    ListViewItem item = chooseUserForm.ListView.SelectedItems[0];
                    currForm.txtUser.Text = item.SubItems[1].Text;
                    currForm.txtUser.Tag = item.Text;
                }
                else
                {
                    // A result of OK without exactly one selection clears the shown name.
                    currForm.txtUser.Text = "";
                }
            }
        }


        #region 设置收款单位账号信息
        /// <summary>
        /// Fills the receiving-account columns of one detail row from the bank account behind a
        /// picked element item. The tag must be an ElementItem, because its ElementItemID is the
        /// key.
        /// </summary>
        private void SetReciAccountCellText(FarPoint.Win.Spread.FpSpread fsdata, int row, int col, string text, object tag)
        {
            try
            {
                int accountid = ((LANDANEX.DC.ElementItem)tag).ElementItemID;

                // accountid is an int, so only a number goes into the WHERE clause. The table name
                // gets the service's Schema prefix.
                string sql = string.Format("select ACCOUNTNAME, BANKNO, BANKNAME, ACCOUNTCODE from {0}T_DICBANKACCOUNT t where t.itemid={1}",
                    SFBillService.Schema, accountid);

                DataTable dtAccount = SFBillService.FindDataBySQL(sql);
                // When no account row is found, nothing in the grid changes.
                if (dtAccount.Rows.Count > 0)
                {
                    int recicolid = currForm.FpStyleMain.GetFieldVColNo(2, "RECIACCOUNTID");
                    int recicol = currForm.FpStyleMain.GetFieldVColNo(2, "RECINAME");
                    int recibanknocol = currForm.FpStyleMain.GetFieldVColNo(2, "RECIBANKNO");
                    int recibanknamecol = currForm.FpStyleMain.GetFieldVColNo(2, "RECIBANKNAME");
                    int reciaccountcol = currForm.FpStyleMain.GetFieldVColNo(2, "RECIACCOUNT");

                    // Each column is written only when its index is above 0, so a column that is
                    // missing (-1) is skipped. RECIACCOUNTID keeps the ElementItem itself in its
                    // Tag, with the item's ToString as its text.
                    if (recicolid > 0)
                    {
                        fsdata.ActiveSheet.Cells[row, recicolid].Text = tag.ToString();
                        fsdata.ActiveSheet.Cells[row, recicolid].Tag = tag;
                    }
                    if (recicol > 0)
                    {
                        fsdata.ActiveSheet.Cells[row, recicol].Text = dtAccount.Rows[0]["ACCOUNTNAME"].ToString();
                    }
                    if (recibanknocol > 0)
                    {
                        fsdata.ActiveSheet.Cells[row, recibanknocol].Text = dtAccount.Rows[0]["BANKNO"].ToString();
                    }
                    if (recibanknamecol > 0)
                    {
                        fsdata.ActiveSheet.Cells[row, recibanknamecol].Text = dtAccount.Rows[0]["BANKNAME"].ToString();
                    }
                    if (reciaccountcol > 0)
                    {
                        fsdata.ActiveSheet.Cells[row, reciaccountcol].Text = dtAccount.Rows[0]["ACCOUNTCODE"].ToString();
                    }

                    // The active cell moves one column past the rightmost recipient column. With
                    // recipient columns 5 to 9 it lands on column 10.
                    int maxcol = Math.Max(recicolid, recicol);
                    maxcol = Math.Max(maxcol, recibanknocol);
                    maxcol = Math.Max(maxcol, recibanknamecol);
                    maxcol = Math.Max(maxcol, reciaccountcol);

                    fsdata.ActiveSheet.SetActiveCell(row, maxcol + 1);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Signature of the deferred close that the constructor posts with BeginInvoke.
        /// </summary>
        private delegate void CloseFormDeleget();

        /// <summary>
        /// This signature matches SetReciAccountCellText and the anonymous cell writers, so each
        /// can be posted with BeginInvoke using an object[] of five arguments.
        /// </summary>
        protected delegate void SetCellText(FarPoint.Win.Spread.FpSpread fsdata, int row, int col, string text, object tag);
        /// <summary>
        /// fpDetailVoucher单元格编辑模式开启事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fpDetailVoucher_EditModeOn(object sender, EventArgs e)
        {
            // Opens pickers when editing starts on certain empty detail cells. Row 0 of the column
            // header carries the ColumnInfo in its Tag; without it, or without a DicColumn,
            // editing goes on as usual.
            string errorMsg = "编辑明细数据时出现错误！";
            try
            {
                FpSpread fsPaymentMain = currForm.FpStyleMain.MainVoucherCtrl;
                FpSpread fsPaymentDetail = currForm.FpStyleMain.DetailVoucherCtrl;

                object objColumnTag = fsPaymentDetail.ActiveSheet.ColumnHeader.Cells[0, fsPaymentDetail.ActiveSheet.ActiveColumnIndex].Tag;
                if (objColumnTag == null) return;

                ColumnInfo colInfo = (ColumnInfo)objColumnTag;
                if (colInfo.DicColumn == null)
                {
                    return;
                }
                int rowIndex = fsPaymentDetail.ActiveSheet.ActiveCell.Row.Index;
                int colIndex = fsPaymentDetail.ActiveSheet.ActiveCell.Column.Index;
                string ccText = "";
                object tag = null;

                // For RECIACCOUNT or RECINAME, an empty cell opens the SFRECEIVEACCOUNT picker,
                // while a cell that already has text is edited normally.
                if (colInfo.DicColumn.ColumnCode == "RECIACCOUNT" || colInfo.DicColumn.ColumnCode == "RECINAME")
                {
                    if (string.IsNullOrEmpty(fsPaymentDetail.ActiveSheet.Cells[rowIndex, colIndex].Text))
                    {
                        if (currForm.FpStyleMain.SelElementItemByForm(fsPaymentDetail, fsPaymentDetail.ActiveSheet.ActiveRowIndex,
                        fsPaymentDetail.ActiveSheet.ActiveColumnIndex, colInfo, "SFRECEIVEACCOUNT") == DialogResult.OK)
                        {
                            ccText = fsPaymentDetail.ActiveSheet.ActiveCell.Text;
                            tag = fsPaymentDetail.ActiveSheet.ActiveCell.Tag;
                            SetCellText fun = new SetCellText(SetReciAccountCellText);
                            // The account fill is posted with BeginInvoke, so it runs after this
                            // event finishes. CancelCellEditing runs first, so the editor does not
                            // write over the picked values. The -1 column argument is not used by
                            // SetReciAccountCellText.
                            fsPaymentDetail.BeginInvoke(fun, new object[] { fsPaymentDetail, rowIndex, -1, ccText, tag });
                            fsPaymentDetail.CancelCellEditing();
                        }
                    }
                    else return;
                }
                else if (colInfo.DicColumn.ColumnCode == "DIGEST")
                {
                    // For DIGEST, an empty cell opens the DIGESTFORMULA picker. OK copies the
                    // picked text and tag; any other result writes an empty text and a null tag.
                    // Either way the write is posted to run after the event.
                    if (string.IsNullOrEmpty(fsPaymentDetail.ActiveSheet.Cells[rowIndex, colIndex].Text))
                    {
                        if (currForm.FpStyleMain.SelElementItemByForm(fsPaymentDetail, fsPaymentDetail.ActiveSheet.ActiveRowIndex,
                        fsPaymentDetail.ActiveSheet.ActiveColumnIndex, colInfo, "DIGESTFORMULA") == DialogResult.OK)
                        {
                            ccText = fsPaymentDetail.ActiveSheet.ActiveCell.Text;
                            tag = fsPaymentDetail.ActiveSheet.ActiveCell.Tag;
                        }
                        else
                        {
                            ccText = "";
                            tag = null;
                        }

                        fsPaymentDetail.BeginInvoke(new SetCellText(
                            delegate(FpSpread fsdata, int row, int col, string text, object tg)
                            {
                                fsdata.ActiveSheet.Cells[row, col].Text = text;
                                fsdata.ActiveSheet.Cells[row, col].Tag = tg;
                            }
                            ),
                            new object[] { fsPaymentDetail, rowIndex, colIndex, ccText, tag }
                        );
                    }
                    else return;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(errorMsg, ex);
            }
        }

        /// <summary>
        /// fpDetailVoucher单元格编辑模式停止事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fpDetailVoucher_EditModeOff(object sender, EventArgs e)
        {
            // When editing of RECINAME, RECIBANKNO, RECIBANKNAME or RECIACCOUNT ends, a write is
            // posted that clears the text and tag of RECIACCOUNTID on that row. This unlinks the
            // row from the account that was picked earlier.
            try
            {
                FpSpread fsPaymentMain = currForm.FpStyleMain.MainVoucherCtrl;
                FpSpread fsPaymentDetail = currForm.FpStyleMain.DetailVoucherCtrl;

                object objColumnTag = fsPaymentDetail.ActiveSheet.ColumnHeader.Cells[0, fsPaymentDetail.ActiveSheet.ActiveColumnIndex].Tag;
                if (objColumnTag == null) return;

                ColumnInfo colInfo = (ColumnInfo)objColumnTag;
                if (colInfo.DicColumn == null)
                {
                    return;
                }
                if (colInfo.DicColumn.ColumnCode == "RECINAME" || colInfo.DicColumn.ColumnCode == "RECIBANKNO"
                    || colInfo.DicColumn.ColumnCode == "RECIBANKNAME" || colInfo.DicColumn.ColumnCode == "RECIACCOUNT")
                {
                    int rowIndex = fsPaymentDetail.ActiveSheet.ActiveCell.Row.Index;
                    int reciaccountidCol = currForm.FpStyleMain.GetFieldVColNo(2, "RECIACCOUNTID");
                    SetCellText fun = new SetCellText(SetReciAccountCellText);

                    fsPaymentDetail.BeginInvoke(new SetCellText(
                        delegate(FpSpread fsdata, int row, int col, string text, object tg) 
                        {
                            fsdata.ActiveSheet.Cells[row, col].Text = text;
                            fsdata.ActiveSheet.Cells[row, col].Tag = tg;
                        }
                    ),
                    new object[] { fsPaymentDetail, rowIndex, reciaccountidCol, "", null });
                }
            }
            catch
            {
            }
        }

        #region fpMainVoucher或fpDetailVoucher的CellChanged事件
        /// <summary>
        /// 主单表或细单表的CellChanged事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FpSpread_CellChanged(object sender, SheetViewEventArgs e)
        {
            // Marks a main row as 修改 when an editable column changes. It reads the edit state of
            // the controller held in BussnessForm.OutGoManaUIC, not this controller's own
            // EditState.
            try
            {
                BussnessForm.Cursor = Cursors.WaitCursor;
                // The sum row is never marked.
                if (CurrFpSpreadStyle.IsSumRow(FPMainVoucher, e.Row))  //合计行
                {
                    return;
                }

                if (BussnessForm.OutGoManaUIC.EditState == EditState.编辑)//如果是修改状态下，改变相关参数
                {
                    bool isEditableCol = false;
                    // EditableColumnIndex is scanned in a straight line. For a change in column 4
                    // with the list [2, 4], isEditableCol becomes true.
                    for (int i = 0; i < EditableColumnIndex.Count; i++)
                    {
                        if (e.Column == EditableColumnIndex[i])
                        {
                            isEditableCol = true;
                            break;
                        }
                    }

                    if (isEditableCol)       //只有可编辑的单元格发生了变化，才更改标识状态
                    {
                        // A null tag counts as 正常. Rows tagged 新增 keep their tag, so new rows stay
                        // new.
                        if (FPMainVoucher.ActiveSheet.Rows[e.Row].Tag == null
                            || (DetailRowState)FPMainVoucher.ActiveSheet.Rows[e.Row].Tag == DetailRowState.正常)
                        {
                            FPMainVoucher.ActiveSheet.Rows[e.Row].Tag = DetailRowState.修改;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown and not rethrown, and the cursor is reset in finally.
                ShowErrorMsg(Resource.ERROR_41007, ex);
            }
            finally
            {
                BussnessForm.Cursor = Cursors.Default;
            }
        }
        #endregion


    }
}
