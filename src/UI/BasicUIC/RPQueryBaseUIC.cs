/*
 * Shared query screen for vouchers. The constructor shows and wires the status, user and date
 * filters, builds the grid style helper and hooks the main grid's selection. QueryMainVoucher
 * builds workflow bill-list SQL fragments joined by INTERSECT from those filters. It hands them,
 * with data-right and panel conditions, to the style helper, which builds the final SQL, and fills
 * the main grid. Choosing a main row loads its detail rows through QueryDetailVouchers. The picker
 * dialogs store chosen IDs in each text box's Tag for the query to read. Subclasses must override
 * RPManageService and MainVoucherIDColName, whose defaults return null and an empty name.
 */
using System;
using System.Text;
using LANDANEX.PT.UIControl;
using LANDANEX.SF.UI.BasicForm;
using FarPoint.Win.Spread.CellType;
using System.Data;
using System.Drawing;

using LANDANEX.PT.UI;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.Framework.ApplicationContext;
using System.Windows.Forms;
using LANDANEX.SF.BLL.SFRP;
using LANDANEX.SF.BLL;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using Infragistics.Win.UltraWinEditors;
using FarPoint.Win.Spread;
using FarPoint.Win;
using Infragistics.Win;
namespace LANDANEX.SF.UI.BasicUIC
{
    /// <summary>
    /// 查询功能界面UIC(基类)
    /// </summary>
    public class RPQueryBaseUIC : RPBaseUIC
    {
        private LANDANEX.SF.UI.BasicForm.RPDetailRootForm mQueryForm;
        /// <summary>
        /// 查询界面窗体
        /// </summary>
        internal LANDANEX.SF.UI.BasicForm.RPDetailRootForm QueryForm { get { return mQueryForm; } }
        /// <summary>
        /// 单据界面表格格式化对象
        /// </summary>
        internal RPManageDataGridStyleUIC QueryDataGridStyleUIC { get { return RPDataGridStyleUIC; } set { RPDataGridStyleUIC = value; } }
        /// <summary>
        /// 查询服务对象
        /// </summary>
        internal virtual ISFPManageService RPManageService { get { return null; } }
        /// <summary>
        /// 不同业务单据中主列表中记录ID列的名称（由子类重写）（采购计划单为：PLAPPROVALID,挂账为:SFJOURNALID,挂账领款单:SFPAYID）
        /// </summary>
        internal virtual string MainVoucherIDColName { get { return ""; } }


        /// <summary>
        /// Turns the shared detail form into a query screen by showing the filter panel and wiring
        /// it. The done/pending option buttons stay hidden, so their state comes only from the
        /// status picker.
        /// </summary>
        public RPQueryBaseUIC(LANDANEX.SF.UI.BasicForm.RPDetailRootForm queryForm, FpSpread mainVoucher, FpSpread detailVoucher)
            : base(queryForm, mainVoucher, detailVoucher)
        {
            mQueryForm = queryForm;
            mQueryForm.pnlQueryStateType.Visible = true;
            // These hidden options are still read by QueryMainVoucher; txtStatus_EditorButtonClick
            // is the only code here that sets their Checked state.
            mQueryForm.optDoneVoucher.Visible = false;
            mQueryForm.optUndoVoucher.Visible = false;
            mQueryForm.lblSelectVoucherState.Visible = true;
            mQueryForm.label1.Visible = true;
            mQueryForm.label2.Visible = true;
            mQueryForm.label3.Visible = true;
            mQueryForm.txtStatus.Visible = true;
            // The box is read-only so its value comes only from the picker behind the editor
            // button, which also writes the chosen status ID into Tag.
            mQueryForm.txtStatus.ReadOnly = true;
            // Sets a normal window background on the read-only box.
            mQueryForm.txtStatus.BackColor = SystemColors.Window;
            mQueryForm.txtStatus.EditorButtonClick += txtStatus_EditorButtonClick;
            mQueryForm.startdateText.Visible = true;
            // Formatting now as yyyy-MM-01 and parsing it back yields midnight on the first day of
            // the current month, so the default range runs from month start to today.
            mQueryForm.startdateText.DateTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
            mQueryForm.enddateText.DateTime = DateTime.Now;
            mQueryForm.enddateText.Visible = true;
            //已决人
            mQueryForm.txtUser.Visible = true;
            // Same pattern as the status box: the picker fills the text with the user's name and
            // Tag with the user ID.
            mQueryForm.txtUser.ReadOnly = true;
            mQueryForm.txtUser.BackColor = SystemColors.Window;
            mQueryForm.txtUser.EditorButtonClick += txtUser_EditorButtonClick;
            // The style helper gets both grids, the query panel, the main table ID, bill type and
            // menu; it later supplies the panel conditions, the final SQL and column lookups by
            // field name.
            QueryDataGridStyleUIC = new RPManageDataGridStyleUIC(FPMainVoucher, FPDetailVoucher, mQueryForm. tlpQuery, VoucherMainTableDefine.TableID, mQueryForm.MainBillTypeID, mQueryForm.MenuID);
            QueryDataGridStyleUIC.SetSingleSelect();
            mQueryForm.gbDetailRange.Text = VoucherDefineInfo.VoucherCaption + "明细";
            // Window title is the voucher name, a dash, then the menu item's name looked up in the
            // dictionary service.
            mQueryForm.Text = VoucherDefineInfo.VoucherName + "-" + DCService.GetSingleElementItem("MENU", mQueryForm.MenuID).ElemnetItemName;
            mQueryForm.sbState.Panels[0].Text = "操作状态：浏览";
            // From here on, every change of selected main row goes through
            // FPMainVoucher_SelectionChanged to reload the details.
            mainVoucher.SelectionChanged += FPMainVoucher_SelectionChanged;
        }
        /// <summary>
        /// 查询主单据
        /// </summary>
        public void QueryMainVoucher()
        {
            try
            {
                // Every workflow fragment below is scoped to the workflow description tied to this
                // menu.
                int wfDescID = WFService.FindWFDescByMenu(mQueryForm.MenuID);
                StringBuilder strBuilder = new StringBuilder();

                // Tag holds the status ID as text from the picker; Convert parses it, and an empty
                // Tag converts to 0, which picks the draft bill list.
                if (Convert.ToInt32(mQueryForm.txtStatus.Tag) == 0)
                {
                    // 草稿
                    strBuilder.Append (WFService.FindBillListByWFDescSQL(wfDescID));
                }
                else
                {
                  
                    // Done and pending select the completed-action list and the waiting-action
                    // list for the chosen status; their Checked states are copied from the
                    // dialog's radio buttons.
                    if (mQueryForm.optDoneVoucher.Checked)
                    {
                        // 已办流程审核日志
                        strBuilder.Append (WFService.FindCompleteVoucherByActionSQL(Convert.ToInt32(mQueryForm.txtStatus.Tag)));                      
                    }
                    if (mQueryForm.optUndoVoucher.Checked)
                    {
                        // 待办
                        strBuilder.Append(WFService.FindVoucherByActionSQL(Convert.ToInt32(mQueryForm.txtStatus.Tag)));
                    }
                }

                // The end bound passed is the day after the chosen end date: an end date on the
                // 10th sends the 11th, so bills from the whole 10th can fall inside the range.
                strBuilder.Append(" INTERSECT " + WFService.FindBillListByDateSQL(wfDescID, mQueryForm.startdateText.DateTime.ToString("yyyy-MM-dd"), mQueryForm.enddateText.DateTime.AddDays(1).ToString("yyyy-MM-dd")));
                // The literal all-users text or an empty box means no user filter; otherwise the
                // Tag user ID narrows the set, by caller in pending mode and by owner in every
                // other mode.
                if (mQueryForm.txtUser.Text != "所有人" && mQueryForm.txtUser.Text != "")
                {
                    if (mQueryForm.optUndoVoucher.Checked)
                    {
                        //待办件
                        strBuilder.Append (" INTERSECT " + WFService.FindBillListByCallerSQL(wfDescID, Convert.ToInt32(mQueryForm.txtUser.Tag)));                        
                    }
                    else
                    {
                        // 已办
                        strBuilder.Append (" INTERSECT " + WFService.FindBillListByOwnerSQL(wfDescID, Convert.ToInt32(mQueryForm.txtUser.Tag)));                       
                    }
                }
                // Adds the current user's data-right restriction for this menu, table and bill
                // type, which is one listed reason a query can return nothing.
                string dataRightCondWhere = GetUserDataRightForMainVoucher(BusinessParameters.UserID, mQueryForm.MenuID, TableAliaseName, VoucherMainTableDefine.TableID, mQueryForm.MainBillTypeID);
                // Conditions typed into the query panel, expressed against the same table alias.
                string condtionWhere = QueryDataGridStyleUIC.GetQueryCondtion(TableAliaseName);
                //查询主子单据
                string sql = QueryDataGridStyleUIC.DynamicSql(VoucherMainTableDefine, mQueryForm.MainBillTypeID, TableAliaseName, GetQueryWhereForMainDetailVoucher(TableAliaseName, MainVoucherIDColName,
                    strBuilder.ToString(), dataRightCondWhere, condtionWhere));
                // Both grids are cleared before the fetch, so an empty result leaves them blank
                // rather than showing the previous rows.
                FPMainVoucher.ActiveSheet.RowCount = 0;
                FPDetailVoucher.ActiveSheet.RowCount = 0;
                // The subclass service runs the SQL; with the base default of null this call
                // cannot succeed.
                DataTable sourceTable = RPManageService.FindDataBySQL(sql);
                if (sourceTable.Rows.Count == 0)
                {
                    ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");

                    return;
                }
                 
                // Fills the main grid from the result table.
                QueryAndShowVoucher(FPMainVoucher, sourceTable); 
                //默认定位第一行 
                 if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    // The first row is made active and its details loaded directly, so the detail
                    // grid matches the row shown as current.
                    FPMainVoucher.ActiveSheet.ActiveRowIndex = 0;
                    QueryDetailVouchers(0);

                }
                 
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }

        /// <summary>
        /// 获取合计金额
        /// </summary>
        /// <returns></returns>
        public decimal GetSumAmt()
        {
            decimal sumAmt = 0;
            // Adds up the AMT column over every main row, skipping blank cells, then multiplies by
            // the money-unit setting: rows of 1.5 and 2 with a unit of 10000 give 35000.
            int colIndex = QueryDataGridStyleUIC.GetFieldVColNo(1, "AMT");
            for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
            {

                if (!string.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[i, colIndex].Text))
                {
                    sumAmt += Convert.ToDecimal(FPMainVoucher.ActiveSheet.Cells[i, colIndex].Text);
                }
            }
            return sumAmt*Convert.ToInt32(BusinessParameters.MoneyUnits);
        }
          
        /// <summary>
        /// 单据状态
        /// </summary>
        private void txtStatus_EditorButtonClick(object sender, EventArgs e)
        {
            // The picker lists statuses of this menu's workflow and has finished/waiting radio
            // buttons.
            int wfDescID = WFService.FindWFDescByMenu(mQueryForm.MenuID);
            ChooseBillStatusForm frm = new ChooseBillStatusForm(wfDescID);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (frm.ListView.SelectedItems.Count == 1)
                {
                    var item = frm.ListView.SelectedItems[0];
                    // Item text is the status ID. A non-zero status copies the dialog's
                    // finished/waiting choice onto the hidden options, while 0 means draft and
                    // clears both, since the draft query ignores them.
                    if (item.Text != "0")
                    {
                        // The second column is the displayed status name; the ID stays in Tag for
                        // QueryMainVoucher.
                        mQueryForm.txtStatus.Text = item.SubItems[1].Text;
                        mQueryForm.txtStatus.Tag = item.Text;
                        mQueryForm.optDoneVoucher.Checked = frm.rdfinished.Checked;
                        mQueryForm.optUndoVoucher.Checked = frm.rdwaiting.Checked;
                    }
                    else
                    {
                        mQueryForm.txtStatus.Text = item.SubItems[1].Text;
                        mQueryForm.txtStatus.Tag = item.Text;
                        mQueryForm.optDoneVoucher.Checked =false;
                        mQueryForm.optUndoVoucher.Checked = false;
                    }

                }
                else
                {
                    // Clearing the selection empties the text and resets the Tag, so the next
                    // query falls back to drafts.
                    mQueryForm.txtStatus.Text = "";
                    mQueryForm.txtStatus.Tag = null;
                    mQueryForm.optDoneVoucher.Checked = false;
                    mQueryForm.optUndoVoucher.Checked = false;
                }
                // Any OK close empties both grids, so rows from the old filter are never shown
                // under the new one.
                FPMainVoucher.ActiveSheet.RowCount = 0;
                FPDetailVoucher.ActiveSheet.RowCount = 0;
            }
        }

        /// <summary>
        /// 已决人
        /// </summary>
        private void txtUser_EditorButtonClick(object sender, EventArgs e)
        {
            ChooseUserForm frm = new ChooseUserForm();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (frm.ListView.SelectedItems.Count == 1)
                {
                    var item = frm.ListView.SelectedItems[0];
                    // The name is shown and the user ID from the first column goes into Tag, which
                    // QueryMainVoucher converts to an integer.
                    mQueryForm.txtUser.Text = item.SubItems[1].Text;
                    mQueryForm.txtUser.Tag = item.Text;
                }
                else
                {
                    // An empty text turns the user filter off in QueryMainVoucher, which checks
                    // the text and not Tag.
                    mQueryForm.txtUser.Text = "";
                }

            }
        }

        /// <summary>
        /// 工具栏操作
        /// </summary>
        protected  void utmMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Dispatches on the tool key; any key not listed falls to default and does nothing
            // here.
            try
            {
                try
                {
                    ((Control)QueryForm).Cursor = Cursors.WaitCursor;
                    // Errors from the toolbar actions are reported to the user by the catch; the
                    // outer finally still restores the cursor.
                    switch (e.Tool.Key)
                    {
                        case "SaveExcel":
                            //另存为EXCEL
                            SaveExcelFile();
                            break;

                        case "帮助":

                            QueryForm.ShowHelp();
                            break;
                        case "关闭":
                            QueryForm.Close();

                            break;

                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    ShowErrorMsg("操作时出现错误！", ex);
                }

            }
            finally
            {
                ((Control)QueryForm).Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 主单据FarPoint_SelectionChanged事件处理
        /// </summary>
        private void FPMainVoucher_SelectionChanged(System.Object sender, FarPoint.Win.Spread.SelectionChangedEventArgs e)
        {
            try
            {
                // Details reload only when the selection moves to a row other than the remembered
                // CurRow and no edit is in progress.
                if (QueryForm.CurRow != e.Range.Row)
                {
                    if (EditState == EditState.None)
                    {
                        try
                        {
                            ((Control)QueryForm).Cursor = Cursors.WaitCursor;
                            if (EditState == EditState.None)
                            {
                                // Guards against reading cells from an empty grid.
                                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                                {
                                    QueryDetailVouchers(e.Range.Row);
                                    
                                }
                            }
                        }
                        finally
                        {
                            ((Control)QueryForm).Cursor = Cursors.Default;
                        }
                    }
                }
                // CurRow is recorded whether or not the details were loaded, so reselecting the
                // same row later does not trigger a load.
                QueryForm.CurRow = e.Range.Row;
            }
            catch (Exception ex)
            {
                ShowErrorMsg("查询子单据时出现错误！", ex);
            }
        }

        /// <summary>
        /// 查询子单据信息
        /// </summary>
        /// <param name="mainVoucherRowIndex">主单据选定的行</param>
        internal void QueryDetailVouchers(int mainVoucherRowIndex)
        {
            try
            {
                try
                {
                    ((Control)QueryForm).Cursor = Cursors.WaitCursor;

                    // The main ID is read from the row's ID-column cell, located by name through
                    // the style helper. A blank or non-numeric cell makes Convert throw, and the
                    // catch below handles it.
                    int mianVoucherID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, QueryDataGridStyleUIC.GetFieldVColNo(1, MainVoucherIDColName)].Text);

                    // With alias A, column SFPAYID and ID 42 this gives " WHERE A.SFPAYID = 42".
                    string condSql = string.Format(" WHERE {0}.{1} = {2}", TableAliaseName, MainVoucherIDColName, mianVoucherID);
                    string sql = QueryDataGridStyleUIC.DynamicSqlDetail(QueryForm.MainBillTypeID, TableAliaseName, condSql);
                    QueryAndShowVoucher(FPDetailVoucher, RPManageService.FindDataBySQL(sql));
                }
                catch (Exception ex)
                {
                    // Passes the row index to AddExceptionData under the name mainVoucherRowIndex
                    // before rethrowing, so the caller's error report can include it.
                    AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                    throw ex;
                }
            }
            finally
            {
                ((Control)QueryForm).Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 把列表数据转为Excel文件
        /// </summary>
        private void SaveExcelFile()
        {
            try
            {
                // Export needs at least one main row; otherwise a plain message box is shown and
                // no dialog opens.
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    MessageBox.Show("无主单数据！", "提示");
                    return;
                }
                DialogResult dr = QueryForm.saveFileDialogExel.ShowDialog();
                if (dr == DialogResult.OK)// 判断结果
                {
                    string sPath = QueryForm.saveFileDialogExel.FileName; // 取得路径

                    // Writes the main grid only; the detail grid is not exported.
                    FPMainVoucher.SaveExcel(sPath, FarPoint.Excel.ExcelSaveFlags.SaveAsFiltered);
                }
            }
            catch (Exception ex)
            {
                // Rethrows as a new Exception whose message is a fixed prefix plus the original
                // text; utmMain_ToolClick's catch then shows it.
                throw new Exception("另存为Excel文件出错！" + ex.Message.ToString());
            }
        }
    }
}
