/*
 * Runs a form that lists outgoing vouchers in a main grid and the lines of the selected voucher in
 * a detail grid, on top of the SFRootUIC base. The base supplies EditState, the grid references,
 * CurrFpSpreadStyle and the message helpers. The constructor picks an action or query layout from
 * Para1, builds the grid style and wires every handler. After that, QueryBill fills the main grid
 * and loads the first row's lines, and selecting another main row loads that row's lines through
 * QueryDetail. The detail-row helpers keep the sum row as the last row by removing it before they
 * change rows and adding it back afterwards. Unsaved additions, edits or imports are detected
 * through EditState and confirmed before a query, a row switch or closing the form. The shared
 * current main row is kept in currForm.CurRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Infragistics.Win.UltraWinEditors;

using LANDANEX.Common;
using LANDANEX.Framework;
using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.VM.Model;
using LANDANEX.MA.Model;
using LANDANEX.SF.BLL;
using LANDANEX.SF.Model;
using LANDANEX.SF.UI.BILL;
using LANDANEX.PT.DC;
using LANDANEX.PT.UI;
using LANDANEX.PT.UIControl;
using LANDANEX.PT.FpSpeadControl;
using ApplicationContext = LANDANEX.Framework.ApplicationContext;

namespace LANDANEX.SF.UI.BasicUIC
{
    /// <summary>
    /// Controller bound to one BillOutGoForm; its handlers read and write that form's controls and
    /// grids directly.
    /// </summary>
    public class BillOutGoManaUIC : SFRootUIC
    {
        /// <summary>
        /// Signature for the parameterless callback the constructor queues with BeginInvoke when
        /// Para1 is not recognised.
        /// </summary>
        private delegate void CloseFormDeleget();

        /// <summary>
        /// The form this controller drives; it is set in the constructor and read by every handler.
        /// </summary>
        private BillOutGoForm currForm;
        /// <summary>
        /// Backing field for SFBillService; it stays null until that property is first read.
        /// </summary>
        private ISFOutGoService SFBillBll;

        public BillOutGoForm BussnessForm
        {
            get
            {
                return currForm;
            }
            set
            {
                currForm = value;
            }
        }

        /// <summary>
        /// Table alias put into every generated SQL fragment; QueryBill and QueryDetail pass it to
        /// the SQL builders, so the conditions they produce must use the same alias.
        /// </summary>
        public string TableAliaseName
        {
            get
            {
                return "t";
            }
        }

        /// <summary>
        /// Created through the factory on first access and reused after that;
        /// SetReciAccountCellText uses it for the schema name and the account lookup.
        /// </summary>
        internal ISFOutGoService SFBillService
        {
            get
            {
                if (SFBillBll == null)
                {
                    SFBillBll = SFBOFactory.GetSFOutGoService();
                }
                return SFBillBll;
            }
        }


        /// <summary>
        /// Para1 decides the layout, and an unrecognised value queues a hide-and-close step and
        /// returns early. Otherwise the constructor sets the caption, builds the grid style, turns
        /// on the check column when Para2 is CHECK and subscribes the handlers. Any exception is
        /// rethrown, so construction fails instead of leaving a half-built controller.
        /// </summary>
        public BillOutGoManaUIC(BillOutGoForm bussnessForm)
            : base(bussnessForm, bussnessForm.fpMainVoucher, bussnessForm.fpDetailVoucher)
        {
            try
            {
                currForm = bussnessForm;

                // ToUpper makes the comparison case-insensitive, so "BillOutGoActionUIC" matches
                // as well.
                if (currForm.Para1.ToUpper() == "BILLOUTGOACTIONUIC")
                {
                    // The action layout keeps the undone/done radio buttons, and the base helper
                    // sets them up on the state panel.
                    SetVoucherQueryType(currForm.pnlQueryStateType, currForm.optUndoVoucher, currForm.optDoneVoucher);
                }
                else if (currForm.Para1.ToUpper() == "BILLOUTGOQUERYUIC")
                {
                    //设置状态查询
                    currForm.pnlQueryStateType.Visible = true;
                    // The query layout shows the state panel but hides the two radio buttons, and
                    // a status picker text box takes their place.
                    currForm.pnlQueryStateType.Height = 30;
                    currForm.optDoneVoucher.Visible = false;
                    currForm.optUndoVoucher.Visible = false;
                    currForm.lblSelectVoucherState.Visible = true;

                    currForm.txtStatus.Visible = true;
                    // The box is read-only with the normal window colour, so it looks editable but
                    // can only be filled through its editor button (txtStatus_EditorButtonClick).
                    currForm.txtStatus.ReadOnly = true;
                    currForm.txtStatus.BackColor = System.Drawing.SystemColors.Window;
                    currForm.txtStatus.EditorButtonClick += new EditorButtonEventHandler(txtStatus_EditorButtonClick);

                    //设置业务查询
                    currForm.label1.Visible = true;
                    currForm.startdateText.Visible = true;
                    currForm.enddateText.Visible = true;
                    currForm.label2.Visible = true;
                    currForm.label3.Visible = true;

                    // The user box follows the same pattern: it is read-only and filled only by
                    // txtUser_EditorButtonClick.
                    currForm.txtUser.Visible = true;
                    currForm.txtUser.ReadOnly = true;
                    currForm.txtUser.BackColor = System.Drawing.SystemColors.Window;
                    currForm.txtUser.EditorButtonClick += new EditorButtonEventHandler(txtUser_EditorButtonClick);

                    // The format string fixes the day to 01, so the default range runs from the
                    // first day of the current month up to now.
                    currForm.startdateText.DateTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                    currForm.enddateText.DateTime = DateTime.Now;
                }
                else
                {
                    // The hide, message and close steps are queued on the form's thread so they
                    // run after the constructor has returned, rather than closing the form while
                    // it is still being built.
                    currForm.BeginInvoke(new CloseFormDeleget(
                        delegate()
                        {
                            foreach (Control item in currForm.Controls)
                            {
                                item.Visible = false;
                            }
                            ShowErrorMsg("系统配置错误：没有为窗体配置正确的界面控制器！");
                            currForm.Close();
                        }
                    ));
                    // Returning here skips grid setup and all event wiring, so in this case the
                    // controller never responds to the grids.
                    return;
                }

                // The caption and the detail group title both come from the MENU element item that
                // matches the form's MenuID.
                string currNodeName = DCService.GetSingleElementItem("MENU", currForm.MenuID).ElemnetItemName;
                currForm.Text = "财政专户" + currNodeName;
                currForm.gbDetailRange.Text = currNodeName + "明细单";

                //初始化页面
                this.currForm.FpStyleMain = InitFpreadStyle(
                    currForm.MainBillTypeID,
                    currForm.fpMainVoucher,
                    currForm.fpDetailVoucher,
                    true);

                // The base style must be set before SetSingleSelect below, and before any query,
                // because QueryBill, QueryDetail and the detail helpers all go through
                // CurrFpSpreadStyle.
                base.CurrFpSpreadStyle = currForm.FpStyleMain;
                // Only CHECK mode shows column 0 and turns it into a check box;
                // FPMainVoucher_CellClick toggles that column only when it has this cell type.
                if (currForm.Para2.ToUpper() != "NEW" && currForm.Para2.ToUpper() == "CHECK")
                {
                    this.FPMainVoucher.ActiveSheet.Columns[0].Visible = true;
                    BussnessForm.FpStyleMain.SetCheckCellType(FPMainVoucher);
                }
                // Freezing the first column keeps the check column in view when the grid scrolls
                // sideways.
                this.FPMainVoucher.ActiveSheet.FrozenColumnCount = 1;
                base.CurrFpSpreadStyle.SetSingleSelect();

                //绑定事件
                this.currForm.fpMainVoucher_Sheet1.CellChanged += new FarPoint.Win.Spread.SheetViewEventHandler(fpMainVoucher_Sheet1_CellChanged);
                // The closing handler asks for confirmation while EditState shows unsaved work.
                this.currForm.FormClosing += new FormClosingEventHandler(BillOutGoForm_FormClosing);
                // The edit-mode handlers open pickers for the account and digest columns and clear
                // stale picker tags.
                currForm.fpDetailVoucher.EditModeOn += new EventHandler(fpDetailVoucher_EditModeOn);
                currForm.fpDetailVoucher.EditModeOff += new EventHandler(fpDetailVoucher_EditModeOff);
                FPMainVoucher.SelectionChanged += new FarPoint.Win.Spread.SelectionChangedEventHandler(fpMainVoucher_SelectionChanged);
                FPMainVoucher.CellClick += new CellClickEventHandler(FPMainVoucher_CellClick);
                // Both radio buttons share one handler, which empties both grids when the
                // done/undone choice changes.
                currForm.optDoneVoucher.CheckedChanged += new EventHandler(optVoucherQueryType_CheckedChanged);
                currForm.optUndoVoucher.CheckedChanged += new EventHandler(optVoucherQueryType_CheckedChanged);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Toggles the check box in column 0 of the clicked main row. A null value counts as
        /// unchecked, so the first click sets it to true and each later click flips it. The toggle
        /// only happens when column 0 has a CheckBoxCellType, which is set only in CHECK mode, and
        /// the sheet has rows.
        /// </summary>
        protected void FPMainVoucher_CellClick(object sender, CellClickEventArgs e)
        {
            try
            {
                if (e.Column == 0 && FPMainVoucher.ActiveSheet.Columns[0].CellType is FarPoint.Win.Spread.CellType.CheckBoxCellType
                && FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    if (FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value == null)
                    {
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = true;
                    }
                    else
                    {
                        // The cast assumes the cell already holds a bool; any other value throws
                        // and is reported by the catch below.
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = !(bool)FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("设置专户拨款通知单的钩选状态时出现错误！", ex);
            }
        }

        /// <summary>
        /// Whenever a main-grid cell changes outside the 浏览 state, the detail grid is emptied,
        /// because the lines shown no longer match the row being edited.
        /// </summary>
        private void fpMainVoucher_Sheet1_CellChanged(object sender, FarPoint.Win.Spread.SheetViewEventArgs e)
        {
            string msg = "主单行发生变化时出现错误！";
            try
            {
                currForm.Cursor = Cursors.WaitCursor;
                if (EditState != EditState.浏览)
                {
                    currForm.FpStyleMain.ClearActiveSheetRow(base.FPDetailVoucher);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(msg, ex);
                return;
            }
            finally
            {
                currForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Ignores a selection with no row (-1), a reselection of the current row and an empty
        /// grid. With unsaved work, it asks first and keeps everything as it was if the answer is
        /// No. It then records the new current row and, in the 浏览 state, loads that row's lines by
        /// its BILLID.
        /// </summary>
        public void fpMainVoucher_SelectionChanged(object sender, FarPoint.Win.Spread.SelectionChangedEventArgs e)
        {
            string msg = "主单据行选择变化时出现错误！";
            try
            {
                if (e.Range.Row == -1 || currForm.CurRow == e.Range.Row || FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    return;
                }
                string confirm = "";
                switch (EditState)
                {
                    case EditState.加:
                        confirm = "新增的数据尚未保存，切换操作会使数据丢失，继续吗？";
                        if (ShowQuestionMsg(confirm) == DialogResult.No)
                        {
                            return;
                        }
                        // CancelAddData removes the unsaved row at the previous CurRow before
                        // CurRow is updated below, so the rows under it move up by one.
                        CancelAddData();
                        break;
                    case EditState.修改:
                        confirm = "修改新增的数据尚未保存，切换操作会使数据丢失，继续吗？";
                        if (ShowQuestionMsg(confirm) == DialogResult.No)
                        {
                            return;
                        }
                        // CancelEditData reloads the main grid through QueryBill, which sets
                        // CurRow to 0; the assignment below then replaces that value with the
                        // selected row.
                        CancelEditData();
                        break;
                    default:
                        break;
                }

                currForm.Cursor = Cursors.WaitCursor;

                // CurRow is the shared current main row that the cancel helpers and the
                // source-selection dialog read.
                currForm.CurRow = e.Range.Row;

                // Lines are loaded only in the 浏览 state; after either cancel above, the state is
                // back to 浏览, so loading still happens.
                if (EditState == EditState.浏览 && FPMainVoucher.ActiveSheet.RowCount > 0 && base.FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    FPMainVoucher.Focus();
                    FPMainVoucher.ActiveSheet.SetActiveCell(e.Range.Row, 0);
                    // Throughout this class, the first argument 1 is used for main-grid fields and
                    // 2 for detail-grid fields; -1 means the field is not shown.
                    int iColNo = currForm.FpStyleMain.GetFieldVColNo(1, "BILLID");
                    if (iColNo >= 0)
                    {
                        string billID = FPMainVoucher.ActiveSheet.Cells[currForm.CurRow, iColNo].Text;
                        // An empty BILLID cell skips the detail load; non-numeric text makes
                        // Convert throw, and the catch reports it.
                        if (billID.Length > 0)
                        {
                            QueryDetail(Convert.ToInt32(billID));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(msg, ex);
            }
        }

        /// <summary>
        /// Changing the done/undone choice empties both grids, so results from the previous state
        /// are never shown under the new one; the user has to query again.
        /// </summary>
        private void optVoucherQueryType_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                currForm.Cursor = Cursors.WaitCursor;
                currForm.FpStyleMain.ClearActiveSheetRow(FPMainVoucher);
                currForm.FpStyleMain.ClearActiveSheetRow(base.FPDetailVoucher);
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
        /// Drops the unsaved main row at CurRow and returns to the 浏览 state. It clears that row's
        /// column 0 text, removes the row, empties the detail grid and moves the active row to the
        /// top if any rows are left. CurRow must be a valid row index.
        /// </summary>
        public void CancelAddData()
        {
            EditState = EditState.浏览;
            BussnessForm.sbState.Panels[0].Text = "操作状态：浏览";
            FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text = "";
            FPMainVoucher.ActiveSheet.Rows.Remove(BussnessForm.CurRow, 1);
            FPDetailVoucher.ActiveSheet.RowCount = 0;
            if (FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                FPMainVoucher.ActiveSheet.ActiveRowIndex = 0;
            }
        }

        /// <summary>
        /// Leaves edit mode by restoring the current row's header text and then reloading
        /// everything through QueryBill. Because EditState is already 浏览 when QueryBill runs,
        /// QueryBill does not ask for confirmation again.
        /// </summary>
        public void CancelEditData()
        {
            EditState = EditState.浏览;
            BussnessForm.sbState.Panels[0].Text = "操作状态：浏览";
            FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text = "";
            // The header text is restored from its Tag, so the Tag must have been set when the row
            // entered editing, or ToString throws.
            FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Text =
                FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Tag.ToString();
            this.QueryBill();
        }

        /// <summary>
        /// Settles any unsaved state first, then builds the main query from four parts: the
        /// voucher-state id list, the user's data right, the query-panel conditions and the voucher
        /// definition. It fills the main grid, selects the first row and loads that row's lines.
        /// </summary>
        public void QueryBill()
        {
            try
            {
                switch (EditState)
                {
                    // Button2 is the default button, so pressing Enter answers No and keeps the
                    // unsaved data, which also ends the query.
                    case EditState.加:
                        if (ShowQuestionMsg(Resource.INFO_41016
                            , MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelAddData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case EditState.修改:
                        if (ShowQuestionMsg(Resource.INFO_41017
                            , MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelEditData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                    // Imported data is discarded through CancelAddData, so the row at CurRow is
                    // removed just as an unsaved addition would be.
                    case EditState.导入:
                        if (ShowQuestionMsg("查询操作将会取消已导入数据，继续查询吗？"
                            , MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelAddData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                }
                // Convert.ToInt32 turns a null panel Tag into 0; the two radio flags decide
                // whether the undone list, the done list or neither is built.
                string state = GetVoucherBillIDList(currForm.MenuID, Convert.ToInt32(currForm.pnlQueryStateType.Tag),
                    ApplicationContext.BusinessParameters.UserID, currForm.optUndoVoucher.Checked, currForm.optDoneVoucher.Checked);

                // These base properties are refreshed on every query; SelectSourceVoucher,
                // SetDefaultValue and the closing handler read them afterwards.
                VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(currForm.MainBillTypeID);
                VoucherMainTableDefine = DCService.GetSingleTable(VoucherDefineInfo.VoucherMainTable);
                string dataRight = GetUserDataRightForMainVoucher(ApplicationContext.BusinessParameters.UserID, currForm.MenuID,
                    TableAliaseName, VoucherMainTableDefine.TableID, currForm.MainBillTypeID);
                string queryCondtion = CurrFpSpreadStyle.GetQueryCondtion(TableAliaseName);

                // The where clause combines the OUTGOID state list with the data-right and panel
                // conditions, all under the same table alias.
                string sql = CurrFpSpreadStyle.DynamicSql(VoucherMainTableDefine, currForm.MainBillTypeID,
                    TableAliaseName, GetQueryWhereForMainDetailVoucher(TableAliaseName, "OUTGOID", state, dataRight, queryCondtion));

                // The grid is cleared before the query runs, so an empty or failed query leaves no
                // old rows behind.
                FPMainVoucher.ActiveSheet.RowCount = 0;
                DataTable dt = SFBOFactory.GetSFBaseBO().FindDataBySQL(sql);
                // With no rows, the detail grid is cleared as well and the user is shown the
                // possible reasons instead of an empty screen.
                if (dt.Rows.Count == 0)
                {
                    CurrFpSpreadStyle.ClearActiveSheetRow(base.FPDetailVoucher);
                    ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");
                    return;
                }

                QueryAndShowVoucher(FPMainVoucher, dt);

                // The first row becomes current and its lines are loaded, mirroring what a manual
                // selection does in fpMainVoucher_SelectionChanged.
                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    FPMainVoucher.Focus();
                    FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);
                    currForm.CurRow = 0;
                    int iColNo = CurrFpSpreadStyle.GetFieldVColNo(1, "BILLID");
                    if (iColNo >= 0)
                    {
                        string billID = FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRowIndex, iColNo].Text;
                        if (billID.Length > 0)
                        {
                            QueryDetail(Convert.ToInt32(billID));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from every step end here, including those that QueryDetail records and
                // rethrows.
                ShowErrorMsg(Resource.ERROR_40002, ex);
            }
        }

        /// <summary>
        /// Loads the lines of one voucher into the detail grid. Each loaded row is tagged 浏览,
        /// current balances are filled in when the grid has a CURBAL column, and the sum row is
        /// added last. Errors are recorded with AddExceptionData and rethrown to the caller.
        /// </summary>
        public void QueryDetail(int billid)
        {
            string msg = "在查询细单时出现错误！";
            try
            {
                currForm.Cursor = Cursors.WaitCursor;
                // billid is an int, so only digits reach the SQL; for example, 42 gives " WHERE
                // t.BILLID = 42".
                string whereDetail = string.Format(" WHERE {0}.BILLID = {1}", TableAliaseName, billid);
                string sql = CurrFpSpreadStyle.DynamicSqlDetail(currForm.MainBillTypeID, TableAliaseName, whereDetail);
                DataTable dtDetail = SFBOFactory.GetSFBaseBO().FindDataBySQL(sql);
                QueryAndShowVoucher(FPDetailVoucher, dtDetail);

                int curBalColNo = CurrFpSpreadStyle.GetFieldVColNo(2, "CURBAL");
                int ccidColNo = CurrFpSpreadStyle.GetFieldVColNo(2, "CCID");
                for (int i = 0; i < FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    // The row Tag records each row's state; rows added later get 增加, so every row
                    // loaded here starts as 浏览.
                    FPDetailVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.浏览;
                    // Balances are looked up only when the CURBAL column exists beyond column 0,
                    // with one service call per line, using the CCID text of that row.
                    if (curBalColNo > 0)
                    {
                        //获取资金账户余额
                        MABalanceDTO balanceDto = MAService.FindBalance(60, Convert.ToInt32(FPDetailVoucher.ActiveSheet.Cells[i, ccidColNo].Text));
                        FPDetailVoucher.ActiveSheet.Cells[i, curBalColNo].Text = balanceDto.CurBal.ToString();
                    }
                }

                // The sum row is added after the loop, so it gets no balance lookup and no
                // row-state tag.
                CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "错误信息", msg);
                throw ex;
            }
            finally
            {
                currForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 根据数据权限，自动将数据导入明细单
        /// </summary>
        /// <param name="sourceQueryConditionReadonly"></param>
        internal void SelectSourceVoucher(bool sourceQueryConditionReadonly)
        {
            try
            {
                // Source data can only be picked while editing: the 浏览 and 减 states are rejected
                // with a message.
                if (EditState == EditState.浏览)
                {
                    ShowInformationMsg("浏览状态下不能选择来源收入数据。");
                    return;
                }
                if (EditState == EditState.减)
                {
                    ShowInformationMsg("导入数据时不能选择来源收入数据。！");
                    return;
                }
                // The literal "t" is the same alias as TableAliaseName; the main table id comes
                // from the definition loaded by QueryBill.
                string dataRight = GetUserAllDataRight(ApplicationContext.BusinessParameters.UserID, currForm.MenuID, "t", VoucherMainTableDefine.TableID);
                // A data right of "none" ends the action without a message.
                if (dataRight == "none")
                {
                    return;
                }

                SelectSourceDataAndUpdateDetailVoucher(dataRight, sourceQueryConditionReadonly);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("选择来源数据时出现错误！错误信息：" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 复制并加行
        /// </summary>
        internal void AddSourceVoucher()
        {
            try
            {
                // Inserts a copy of the active detail row directly below it and marks the copy as
                // new; it refuses in the 浏览 state or when no row is active.
                if (EditState == EditState.浏览)
                {
                    ShowInformationMsg("浏览状态下不能作加行操作。");
                    return;
                }
                if (FPDetailVoucher.ActiveSheet.RowCount == 0 || FPDetailVoucher.ActiveSheet.ActiveRow == null)
                {
                    ShowInformationMsg("请先选中要复制的行后再操作。");
                    return;
                }
                int currRow = FPDetailVoucher.ActiveSheet.ActiveRowIndex;
                // The new row goes at currRow + 1, so the source row keeps its index and the copy
                // becomes the next row.
                FPDetailVoucher.ActiveSheet.Rows.Add(currRow + 1, 1);

                for (int i = 0; i < FPDetailVoucher.ActiveSheet.ColumnCount; i++)
                {
                    // BILLID and OUTGOID are left empty in the copy, so it does not carry the
                    // source row's key values; all other columns are copied.
                    if (i == CurrFpSpreadStyle.GetFieldVColNo(2, "BILLID")
                        || i == CurrFpSpreadStyle.GetFieldVColNo(2, "OUTGOID"))
                    {
                        continue;
                    }
                    // Both Value and Tag are copied, so cells whose Tag holds a picked item keep
                    // that item in the copy.
                    FPDetailVoucher.ActiveSheet.Cells[currRow + 1, i].Value =
                        FPDetailVoucher.ActiveSheet.Cells[currRow, i].Value;
                    FPDetailVoucher.ActiveSheet.Cells[currRow + 1, i].Tag =
                        FPDetailVoucher.ActiveSheet.Cells[currRow, i].Tag;
                }

                FPDetailVoucher.ActiveSheet.Rows[currRow + 1].VerticalAlignment = CellVerticalAlignment.Center;
                // The header text is saved into its own Tag, the same save-in-Tag pattern that
                // CancelEditData reads back on the main grid.
                FPDetailVoucher.ActiveSheet.RowHeader.Cells[currRow + 1, 0].Tag =
                    FPDetailVoucher.ActiveSheet.RowHeader.Cells[currRow + 1, 0].Text;
                currForm.FpStyleMain.SetRowNewState(2, currRow + 1);
                FPDetailVoucher.ActiveSheet.SetActiveCell(currRow + 1, 0);
                // Tagging the row 增加 tells new rows apart from rows loaded by QueryDetail, which
                // are tagged 浏览.
                FPDetailVoucher.ActiveSheet.Rows[currRow + 1].Tag = DetailRowState.增加;
            }
            catch(Exception ex)
            {
                ShowErrorMsg("复制并加行时出现错误！错误信息：" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询"列账"主基础数据
        /// </summary>
        /// <param name="dataRight"></param>
        private void SelectSourceDataAndUpdateDetailVoucher(string dataRight, bool sourceQueryConditionReadonly)
        {
            try
            {
                System.Windows.Forms.DialogResult dialogResult;
                // The dialog receives the CCIDs already in the detail grid, the data right, the
                // current main row and whether its conditions are read-only; it reports the user's
                // choice through dialogResult.
                BillOutGoSelectSourceForm selectSourceForm = new BillOutGoSelectSourceForm(currForm.MenuID);
                selectSourceForm.SelectSoruceData(currForm, 
                    GetSelectedDetailVoucherList(), dataRight, currForm.CurRow, sourceQueryConditionReadonly, 
                    out dialogResult);

                // Cancelling the dialog leaves the detail grid and its active cell as they were.
                if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                //更新细单定位
                if (FPDetailVoucher.ActiveSheet.RowCount > 0)
                {
                    int colNo = currForm.FpStyleMain.GetFieldVColNo(2, "BILLSEQNO");
                    if (colNo != -1)
                    {
                        FPDetailVoucher.ActiveSheet.SetActiveCell(FPDetailVoucher.ActiveSheet.RowCount - 1, colNo);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Collects the CCID of every detail row except the sum row. Duplicates are kept in row
        /// order, and an empty grid gives an empty list.
        /// </summary>
        protected List<int> GetSelectedDetailVoucherList()
        {
            try
            {
                List<int> ccidList = new List<int>();
                for (int i = 0; i < FPDetailVoucher.ActiveSheet.Rows.Count; i++)
                {
                    if (currForm.FpStyleMain.IsSumRow(FPDetailVoucher, i))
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
        /// 初始化并绑定控件
        /// </summary>
        private FpSpreadStyle InitFpreadStyle(int billid, FpSpread fspreadMain, FpSpread fspreadDetail, bool needQuery)
        {
            // The main table is resolved from the voucher definition. The query layout panel is
            // passed to the style only when needQuery is true, and the constructor always passes
            // true.
            VmVoucherDefine vdInfo = VMService.GetSingleVoucherDefineByID(billid);
            DicTable tableInfo = DCService.GetSingleTable(vdInfo.VoucherMainTable);

            if (needQuery)
            {
                return new FpSpreadStyle(fspreadMain, fspreadDetail, currForm.tlpQuery, tableInfo.TableID, billid, currForm.MenuID);
            }
            else
            {
                return new FpSpreadStyle(fspreadMain, fspreadDetail, null, tableInfo.TableID, billid, currForm.MenuID);
            }
        }

        /// <summary>
        /// 增加明细
        /// </summary>
        public void AddDetailRow()
        {
            string msg = this.GetType().ToString() + ".AddDetailRow()在 添加支出明细 时出现错误！";
            try
            {
                FpSpread fsMain = currForm.FpStyleMain.MainVoucherCtrl;
                FpSpread fsDetail = currForm.FpStyleMain.DetailVoucherCtrl;

                // A detail line can only be added while a main row is active and the form is not
                // in the 浏览 state.
                if (fsMain.ActiveSheet.Rows.Count > 0 && fsMain.ActiveSheet.ActiveRowIndex >= 0)
                {
                    if (EditState == EditState.浏览)
                    {
                        ShowInformationMsg(Resource.INFO_41001);
                        return;
                    }
                    // The sum row is taken off first, so the new line lands after the last real
                    // line and the sum row can be put back at the bottom.
                    currForm.FpStyleMain.RemoveSumRow(fsDetail);

                    // With no rows, Rows.Count++ grows the sheet by one and its post-increment
                    // gives back the old count 0 as newrow; with 3 real rows, the new line is
                    // inserted at index 3.
                    int newrow = fsDetail.ActiveSheet.RowCount;
                    if (newrow <= 0)
                    {
                        newrow = fsDetail.ActiveSheet.Rows.Count++;
                    }
                    else
                    {
                        fsDetail.ActiveSheet.Rows.Add(newrow, 1);
                    }

                    fsDetail.ActiveSheet.Rows[newrow].VerticalAlignment = CellVerticalAlignment.Center;
                    // The original header text is kept in its Tag, as done for copied rows in
                    // AddSourceVoucher.
                    fsDetail.ActiveSheet.RowHeader.Cells[newrow, 0].Tag = fsDetail.ActiveSheet.RowHeader.Cells[newrow, 0].Text;
                    currForm.FpStyleMain.SetRowNewState(2, newrow);
                    fsDetail.ActiveSheet.SetActiveCell(newrow, 0);
                    fsDetail.ActiveSheet.Rows[newrow].Tag = DetailRowState.增加;

                    #region 设置行默认值
                    // Default values come from the voucher detail configuration, which uses the
                    // VoucherDefineInfo loaded by QueryBill.
                    SetDefaultValue(newrow);
                    #endregion
                    // The sum row is added back after the defaults are written, so its totals
                    // include the new line.
                    currForm.FpStyleMain.AddSumRow(fsDetail);

                }
                else
                {
                    ShowInformationMsg("请选中一个主单");
                }

            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "错误信息", msg);
                throw ex;
            }
        }

        /// <summary>
        /// 删除明细
        /// </summary>
        public void DelDetailRow()
        {
            string msg = "删除细单行时出现错误！";
            try
            {
                FpSpread fsMain = currForm.FpStyleMain.MainVoucherCtrl;
                FpSpread fsDetail = currForm.FpStyleMain.DetailVoucherCtrl;

                // The checks run in order: the 浏览 state, an empty grid, no active row, and finally
                // the sum row itself.
                if (EditState == EditState.浏览)
                {
                    ShowInformationMsg(Resource.INFO_41002);
                    return;
                }
                if (fsDetail.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有可删除数据。");
                    return;
                }
                if (fsDetail.ActiveSheet.ActiveRowIndex < 0)
                {
                    ShowInformationMsg(Resource.INFO_41003);
                    return;
                }
                if (currForm.FpStyleMain.IsSumRow(fsDetail, fsDetail.ActiveSheet.ActiveRowIndex))
                {
                    ShowInformationMsg("合计行不能删除。");
                    return;
                }
                // The sum row is removed before deleting so the active index points to a real
                // line.
                currForm.FpStyleMain.RemoveSumRow(fsDetail);
                fsDetail.ActiveSheet.RemoveRows(fsDetail.ActiveSheet.ActiveRowIndex, 1);
                // The sum row is rebuilt after the deletion, so its totals no longer include the
                // removed line.
                currForm.FpStyleMain.AddSumRow(fsDetail);

            }
            catch (Exception ex)
            {
                ShowErrorMsg(msg, ex);
            }
        }

        /// <summary>
        /// Fills the defaults of one detail row from the voucher's detail configuration. Columns
        /// with input style 1 or 2 get the first element item available to the user and menu at the
        /// column's use level. Other configured columns whose code format is "####-##-##" get the
        /// login time as text.
        /// </summary>
        public void SetDefaultValue(int row)
        {
            int col = -1;

            #region 设置光标默认值
            List<VmVoucherDetailCfg> detailList = VMService.GetVoucherDetailConfig(VoucherDefineInfo.VoucherID);
            foreach (VmVoucherDetailCfg cfg in detailList)
            {
                if (cfg.InputStyle == 1 || cfg.InputStyle == 2)
                {
                    //取出详细信息,填写默认值
                    DicTableColumn cInfo = DCService.GetSingleTableColumn(cfg.ColumnID);
                    List<ElementItem> item = PTElement.GetElementItemsByLevel(cInfo.SourceElement, cInfo.UseLevel,
                        ApplicationContext.BusinessParameters.UserID, currForm.MenuID);

                    col = CurrFpSpreadStyle.GetFieldVColNo(2, cInfo.ColumnCode);
                    if (col != -1 && item.Count > 0)
                    {
                        // ShowStyle 1 shows the code, 2 the name and 3 both; for example, code
                        // "01" and name "A" give "[01]A". Other styles leave the text unchanged.
                        switch (cfg.ShowStyle)
                        {
                            case 1:
                                FPDetailVoucher.ActiveSheet.Cells[row, col].Text = item[0].ElementItemCode;
                                break;
                            case 2:
                                FPDetailVoucher.ActiveSheet.Cells[row, col].Text = item[0].ElemnetItemName;
                                break;
                            case 3:
                                FPDetailVoucher.ActiveSheet.Cells[row, col].Text = "[" + item[0].ElementItemCode + "]" + item[0].ElemnetItemName;
                                break;
                        }
                        // The chosen item is stored in the cell Tag for every show style, so the
                        // cell counts as picked even when its text is not set.
                        FPDetailVoucher.ActiveSheet.Cells[row, col].Tag = item[0];
                    }
                }
                else if (cfg.ColumnID > -1)
                {
                    DicTableColumn cInfo = DCService.GetSingleTableColumn(cfg.ColumnID);
                    col = CurrFpSpreadStyle.GetFieldVColNo(2, cInfo.ColumnCode);
                    if (cInfo.CodeFormat.Equals("####-##-##"))
                    {
                        FPDetailVoucher.ActiveSheet.Cells[row, col].Text = ApplicationContext.BusinessParameters.UserLoginTime.ToString();
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Apart from setting and resetting the cursor, this handler changes nothing in either
        /// branch; the sum-row check only ends it early.
        /// </summary>
        private void fpDetailVoucher_Sheet1_CellChanged(object sender, FarPoint.Win.Spread.SheetViewEventArgs e)
        {
            string msg = "记录细单状态时出现错误！";
            try
            {
                currForm.Cursor = Cursors.WaitCursor;

                //当改变合计行时，不设为修改状态
                if (currForm.FpStyleMain != null && currForm.FpStyleMain.IsSumRow(FPDetailVoucher, e.Row))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(msg, ex);
                return;
            }
            finally
            {
                currForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks before closing while an addition, edit or import is unsaved; only a Cancel answer
        /// keeps the form open. The 浏览 state and the states handled by the default branch close
        /// without a prompt.
        /// </summary>
        private void BillOutGoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                String exitConfirm = "";
                switch (EditState)
                {
                    case EditState.加:
                        exitConfirm = string.Format("新建的{0}尚未保存，关闭窗口会丢失数据，确定关闭窗口吗？",
                            VoucherDefineInfo.VoucherName);
                        e.Cancel = (ShowQuestionMsg(exitConfirm) == DialogResult.Cancel);
                        break;
                    case EditState.修改:
                        exitConfirm = string.Format("修改的{0}尚未保存，关闭窗口会丢失数据，确定关闭窗口吗？",
                            VoucherDefineInfo.VoucherName);
                        e.Cancel = (ShowQuestionMsg(exitConfirm) == DialogResult.Cancel);
                        break;
                    case EditState.浏览:
                        e.Cancel = false;
                        break;
                    case EditState.导入:
                        exitConfirm = string.Format("导入的{0}尚未保存，关闭窗口会丢失数据，确定关闭窗口吗？",
                            VoucherDefineInfo.VoucherName);
                        e.Cancel = (ShowQuestionMsg(exitConfirm) == DialogResult.Cancel);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("关闭窗体前检查数据状态时出现错误！", ex);
                // If the check itself fails, closing is still allowed, so an error never traps the
                // user in the form.
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Opens the bill-status picker for the workflow linked to this menu and copies the single
        /// chosen status into the text box, with its code in the Tag. Setting the radio buttons
        /// raises the shared CheckedChanged handler whenever their value changes, which empties
        /// both grids.
        /// </summary>
        private void txtStatus_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            string msg = "选择单据状态时出现错误！";
            try
            {
                int wfid = currForm.ActionUIC.WFService.FindWFDescByMenu(currForm.MenuID);
                ChooseBillStatusForm frmChooseBillType = new ChooseBillStatusForm(wfid);
                if (frmChooseBillType.ShowDialog() == DialogResult.OK)
                {
                    if (frmChooseBillType.ListView.SelectedItems.Count == 1)
                    {
                        ListViewItem item = frmChooseBillType.ListView.SelectedItems[0];
                        // Status "0" clears both radio buttons; any other status takes the
                        // finished/waiting choice made in the dialog.
                        if (item.Text != "0")
                        {
                            currForm.txtStatus.Text = item.SubItems[1].Text;
                            currForm.txtStatus.Tag = item.Text;
                            currForm.optDoneVoucher.Checked = frmChooseBillType.rdfinished.Checked;
                            currForm.optUndoVoucher.Checked = frmChooseBillType.rdwaiting.Checked;
                        }
                        else
                        {
                            currForm.txtStatus.Text = item.SubItems[1].Text;
                            currForm.txtStatus.Tag = item.Text;
                            currForm.optDoneVoucher.Checked = false;
                            currForm.optUndoVoucher.Checked = false;
                        }
                    }
                    else
                    {
                        // OK without exactly one selection clears the status and both radio
                        // buttons.
                        currForm.txtStatus.Text = "";
                        currForm.txtStatus.Tag = null;
                        currForm.optDoneVoucher.Checked = false;
                        currForm.optUndoVoucher.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(msg, ex);
            }
        }

        /// <summary>
        /// Copies the single chosen user into the box, with the name as text and the code in the
        /// Tag. Any other result on OK clears only the text, and the Tag keeps the previous code.
        /// </summary>
        private void txtUser_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            ChooseUserForm frmChooseUser = new ChooseUserForm();
            if (frmChooseUser.ShowDialog() == DialogResult.OK)
            {
                if (frmChooseUser.ListView.SelectedItems.Count == 1)
                {
                    ListViewItem item = frmChooseUser.ListView.SelectedItems[0];
                    currForm.txtUser.Text = item.SubItems[1].Text;
                    currForm.txtUser.Tag = item.Text;
                }
                else
                {
                    currForm.txtUser.Text = "";
                }
            }
        }

        /// <summary>
        /// Signature used to queue cell updates with BeginInvoke from the edit-mode handler.
        /// </summary>
        protected delegate void SetCellText(FpSpread fsdata, int row, int col, string text, object tag);

        /// <summary>
        /// Fills the receiver columns of one detail row from the bank-account record of the picked
        /// item, then moves the cursor past those columns. tag must be an ElementItem, or the cast
        /// throws and is rethrown; when no account row is found, nothing changes.
        /// </summary>
        private void SetReciAccountCellText(FpSpread fsdata, int row, int col, string text, object tag)
        {
            try
            {
                int itemId = ((ElementItem)tag).ElementItemID;
                // The item id is an int, so only a number is formatted into the query, under the
                // service's schema prefix.
                string sql = string.Format("select ACCOUNTNAME, BANKNO, BANKNAME, ACCOUNTCODE from {0}T_DICBANKACCOUNT t where t.itemid={1}",
                    SFBillService.Schema, itemId);
                DataTable dt = SFBillService.FindDataBySQL(sql);
                if (dt.Rows.Count > 0)
                {
                    int recAccIdCol = currForm.FpStyleMain.GetFieldVColNo(2, "RECIACCOUNTID");
                    int recINameCol = currForm.FpStyleMain.GetFieldVColNo(2, "RECINAME");
                    int recIBankNoCol = currForm.FpStyleMain.GetFieldVColNo(2, "RECIBANKNO");
                    int recIBankNameCol = currForm.FpStyleMain.GetFieldVColNo(2, "RECIBANKNAME");
                    int recIAccCol = currForm.FpStyleMain.GetFieldVColNo(2, "RECIACCOUNT");

                    // Each column is filled only if it is found beyond column 0; values come from
                    // the first returned row, in the order of the select list.
                    if (recAccIdCol > 0)
                    {
                        fsdata.ActiveSheet.Cells[row, recAccIdCol].Text = tag.ToString();
                        fsdata.ActiveSheet.Cells[row, recAccIdCol].Tag = tag;
                    }
                    if (recINameCol > 0)
                    {
                        fsdata.ActiveSheet.Cells[row, recINameCol].Text = dt.Rows[0][0].ToString();
                    }
                    if (recIBankNoCol > 0)
                    {
                        fsdata.ActiveSheet.Cells[row, recIBankNoCol].Text = dt.Rows[0][1].ToString();
                    }
                    if (recIBankNameCol > 0)
                    {
                        fsdata.ActiveSheet.Cells[row, recIBankNameCol].Text = dt.Rows[0][2].ToString();
                    }
                    if (recIAccCol > 0)
                    {
                        fsdata.ActiveSheet.Cells[row, recIAccCol].Text = dt.Rows[0][3].ToString();
                    }

                    // The cursor goes to the column after the rightmost receiver column; for
                    // example, columns 5 to 9 give column 10, and if none is shown all are -1, so
                    // the cursor goes to column 0.
                    int recCol = Math.Max(recAccIdCol, recINameCol);
                    recCol = Math.Max(recCol, recIBankNoCol);
                    recCol = Math.Max(recCol, recIBankNameCol);
                    recCol = Math.Max(recCol, recIAccCol);
                    fsdata.ActiveSheet.SetActiveCell(row, recCol + 1);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// When editing starts in an empty, untagged receiver-account, receiver-name or digest
        /// cell, it opens the matching picker. The column header's Tag carries the ColumnInfo, and
        /// columns without one or without a dictionary column are ignored.
        /// </summary>
        private void fpDetailVoucher_EditModeOn(object sender, EventArgs e)
        {
            string msg = "编辑明细数据时出现错误！";
            try
            {
                FpSpread fsMain = currForm.FpStyleMain.MainVoucherCtrl;
                FpSpread fsdata = currForm.FpStyleMain.DetailVoucherCtrl;

                object tag = fsdata.ActiveSheet.ColumnHeader.Cells[0, fsdata.ActiveSheet.ActiveColumnIndex].Tag;
                if (tag == null)
                {
                    return;
                }
                ColumnInfo colInfo = (ColumnInfo)tag;
                if (colInfo.DicColumn == null)
                {
                    return;
                }
                int iRow = fsdata.ActiveSheet.ActiveCell.Row.Index;
                int iCol = fsdata.ActiveSheet.ActiveCell.Column.Index;

                string txt = "";
                object tagValue = null;
                if (colInfo.DicColumn.ColumnCode == "RECIACCOUNT" || colInfo.DicColumn.ColumnCode == "RECINAME")
                {
                    if (String.IsNullOrEmpty(fsdata.ActiveSheet.Cells[iRow, iCol].Text) && fsdata.ActiveSheet.Cells[iRow, iCol].Tag == null)
                    {
                        // On OK the picker has already written the active cell's text and Tag; the
                        // other receiver columns are filled later through BeginInvoke, and editing
                        // is cancelled so the picked value is kept.
                        if (currForm.FpStyleMain.SelElementItemByForm(fsdata, fsdata.ActiveSheet.ActiveRowIndex,
                            fsdata.ActiveSheet.ActiveColumnIndex, colInfo, "SFRECEIVEACCOUNT") == DialogResult.OK)
                        {
                            txt = fsdata.ActiveSheet.ActiveCell.Text;
                            tagValue = fsdata.ActiveSheet.ActiveCell.Tag;
                            // The column argument -1 is passed through, but SetReciAccountCellText
                            // does not use it; it finds its columns by field code.
                            fsdata.BeginInvoke(new SetCellText(SetReciAccountCellText),
                                fsdata, iRow, -1, txt, tagValue);
                            //关闭编辑
                            fsdata.CancelCellEditing();
                        }
                        else
                        {
                            // After a cancelled pick, the empty-string Tag stops the picker from
                            // reopening for this cell until EditModeOff sets the Tag back to null.
                            fsdata.ActiveSheet.ActiveCell.Tag = "";
                        }
                    }
                }
                else if (colInfo.DicColumn.ColumnCode == "DIGEST")
                {
                    if (String.IsNullOrEmpty(fsdata.ActiveSheet.Cells[iRow, iCol].Text) && fsdata.ActiveSheet.Cells[iRow, iCol].Tag == null)
                    {
                        if (currForm.FpStyleMain.SelElementItemByForm(fsdata, fsdata.ActiveSheet.ActiveRowIndex,
                            fsdata.ActiveSheet.ActiveColumnIndex, colInfo, "DIGESTFORMULA") == DialogResult.OK)
                        {
                            txt = fsdata.ActiveSheet.ActiveCell.Text;
                            tagValue = fsdata.ActiveSheet.ActiveCell.Tag;
                            // The digest value is written back to the same cell in a queued call
                            // that runs after this event; unlike the account branch, editing is
                            // not cancelled.
                            fsdata.BeginInvoke(new SetCellText(delegate(FpSpread fs, int r, int c, string str, object cellTag)
                            {
                                fs.ActiveSheet.Cells[r, c].Text = str;
                                fs.ActiveSheet.Cells[r, c].Tag = cellTag;
                            }), fsdata, iRow, iCol, txt, tagValue);
                        }
                        else
                        {
                            fsdata.ActiveSheet.ActiveCell.Tag = "";
                        }
                    }
                }
			}
			catch (Exception ex)
			{
                ShowErrorMsg(msg, ex);
			}
		}

		/// <summary>
		/// When the user leaves a receiver or digest cell with empty text, its leftover Tag is
		/// cleared, so the next edit opens the picker again; any exception is ignored.
		/// </summary>
		private void fpDetailVoucher_EditModeOff(object sender, EventArgs e)
		{
			try
			{
                FpSpread fsMain = currForm.FpStyleMain.MainVoucherCtrl;
                FpSpread fsdata = currForm.FpStyleMain.DetailVoucherCtrl;

                object tag = fsdata.ActiveSheet.ColumnHeader.Cells[0, fsdata.ActiveSheet.ActiveColumnIndex].Tag;
                if (tag == null)
                {
                    return;
                }
                ColumnInfo colInfo = (ColumnInfo)tag;
                if (colInfo.DicColumn == null)
                {
                    return;
                }

                if (colInfo.DicColumn.ColumnCode == "RECIACCOUNT" || colInfo.DicColumn.ColumnCode == "RECINAME"
                    || colInfo.DicColumn.ColumnCode == "DIGEST")
                {
                    int iRow = fsdata.ActiveSheet.ActiveCell.Row.Index;
                    int iCol = fsdata.ActiveSheet.ActiveCell.Column.Index;

                    if (String.IsNullOrEmpty(fsdata.ActiveSheet.Cells[iRow, iCol].Text) && fsdata.ActiveSheet.Cells[iRow, iCol].Tag != null)
                    {
                        fsdata.ActiveSheet.Cells[iRow, iCol].Tag = null;
                    }
                }
			}
			catch
			{}
		}

        /// <summary>
        /// Marks a main row as changed when one of its editable columns changes in the 修改 state.
        /// Sum rows and other states are ignored, and rows tagged 增加 keep that tag.
        /// </summary>
        public void FpSpread_CellChanged(object sender, FarPoint.Win.Spread.SheetViewEventArgs e)
        {
            try
            {
                currForm.Cursor = Cursors.WaitCursor;

                //当改变合计行时，不设为修改状态
                if (CurrFpSpreadStyle.IsSumRow(FPMainVoucher, e.Row))
                {
                    return;
                }

                //不是修改状态时，不记录修改
                if (BussnessForm.OutGoManaUIC.EditState != EditState.修改)
                {
                    return;
                }

                bool bModify = false;
                // A linear search of EditableColumnIndex for the changed column; only listed
                // columns count as changes.
                for (int i = 0; i < EditableColumnIndex.Count; i++)
                {
                    if (e.Column == EditableColumnIndex[i])
                    {
                        bModify = true;
                        break;
                    }
                }
                if (bModify)
                {
                    // A null Tag or 浏览 becomes 修改; any other Tag must be a DetailRowState, or the
                    // cast throws and the error is reported below.
                    if (FPMainVoucher.ActiveSheet.Rows[e.Row].Tag == null || (DetailRowState)FPMainVoucher.ActiveSheet.Rows[e.Row].Tag == DetailRowState.浏览)
                    {
                        FPMainVoucher.ActiveSheet.Rows[e.Row].Tag = DetailRowState.修改;
                    }
                }

            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_41007, ex);
            }
            finally
            {
                currForm.Cursor = Cursors.Default;
            }
        }
    }
}
