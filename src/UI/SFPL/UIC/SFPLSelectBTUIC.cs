/*
 * Runs a modal dialog where the user filters, queries and checks budget targets for a spending
 * plan, then returns the checked target IDs and the queried DataTable to the caller.
 * SelectBudgetTarget stores the caller's data right, workflow nodes, prior selection and row index
 * in properties and then shows the form. The form's Load handler builds a filter grid from the
 * plan grid's current row. The Query button turns those filters, plus the balance mode in
 * OwnerForm.Para4, into a WHERE clause, runs it and fills the list grid. Each list row keeps its
 * check state in column 0's Value and its CtrlFieldName value in column 0's Tag, and the whole
 * result table is kept in grdBTList.Tag. When the ctrlWithUnitFunc option is "1", row clicks,
 * select-all and the OK button apply pilot-unit rules keyed on the PAYTYPE filter cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Infragistics.Win.UltraWinToolbars;

using LANDANEX;
using LANDANEX.Framework;
using LANDANEX.PT;
using LANDANEX.PT.DC;
using LANDANEX.DC;
using LANDANEX.SF.BLL;
using LANDANEX.SF.BLL.SFPL;
using LANDANEX.SF.Model.SFPL;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.PT.FpSpeadControl;

using LANDANEX.Common.Functions;
using LANDANEX.Common;
using LANDANEX.MA;
using LANDANEX.MA.Model;
using ApplicationContext = LANDANEX.Framework.ApplicationContext;

namespace LANDANEX.SF.UI.SFPL.UIC
{
    /// <summary>
    /// 基于SFSelectSourceVoucherBaseUIC的用款计划选择指标-控制器类
    /// </summary>
    internal class SFPLSelectBTUIC : SFSelectSourceVoucherBaseUIC
    {
        #region "field definitions"

        /// <summary>
        /// The dialog this controller drives. The constructor attaches its Load, toolbar, edit-mode
        /// and cell-click handlers, so one controller instance is tied to one form instance.
        /// </summary>
        private SelectBTForm selectBTForm;//选择指标窗口
        /// <summary>
        /// Created lazily by PMService on first use. QueryAndDisplayBTData and BudgetUnitIsFunc
        /// both reach the database through it.
        /// </summary>
        private IPlanManageService pmService = null;//用于查询指标数据的service
        /// <summary>
        /// The CCIDs the caller had already chosen. After each query, every row whose column-0 tag
        /// matches an entry is re-checked. The list must be non-null before a query runs, because
        /// that loop reads its Count.
        /// </summary>
        private List<int> selectedList = null;//已经选择的预算指标的Clid的List
        /// <summary>
        /// The spending plan controller that opened this dialog. It supplies FilterColumns and
        /// SFPLDataGridStyleUIC, which the Load handler, the OK check and the WHERE builder use to
        /// map plan columns onto the filter grid.
        /// </summary>
        private SFPLManaUIC sfplanBaseUIC = null; //对应的用款计划BaseUIC 
        #endregion

        #region "properties"

        /// <summary>
        /// Exposes the form passed to the constructor. Every handler reaches the list grid, filter
        /// grid, check boxes and status bar through this property.
        /// </summary>
        public SelectBTForm SelectBTForm
        {
            get { return selectBTForm; }
        }

        /// <summary>
        /// Lazy accessor for the plan manage service. The first successful factory call is cached,
        /// and later reads reuse that instance.
        /// </summary>
        protected IPlanManageService PMService
        {

            get
            {
                // Any exception from the factory is discarded, so the getter then returns null.
                // The next read tries to create the service again.
                try
                {
                    if (pmService == null)
                    {
                        pmService = SFBOFactory.GetSFPLManageService();
                    }
                }
                catch
                {
                }

                // Null here means creation failed. The caller then fails when it makes its first
                // call on the service.
                return pmService;
            }
        }

        /// <summary>
        /// Set by SelectBudgetTarget before the dialog opens and read after each query to restore
        /// check marks.
        /// </summary>
        protected List<int> SelectedList
        {
            get { return selectedList; }
            set { selectedList = value; }
        }

        /// <summary>
        /// Read-only view of the owning plan controller. It is only set through the constructor.
        /// </summary>
        private SFPLManaUIC PlanBaseUIC
        {
            get { return sfplanBaseUIC; }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ownerForm">所属Form</param>
        /// <param name="selectBTForm">绑定的Form</param>
        /// <param name="planRootUIC">用款计划控制器</param>
        /// <param name="voucherMainDataGrid">引用单据的单据表控件</param>
        internal SFPLSelectBTUIC(SFRootForm ownerForm,
                                 SelectBTForm selectBTForm,
                                 SFPLManaUIC planRootUIC,
                                 FpSpread voucherMainDataGrid)
            : base(ownerForm, selectBTForm, planRootUIC.TableAliaseName, selectBTForm.grdBTList, null, null, voucherMainDataGrid)
        {
            // Both fields are assigned before any handler is attached, because the Load and
            // ToolClick handlers read them through SelectBTForm and PlanBaseUIC.
            // InitializeDatagrid runs last so that GridStyleUIC exists before the first query or
            // column lookup.
            this.selectBTForm = selectBTForm;
            this.sfplanBaseUIC = planRootUIC;

            //加载页面时进行初始化
            this.SelectBTForm.Load += new EventHandler(selectBTForm_Load);

            //选择指标界面的工具栏按钮
            this.SelectBTForm.utmToolBar.ToolClick +=
                new ToolClickEventHandler(utmToolBar_ToolClick);

            //添加编辑状态事件
            this.SelectBTForm.groupVoucherDataGrid.EditModeOn
                += new EventHandler(grdMainVoucher_EditModeOn);

            //添加单元格单击事件
            this.SelectBTForm.grdBTList.CellClick
                += new CellClickEventHandler(grdBTList_CellClick);

            //初始化类内公用的数据
            InitializeDatagrid();

        }

        /// <summary>
        /// 选择指标操作
        /// </summary>
        /// <param name="selectedList">已经选择的预算指标的Clid的List</param>
        /// <param name="dataRight">数据权限</param>
        /// <param name="preWFDesc">选择的前置节点</param>
        /// <param name="allData">存有所有指标数据的原始DataTable</param>
        /// <param name="filterColumnsReadonly">过滤只读属性</param>
        /// <param name="voucherCurrentRowIndex">单据列表当前行</param>
        /// <param name="dialogResult">回参；对话框返回值</param>
        /// <returns>返回已选择的指标的Clid的List</returns>
        public List<int> SelectBudgetTarget(
            List<int> selectedList,
            string dataRight,
            List<int> preWFDesc,
            ref DataTable allData,
            bool filterColumnsReadonly,
            int voucherCurrentRowIndex,
            out DialogResult dialogResult)
        {
            // Entry point called by the plan controller. It blocks until the dialog closes and
            // then returns the checked target IDs. allData receives the grid's result table even
            // when the user cancels.
            try
            {
                // These properties must be set before ShowDialog. The Load handler reads
                // VoucherCurrentRowIndex and FilterColumnsReadonly, and the Query path reads
                // DataRight, PreWFDesc and SelectedList.
                this.SelectedList = selectedList;
                this.DataRight = dataRight;
                this.PreWFDesc = preWFDesc;
                this.FilterColumnsReadonly = filterColumnsReadonly;
                this.VoucherCurrentRowIndex = voucherCurrentRowIndex;
                // Stays empty unless the dialog ends with OK, so a Cancel or a plain window close
                // returns an empty list rather than null.
                List<int> ret = new List<int>();

                //显示指标操作的前台页面
                dialogResult = this.SelectBTForm.ShowDialog(OwnerForm);

                //从前台页面获取处理的数据，生成指标操作的返回值
                if (dialogResult == DialogResult.OK)
                {
                    //把指标表第0列tag中的值赋给返回值
                    int rCount = this.SelectBTForm.grdBTList.ActiveSheet.RowCount;
                    // Collects the column-0 tag of every checked row, in grid order. For example,
                    // if rows 0 to 2 are checked true, false, true with tags 101, 102, 103, the
                    // result is [101, 103].
                    for (int i = 0; i < rCount; i++)
                    {
                        // Convert.ToBoolean(null) yields false, so rows whose check cell was never
                        // set count as unchecked.
                        if (Convert.ToBoolean(this.
                            SelectBTForm.grdBTList.ActiveSheet.Cells[i, 0].Value) == true)
                        {
                            // The tag holds the CtrlFieldName value that QueryAndDisplayBTData
                            // copied from the result row. It must convert to an int.
                            ret.Add(Convert.ToInt32(
                                this.SelectBTForm.grdBTList.ActiveSheet.Cells[i, 0].Tag));
                        }
                    }
                }
                //返回值allData，用于指标表选择操作的出参
                allData = (DataTable)this.SelectBTForm.grdBTList.Tag;

                // When the cbxed box is checked and a query has produced a table, the CURBAL value
                // shown in the grid is copied back into the matching DataTable row. The caller
                // then sees the balances as displayed, which SetThreeBalColumnsValue may have
                // rescaled.
                if (this.SelectBTForm.cbxed.Checked == true && allData != null)
                {
                    // Visible column numbers of the key field and of CURBAL. The same numbers are
                    // used to read every grid row below.
                    int btedNoInVMain = GridStyleUIC.GetFieldVColNo(1, this.CtrlFieldName);
                    int btedNoInVBal = GridStyleUIC.GetFieldVColNo(1, "CURBAL");
                    for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                    {
                        string ccid = this.FPMainVoucher.ActiveSheet.Cells[i, btedNoInVMain].Text;
                        // The key text is inserted into the filter expression without quotes, for
                        // example "CCID=101", so it has to be a numeric literal for
                        // DataTable.Select to parse it.
                        DataRow[] tempRows = allData.Select(this.CtrlFieldName + "=" + ccid);
                        // Only the first matching DataRow is updated. Any further rows with the
                        // same key keep their original CURBAL.
                        if (tempRows.Length > 0)
                        {
                            tempRows[0]["CURBAL"] = this.FPMainVoucher.ActiveSheet.Cells[i, btedNoInVBal].Value;
                        }
                    }
                }

                return ret;

            }
            catch (Exception ex)
            {
                // The call arguments are attached to the exception before it is rethrown, so the
                // caller's error handler can report them.
                AddExceptionData(this, ex, "dataRight", dataRight);
                AddExceptionData(this, ex, "filterColumnsReadonly", filterColumnsReadonly);
                AddExceptionData(this, ex, "voucherCurrentRowIndex", voucherCurrentRowIndex);
                throw ex;
            }
        }

        /// <summary>
        /// 绑定下拉框的Tree
        /// </summary>
        protected virtual void LoadSetorTree()
       {
            try
            {
                // Requests the level-1 UNITINFO element items for the logged-in user and the
                // current menu. The method is virtual, so a derived controller can supply its own
                // tree binding.
                int curUserID = ApplicationContext.BusinessParameters.UserID;
                //绑定组织ＴＲＥＥ
                PTElement.GetElementItemsByLevel("UNITINFO", 1, curUserID, MenuId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region "event hander"

        /// <summary>
        /// 选择指标界面加载的实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectBTForm_Load(object sender, EventArgs e)
        {
            // Runs each time the dialog is shown. The order matters: the filter grid is built
            // first, then its filter cells are locked or unlocked, and only then are old list rows
            // cleared. Errors are shown in a message box, so the dialog still opens.
            try
            {
                //初始化页面控件
                selectBTForm.cbxAmt.Text = "有可用金额";

                //设置选择指标窗体中的过滤信息
                SortedList<int, ColumnInfo> allGroupdFieldDefinition = new SortedList<int, ColumnInfo>();
                // Builds a map from visible column number to ColumnInfo for each plan filter
                // column found in the plan grid. Columns that GetFieldVColNo reports as -1 are
                // skipped. SortedList keeps the entries in column order, and it would throw if two
                // filter columns resolved to the same number.
                int groupVColNo = -1;
                for (int i = 0; i < PlanBaseUIC.FilterColumns.Count; i++)
                {
                    groupVColNo = PlanBaseUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1,
                                                                                  PlanBaseUIC.FilterColumns[i]);
                    if (groupVColNo != -1)
                    {
                        allGroupdFieldDefinition.Add(groupVColNo, (ColumnInfo)PlanBaseUIC.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, groupVColNo].Tag);
                    }
                }
                // Fills the dialog's group filter grid from row VoucherCurrentRowIndex of the plan
                // grid, using GroupCount and the column map built above. This gives the query
                // filters the values of the plan row being edited.
                PlanBaseUIC.SFPLDataGridStyleUIC.SetGroupVoucherDataGrid(this.VoucherMainDataGrid,
                                                                      selectBTForm.groupVoucherDataGrid,
                                                                      this.GroupCount,
                                                                      true,
                                                                      this.VoucherCurrentRowIndex,
                                                                      allGroupdFieldDefinition);

                int rowIndex = -1;
                groupVColNo = -1;
                // For each filter column, finds its row and column in the group grid. The
                // ColumnInfo is read from the cell one column to the left of the located one,
                // while the read-only flag is applied to the located cell. The edit-mode handler
                // uses the same minus-one offset.
                for (int i = 0; i < PlanBaseUIC.FilterColumns.Count; i++)
                {
                    GridStyleUIC.GetFieldVColNo(selectBTForm.groupVoucherDataGrid,
                                                PlanBaseUIC.FilterColumns[i],
                                                this.GroupCount,
                                                out rowIndex, out groupVColNo);

                    ((ColumnInfo)selectBTForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, groupVColNo - 1].Tag).ForbidModify = FilterColumnsReadonly;

                    // Locks or unlocks the value cell to match FilterColumnsReadonly. ForbidModify
                    // on the ColumnInfo is set to the same flag.
                    GridStyleUIC.SetCellReadOnly(selectBTForm.groupVoucherDataGrid, rowIndex, groupVColNo, FilterColumnsReadonly);

                }

                //为组织控件绑定Tree
                LoadSetorTree();

                //清除指标list中原有的数据
                selectBTForm.grdBTList.ActiveSheet.ClearRange(0, 0,
                                                              selectBTForm.grdBTList.ActiveSheet.RowCount,
                                                              selectBTForm.grdBTList.ActiveSheet.ColumnCount,
                                                              false);

                //清除单据表的当前行
                GridStyleUIC.ClearActiveSheetRow(this.FPMainVoucher);

            }
            catch (Exception ex)
            {
                ShowErrorMsg("初始化时发生错误!", ex);
            }
        }

        /// <summary>
        /// 工具栏点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void utmToolBar_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Dispatches on the toolbar key. Keys not listed fall to default and do nothing. Any
            // exception is reported as a toolbar error instead of propagating out of the event.
            try
            {
                //根据按钮的Key属性的不同，调用不同的方法
                switch (e.Tool.Key)
                {
                    // Rebuilds the WHERE clause from the current filter grid and balance mode,
                    // then reloads the list.
                    case "Query":
                        QuerySourceVoucher();
                        break;
                    // OK only closes the dialog after two checks: every required filter column in
                    // the group grid has a value, and the checked targets meet the pilot-unit
                    // rules. If either check fails, the dialog stays open with the user's
                    // selection intact.
                    case "OK":
                        //检查单据表行或者列过滤
                        if (MainVoucherFilterColumnsHaveValues(
                            this.PlanBaseUIC.FilterColumns,
                            this.PlanBaseUIC.SFPLDataGridStyleUIC,
                            this.SelectBTForm.groupVoucherDataGrid,
                            this.GroupCount) == false)
                        {
                            return;
                        }

                        //关闭选择指标窗体
                        if (!UnitFuncValidate())
                        {
                            return;
                        }
                        // SelectBudgetTarget reads this DialogResult after ShowDialog returns.
                        // That is what makes it gather the checked rows.
                        this.SelectSourceVoucherForm.DialogResult = DialogResult.OK;

                        this.SelectSourceVoucherForm.Close();
                        break;
                    case "Cancel":
                        // Cancel leaves the check marks untouched. SelectBudgetTarget ignores them
                        // because the result is not OK.
                        this.SelectSourceVoucherForm.DialogResult = DialogResult.Cancel;
                        this.SelectSourceVoucherForm.Close();
                        break;
                    case "SelectAll":
                        SelectOrClearAll(true);
                        break;
                    case "UnSelectAll":
                        SelectOrClearAll(false);
                        break;
                    case "ExportToExcel":
                        // Exports the list grid to an .xls file with custom column headers, saving
                        // only rows that pass the grid's filter. The user is then offered to open
                        // the containing folder.
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.DefaultExt = "xls";// 默认文件扩展名   
                        saveFileDialog.Filter = "Excel 文件|*.xls";
                        saveFileDialog.Title = "导出为";//对话框标题   
                        if (saveFileDialog.ShowDialog(SelectBTForm) == DialogResult.OK)
                        {
                            if (saveFileDialog.FileName.Length > 0)
                            {
                                SelectBTForm.grdBTList.SaveExcel(saveFileDialog.FileName, FarPoint.Excel.ExcelSaveFlags.SaveCustomColumnHeaders
                                    | FarPoint.Excel.ExcelSaveFlags.SaveAsFiltered);

                                //导出成功提示打开导出文件目录
                                if (ShowQuestionMsg("导出操作已成功完成。是否打开导出目录？", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    ProcessStartInfo info = new ProcessStartInfo();
                                    // Explorer's "/select," switch opens the folder with the
                                    // exported file highlighted.
                                    info.Arguments = string.Format("/select, {0}", saveFileDialog.FileName);
                                    info.FileName = "explorer.exe";
                                    info.WindowStyle = ProcessWindowStyle.Normal;
                                    Process.Start(info);
                                }
                                else
                                {
                                    // These early returns and the break below have the same
                                    // effect, since nothing follows the switch inside the try.
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("单击工具栏时发生错误!", ex);
            }

        }

        /// <summary>
        /// 编辑状态事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMainVoucher_EditModeOn(object sender, EventArgs e)
        {
            // Runs when a cell of the group filter grid enters edit mode. The plan grid's current
            // row is cleared both before and after the edit is handled.
            try
            {
                //清除单据表的当前行
                GridStyleUIC.ClearActiveSheetRow(this.FPMainVoucher);

                // When filter columns are read-only, no picker is opened and the default editor
                // handles the cell.
                if (this.FilterColumnsReadonly) return;//过滤列只读，即不允许修改单据类型

                //获取单元格列对应的tag值
                object tagObj =
                    this.SelectBTForm.groupVoucherDataGrid.ActiveSheet.Cells[
                    this.SelectBTForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index
                    , this.SelectBTForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index - 1].Tag;
                // Only value cells have a ColumnInfo in the cell to their left. Other cells return
                // here untouched.
                if (tagObj == null) return;

                //如果是下拉框
                ColumnInfo colInfo = (ColumnInfo)tagObj;
                // Only columns whose InputStyle equals 2 are routed through the element selection
                // form. Other columns keep the grid's own editor.
                if (colInfo.VmMainShow.InputStyle == 2)
                {
                    int rowIndex = SelectBTForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index;
                    int colIndex = SelectBTForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index;
                    string textInCell = "";
                    object tagInCell = null;
                    //弹出选择界面,并且只有在用户做了正确选择并点确认按钮才对此单元格进行修改，这里为了让取得的修改在定义EditModeOn的自定义类中的修改之后，故添加CancelCellEditing
                    if (PlanBaseUIC.SFPLDataGridStyleUIC.SelElementItemByForm(
                        this.SelectBTForm.groupVoucherDataGrid
                        , rowIndex
                        , colIndex
                        , colInfo) == DialogResult.OK)
                    {
                        textInCell = SelectBTForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, colIndex].Text;
                        tagInCell = SelectBTForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, colIndex].Tag;
                        //调整列宽度
                        SelectBTForm.groupVoucherDataGrid.ActiveSheet.Columns[colIndex].ResetWidth();
                    }
                    else
                    {
                        textInCell = "";
                        tagInCell = null;
                    }
                    //通过委托SetCellText延后设置单元格的文本和tag值
                    SetCellText setCellTextClick = null;
                    // The text and tag are applied through a delegate so the change can run later
                    // on the UI thread.
                    if (setCellTextClick == null)
                    {
                        setCellTextClick = new SetCellText(delegate(string text, object tag)
                        {
                            // Runs from the message queue after the cancelled edit has finished,
                            // so the grid's edit handling cannot overwrite the chosen value.
                            // Afterwards the active column is resized to fit the new text.
                            SelectBTForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Text = text;
                            SelectBTForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Tag = tag;//设置tag值前，要先修改text值，因为tag值经常随text值的改变而变
                            float preferredWidth = SelectBTForm.groupVoucherDataGrid.ActiveSheet.ActiveColumn.GetPreferredWidth();
                            SelectBTForm.groupVoucherDataGrid.ActiveSheet.ActiveColumn.Width = preferredWidth;
                        });
                    }
                    SetCellText setCellTextDelegate = setCellTextClick;
                    // Editing is cancelled first so no editor control stays open. BeginInvoke then
                    // posts the setter instead of calling it now, which places the write after any
                    // other EditModeOn processing.
                    SelectBTForm.groupVoucherDataGrid.CancelCellEditing();
                    SelectBTForm.BeginInvoke(setCellTextDelegate, textInCell, tagInCell);
                }

                //清除单据表的当前行
                GridStyleUIC.ClearActiveSheetRow(this.FPMainVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_PM_10002, ex);
            }
        }

        /// <summary>
        /// 单元格单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdBTList_CellClick(object sender, CellClickEventArgs e)
        {

            //如果单击的列为选择列，即第一列
            if (e.Column == 0)
            {
                //如果选择列的类型为复选框类型
                if (this.FPMainVoucher.ActiveSheet.Columns[0].
                    CellType is CheckBoxCellType && this.FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    //如果选择列的值为空，则初始化为true
                    if (this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value == null)
                    {
                        // Column-0 clicks toggle the check manually. A null value becomes true on
                        // the first click, a bool is inverted, and any other value is reset to
                        // false. The CellType test means this only happens once
                        // DealwithFirstColumn has made column 0 a check box.
                        this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = true;
                    }
                    //如果值为复选框类型，则在原来的基础上取反
                    else if (this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value is bool)
                    {
                        this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value
                            = !(bool)this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value;
                    }
                    //否则就将第一列值赋为false
                    else
                    {
                        this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = false;
                    }

                    //判断单位功能控制类型标记，如果是部门试点，需要增加校验：
                    //试点单位指标只能在新建经费批文和授权支付用款计划时选择
                    if (OptionConfig.ReadPublicOption("ctrlWithUnitFunc") == "1")
                    {
                        // With the ctrlWithUnitFunc option at "1", the new check state is
                        // validated against the PAYTYPE filter value. Every checked row is
                        // classified by BudgetUnitIsFunc, which costs one database query per
                        // checked row.
                        int payTypeColNo = -1;
                        int payTypeRowNo = -1;
                        GridStyleUIC.GetFieldVColNo(this.SelectBTForm.groupVoucherDataGrid,
                                                    "PAYTYPE",
                                                    this.GroupCount,
                                                    out payTypeRowNo,
                                                    out payTypeColNo);
                        // The check only runs when the PAYTYPE cell exists in the filter grid and
                        // its tag holds an ElementItem. Otherwise the toggle stands without
                        // validation.
                        if (payTypeColNo != -1 && payTypeRowNo != -1
                            && this.SelectBTForm.groupVoucherDataGrid.ActiveSheet.Cells[payTypeRowNo, payTypeColNo].Tag is ElementItem)
                        {
                            //取/拨款方式
                            int payType = ((ElementItem)this
                                .SelectBTForm.groupVoucherDataGrid.ActiveSheet.Cells[payTypeRowNo, payTypeColNo].Tag).ElementItemID;

                            //判断
                            int ccidColNo = GridStyleUIC.GetFieldVColNo(1, "CCID");
                            int ccid = -1;
                            bool hadFunc = false;
                            bool hadntFunc = false;
                            // Scans all rows, counting only those whose column-0 value is a bool
                            // true. The result is two flags: at least one pilot-unit target
                            // checked, and at least one non-pilot target checked.
                            for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                            {
                                if (this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value is bool
                                    && Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                                {
                                    // The CCID comes from the visible CCID column text, which must
                                    // parse as an int for each checked row.
                                    ccid = Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[i, ccidColNo].Text);
                                    if (BudgetUnitIsFunc(ccid))
                                    {
                                        hadFunc = true;
                                    }
                                    else
                                    {
                                        hadntFunc = true;
                                    }
                                }
                            }

                            // For 拨款支付, a mix of pilot and non-pilot targets triggers a question.
                            // Answering Yes unchecks only the row just clicked; No keeps the mix,
                            // which UnitFuncValidate rejects again at OK.
                            if (payType == (int)PayTypeWithUnitFunc.拨款支付)
                            {
                                if (hadFunc)
                                {
                                    if (hadntFunc)
                                    {
                                        if (ShowQuestionMsg("已勾选的指标中，同时包括试点和非试点单位的指标。是否取消当前勾选的指标？", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                        {
                                            this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = false;
                                        }
                                    }
                                }
                            }
                            else if (payType == (int)PayTypeWithUnitFunc.授权支付)
                            {
                                // For 授权支付, any checked non-pilot target blocks the click and
                                // unchecks the clicked row. For example, if a non-pilot row 2 was
                                // already checked and the user now checks pilot row 5, row 5 is
                                // the one cleared.
                                if (hadntFunc)
                                {
                                    ShowInformationMsg("非试点单位不能新建授权支付的用款计划。");
                                    this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = false;
                                }
                            }
                        }
                    }
                }
            }

            // Recomputed on every click in any column, so the selected-sum panel always reflects
            // the current check marks.
            CaclSelSumCurBal();

        }


        #endregion

        /// <summary>
        /// 单据检索
        /// </summary>
        protected virtual void QuerySourceVoucher()
        {
            // The query is built in three steps: WHERE clause, full SELECT, then fetch and
            // display. When cbxAmt is checked, rows whose CURBAL cell is zero are removed from the
            // grid afterwards.
            try
            {
                //根据过滤条件单据类型获取Where条件语句
                string whereStr = GenerateWhereConditionString();
                //根据Where条件生成查询语句
                string queryStr = GenerateQueryString(whereStr);
                //查询出结果并显示
                QueryAndDisplayBTData(queryStr);

                //如果有可用金额过滤条件
                if (this.SelectBTForm.cbxAmt.Checked)
                {
                    // Runs after display because it works on grid cells, not on the DataTable.
                    // Removed rows contribute nothing to the totals already shown, since their
                    // balance is 0.
                    RemoveZeroData();
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("查询来源单据时发生错误!", ex);
            }
        }

        /// <summary>
        /// 生成Where条件语句
        /// </summary>
        /// <returns></returns>
        private string GenerateWhereConditionString()
        {
            // Builds the clause in fixed order: workflow node condition, pay type condition,
            // balance conditions chosen by cbxAmt and Para4, data right, then filter-grid
            // conditions. Every part after the first two is joined with " AND ".
            try
            {
                // The leading " WHERE " is included here, so GenerateQueryString receives a
                // complete clause.
                StringBuilder whereStr = new StringBuilder(" WHERE ");
                //增加预算指标流程节点过滤条件
                whereStr.Append(this.GeneratePhraseCodeCondition(this.PreWFDesc,
                    this.TableAliaseName));
               
                whereStr.Append(" AND ");

                // Adds the pay type equality from GenerateSpecialWhereCondition. A derived class
                // can change it by overriding that method.
                whereStr.Append(GenerateSpecialWhereCondition(this.TableAliaseName));

                int phraseCode;
                int phraseCodeNew;

                if (this.SelectBTForm.cbxAmt.Checked)
                {
                    // Para4 holds the balance mode as the enum's integer text. Only 永久累计结余法 and
                    // 定额预付法 bring in the T_MABALANCE subquery.
                    if (this.OwnerForm.Para4.Equals(((int)(BalanceMode.永久累计结余法)).ToString()) ||
                        this.OwnerForm.Para4.Equals(((int)(BalanceMode.定额预付法)).ToString()))
                    {
                        // Example with alias A and phrase code 5 under 永久累计结余法: the text becomes "
                        // AND ((A.ORIGINALBAL-A.ENDBAL) >0) AND A.CCID IN (SELECT CCID FROM
                        // T_MABALANCE WHERE PHRASECODE =5  AND (ORIGINALBAL - CURBAL) > 0 )".
                        whereStr.Append(string.Format("  AND (({0}.ORIGINALBAL-{0}.ENDBAL) >{1})",
                                                                    this.TableAliaseName, 0));

                        // The phrase code is taken from the workflow node of the owner form's
                        // menu. It limits the subquery to balance rows of that node.
                        phraseCode = MAService.FindPhraseCode(WFService.FindWFDescByMenu(OwnerForm.MenuID));
                        whereStr.Append(" AND " +
                            string.Format("{0}.CCID IN (SELECT CCID FROM T_MABALANCE WHERE PHRASECODE ={1} ",
                                          this.TableAliaseName,
                                          phraseCode));
                        // This condition, or the CURBAL condition below, is placed inside the
                        // still-open subquery, which the closing parenthesis on the later line
                        // ends.
                        if (this.OwnerForm.Para4.Equals(((int)(BalanceMode.永久累计结余法)).ToString()))
                        {
                            whereStr.Append(" AND (ORIGINALBAL - CURBAL) > 0");//补助是可用下达额度大于零，业务费是下达额度除了业务费批文
                        }
                        else
                        {
                            whereStr.Append(" AND CURBAL > 0");

                        }
                        whereStr.Append(" )");
                    }
                    else
                    {
                        // For other balance modes, the available amount is the target's own CURBAL
                        // column, with no balance table involved.
                        whereStr.Append(string.Format(" AND ({0}.CURBAL >{1})",
                            this.TableAliaseName, 0));//预算单位没有对应的余额
                    }
                }
                else
                {
                    //如果不选择【有可用金额】则只保留以下数据获取方式
                    if (this.OwnerForm.Para4.Equals(((int)(BalanceMode.永久累计结余法)).ToString()) ||
                        this.OwnerForm.Para4.Equals(((int)(BalanceMode.定额预付法)).ToString()))
                    {
                        // Without the amount filter, the two balance modes still require a
                        // positive ORIGINALBAL minus ENDBAL and a balance row for the phrase code.
                        // They only drop the inner amount test.
                        whereStr.Append(string.Format("  AND (({0}.ORIGINALBAL-{0}.ENDBAL) >{1})",
                                                                    this.TableAliaseName, 0));

                        phraseCodeNew = MAService.FindPhraseCode(WFService.FindWFDescByMenu(OwnerForm.MenuID));
                        whereStr.Append(" AND " +
                            string.Format("{0}.CCID IN (SELECT CCID FROM T_MABALANCE WHERE PHRASECODE ={1} ",
                                          this.TableAliaseName,
                                          phraseCodeNew));

                        whereStr.Append(" )");
                    }
                }

                //增加"业务费预算不可用"过滤条件为常量配置
                string ctrl = OptionConfig.ReadPublicOption("PM_SelectBudgetCondition");
                if (string.IsNullOrEmpty(ctrl) || ctrl == "0")
                {
                    if (string.IsNullOrEmpty(this.DataRight) == false)
                    {
                        whereStr.Append(" AND (");
                        whereStr.Append(this.DataRight);
                        whereStr.Append(")");
                    }
                }

                //根据单据类型生成数据权限过滤条件并添加入检索条件中
                string groupVoucherStr = base.GenerateWhereStringByMainVoucherInfo(
                    this.PlanBaseUIC.SFPLDataGridStyleUIC,
                    this.PlanBaseUIC.FilterColumns,
                    selectBTForm.groupVoucherDataGrid,
                    this.GroupCount,
                    this.TableAliaseName);
                if (!string.IsNullOrEmpty(groupVoucherStr))
                {
                    whereStr.Append(" AND (");
                    whereStr.Append(groupVoucherStr);
                    whereStr.Append(")");
                }
                return whereStr.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 拼写SQL语句
        /// </summary>
        /// <param name="whereCondition">Where语句</param>
        /// <returns>检索语句</returns>
        private string GenerateQueryString(string whereCondition)
        {
            try
            {
                // Combines the table definition, the form's main bill type, the alias and the
                // WHERE clause into the full statement that QueryAndDisplayBTData runs.
                return GridStyleUIC.DynamicSqlA(
                    base.VoucherMainTableDefine,
                    this.SelectBTForm.MainBillTypeID,
                    this.TableAliaseName,
                    whereCondition);
            }
            catch (Exception ex)
            {
                // The generated clause is attached to the exception, so a failing statement can be
                // inspected.
                AddExceptionData(this, ex, "whereCondition", whereCondition);
                throw ex;
            }
        }

        /// <summary>
        /// 查询指标
        /// </summary>
        /// <param name="queryString">SQL语句</param>
        private void QueryAndDisplayBTData(string queryString)
        {
            // Fetches the rows, fills the list grid column by column, restores earlier check marks
            // and updates both status-bar totals. Any exception gets the SQL text attached before
            // it is rethrown.
            try
            {
                //设置余额栏的值 
                DataTable dt = this.PMService.FindDataBySQL(queryString);
                // In the two balance modes the three balance columns are replaced with values from
                // the balance service before display.
                if (this.OwnerForm.Para4.Equals(((int)BalanceMode.永久累计结余法).ToString()) ||
                    this.OwnerForm.Para4.Equals(((int)BalanceMode.定额预付法).ToString()))
                {
                    SetThreeBalColumnsValue(ref dt);
                }
                // The full table is kept on the grid. SelectBudgetTarget returns it as allData,
                // and the cbxed branch looks rows up in it by key.
                this.SelectBTForm.grdBTList.Tag = dt;

                //设置指标表中的值
                int[,] columnMatchSymbol = new int[this.SelectBTForm.grdBTList.ActiveSheet.ColumnCount, 2];
                ColumnInfo tempColInfo = null;
                for (int i = 1; i < this.SelectBTForm.grdBTList.ActiveSheet.ColumnCount; i++)
                {
                    tempColInfo = (ColumnInfo)this.SelectBTForm.grdBTList.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                    if (tempColInfo != null)
                    {
                        // Columns without a SourceElement map straight to the DataTable column
                        // named by ColumnCode, for text only.
                        if (String.IsNullOrEmpty(tempColInfo.DicColumn.SourceElement))
                        {
                            columnMatchSymbol[i, 0] = dt.Columns.IndexOf(
                                tempColInfo.DicColumn.ColumnCode);
                            columnMatchSymbol[i, 1] = -1;

                        }
                        else
                        {
                            //格式不为代码+名称，取的项目的编码
                            if (tempColInfo.DicColumn.CodeFormat != "####")
                            {
                                // Element columns not formatted as "####" read their text from
                                // ColumnCode_1 and their tag from ColumnCode_2. For ColumnCode
                                // PAYTYPE these are PAYTYPE_1 and PAYTYPE_2.
                                // DataColumnCollection.IndexOf returns -1 for a missing name, so
                                // absent columns are skipped.
                                columnMatchSymbol[i, 0] = dt.Columns.IndexOf(
                                    tempColInfo.DicColumn.ColumnCode + "_1");
                                columnMatchSymbol[i, 1] = dt.Columns.IndexOf(
                                    tempColInfo.DicColumn.ColumnCode + "_2");
                            }
                            //格式为代码+名称., 如所有Default="####"（四个#号）的控件
                            else
                            {
                                // With the "####" format, the text comes from the ColumnCode
                                // column and no tag is set.
                                columnMatchSymbol[i, 0] = dt.Columns.IndexOf(
                                    tempColInfo.DicColumn.ColumnCode);
                                columnMatchSymbol[i, 1] = -1;
                            }
                        }
                    }
                    else
                    {
                        // Columns without a ColumnInfo in their header tag stay empty.
                        columnMatchSymbol[i, 0] = -1;
                        columnMatchSymbol[i, 1] = -1;
                    }
                }

                //清除当前行
                GridStyleUIC.ClearActiveSheetRow(this.FPMainVoucher);
                //设置指标表的行数
                this.SelectBTForm.grdBTList.ActiveSheet.RowCount = dt.Rows.Count;

                string tempData = "";
                decimal curBalSum = 0.00M; //可用金额
                int curbalColNo = GridStyleUIC.GetFieldVColNo(1, "CURBAL");
                for (int row = 0; row < dt.Rows.Count; row++)
                {
                    for (int column = 1; column < this.SelectBTForm.grdBTList.ActiveSheet.ColumnCount; column++)
                    {
                        if (columnMatchSymbol[column, 0] != -1)
                        {
                            tempData = dt.Rows[row][columnMatchSymbol[column, 0]].ToString();
                            // A value whose text is "[]" is not written, so that cell keeps
                            // whatever it already held.
                            if (tempData != "[]")
                            {
                                this.SelectBTForm.grdBTList.ActiveSheet.Cells[row, column].Text
                                    = tempData;
                            }
                        }

                        //求预算指标表可用金额总和
                        if (column == curbalColNo && columnMatchSymbol[column, 0] != -1
                            && tempData.Length > 0 && tempData != "[]")
                        {
                            curBalSum += Convert.ToDecimal(tempData);
                        }
                        if (columnMatchSymbol[column, 1] != -1)
                        {
                            this.SelectBTForm.grdBTList.ActiveSheet.Cells[row, column].Tag
                                = dt.Rows[row][columnMatchSymbol[column, 1]];
                        }
                    }
                    // The key field value goes into the column-0 tag. That is what
                    // SelectBudgetTarget returns for checked rows and what the re-check loop below
                    // compares. Every row starts unchecked.
                    this.SelectBTForm.grdBTList.ActiveSheet.Cells[row, 0].Tag
                        = dt.Rows[row][this.CtrlFieldName];
                    this.SelectBTForm.grdBTList.ActiveSheet.Cells[row, 0].Value = false;
                }

                this.SelectBTForm.stateBar.Panels["pnlAllSum"].Text = "指标合计数：" + curBalSum.ToString();


                //自动选择原有的项目
                for (int i = 0; i < this.SelectedList.Count; i++)
                {
                    for (int j = 0; j < this.SelectBTForm.grdBTList.ActiveSheet.RowCount; j++)
                    {
                        if (this.SelectBTForm.grdBTList.ActiveSheet.Cells[j, 0].Tag.ToString()
                            == this.SelectedList[i].ToString())
                        {
                            this.SelectBTForm.grdBTList.ActiveSheet.Cells[j, 0].Value = true;
                            break;
                        }
                    }
                }

                // Refreshes the selected total after the restored check marks are set.
                CaclSelSumCurBal();


                //设置焦点,不然行标上没有光标图形
                this.SelectBTForm.grdBTList.Focus();
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "queryString", queryString);
                throw ex;
            }
        }

        /// <summary>
        /// 去掉可用金额为0的指标
        /// </summary>
        private void RemoveZeroData()
        {
            try
            {
                // Walks the rows from last to first, so removing a row does not shift rows still
                // to be visited. A null cell converts to 0 and is removed too. The DataTable in
                // grdBTList.Tag keeps every row, so it can hold rows that are no longer shown.
                int curbalCol = GridStyleUIC.GetFieldVColNo(1, "CURBAL");
                for (int row = this.SelectBTForm.grdBTList.ActiveSheet.RowCount - 1; row >= 0; row--)
                {
                    if (Convert.ToDecimal(
                        this.SelectBTForm.grdBTList.ActiveSheet.Cells[row, curbalCol].Value) == 0)
                    {
                        this.SelectBTForm.grdBTList.ActiveSheet.Rows.Remove(row, 1);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据枚举值取得付款方式，如果是用款计划需要取得授权支付
        /// </summary>
        /// <param name="tableAliaseName"></param>
        /// <returns></returns>
        protected virtual string GenerateSpecialWhereCondition(string tableAliaseName)
        {
            // Returns a pay type condition such as " A.PAYTYPE=7 " for alias A when the PAYTYPE
            // element item with code "01" has ID 7. The method is virtual, so a derived controller
            // can return a different condition.
            try
            {
                //首先取得支付类型ElementItemID
                int elementItemID = this.DCService.GetSingleElementItem(
                           "PAYTYPE",
                           "01").ElementItemID;

                string elementItemIDStr = elementItemID.ToString();
                return string.Format(" {0}.PAYTYPE={1} ",
                    tableAliaseName, elementItemIDStr);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, tableAliaseName, tableAliaseName);
                throw ex;
            }

        }

        /// <summary>
        /// 设置余额控件的值
        /// </summary>
        /// <param name="dt">存有余额数据的datatable</param>
        internal void SetThreeBalColumnsValue(ref DataTable dt)
        {
            try
            {
                // Overwrites ENDBAL, CURBAL and ORIGINALBAL in every row with figures from the
                // balance service for the menu's workflow phrase code. Each figure is divided by
                // MoneyUnits. It also retitles or hides the matching headers of the main grid.
                int ccid = 0;
                int phraseCode = MAService.FindPhraseCode(WFService.FindWFDescByMenu(OwnerForm.MenuID));
                MABalanceDTO balance = null;
                int endbalColNo = GridStyleUIC.GetFieldVColNo(1, "ENDBAL");
                int curbalColNo = GridStyleUIC.GetFieldVColNo(1, "CURBAL");
                int originalbalColNo = GridStyleUIC.GetFieldVColNo(1, "ORIGINALBAL");

                //把已经下达额度的对应column的title改为已下达额度
                if (this.OwnerForm.Para4.Equals(((int)(BalanceMode.永久累计结余法)).ToString()))
                {
                    //*****业务费*****
                    this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, endbalColNo].Text = "剩余额度";
                }
                else
                {
                    //*****补助费*****
                    this.FPMainVoucher.ActiveSheet.ColumnHeader.Columns[endbalColNo].Width = 0;
                }
                // Both balance modes get these CURBAL and ORIGINALBAL header titles.
                this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, curbalColNo].Text = "已下达额度";
                //*****补助费*****
                this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, originalbalColNo].Text = "累计可退额度";
                for (int row = 0; row < dt.Rows.Count; row++)
                {
                    //取得ccid
                    ccid = Convert.ToInt32(dt.Rows[row]["CCID"].ToString());

                    balance = this.MAService.FindBalance(phraseCode, ccid);
                    // Rows without a balance record get ENDBAL 0, CURBAL 0 and ORIGINALBAL -1.
                    // They skip the per-mode calculation.
                    if (balance == null)
                    {
                        dt.Rows[row]["ENDBAL"] = 0;
                        dt.Rows[row]["CURBAL"] = 0;
                        dt.Rows[row]["ORIGINALBAL"] = -1;
                        continue;
                    }
                    // Example under 永久累计结余法 with OriginalBal 10000, EndBal 4000 and MoneyUnits
                    // 10000: ENDBAL 0.4, CURBAL (10000−4000)/10000 = 0.6, ORIGINALBAL 1. Under
                    // 定额预付法, CURBAL is the record's own CurBal scaled the same way.
                    switch (Convert.ToInt32(this.OwnerForm.Para4))
                    {
                        case (int)BalanceMode.永久累计结余法://*****业务费*****
                            dt.Rows[row]["ENDBAL"] = balance.EndBal / Convert.ToDecimal(ApplicationContext.BusinessParameters.MoneyUnits);
                            dt.Rows[row]["CURBAL"] = (balance.OriginalBal - balance.EndBal) / Convert.ToDecimal(ApplicationContext.BusinessParameters.MoneyUnits);
                            dt.Rows[row]["ORIGINALBAL"] = balance.OriginalBal / Convert.ToDecimal(ApplicationContext.BusinessParameters.MoneyUnits);

                            break;
                        case (int)BalanceMode.定额预付法://*****补助费*****
                            dt.Rows[row]["ENDBAL"] = balance.EndBal / Convert.ToDecimal(ApplicationContext.BusinessParameters.MoneyUnits);
                            dt.Rows[row]["CURBAL"] = balance.CurBal / Convert.ToDecimal(ApplicationContext.BusinessParameters.MoneyUnits);
                            dt.Rows[row]["ORIGINALBAL"] = balance.OriginalBal / Convert.ToDecimal(ApplicationContext.BusinessParameters.MoneyUnits);

                            break;

                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 初始化类内部公用的数据
        /// </summary>
        private void InitializeDatagrid()
        {
            // Called once from the constructor. It creates the GridStyleUIC that every column
            // lookup in this class depends on, bound to FPMainVoucher, the table definition, the
            // form's bill type and the menu.
            try
            {
                //DataGridView的操作类
                GridStyleUIC = new FpSpreadStyle(
                    this.FPMainVoucher,
                    null,
                    null,
                    VoucherMainTableDefine.TableID,
                    this.BaseBussnessForm.MainBillTypeID, MenuId);
                // Single-select mode keeps one active row. The check boxes in column 0 carry the
                // multi-selection.
                this.FPMainVoucher.ActiveSheet.OperationMode = OperationMode.SingleSelect;
                DealwithFirstColumn();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 设置DataGridView第一列的属性
        /// </summary>
        private void DealwithFirstColumn()
        {
            try
            {
                // Column 0 becomes a visible 40-pixel check box column. The CellClick toggle and
                // CaclSelSumCurBal only act when this cell type is present.
                GridStyleUIC.SetCheckCellType(this.FPMainVoucher, 0);
                this.FPMainVoucher.ActiveSheet.Columns[0].Visible = true;
                this.FPMainVoucher.ActiveSheet.Columns[0].Width = 40;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 全选或者全不选
        /// </summary>
        /// <param name="select">是否全选</param>
        private void SelectOrClearAll(bool select)
        {
            // Only selecting is checked against the pilot-unit rules. Clearing always falls
            // through to the loop that unchecks every row.
            if (select)
            {
                //判断单位功能控制类型标记，如果是部门试点，需要增加校验：
                //试点单位指标只能在新建经费批文和授权支付用款计划时选择
                if (OptionConfig.ReadPublicOption("ctrlWithUnitFunc") == "1")
                {
                    int payTypeColNo = -1;
                    int payTypeRowNo = -1;
                    GridStyleUIC.GetFieldVColNo(this.SelectBTForm.groupVoucherDataGrid,
                                                "PAYTYPE",
                                                this.GroupCount,
                                                out payTypeRowNo,
                                                out payTypeColNo);
                    // Here the PAYTYPE tag must hold an ElementItem, since it is cast without a
                    // type test.
                    if (payTypeColNo != -1 && payTypeRowNo != -1)
                    {
                        //取/拨款方式
                        int payType = ((ElementItem)this
                            .SelectBTForm.groupVoucherDataGrid.ActiveSheet.Cells[payTypeRowNo, payTypeColNo].Tag).ElementItemID;

                        //判断
                        int ccidColNo = GridStyleUIC.GetFieldVColNo(1, "CCID");
                        int ccid = -1;
                        bool hadFunc = false;
                        bool hadntFunc = false;
                        List<int> funcList = new List<int>();
                        List<int> ntFuncList = new List<int>();

                        // Unlike the click handler, this classifies every row regardless of its
                        // check state, recording row indexes of pilot and non-pilot targets. Each
                        // row's CCID text must parse as an int, and each row costs one
                        // BudgetUnitIsFunc query.
                        for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                        {
                            ccid = Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[i, ccidColNo].Text);
                            if (BudgetUnitIsFunc(ccid))
                            {
                                hadFunc = true;
                                funcList.Add(i);
                            }
                            else
                            {
                                hadntFunc = true;
                                ntFuncList.Add(i);
                            }
                        }

                        // For 拨款支付 with mixed targets, answering Yes aborts select-all. No, or no
                        // mix at all, falls through to check every row.
                        if (payType == (int)PayTypeWithUnitFunc.拨款支付)
                        {
                            if (hadFunc)
                            {
                                if (hadntFunc)
                                {
                                    if (ShowQuestionMsg("已查询到的指标中，同时包括试点和非试点单位的指标。是否取消全选操作？", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    {
                                        return;//直接返回
                                    }
                                }
                            }
                        }
                        else if (payType == (int)PayTypeWithUnitFunc.授权支付)
                        {
                            // For 授权支付, only pilot rows are checked and non-pilot rows keep their
                            // current state. For example, rows 0 and 2 pilot and row 1 non-pilot
                            // gives rows 0 and 2 checked, with row 1 unchanged.
                            if (hadntFunc)
                            {
                                ShowInformationMsg("已查询到的指标中，包括非试点单位的指标。全选操作将忽略这些指标。");
                            }
                            //设置所有的选中状态
                            for (int i = 0; i < funcList.Count; i++)
                            {
                                this.SelectBTForm.grdBTList.ActiveSheet.Cells[funcList[i], 0].Value = select;
                            }
                            return;//直接返回
                        }
                    }
                }
            }
            //设置所有的选中状态
            for (int i = 0; i < this.SelectBTForm.grdBTList.ActiveSheet.RowCount; i++)
            {
                this.SelectBTForm.grdBTList.ActiveSheet.Cells[i, 0].Value = select;
            }
        }

        //计算预算指标的选中预算指标可用金额合计
        private void CaclSelSumCurBal()
        {
            // Sums the CURBAL text of every row whose column-0 check is true and shows it in
            // pnlSelSum. Rows with empty CURBAL text are skipped. For example, checked rows with
            // 50 and 25.5 show 75.5. If column 0 is not a check box or the grid is empty, the
            // panel shows 0.00.
            int curbalColNo = GridStyleUIC.GetFieldVColNo(1, "CURBAL");
            decimal curbalSum = 0.00M;
            if (this.FPMainVoucher.ActiveSheet.Columns[0].
                       CellType is CheckBoxCellType && this.FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                for (int i = 0; i < this.SelectBTForm.grdBTList.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(this.SelectBTForm.grdBTList.ActiveSheet.Cells[i, 0].Value)
                        && this.FPMainVoucher.ActiveSheet.Cells[i, curbalColNo].Text.Length > 0)
                    {
                        curbalSum += Convert.ToDecimal(this.FPMainVoucher.ActiveSheet.Cells[i, curbalColNo].Text);
                    }
                }

                
            }
             this.SelectBTForm.stateBar.Panels["pnlSelSum"].Text = "选中合计数：" + curbalSum.ToString();
        }

        /// <summary>
        /// 选择指标是否符合单位功能控制的条件
        /// </summary>
        /// <returns>符合条件-true；否则-false</returns>
        private bool UnitFuncValidate()
        {
            //判断单位功能控制类型标记，如果是部门试点，需要增加校验：
            //试点单位指标只能在新建经费批文和授权支付用款计划时选择
            if (OptionConfig.ReadPublicOption("ctrlWithUnitFunc") == "1")
            {
                // Called by the OK button. Returning false keeps the dialog open because the
                // handler returns before setting DialogResult. With unit-function control off,
                // everything passes.
                int payTypeColNo = -1;
                int payTypeRowNo = -1;
                // Here the PAYTYPE filter cell must exist and its tag must hold an ElementItem.
                GridStyleUIC.GetFieldVColNo(this.SelectBTForm.groupVoucherDataGrid,
                                            "PAYTYPE",
                                            this.GroupCount,
                                            out payTypeRowNo,
                                            out payTypeColNo);
                //取/拨款方式
                int payType = ((ElementItem)this
                    .SelectBTForm.groupVoucherDataGrid.ActiveSheet.Cells[payTypeRowNo, payTypeColNo].Tag).ElementItemID;

                //判断
                int ccidColNo = GridStyleUIC.GetFieldVColNo(1, "CCID");
                int ccid = -1;
                bool hadFunc = false;
                bool hadntFunc = false;
                // Classifies only checked rows, reading the check from grdBTList and the CCID from
                // FPMainVoucher at the same row index.
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(this.SelectBTForm.grdBTList.ActiveSheet.Cells[i, 0].Value))
                    {
                        ccid = Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[i, ccidColNo].Text);
                        if (BudgetUnitIsFunc(ccid))
                        {
                            hadFunc = true;
                        }
                        else
                        {
                            hadntFunc = true;
                        }
                    }
                }

                // For 拨款支付, pilot and non-pilot targets may not be mixed, but either kind alone
                // passes. For 授权支付, any non-pilot target fails. Every other pay type passes.
                if (payType == (int)PayTypeWithUnitFunc.拨款支付)
                {
                    if (hadFunc)
                    {
                        if (hadntFunc)
                        {
                            ShowInformationMsg("勾选的指标中，不能同时包括试点和非试点单位。");
                            return false;
                        }
                    }
                    return true;
                }
                else if (payType ==(int)PayTypeWithUnitFunc.授权支付)
                {
                    if (hadntFunc)
                    {
                        ShowInformationMsg("非试点单位不能新建授权支付的用款计划。");
                        return false;
                    }
                    return true;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// 判断指标的预算单位是否属试点部门
        /// </summary>
        /// <param name="ccid">具体指标的CCID</param>
        /// <returns>部门试点预算单位-true；否则-false</returns>
        private bool BudgetUnitIsFunc(int ccid)
        {
            // Looks up the budget agency of the target's CCID and reads its unitfunc flag, with
            // nvl turning a null flag into '0'. The Schema prefix is placed before both table
            // names. The method returns true only when the integer equals UnitFunc.是.
            string sql = string.Format(@"
select nvl(u.unitfunc, '0') from {0}t_btunitfund b
inner join {0}t_dicbaseunit u on b.bdgagency=u.itemid
where b.ccid={1}",//注意，dblink中的t_dicbaseunit是同义词所在的dblink
                   PMService.Schema, ccid);

            if (PMService.GetInteger(sql) == (int)UnitFunc.是)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
