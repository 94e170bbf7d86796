/*
 * Runs a Windows Forms screen that lists revenue bills in a spread grid, queries them from the
 * database and feeds print and edit actions. The constructor reads the form's Para1 to choose an
 * action layout or a query layout, and closes the form if Para1 matches neither; it then builds
 * the grid style and wires the grid, radio-button and closing events. QueryBill settles any
 * pending New, Edit or Import state, then builds a WHERE clause through
 * GetQueryWhereForMainDetailVoucher, runs the SQL and fills the main grid with a sum row. In CHECK
 * mode column 0 holds checkboxes: CellClick toggles them, and GetSelectedBillIDs and the two
 * print-SQL builders read them. The shared EditState decides what QueryBill asks, whether cell
 * changes clear dependent cells and whether closing needs confirmation. VoucherDefineInfo and
 * VoucherMainTableDefine are assigned in QueryBill and read afterwards by the WHERE builder,
 * AddMainRow, template choice and the closing prompts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.SF.BLL;
using LANDANEX.PT.UIControl;
using LANDANEX.SF.MODEL;
using LANDANEX.SF.UI.BILL;
using LANDANEX.PT.UI;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.DC;
using LANDANEX.DC.Enum;
using LANDANEX.DC.Model.Table;
using LANDANEX.VM.Model;
using LANDANEX.WF.Model;

namespace LANDANEX.SF.UI.BasicUIC
{
    /// <summary>
    /// 管理单据的界面控制器
    /// </summary>
    public class BillRevenueManaUIC : SFRootUIC
    {
        #region 私有成员
        /// <summary>
        /// 界面[管理单据]
        /// </summary>
        private BillRevenueForm currForm;
        /// <summary>
        /// 可编辑的Spread列
        /// </summary>
        private List<int> editableColumnIndex;

        /// <summary>
        /// Holds the full runtime type name, set once in the constructor and exposed read-only
        /// through ClassName.
        /// </summary>
        private string mClassName;

        #endregion 私有成员

        #region 访问器

        /// <summary>
        /// Wraps the editableColumnIndex field; getEditableColumnIndex builds and returns its own
        /// list and does not assign this property.
        /// </summary>
        public List<int> EditableColumnIndex
        {
            get
            {
                return editableColumnIndex;
            }
            set
            {
                editableColumnIndex = value;
            }
        }

        /// <summary>
        /// 已经定义好的main单表名称
        /// </summary>
        public string TableAliaseName
        {
            // Fixed alias "t" placed before column names in the SQL built by QueryBill,
            // QueryDetail and the WHERE builder; AddMainRow passes the same literal "t" to the
            // data-right lookup, so the two must stay equal.
            get { return "t"; }
        }

        /// <summary>
        /// Returns the name captured in the constructor, so a subclass reports its own full type
        /// name.
        /// </summary>
        protected string ClassName
        {
            get { return mClassName; }
        }

        /// <summary>
        /// 主单主键列名
        /// </summary>
        protected string primaryMainKeyName = "BILLID";

        /// <summary>
        /// 主键列名
        /// </summary>
        protected string primaryKeyName = "REVENUEID";
        #endregion 访问器定义

        #region 构造器
        /// <summary>
        /// 根据窗口实例构造一个界面控制器.界面控制器只能在关联一个窗口的情况下才能执行业务操作
        /// </summary>
        /// <param name="bussnessForm">管理单据的界面</param>
        public BillRevenueManaUIC(BillRevenueForm bussnessForm) :
            base(bussnessForm, bussnessForm.fpMainVoucher, null)
        {
            // Any setup failure is rethrown, so the caller creating the controller sees the
            // exception.
            try
            {
                currForm = bussnessForm;

                // GetType() gives the runtime type, so a derived controller stores its own name
                // here, not this class's.
                mClassName = this.GetType().FullName;

                // 初始化查询类型

                if (currForm.Para1.ToUpper() == "BILLREVENUEACTIONUIC")
                {
                    // Action layout: the base helper sets up the query-state panel with the
                    // pending and done radio buttons.
                    SetVoucherQueryType(currForm.pnlQueryStateType, currForm.optUndoVoucher
                        , currForm.optDoneVoucher);
                }
                else if (currForm.Para1.ToUpper() == "BILLREVENUEQUERYUIC")
                {
                    // Query layout: the panel is shown at a fixed height of 30, and the two radio
                    // buttons are hidden and replaced by a status picker, a date range and an
                    // operator picker.
                    this.currForm.pnlQueryStateType.Visible = true;
                    currForm.pnlQueryStateType.Height = 30;

                    this.currForm.optDoneVoucher.Visible = false;
                    this.currForm.optUndoVoucher.Visible = false;
                    this.currForm.lblSelectVoucherState.Visible = true;
                    this.currForm.txtStatus.Visible = true;
                    // The text box is read-only so its value can only come from the picker dialog;
                    // the BackColor reset keeps it from looking disabled.
                    this.currForm.txtStatus.ReadOnly = true;
                    this.currForm.txtStatus.BackColor = SystemColors.Window;
                    // The editor button opens the bill-status dialog, which fills this box and
                    // also sets the hidden radio buttons.
                    this.currForm.txtStatus.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtStatus_EditorButtonClick);

                    // Shows the labels and the two date editors of the date-range filter.
                    this.currForm.label1.Visible = true;
                    this.currForm.startdateText.Visible = true;
                    this.currForm.enddateText.Visible = true;
                    this.currForm.label2.Visible = true;

                    this.currForm.label3.Visible = true;
                    // The operator box is filled only from the user-picker dialog behind its
                    // editor button.
                    this.currForm.txtUser.Visible = true;
                    this.currForm.txtUser.ReadOnly = true;
                    this.currForm.txtUser.BackColor = SystemColors.Window;
                    this.currForm.txtUser.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtUser_EditorButtonClick);

                    // Formatting now as "yyyy-MM-01" and parsing it back gives midnight on the
                    // first day of the current month; for example the 17th of a month becomes the
                    // 1st at 00:00.
                    this.currForm.startdateText.DateTime = Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-01"));
                    // The end of the range is the current moment, time of day included.
                    this.currForm.enddateText.DateTime = System.DateTime.Now;

                }
                else
                {
                    // BeginInvoke posts the hide, message and close to the form's message loop, so
                    // they run after this constructor has returned instead of closing a form that
                    // is still being built.
                    currForm.BeginInvoke(new CloseFormDeleget
                        ((delegate()
                            {

                                // Every top-level control is hidden, so the misconfigured form
                                // shows nothing behind the error message.
                                foreach (var contrller in currForm.Controls)
                                {
                                    ((Control)contrller).Visible = false;
                                }
                                // The message is shown before Close, so the user sees why the
                                // window disappears.
                                ShowErrorMsg("系统配置错误：没有为窗体配置正确的界面控制器！");
                                currForm.Close();
                            })));
                    // Leaves the constructor early, so for an unknown Para1 the grid style and
                    // event handlers below are never set up.
                    return;
                }



                // 初始化业务发生相关信息
                string menuName = DCService.GetSingleElementItem("MENU", this.currForm.MenuID)
                    .ElemnetItemName;
                // The window title is the menu name from the dictionary service with a fixed
                // prefix, and the detail group box reuses the same name.
                currForm.Text = "财政专户"+menuName;
                currForm.gbDetailRange.Text = menuName + "明细单";

                // 初始化Fp样式
                currForm.FpStyleMain = InitFpreadStyle(currForm.MainBillTypeID, currForm.fpMainVoucher, null,
                    true);

                // The same style object is stored in the base class's current-style slot;
                // QueryBill, the print builders and the sum-row methods all go through
                // CurrFpSpreadStyle.
                CurrFpSpreadStyle = currForm.FpStyleMain;

                // 为新增的业务单据选择钩选列
                if (currForm.Para2.ToUpper()=="NEW")
                {

                }
                else if (currForm.Para2.ToUpper() == "CHECK")
                {
                    // CHECK mode shows column 0 and gives it checkbox cells; this checkbox cell
                    // type is what CellClick and both print-SQL builders test before treating rows
                    // as multi-selected. The NEW branch changes nothing.
                    currForm.fpMainVoucher.ActiveSheet.Columns[0].Visible = true;
                    currForm.FpStyleMain.SetCheckCellType(currForm.fpMainVoucher);
                }
                // Single-row selection is applied in every mode, so multi-selection comes only
                // from the checkbox column.
                CurrFpSpreadStyle.SetSingleSelect();

                
                // 点击主单Fp第一列切换复选框
                this.FPMainVoucher.CellClick += new CellClickEventHandler(FPMainVoucher_CellClick);

                // 切换单据查询方式的事件
                currForm.optDoneVoucher.CheckedChanged += new System.EventHandler(this.optVoucherQueryType_CheckedChanged);
                // Both radio buttons share one handler, so a change to either one clears the grid.
                currForm.optUndoVoucher.CheckedChanged += new System.EventHandler(this.optVoucherQueryType_CheckedChanged);

                // 关闭窗口前判断是否可以关闭
                currForm.FormClosing += new FormClosingEventHandler(this.BillOutGoForm_FormClosing);
                // The handler is attached to the sheet active now; a sheet switched in later would
                // not raise it.
                this.FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(fpMainVoucher_Sheet1_CellChanged);
            }
            catch (Exception e)
            {
                // Rethrows the caught exception to the code that created the controller.
                throw e;
            }
        }
        #endregion 构造器

        #region 控件事件

        /// <summary>
        /// 主单fp列单击事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void FPMainVoucher_CellClick(object sender, CellClickEventArgs e)
        {
            // Clicks in column 0 toggle the checkbox themselves, and only when that column really
            // has checkbox cells.
            try
            {
                // 点钩列-改变钩选状态
                if (e.Column == 0 && FPMainVoucher.ActiveSheet.Columns[0].CellType is FarPoint.Win.Spread.CellType.CheckBoxCellType)
                {
                    // An empty sheet has no row to toggle, so the click is ignored.
                    if (FPMainVoucher.ActiveSheet.RowCount > 0)
                    {
                        // A never-set cell counts as unchecked, so its first click sets it to
                        // true.
                        if (FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value == null)
                        {
                            FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = true;
                        }
                        else
                        {
                            // Otherwise the stored bool is inverted; the cast expects the cell to
                            // hold a bool.
                            FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = !(bool)FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors are shown to the user and not rethrown, so a failed toggle leaves the
                // grid usable.
                ShowErrorMsg("设置专户收入单的钩选状态时出现错误！", exp);
            }
        }
        /// <summary>
        /// 改变单据查询类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optVoucherQueryType_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The wait cursor covers the clearing and is always restored in the finally block.
                currForm.Cursor = Cursors.WaitCursor;
                // Changing the query state empties the main grid, so rows fetched under the
                // previous state are never shown under the new one; the user must query again.
                currForm.FpStyleMain.ClearActiveSheetRow(FPMainVoucher);
            }
            catch (Exception exp)
            {
                ShowErrorMsg("切换单据状态时发生错误！", exp);
            }
            finally
            {
                // Runs on success or failure, so the cursor never stays busy.
                currForm.Cursor = Cursors.Default;
            }
        }
        #endregion 控件事件处理

        #region 数据操作

        /// <summary>
        /// 查询单据列表
        /// </summary>
        public void QueryBill()
        {
            try
            {
                // Unsaved work has to be settled first because the query replaces every row in the
                // main grid.
                switch (currForm.RevenueManaUIC.EditState)
                {
                    case EditState.New:

                        // New state: Yes (No is the default button) discards the added rows
                        // through CancelAddData; No stops the query and leaves the data as it is.
                        if (ShowQuestionMsg(Resource.INFO_41016,
                            MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelAddData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case EditState.Edit:
                        // Edit state: CancelEditData sets Browse and calls QueryBill itself; when
                        // it returns, this call also carries on past the switch and runs its own
                        // query.
                        if (ShowQuestionMsg(Resource.INFO_41017,
                            MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelEditData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case EditState.Import:
                        // Import state: imported rows are discarded the same way as newly added
                        // ones.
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
                    default:
                        break;
                }
                // Bill IDs come from the base helper, using the menu, the panel's Tag read as an
                // int (a null Tag gives 0), the current user and the two radio-button states.
                string billIDList = GetVoucherBillIDList(currForm.MenuID,
                    Convert.ToInt32(currForm.pnlQueryStateType.Tag),
                    LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID,
                    currForm.optUndoVoucher.Checked,
                    currForm.optDoneVoucher.Checked);
                // Both definitions are reloaded on every query; the WHERE builder reads
                // VoucherMainTableDefine.TableCode, and later actions read these same fields.
                this.VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(currForm.MainBillTypeID);
                this.VoucherMainTableDefine = DCService.GetSingleTable(this.VoucherDefineInfo.VoucherMainTable);

                // The user's data-right condition for the main table, written against alias "t".
                string dataRight = GetUserDataRightForMainVoucher(LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, currForm.MenuID,
                    TableAliaseName, this.VoucherMainTableDefine.TableID,
                    currForm.MainBillTypeID);
                // 单据类型过滤条件
                
                if (dataRight != "")
                {
                    // When a right condition exists the fixed E10 restriction is joined with
                    // "and"; otherwise it becomes the whole condition, so dataRight is never empty
                    // after this block.
                    dataRight = dataRight + string.Format
                        ("  and t.E10 in (select itemid from t_dicextension10 where  "
                        + "itemcode in ('0201','0203','0204','0205','0206'))");
                }
                else
                {
                    // Same restriction without the leading "and", since nothing comes before it.
                    dataRight = dataRight + string.Format
                      ("   t.E10 in (select itemid from t_dicextension10 where  "
                      + "itemcode in ('0201','0203','0204','0205','0206'))");
                }
                // 过滤条件
                string queryDomain = CurrFpSpreadStyle.GetQueryCondtion(TableAliaseName);
                // The generated WHERE clause goes to the style object, which builds the full
                // SELECT for the main table and bill type.
                string querySql = CurrFpSpreadStyle.DynamicSql(this.VoucherMainTableDefine, currForm.MainBillTypeID,
                    TableAliaseName,
                    GetQueryWhereForMainDetailVoucher(
                    TableAliaseName, this.primaryKeyName, billIDList, dataRight, queryDomain)
                    );

                //清空原有的数据
                FPMainVoucher.ActiveSheet.RowCount = 0;


                // The query runs only after the grid was emptied, so a failed or empty query
                // leaves no stale rows behind.
                DataTable queryDataTable = SFBOFactory.GetSFBaseBO().FindDataBySQL(querySql);
                // When nothing is found, the detail grid, if present, is cleared too so it does
                // not show a bill that is no longer listed, and the method returns before the sum
                // row is added.
                if (queryDataTable.Rows.Count == 0)
                {
                    if (FPDetailVoucher != null && FPDetailVoucher.ActiveSheet.RowCount > 0)
                    {
                        CurrFpSpreadStyle.ClearActiveSheetRow(FPDetailVoucher);
                    }

                    // The message names the likely causes: no data, filters too strict, or no data
                    // rights.
                    ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");

                    return;
                }

                //查询并显示主单
                QueryAndShowVoucher(FPMainVoucher, queryDataTable);

                //显示合计行
                AddSumRow();

                // 焦点移至第一行与第一列
                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    // Focus and the active cell go to row 0, column 0, so the first bill is
                    // current after a query.
                    FPMainVoucher.Focus();
                    FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);
                }
            }
            catch (Exception e)
            {
                // Query errors are reported here and not rethrown to the caller.
                ShowErrorMsg(Resource.ERROR_40002, e);
            }
        }

        /// <summary>
        /// 查询单据（查询当前行的单据及明细）
        /// </summary>
        /// <param name="billid">单据ID</param>
        public void QueryDetail(int billid)
        {
            // Context message attached to any exception before it is rethrown.
            string m = "在查询细单时出现错误！";
            try
            {

                // The wait cursor is restored in finally even when the query throws.
                currForm.Cursor = Cursors.WaitCursor;
                // billid is an int, so it goes in unquoted; for billid 42 this gives " WHERE
                // t.BILLID = 42".
                string strWhere =
                   string.Format(" WHERE {0}.BILLID = {1}", TableAliaseName, billid);
                // The style object builds the detail SELECT for the bill type around this WHERE
                // clause.
                string selectSql = CurrFpSpreadStyle.DynamicSqlDetail(currForm.MainBillTypeID, TableAliaseName, strWhere);
                DataTable dataTable = SFBOFactory.GetSFBaseBO().FindDataBySQL(selectSql);
                QueryAndShowVoucher(FPDetailVoucher, dataTable);

                for (int i = 0; i < FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    // Each loaded detail row is tagged Unchanged, so rows added or edited later
                    // can be told apart from the loaded ones.
                    FPDetailVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.Unchanged;
                }

                // 显示合计行
                CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
            }
            catch (Exception e)
            {
                // Adds the context message to the exception and rethrows it, so the caller decides
                // how to report it.
                AddExceptionData(this, e, "错误信息", m);
                throw e;
            }
            finally
            {
                currForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 取消新增，移除新增行
        /// </summary>
        public void CancelAddData()
        {
            // The state goes back to Browse before the rows are removed, and the status bar is
            // updated to match.
            this.EditState = EditState.Browse;


            //清空新增行
            currForm.sbState.Panels[0].Text = "操作状态：浏览";
            // Walks from the last row down, so removing a row never shifts the index of a row
            // still to be checked.
            for (int i = FPMainVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
            {
                // Only rows whose row-header text is "*" are removed; rows loaded from the
                // database stay.
                if (FPMainVoucher.ActiveSheet.RowHeader.Cells[i, 0].Text != "*")
                {
                    continue;
                }
                // Column 0 is emptied before removal; AddMainRow writes the action description ID
                // there for new rows.
                FPMainVoucher.ActiveSheet.Cells[i, 0].Text = "";
                FPMainVoucher.ActiveSheet.Rows.Remove(i, 1);
            }

            // 显示查询结果第一行
            if (FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                // Makes the first remaining row active so the grid is not left without a current
                // row.
                FPMainVoucher.ActiveSheet.ActiveRowIndex = 0;
            }
        }
        /// <summary>
        /// 取消修改，恢复当前行并重新查询
        /// </summary>
        public void CancelEditData()
        {
            // The state is reset before the re-query so the QueryBill call below does not ask
            // again about unsaved edits.
            this.EditState = EditState.Browse;

            currForm.sbState.Panels[0].Text = "操作状态：浏览";
            // Clears column 0 of the edited row (currForm.CurRow) before its header is restored.
            FPMainVoucher.ActiveSheet.Cells[currForm.CurRow, 0].Text = "";
            // Restores the header text saved in the header cell's Tag (AddMainRow saves it this
            // way); it expects that Tag to be non-null.
            FPMainVoucher.ActiveSheet.RowHeader.Cells[currForm.CurRow, 0].Text 
                = FPMainVoucher.ActiveSheet.RowHeader.Cells[currForm.CurRow, 0].Tag.ToString();

            // Re-querying reloads the saved values and replaces the edited ones.
            QueryBill();
        }

        /// <summary>
        /// 获得主单界面的数据到单据DTO。
        /// </summary>
        /// <param name="dto">DTO实例</param>
        /// <param name="dtoType">DTO的类型</param>
        /// <param name="curRow">索引</param>
        protected void GetCurrentDTOInfo(SFBaseDTO dto, Type dtoType, int curRow)
        {
            try
            {
                // Starts at column 1 because column 0 holds the checkbox or the action description
                // ID, not a DTO field.
                for (int curCol = 1; curCol < FPMainVoucher.ActiveSheet.Columns.Count; curCol++)
                {
                    // Every remaining column is copied through SetProperyOfDTO using main-voucher
                    // rules.
                    SetProperyOfDTO(dto, dtoType, FPMainVoucher, curRow, curCol, (int)VoucherQueryColumn.MainVoucher);
                }
            }
            catch (Exception e)
            {
                AddExceptionData(this, e, "CurRow", curRow);
                throw e;
            }
        }


        /// <summary> 
        /// 获得界面的数据到单据DTO。
        /// </summary>
        /// <param name="dto">DTO实例</param>
        /// <param name="voucherDTOType">DTO的类型</param>
        /// <param name="gridCtrl">Fp控件</param>
        /// <param name="curRow">索引</param>
        /// <param name="curCol">索引</param>
        /// <param name="mainOrDetailVoucher">主单/细单 1:主单，2：细单</param>
        protected void SetProperyOfDTO(SFBaseDTO dto, Type voucherDTOType,
            FpSpread gridCtrl, int curRow, int curCol, int mainOrDetailVoucher)
        {
            try
            {
                // Each column header cell's Tag holds the ColumnInfo that maps the column to a
                // dictionary column; columns with no dictionary column are skipped.
                ColumnInfo columnInfo = ((ColumnInfo)gridCtrl.ActiveSheet.ColumnHeader.Cells[0, curCol].Tag);
                if (columnInfo.DicColumn == null)
                {
                    return;
                }
                System.Reflection.PropertyInfo propertyInfo
                    = base.GetPropertyInfo(voucherDTOType, columnInfo.DicColumn.ColumnCode);
                if (propertyInfo == null)
                {
                    return;
                }

                // The value is read only for the main voucher; for any other mainOrDetailVoucher
                // it stays empty and is written as zero or "".
                string value = "";
                if (mainOrDetailVoucher == (int)VoucherQueryColumn.MainVoucher)
                {
                    value = GetMainVoucherCellValue(columnInfo, gridCtrl, curRow, curCol);
                }

                // DataType "N" marks numeric columns; CodeFormat then picks the target type and
                // whether MoneyUnits scaling applies.
                if (columnInfo.DicColumn.DataType == "N")
                {
                    // An empty numeric cell becomes zero instead of failing a conversion of "".
                    if (string.IsNullOrEmpty(value))
                    {
                        // 注意类型匹配，以免发生异常
                        // 设置为0，避免金额在DTO中发生异常错误。
                        if (columnInfo.DicColumn.CodeFormat == "9")
                        {
                            // CodeFormat "9" writes an Int32, so the property must accept an int.
                            propertyInfo.SetValue(dto, Convert.ToInt32(0), null);
                        }
                        else
                        {
                            // Other formats convert decimal 0 to the property's own type, so
                            // double, float or nullable properties also accept it.
                            propertyInfo.SetValue(dto, ToPropertyType(Convert.ToDecimal(0), propertyInfo), null);
                        }
                    }
                    else
                    {
                        if (columnInfo.DicColumn.CodeFormat == "9")
                        {
                            // A non-integer text in a "9" column makes Convert.ToInt32 throw, and
                            // the catch rethrows it.
                            propertyInfo.SetValue(dto, Convert.ToInt32(value), null);
                        }
                        else if (columnInfo.DicColumn.CodeFormat == "15.2")
                        {
                            // The shown value is multiplied by MoneyUnits read as an int; for
                            // example "12.5" with MoneyUnits "10000" gives 125000, then converted
                            // to the property's type.
                            propertyInfo.SetValue(dto, ToPropertyType(Convert.ToDouble(value) * Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits), propertyInfo), null);
                        }
                        else if (columnInfo.DicColumn.CodeFormat == "4.2")
                        {
                            // Same scaling computed in float, e.g. "1.25" times 100 gives 125.
                            propertyInfo.SetValue(dto, ToPropertyType(Convert.ToSingle(value) * Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits), propertyInfo), null); 
                        }
                        else
                        {
                            // Any other numeric format is stored as a decimal with no MoneyUnits
                            // scaling, so the property must be decimal.
                            propertyInfo.SetValue(dto, Convert.ToDecimal(value), null); 
                        }
                    }
                }
                else
                {
                    // Non-numeric columns receive the raw string, so the property must be a
                    // string.
                    propertyInfo.SetValue(dto, value, null);
                }
            }
            catch (Exception e)
            {
                // Records which voucher kind was being copied, then rethrows.
                AddExceptionData(this, e, "mainOrDetailVoucher", mainOrDetailVoucher);
                throw e;
            }
        }

        /// <summary>
        /// 获得主单界面单元格值
        /// </summary>
        /// <param name="gridCtrl"></param>
        /// <param name="curRow"></param>
        /// <param name="curCol"></param>
        private string GetMainVoucherCellValue(ColumnInfo columnInfo,
            FpSpread gridCtrl, int curRow, int curCol)
        {
            // Returns the cell's stored ID for dictionary-sourced columns edited through a picker
            // (InputStyle 1 or 2, CodeFormat not "####"), and the shown text in every other case.
            string value = "";
            // 来源于表的记录(需要记录ID)
            if (!string.IsNullOrEmpty(columnInfo.DicColumn.SourceElement))
            {
                if (columnInfo.VmMainShow.InputStyle == 1 || columnInfo.VmMainShow.InputStyle == 2)
                {
                    if (columnInfo.DicColumn.CodeFormat != "####")
                    {
                        // A missing or DBNull Tag yields "0", so an unset picker cell becomes ID
                        // 0, not an empty string.
                        if (gridCtrl.ActiveSheet.Cells[curRow, curCol].Tag != null
                            && gridCtrl.ActiveSheet.Cells[curRow, curCol].Tag != DBNull.Value)
                        {
                            // An ElementItem Tag gives its numeric ID; any other Tag object is
                            // converted with ToString.
                            if (gridCtrl.ActiveSheet.Cells[curRow, curCol].Tag is ElementItem)
                            {
                                int elementItemID = ((ElementItem)gridCtrl.ActiveSheet.Cells[curRow, curCol].Tag).ElementItemID;
                                value = elementItemID.ToString();
                            }
                            else
                            {
                                value = gridCtrl.ActiveSheet.Cells[curRow, curCol].Tag.ToString();
                            }
                        }
                        else
                        {
                            value = "0";
                        }
                    }
                    else
                    {
                        // With CodeFormat "####" the shown text is used, even for a picker column.
                        value = gridCtrl.ActiveSheet.Cells[curRow, curCol].Text;
                    }
                }
                else
                {
                    value = gridCtrl.ActiveSheet.Cells[curRow, curCol].Text;
                }
            }
            else
            {
                value = gridCtrl.ActiveSheet.Cells[curRow, curCol].Text;
            }
            return value;
        }

        /// <summary>
        /// 全选/取消全选
        /// </summary>
        /// <param name="select">为是全选，否为取消全选</param>
        protected void SelectOrClearAllMainVoucher(bool select)
        {
            // Every row except the sum row gets the given checkbox value, so the sum row never
            // counts as selected.
            for (int row = 0; row < FPMainVoucher.ActiveSheet.RowCount; row++)
            {
                if (!CurrFpSpreadStyle.IsSumRow(FPMainVoucher, row))
                {
                    FPMainVoucher.ActiveSheet.Cells[row, 0].Value = select;
                }
            }
        }
        #endregion 数据操作

        #region 控制器辅助方法
        /// <summary>
        /// 为单据的主细单组织一个查询范围
        /// </summary>
        /// <param name="tableAliaseName">表别名</param>
        /// <param name="keyColumnName">主键列名</param>
        /// <param name="billIds">单据列表</param>
        /// <param name="dataRight">数据权限权限条件</param>
        /// <param name="queryDomain">页面的查询条件</param>
        /// <returns>合法的查询sql语句片段</returns>
        public string GetQueryWhereForMainDetailVoucher(string tableAliaseName, string keyColumnName,
            string billIds, string dataRight, string queryDomain)
        {
            try
            {
                // The builder is assembled without "where" and the keyword is inserted at the
                // front at the end, so each branch only has to decide whether to join with AND.
                StringBuilder whereBuilder = new StringBuilder();
                // The exact text " where 1=1 " means the page has no filter; any other text is
                // copied in.
                if (queryDomain != " where 1=1 ")
                {
                    // Only the leading word "where" is removed, so the condition's own column
                    // names stay whole.
                    whereBuilder.Append(System.Text.RegularExpressions.Regex.Replace(queryDomain, @"^\s*where\b", ""));
                }

                // Bill IDs are a comma list such as "3,5"; filtering by them, by data right and by
                // latest version only happens when the list is not empty.
                if (billIds.Length > 0)
                {
                    if (whereBuilder.Length > 0) { whereBuilder.Append(" AND "); }
                    // The IN list is wrapped in parentheses so the page filter before it stays
                    // separate from it.
                    whereBuilder.Append(" (");
                    whereBuilder.Append(tableAliaseName);
                    whereBuilder.Append(".BILLID IN (").Append(billIds).Append("))");
                    if (whereBuilder.Length > 0 && dataRight.Length > 0)
                    {
                        // The data-right text is wrapped in parentheses so any OR inside it cannot
                        // escape the surrounding ANDs.
                        whereBuilder.Append(" AND (");
                        whereBuilder.Append(dataRight);
                        whereBuilder.Append(")");
                    }
                    if (whereBuilder.Length > 0)
                    {
                        //得到每个billid的最新版本主键
                        whereBuilder.Append(" AND ").Append(tableAliaseName).Append(".").Append(keyColumnName);
                        whereBuilder.Append(" IN ");
                        whereBuilder.Append("((SELECT MAX(").Append(keyColumnName).Append(") ").Append(keyColumnName).Append(" FROM ");
                        // The schema prefix and table code are joined directly, so the schema
                        // value must already end with its separator.
                        whereBuilder.Append(Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema).Append(this.VoucherMainTableDefine.TableCode);
                        whereBuilder.Append(" GROUP BY BILLID)) ");
                    }
                }
                else if (whereBuilder.Length > 0)
                {
                    // No bill IDs but a page filter: AND 1=0 makes the result empty, and the
                    // data-right text is not added.
                    whereBuilder.Append(" AND 1=0");
                }
                else
                {
                    // No IDs and no filter: the clause becomes " where  1=0", which returns no
                    // rows.
                    whereBuilder.Append(" 1=0");
                }

                if (whereBuilder.Length > 0)
                {
                    // Every branch above appends text, so the result always begins with " where ";
                    // e.g. filter " where 1=1 ", IDs "3,5", right "X" gives " where  (t.BILLID IN
                    // (3,5)) AND (X) AND t.REVENUEID IN ((SELECT MAX(REVENUEID) …)) ".
                    whereBuilder.Insert(0, " where ");
                }

                return whereBuilder.ToString();
            }
            catch (Exception e)
            {
                // Adds every input to the exception so a malformed clause can be traced, then
                // rethrows.
                AddExceptionData(this, e, "tableAliaseName", tableAliaseName);
                AddExceptionData(this, e, "keyColumnName", keyColumnName);
                AddExceptionData(this, e, "dataRight", dataRight);
                AddExceptionData(this, e, "queryDomain", queryDomain);
                throw e;
            }
        }


        /// <summary>
        /// Returns the indexes of columns whose detail setting IsReadOnly is 0, starting at 1 and
        /// skipping column 0; every header Tag must be a ColumnInfo.
        /// </summary>
        public List<int> getEditableColumnIndex(FpSpread fpSpread)
        {
            //预算与表中编号字段编号相同
            ColumnInfo columnInfoTemp = null;  //单元格记录信息
            // This local list hides the property of the same name, so the result is only returned,
            // not stored.
            List<int> EditableColumnIndex = new List<int>();   //可编辑单元格行定义
            for (int i = 1; i < fpSpread.ActiveSheet.ColumnCount; i++)
            {

                columnInfoTemp =
                    (ColumnInfo)fpSpread.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                // 0表示可编辑
                if (columnInfoTemp.VmDetailCfg.IsReadOnly == 0)
                {
                    //可编辑
                    EditableColumnIndex.Add(i);
                }
            }

            return EditableColumnIndex;
        }

        /// <summary>
        /// 设置当前的主细单Spread及样式。
        /// </summary>
        /// <param name="spreadMain">主单spread</param>
        /// <param name="spreadDetail">细单Spread</param>
        /// <param name="currStyle">当前使用的Fp样式</param>
        protected void SetCurrSpreadPoint(FpSpread spreadMain, FpSpread spreadDetail, FpSpreadStyle currStyle)
        {
            // Switches which grids and style the base-class operations act on; all three must be
            // set together to stay consistent.
            FPMainVoucher = spreadMain;
            FPDetailVoucher = spreadDetail;
            CurrFpSpreadStyle = currStyle;
        }

        /// <summary>
        /// 获取打印模板code
        /// </summary>
        /// <returns></returns>
        internal string GetTemplateCodeForPrint()
        {
            // With exactly one template for the voucher its default code is returned without a
            // dialog; otherwise the user picks one, and cancelling returns "".
            ChooseTemplate chooseTemplateForm = new ChooseTemplate(VoucherDefineInfo.VoucherID);

            // 单据只有一个模板，打印就直接是默认模板
            if (chooseTemplateForm.TemplateCount == 1)
            {
                return chooseTemplateForm.DefaultTemplateCode;
            }
            else
            {
                // The dialog is owned by the current form so it stays on top of it.
                if (chooseTemplateForm.ShowDialog(currForm) == DialogResult.OK)
                {
                    return chooseTemplateForm.SelectTemplateCode;
                }
                else
                {
                    return "";
                }
            }
        }
        #endregion 辅助方法


        /// <summary>
        /// 获得本次的打印SQL语句
        /// </summary>
        /// <returns>sql语句</returns>
        internal string GetMainSqlForPrint()
        {
            // Finds the grid column holding BILLID through the style's field-to-column lookup.
            int colIndex = this.CurrFpSpreadStyle.GetFieldVColNo(1, "BILLID");
            // 多行被钩选
            if (FPMainVoucher.ActiveSheet.Columns[0].CellType is FarPoint.Win.Spread.CellType.CheckBoxCellType)
            {
                // In checkbox mode the checked rows are printed; with none checked "-1" gives "IN
                // (-1)", which matches no bill.
                string billIDs = GetSelectedBillIDs(colIndex);

                // 如果billIDs.Length == 0，将Sql修改为恒假条件【1=0】
                if (billIDs.Length == 0)
                {
                    billIDs = "-1";
                }
                // The alias pm belongs to the print query this clause is attached to, not to the
                // "t" alias used elsewhere.
                return string.Format(" WHERE pm.BILLID IN ({0}) order by BILLID", billIDs);
            }
            else
            {
                // Without checkboxes only the active row prints; its BILLID text is checked as an
                // integer first, so non-numeric text throws a FormatException.
                return string.Format(" WHERE pm.BILLID = {0}",
                 ToBillIDLiteral(FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRow.Index, colIndex].Text));
            }
        }

        /// <summary>
        /// 获得本次的打印SQL语句
        /// </summary>
        /// <returns>sql语句</returns>
        internal string GetDetailSqlForPrint()
        {
            // Builds the same clause as GetMainSqlForPrint, for the detail print query.
            int colIndex = this.CurrFpSpreadStyle.GetFieldVColNo(1, "BILLID");
            if (FPMainVoucher.ActiveSheet.Columns[0].CellType is FarPoint.Win.Spread.CellType.CheckBoxCellType)
            {
                // Only checked rows go into the list; with none checked "-1" again yields an empty
                // result.
                string billIDs = GetSelectedBillIDs(colIndex);
                // 如果billIDs.Length == 0，将Sql修改为不满足条件的情况【1=0】
                if (billIDs.Length == 0)
                {
                    billIDs = "-1";
                }
                return string.Format(" WHERE pm.BILLID IN ({0}) order by BILLID", billIDs);
            }
            else
            {
                // Single-row case, using the active row's BILLID as an integer literal.
                return string.Format(" WHERE pm.BILLID = {0}",
                 ToBillIDLiteral(FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRow.Index, colIndex].Text));
            }
        }

        /// <summary>
        /// 将数值转换为属性的类型
        /// </summary>
        private static object ToPropertyType(object value, System.Reflection.PropertyInfo propertyInfo)
        {
            // Nullable types are unwrapped first because Convert.ChangeType cannot target a
            // Nullable; a decimal? property gets a plain decimal, e.g. decimal 0 into an int
            // property gives int 0.
            Type targetType = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType;
            return Convert.ChangeType(value, targetType);
        }

        /// <summary>
        /// 将单元格中的billid文本转换为整数形式的SQL字面值
        /// </summary>
        /// <param name="text">单元格文本</param>
        /// <returns>整数字符串</returns>
        private static string ToBillIDLiteral(string text)
        {
            // Trims, parses as a culture-independent long and formats it back, so only a plain
            // integer reaches the SQL; " 0042 " becomes "42", and null or non-numeric text throws.
            return long.Parse((text ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture)
                .ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 获取选中的记录的billid
        /// </summary>
        /// <param name="billIDColIndex">billid列</param>
        /// <returns>选中的记录的billid的字符串</returns>
        internal string GetSelectedBillIDs(int billIDColIndex)
        {
            // Collects the BILLID of each row whose column-0 value converts to true; a null value
            // counts as false.
            StringBuilder builderCheckedBillID = new StringBuilder();
            for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                {
                    // Each ID passes through ToBillIDLiteral, so one bad cell makes the whole call
                    // throw.
                    builderCheckedBillID.Append(ToBillIDLiteral(this.FPMainVoucher.ActiveSheet.Cells[i, billIDColIndex].Text)).Append(",");
                }
            }
            if (builderCheckedBillID.Length > 0)
            {
                // Drops the trailing comma: checked rows 3 and 8 give "3,8"; with nothing checked
                // "" is returned and callers substitute "-1".
                return builderCheckedBillID.Remove(builderCheckedBillID.Length - 1, 1).ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 主单行发生变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fpMainVoucher_Sheet1_CellChanged(object sender, SheetViewEventArgs e)
        {
            // Message shown if clearing the dependent cell fails.
            string message = "主单行发生变化时出现错误！";
            try
            {
                // The wait cursor is restored in finally on every path.
                currForm.Cursor = Cursors.WaitCursor;
                // 加载界面
                if (EditState != EditState.Browse)
                {
                    // Column indexes of the SFACCOUNT and SFITEMTYPE fields in the main grid.
                    int accountCol = base.CurrFpSpreadStyle.GetFieldVColNo(1, "SFACCOUNT");
                    int itemTypeCol = base.CurrFpSpreadStyle.GetFieldVColNo(1, "SFITEMTYPE");
                    // Compares the sheet's active column, not the event's column, to decide
                    // whether the account cell was the one edited.
                    if (accountCol == FPMainVoucher.ActiveSheet.ActiveColumnIndex)
                    {
                        if (FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRowIndex,
                            itemTypeCol].Text != "")
                        {
                            // Changing the account clears the item type in the same row, its text
                            // and its Tag; GetMainVoucherCellValue then reads that cell as "0" or
                            // empty.
                            FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRowIndex,
                            itemTypeCol].Text = "";
                            FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRowIndex,
                            itemTypeCol].Tag = null;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                ShowErrorMsg(message, exp);
                // Errors are shown and not rethrown, so a failed clear never blocks further
                // editing.
                return;
            }
            finally
            {
                currForm.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Appends a blank main row in the New state and returns true; returns false without adding
        /// anything when the user's data right for the table is "none".
        /// </summary>
        internal bool AddMainRow(WFActionDesc actionDesc)
        {
            // 获取最大行号的行
            int maxRowNo = FPMainVoucher.ActiveSheet.RowCount;

            // 获取单据表用户数据权限
            string userDataRight = GetUserAllDataRight(LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID,
                currForm.MenuID, "t", VoucherMainTableDefine.TableID);
            // The data-right lookup uses alias "t" and VoucherMainTableDefine, which QueryBill
            // assigns.
            if (userDataRight == "none")
            {
                return false;
            }

            if (maxRowNo <= 0)
            {
                // Post-increment: maxRowNo gets the old count 0 while the sheet grows to one row.
                maxRowNo = FPMainVoucher.ActiveSheet.Rows.Count++;
            }
            else
            {
                // Inserting at index RowCount places the new row after every existing row.
                FPMainVoucher.ActiveSheet.Rows.Add(maxRowNo, 1);
            }

            FPMainVoucher.ActiveSheet.Rows[maxRowNo].VerticalAlignment = CellVerticalAlignment.Center;
            // Saves the header text in the header Tag so CancelEditData can restore it later.
            FPMainVoucher.ActiveSheet.RowHeader.Cells[maxRowNo, 0].Tag = FPMainVoucher.ActiveSheet.RowHeader.Cells[maxRowNo, 0].Text;
            
            // The style marks the row as new, which feeds the "*" header check in CancelAddData.
            CurrFpSpreadStyle.SetRowNewState((int)VoucherQueryColumn.MainVoucher, maxRowNo);
            // The form's CurRow points at the new row; CancelEditData reads the same index.
            currForm.CurRow = maxRowNo;
            FPMainVoucher.Focus();
            FPMainVoucher.ActiveSheet.SetActiveCell(maxRowNo, 0);
            // The row Tag Added tells this row apart from rows tagged Unchanged after loading.
            FPMainVoucher.ActiveSheet.Rows[currForm.CurRow].Tag = DetailRowState.Added;

            // Column 0 holds the workflow action description ID and is cleared again by
            // CancelAddData.
            FPMainVoucher.ActiveSheet.Cells[maxRowNo, 0].Text = actionDesc.ActionDescID.ToString();
            return true;
        }

        /// <summary>
        /// 删除合计行
        /// </summary>
        public void RemoveSumRow()
        {
            // Removes the main grid's sum row through the current style.
            CurrFpSpreadStyle.RemoveSumRow(FPMainVoucher);
        }

        /// <summary>
        /// 添加合计行
        /// </summary>
        public void AddSumRow()
        {
            // Adds the main grid's sum row; QueryBill calls this after filling the grid.
            CurrFpSpreadStyle.AddSumRow(FPMainVoucher);
        }

        #region 点击单据状态时的事件
        /// <summary>
        /// Lets the user pick a bill status for the workflow of the current menu and mirrors the
        /// choice into the hidden radio buttons.
        /// </summary>
        private void txtStatus_EditorButtonClick(object sender, System.EventArgs e)
        {
            string m = "选择单据状态时出现错误！";
            try
            {
                // 根据菜单号ID(currForm.MenuID)查找业务单据表的ID(业务模式定义表的ID)
                int vmID = WFService.FindWFDescByMenu(currForm.MenuID);

                // 用正常的SQL语句查找数据
                ChooseBillStatusForm form = new ChooseBillStatusForm(vmID);

                // Nothing changes unless the dialog returns OK.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.ListView.SelectedItems.Count == 1)
                    {
                        ListViewItem item = form.ListView.SelectedItems[0];
                        // Item text "0" clears both radio buttons; any other status checks each
                        // button to match the dialog's finished and waiting options.
                        if (item.Text != "0")
                        {
                            currForm.txtStatus.Text = item.SubItems[1].Text;
                            currForm.txtStatus.Tag = item.Text;
                            if (form.rdfinished.Checked)
                            {
                                // Setting Checked raises optVoucherQueryType_CheckedChanged, so a
                                // status change also clears the grid.
                                currForm.optDoneVoucher.Checked = true;
                            }
                            else
                            {
                                currForm.optDoneVoucher.Checked = false;
                            }
                            if (form.rdwaiting.Checked)
                            {
                                currForm.optUndoVoucher.Checked = true;
                            }
                            else
                            {
                                currForm.optUndoVoucher.Checked = false;
                            }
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
                        // With no single selection the status text, its Tag and both radio buttons
                        // are cleared.
                        currForm.txtStatus.Text = "";
                        currForm.txtStatus.Tag = null;
                        currForm.optDoneVoucher.Checked = false;
                        currForm.optUndoVoucher.Checked = false;
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors from the workflow lookup or the dialog are shown, not rethrown.
                ShowErrorMsg(m, exp);
            }
        }
        #endregion 改变菜单时的事件

        #region 点击操作员时的事件
        private void txtUser_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            // The picked user's name goes into the text and the item text into the Tag.
            ChooseUserForm form = new ChooseUserForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (form.ListView.SelectedItems.Count == 1)
                {
                    ListViewItem item = form.ListView.SelectedItems[0];
                    currForm.txtUser.Text = item.SubItems[1].Text;
                    currForm.txtUser.Tag = item.Text;
                }
                else
                {
                    // With no single selection only the text is cleared; the previous Tag remains.
                    currForm.txtUser.Text = "";
                }
            }
        }
        #endregion 点击操作员时的事件

        #region 关闭窗口

        /// <summary>
        /// 关闭单据主界面时确认当前的编辑状态。
        /// </summary>
        /// <param name="sender">选项</param>
        /// <param name="e">事件参数</param>
        private void BillOutGoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                string message = "";
                // Asks for confirmation only when unsaved New, Edit or Import data exists;
                // e.Cancel is true only if the answer is Cancel.
                switch (EditState)
                {
                    // 增加状态
                    case EditState.New:
                        // The prompt names the voucher from VoucherDefineInfo, which QueryBill
                        // loads.
                        message = string.Format("新建的{0}尚未保存，关闭窗口会丢失数据，确定关闭窗口吗？"
                            , VoucherDefineInfo.VoucherName);
                        // 确认关闭窗口
                        e.Cancel = ShowQuestionMsg(message) == DialogResult.Cancel;
                        break;
                    // 修改状态
                    case EditState.Edit:
                        message = string.Format("修改的{0}尚未保存，关闭窗口会丢失数据，确定关闭窗口吗？"
                            , VoucherDefineInfo.VoucherName);
                        // 确认关闭窗口
                        e.Cancel = ShowQuestionMsg(message) == DialogResult.Cancel;
                        break;
                    // 浏览状态
                    case EditState.Browse:
                        // Browse state always allows closing.
                        e.Cancel = false;
                        break;
                    // 导入状态
                    case EditState.Import:
                        // Imported rows are treated like unsaved new data.
                        message = string.Format("导入的{0}尚未保存，关闭窗口会丢失数据，确定关闭窗口吗？"
                            , VoucherDefineInfo.VoucherName);
                        // 确认关闭窗口
                        e.Cancel = ShowQuestionMsg(message) == DialogResult.Cancel;
                        break;
                }
            }
            catch (Exception exp)
            {
                ShowErrorMsg("关闭窗体前检查数据状态时出现错误！", exp);

                // If the check itself fails the form is allowed to close, so an error never locks
                // the window open.
                e.Cancel = false;
            }
        }

        /// <summary>
        /// 初始化Fp样式
        /// </summary>
        /// <param name="billid"></param>
        /// <param name="fspreadMain"></param>
        /// <param name="fspreadDetail"></param>
        /// <returns></returns>
        private FpSpreadStyle InitFpreadStyle(int billid, FpSpread fspreadMain, FpSpread fspreadDetail, 
            bool needQuery)
        {
            //读取模型数据以及维护FarPoint样式
            VmVoucherDefine voucherDefine = VMService.GetSingleVoucherDefineByID(billid);
            // billid receives currForm.MainBillTypeID from the constructor; its voucher definition
            // gives the main table whose ID the style needs.
            DicTable tableMain = DCService.GetSingleTable(voucherDefine.VoucherMainTable);
            if (needQuery)
            {
                // With needQuery the query layout panel is passed in so the style can build its
                // filter inputs; otherwise no panel is used.
                return new FpSpreadStyle(fspreadMain, fspreadDetail, currForm.tlpQuery, tableMain.TableID, billid, currForm.MenuID);
            }
            else
            {
                return new FpSpreadStyle(fspreadMain, fspreadDetail, null, tableMain.TableID, billid, currForm.MenuID);
            }
        }
        #endregion 关闭窗口

        #region 定义委托

        /// <summary>
        /// 委托，提供代理关闭窗口
        /// </summary>
        private delegate void CloseFormDeleget();
        #endregion
    }
}
