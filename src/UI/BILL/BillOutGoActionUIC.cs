/*
 * Drives the special-account outgo bill screen. Each workflow action (add, modify, delete, check,
 * final approval) runs in three steps: a Pre…UI guard, a …BO step that writes through the outgo
 * service, and a …UI step that updates the grids. The main grid holds one row per bill and the
 * detail grid holds that bill's lines. Saving reads every detail row into one model per line,
 * scales its amount by MoneyUnits and fills the form's old and new DTO lists for the workflow.
 * Column 0 of a main row holds the action id while the row is added or modified, and the manager
 * UIC's EditState decides which actions may start. Query, history, select-all, Excel export and
 * preview read the same grids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using LANDANEX.DC.Model.Table;
using LANDANEX.VM;
using LANDANEX.VM.Model;
using LANDANEX.PT.UIControl;
using LANDANEX.PT.WFButtonCtrl;
using LANDANEX.PT.UI;
using LANDANEX.WF.Model;
using LANDANEX.SF.MODEL.SFBill;
using LANDANEX.SF.BLL;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.SF.UI.BasicUIC;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.Report.FastReportNet;

namespace LANDANEX.SF.UI.BILL
{
    #region 专户支出单
    /// <summary>
    /// 专户支出单的界面控制类：新增（选择指标）、修改、删除、审核、终审的流程步骤，
    /// 以及查询、单据历史、全选、另存为Excel和预览。
    /// 一张单据（BILLID）由若干支出明细（OUTGOID，表T_SFOUTGO的一行）组成。
    /// </summary>
    public class BillOutGoActionUIC : SFWFActionBaseUIC, ISFActionUIC
    {
        /// <summary>
        /// The form this class drives. BussnessForm reads and writes this same field, and the
        /// constructor sets it before anything else touches the form.
        /// </summary>
        BillOutGoForm currForm;

        #region 属性区
        /// <summary>
        /// Backing field for SFBillService. It stays null until the property is first read, then
        /// holds the one service instance used by every create, update, delete and find call here.
        /// </summary>
        ISFOutGoService SFBillBll;
        internal ISFOutGoService SFBillService
        {
            get
            {
                // The outgo service is created on first use and reused afterwards.
                if (SFBillBll == null)
                {
                    SFBillBll = SFBOFactory.GetSFOutGoService();
                }
                return SFBillBll;
            }
        }

        /// <summary>
        /// Hides the base class member with the concrete BillOutGoForm type, so OutGoManaUIC,
        /// optDoneVoucher, sbState and the export dialog can be reached without casts. It shares
        /// currForm with the code that uses that field directly.
        /// </summary>
        public new BillOutGoForm BussnessForm
        {
            get { return currForm; }
            set { currForm = value; }
        }

        /// <summary>
        /// The alias "t" for the outgo table, the same alias SaveOutGoInfoToFile passes to
        /// DynamicSqlDetail and uses in its own condition.
        /// </summary>
        public string TableAliaseName
        {
            get { return "t"; }
        }

        /// <summary>
        /// 当前类的名称
        /// </summary>
        protected string ClassName
        {
            // The runtime type name, so a subclass's error messages name the subclass.
            // PreSetValueForAdd puts it at the start of its error text.
            get { return GetType().Name; }
        }

        /// <summary>
        /// BILLID is the main bill key. OUTGOID is the detail line key.
        /// </summary>
        protected string primaryMainKeyName = "BILLID";
        /// <summary>
        /// DynamicSqlDetail leaves out both key columns. They are looked up in the grids through
        /// GetFieldVColNo, where 1 is the main grid and 2 is the detail grid.
        /// </summary>
        protected string primaryKeyName = "OUTGOID";
        #endregion

        #region 构造函数
        /// <summary>
        /// Registers itself as the form's action handler and uses the form's spread style (built by
        /// BillOutGoManaUIC when the form loads) for both grids.
        /// </summary>
        public BillOutGoActionUIC(BillOutGoForm billForm)
            : base(billForm, billForm.fpMainVoucher, billForm.fpDetailVoucher)
        {
            this.BussnessForm = billForm;
            // Registers this instance as the form's ActionUIC, so the form can reach the action
            // handler built for it.
            this.BussnessForm.ActionUIC = this;
            this.CurrFpSpreadStyle = BussnessForm.FpStyleMain;
        }
        #endregion

        #region 查询条件
        /// <summary>
        /// Builds the WHERE clause of the main list: the query panel's conditions, the bills of the
        /// workflow (billIds, a sub-select), the data right, and only the newest line of each bill
        /// (the key column's largest value in its BILLID group), so that a bill shows as one row.
        /// </summary>
        protected string GetQueryWhereForMainDetailVoucher(string tableAliaseName, string keyColumnName
                                                   , string billIds, string dataRight, string queryDomain)
        {
            try
            {
                // The clause is built without its leading "where". That word is inserted at
                // position 0 once all parts are in, so every branch below can start with a bare
                // condition or " AND".
                StringBuilder strWhere = new StringBuilder();
                // " where 1=1 " is the query panel's "no condition".
                if (queryDomain != " where 1=1 ")
                {
                    // Strips the panel's own leading "where" (case as written, spaces allowed
                    // before it) so the condition can be joined with AND. For example, " where
                    // t.AMT>0" becomes " t.AMT>0".
                    strWhere.Append(System.Text.RegularExpressions.Regex.Replace(queryDomain, @"^\s*where\b", ""));
                }
                // billIds goes straight inside IN (...), so it must be a list of ids or a
                // sub-select. An empty string means the workflow has no bills for this view.
                if (billIds.Length > 0)
                {
                    if (strWhere.Length > 0)
                    {
                        strWhere.Append(" AND ");
                    }
                    strWhere.Append(" (");
                    strWhere.Append(tableAliaseName);
                    strWhere.Append(".BILLID IN (").Append(billIds).Append("))");
                    // The data-right filter is only added when there are workflow bills. Without
                    // any bills the result is forced empty anyway.
                    if (dataRight.Length > 0)
                    {
                        strWhere.Append(" AND (");
                        strWhere.Append(dataRight);
                        strWhere.Append(")");
                    }
                    strWhere.Append(" AND ").Append(tableAliaseName).Append(".").Append(keyColumnName);
                    strWhere.Append(" IN ");
                    strWhere.Append("((SELECT MAX(").Append(keyColumnName).Append(") ")
                                 .Append(keyColumnName).Append(" FROM ");
                    strWhere.Append(Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema)
                            .Append(this.VoucherMainTableDefine.TableCode)
                            .Append(" GROUP BY BILLID)) ");
                }
                else if (strWhere.Length > 0)
                {
                    // No bills of the workflow: nothing is listed.
                    strWhere.Append(" AND 1=0");
                }
                else
                {
                    // With no panel condition and no bills, the result is " where  1=0". That
                    // returns no rows instead of an unfiltered list.
                    strWhere.Append(" 1=0");
                }
                strWhere.Insert(0, " where ");
                return strWhere.ToString();
            }
            catch (Exception ex)
            {
                // The inputs are attached to the exception before it is rethrown, so the caller's
                // handler can show what the clause was built from.
                AddExceptionData(this, ex, "tableAliaseName", tableAliaseName);
                AddExceptionData(this, ex, "keyColumnName", keyColumnName);
                AddExceptionData(this, ex, "dataRight", dataRight);
                AddExceptionData(this, ex, "queryDomain", queryDomain);
                throw ex;
            }
        }

        /// <summary>
        /// Points the base class at another pair of grids and their style. Every add, modify,
        /// delete and export step here reads FPMainVoucher, FPDetailVoucher and CurrFpSpreadStyle,
        /// so they all act on whatever this sets.
        /// </summary>
        protected void SetCurrSpreadPoint(FarPoint.Win.Spread.FpSpread spreadMain,
            FarPoint.Win.Spread.FpSpread spreadDetail, FpSpreadStyle currStyle)
        {
            FPMainVoucher = spreadMain;
            FPDetailVoucher = spreadDetail;
            CurrFpSpreadStyle = currStyle;
        }
        #endregion

        #region 新增

        /// <summary>
        /// Signatures matching the manager UIC's SelectSourceVoucher and AddSourceVoucher, so those
        /// can be queued through BeginInvoke. The bool decides whether the picker's query
        /// conditions are read-only.
        /// </summary>
        delegate void SelectSourceDataDelegate(bool sourceQueryConditonReadonly);
        delegate void AddSourceDataDelegate();

        /// <summary>
        /// 设置新增的主单行的默认值：主单各列默认值、制单人，光标落在付款账套
        /// </summary>
        protected void PreSetValueForAdd()
        {
            // Built before the work so the catch block can attach it to the exception.
            string errorMessage = ClassName + ".PreSetValueForAdd()在 设置新增的主单行的默认值 时出现错误！";
            try
            {
                // The main grid's (1) default values fill the new row first. The creator and focus
                // steps below then run on top of them, so MAKEPER ends up as the user name even if
                // a default was set for it.
                this.CurrFpSpreadStyle.SetDefaultValue(1, currForm.CurRow);

                int colIndex = this.CurrFpSpreadStyle.GetFieldVColNo(1, "MAKEPER");
                // GetFieldVColNo gives -1 when the style has no such column. The step is then
                // skipped instead of writing to a wrong cell.
                if (colIndex != -1)
                {
                    this.FPMainVoucher.ActiveSheet.Cells[currForm.CurRow, colIndex].Text = LANDANEX.Framework.ApplicationContext.BusinessParameters.UserName;
                }
                colIndex = this.CurrFpSpreadStyle.GetFieldVColNo(1, "SFACCOUNT");
                if (colIndex != -1)
                {
                    this.FPMainVoucher.ActiveSheet.SetActiveCell(currForm.CurRow, colIndex);
                }
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "错误信息", errorMessage);
                throw ex;
            }
        }

        /// <summary>
        /// 新增时选择来源指标：窗口在PreAddUI返回之后打开，新行已就位
        /// </summary>
        protected void SelectSourceData()
        {
            // Queued through BeginInvoke rather than called directly. Passing false leaves the
            // picker's query conditions editable, unlike SelectSourceVoucher, which passes true.
            this.BussnessForm.BeginInvoke(
                new SelectSourceDataDelegate(this.BussnessForm.OutGoManaUIC.SelectSourceVoucher), new object[] { false });
        }

        /// <summary>
        /// 选择指标（查询条件只读，取主单的条件）
        /// </summary>
        public void SelectSourceVoucher()
        {
            this.BussnessForm.BeginInvoke(
                new SelectSourceDataDelegate(this.BussnessForm.OutGoManaUIC.SelectSourceVoucher), new object[] { true });
        }

        /// <summary>
        /// 复制加行
        /// </summary>
        public void AddSourceVoucher()
        {
            // Queued the same way, so the copy runs only after the toolbar handler that called it
            // has returned.
            this.BussnessForm.BeginInvoke(new AddSourceDataDelegate(this.BussnessForm.OutGoManaUIC.AddSourceVoucher));
        }

        protected int AddBussData(int curRow, BOInvokeResult boInvokeResult)
        {
            try
            {
                // Ending edit mode on both grids closes any cell still being typed into, so the
                // required-column check and ReadDetailLines see its final text.
                this.FPMainVoucher.EditMode = false;
                this.FPDetailVoucher.EditMode = false;

                //校验必填项
                string msg = "";
                // Required main-row columns are checked first. msg comes back with the text shown
                // to the user through boInvokeResult, and -1 tells AddBO that nothing was saved.
                if (!ValidateMustInputColumns(curRow, this.CurrFpSpreadStyle, ref msg))
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = msg;
                    return -1;
                }
                //检查是否输入细单
                if (this.FPDetailVoucher.ActiveSheet.RowCount == 0)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = "请至少输入一条细单数据！";
                    return -1;
                }
                // This point is reached only with at least one detail row, so CreateSFData always
                // has a first line to take the bill id from.
                return CreateSFData(curRow, boInvokeResult);
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "curRow", curRow);
                throw ex;
            }
        }

        /// <summary>
        /// One SFOutgoModel per detail line, with the main row's columns; the service numbers the
        /// bill (X付yyyyMMXXXX号) and gives each line its id.
        /// </summary>
        private int CreateSFData(int curRow, BOInvokeResult boInvokeResult)
        {
            try
            {
                string errMsg = "";
                List<SFOutgoModel> listOutgo = ReadDetailLines(curRow);
                for (int i = 0; i < listOutgo.Count; i++)
                {
                    listOutgo[i].DataState = DetailRowState.Added;
                }
                // After Create, the same objects are read for BILLID here and for BILLNO, OUTGOID
                // and the sequence fields in ResetCurRowValue. The grid therefore shows whatever
                // values Create leaves on them.
                boInvokeResult.Success = SFBillService.Create(listOutgo, ref errMsg);
                if (boInvokeResult.Success)
                {
                    // A new bill has no before image. The old list stays empty, and the new list
                    // gets every saved line in grid order.
                    currForm.ListNewVoucherDTO.Clear();
                    currForm.ListOldVoucherDTO.Clear();
                    //记录增加的行，供工作流使用
                    for (int i = 0; i < listOutgo.Count; i++)
                    {
                        // Each line is prepared for the workflow with the bill type, the menu and
                        // the control id of its target's balance (0 when the lookup finds none).
                        SetNewDTOForDoAccount(listOutgo[i], currForm.MainBillTypeID, currForm.MenuID, CtrlIdOf(listOutgo[i].CCID));
                        currForm.ListNewVoucherDTO.Add(listOutgo[i]);
                    }
                    // The first line's BILLID stands for the bill. It becomes the form's current
                    // bill and the value AddBO returns.
                    currForm.CurrBillID = listOutgo[0].BILLID;
                    return listOutgo[0].BILLID;
                }
                else
                {
                    // On failure the DTO lists are left as they were and -1 goes back, so AddBO
                    // returns an empty id list.
                    boInvokeResult.ErrMsg = errMsg;
                    return -1;
                }
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "curRow", curRow);
                throw ex;
            }
        }

        /// <summary>
        /// The bill's lines as the grids show them: each detail row with the main row's columns,
        /// its amount multiplied by MoneyUnits.
        /// </summary>
        private List<SFOutgoModel> ReadDetailLines(int curRow)
        {
            List<SFOutgoModel> lines = new List<SFOutgoModel>();
            Type sfType = typeof(SFOutgoModel);
            // The AMT column is looked up once. The other fields of each line come from
            // GetCurrentVoucherDTOInfo, which is given the main row curRow together with detail
            // row i.
            int amtCol = this.CurrFpSpreadStyle.GetFieldVColNo(2, "AMT");
            for (int i = 0; i < this.FPDetailVoucher.ActiveSheet.RowCount; i++)
            {
                SFOutgoModel line = new SFOutgoModel();
                this.GetCurrentVoucherDTOInfo(line, sfType, curRow, i);
                // VOUCHERID is set to the form's bill type, whatever the grids hold.
                line.VOUCHERID = currForm.MainBillTypeID;
                // The amount is parsed from the cell text. An empty or non-numeric cell makes
                // Convert.ToDecimal throw, and the save stops in the caller's catch block.
                line.AMT = Convert.ToDecimal(this.FPDetailVoucher.ActiveSheet.Cells[i, amtCol].Text);
                //金额放大
                line.AMT *= Convert.ToDecimal(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits);
                // For example, with MoneyUnits 100 a typed 12.34 is stored as 1234.
                // ShowCurrentBalance and DynamicSqlDetail divide by the same factor when showing
                // amounts.
                lines.Add(line);
            }
            return lines;
        }

        /// <summary>
        /// The control id of the target's balance at phrase 60 (0 for a line without a target).
        /// </summary>
        private int CtrlIdOf(int ccid)
        {
            // FindBalance is asked for phrase 60 of the target, the same lookup ShowCurrentBalance
            // makes for the CURBAL cell.
            LANDANEX.MA.Model.MABalanceDTO balance = this.MAService.FindBalance(60, ccid);
            return balance == null ? 0 : balance.CtrlID;
        }

        /// <summary>
        /// Returns the bill's stored rows for primaryId. ReQueryVoucherRow treats their count as
        /// the bill's line count and reads the main-row columns from the first row.
        /// </summary>
        protected DataTable getRowData(int primaryId, int voucherTypeId)
        {
            return SFBillService.Find(primaryId);
        }

        /// <summary>
        /// After a save: the bill's id and number on the main row, the lines' ids on the detail rows.
        /// </summary>
        protected void ResetCurRowValue()
        {
            try
            {
                // Must run after CreateSFData, because CurrBillID and ListNewVoucherDTO are read
                // from what that save left on the form. An empty list or a failed save would leave
                // nothing to read here.
                int primaryKeyIndex = CurrFpSpreadStyle.GetFieldVColNo(1, primaryMainKeyName);
                this.FPMainVoucher.ActiveSheet.Cells[currForm.CurRow, primaryKeyIndex].Text = currForm.CurrBillID.ToString();
                // The bill number is taken from the first saved line and written to the main row's
                // BILLNO cell.
                string billno = ((SFOutgoModel)currForm.ListNewVoucherDTO[0]).BILLNO;
                this.FPMainVoucher.ActiveSheet.Cells[currForm.CurRow, CurrFpSpreadStyle.GetFieldVColNo(1, "BILLNO")].Text = billno;
                // The detail columns are optional. An index above 0 means the style has the
                // column; -1 (missing) skips that write.
                int billIdIndex = CurrFpSpreadStyle.GetFieldVColNo(2, primaryMainKeyName);
                int outgoIdIndex = CurrFpSpreadStyle.GetFieldVColNo(2, primaryKeyName);
                int seqNoIndex = CurrFpSpreadStyle.GetFieldVColNo(2, "BILLSEQNO");
                int seqIndex = CurrFpSpreadStyle.GetFieldVColNo(2, "BILLSEQ");
                int curBalIndex = CurrFpSpreadStyle.GetFieldVColNo(2, "CURBAL");
                for (int i = 0; i < this.FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    // Detail row i is the list's line i: the list was read from the rows in order.
                    SFOutgoModel line = (SFOutgoModel)currForm.ListNewVoucherDTO[i];
                    if (billIdIndex > 0)
                    {
                        this.FPDetailVoucher.ActiveSheet.Cells[i, billIdIndex].Text = currForm.CurrBillID.ToString();
                    }
                    if (outgoIdIndex > 0)
                    {
                        this.FPDetailVoucher.ActiveSheet.Cells[i, outgoIdIndex].Text = line.OUTGOID.ToString();
                    }
                    if (seqNoIndex > 0)
                    {
                        this.FPDetailVoucher.ActiveSheet.Cells[i, seqNoIndex].Text = line.BILLSEQNO;
                    }
                    if (seqIndex > 0)
                    {
                        this.FPDetailVoucher.ActiveSheet.Cells[i, seqIndex].Text = line.BILLSEQ.ToString();
                    }
                    if (curBalIndex > 0)
                    {
                        // Shown only when the style has a CURBAL column, with one balance lookup
                        // per line.
                        ShowCurrentBalance(i, curBalIndex, line.CCID);
                    }
                }
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "curRow", currForm.CurRow);
                throw ex;
            }
        }

        /// <summary>
        /// The target's available balance (phrase 60) in the detail row's CURBAL cell, in MoneyUnits.
        /// </summary>
        private void ShowCurrentBalance(int row, int curBalIndex, int ccid)
        {
            // The cell is left empty when the target has no balance. Otherwise it shows CurBal
            // divided by MoneyUnits; for example, a stored 500000 with MoneyUnits 100 shows 5000.
            LANDANEX.MA.Model.MABalanceDTO balance = this.MAService.FindBalance(60, ccid);
            this.FPDetailVoucher.ActiveSheet.Cells[row, curBalIndex].Text = balance == null ? ""
                : (balance.CurBal / Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits)).ToString();
        }
        #endregion

        #region 修改

        protected int ModifyData(int currow, BOInvokeResult boInvokeResult)
        {
            // The sum row is not a line: it is off while the lines are read.
            CurrFpSpreadStyle.RemoveSumRow(FPDetailVoucher);
            // Returns the bill id, or -1 when validation fails. ModiBO uses the id only when
            // boInvokeResult.Success is true.
            int bill = ModifySFData(currow, boInvokeResult);
            CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
            return bill;
        }

        private int ModifySFData(int curRow, BOInvokeResult boInvokeResult)
        {
            try
            {
                // The same checks as AddBussData: edits closed, required columns filled, at least
                // one line present.
                this.FPMainVoucher.EditMode = false;
                this.FPDetailVoucher.EditMode = false;

                string msg = "";
                if (!ValidateMustInputColumns(curRow, this.CurrFpSpreadStyle, ref msg))
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = msg;
                    return -1;
                }
                if (this.FPDetailVoucher.ActiveSheet.RowCount == 0)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = "请至少输入一条细单数据！";
                    return -1;
                }

                // Amounts are scaled by MoneyUnits here too, so the updated lines hold stored
                // units, the same as new ones.
                List<SFOutgoModel> listOutgo = ReadDetailLines(curRow);
                // Each OUTGOID cell's Tag carries its line object on to ModiUI, which reads the
                // saved ids back from it.
                int outgoIdIndex = CurrFpSpreadStyle.GetFieldVColNo(2, primaryKeyName);
                for (int i = 0; i < listOutgo.Count; i++)
                {
                    // A line kept from the bill has its OUTGOID; a line added now has 0.
                    listOutgo[i].DataState = listOutgo[i].OUTGOID == 0 ? DetailRowState.Added : DetailRowState.Modified;
                    // ModiUI reads the saved line back from this cell.
                    this.FPDetailVoucher.ActiveSheet.Cells[i, outgoIdIndex].Tag = listOutgo[i];
                }

                /*记录修改前的DTO*/
                currForm.ListOldVoucherDTO.Clear();
                // The before image is read from the database before Update runs, because after it
                // the stored lines would already hold the new values. It is looked up by the first
                // line's BILLID.
                List<SFOutgoModel> listOldOutgo = SFBillService.SelectAll(listOutgo[0].BILLID);
                for (int i = 0; i < listOldOutgo.Count; i++)
                {
                    // Each stored line is prepared with its own BILLID and BILLSEQ and the form's
                    // bill type before it joins ListOldVoucherDTO.
                    SetOldDTOForDoAccount(listOldOutgo[i], listOldOutgo[i].BILLID, listOldOutgo[i].BILLSEQ, currForm.MainBillTypeID);
                    currForm.ListOldVoucherDTO.Add(listOldOutgo[i]);
                }

                // Update receives both Added and Modified lines in one call, and msg carries its
                // error text back.
                boInvokeResult.Success = SFBillService.Update(listOutgo, ref msg);
                if (boInvokeResult.Success)
                {
                    // On success the new list is rebuilt the same way as after Create, with each
                    // line's control id, so the workflow gets both the before and after images.
                    currForm.ListNewVoucherDTO.Clear();
                    for (int i = 0; i < listOutgo.Count; i++)
                    {
                        SetNewDTOForDoAccount(listOutgo[i], currForm.MainBillTypeID, currForm.MenuID, CtrlIdOf(listOutgo[i].CCID));
                        currForm.ListNewVoucherDTO.Add(listOutgo[i]);
                    }
                    currForm.CurrBillID = listOutgo[0].BILLID;
                }
                else
                {
                    boInvokeResult.ErrMsg = msg;
                }
                // The bill id is returned on failure as well. The caller tells the two cases apart
                // only by boInvokeResult.Success.
                return listOutgo[0].BILLID;
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "curRow", curRow);
                throw ex;
            }
        }

        /// <summary>
        /// 重新查询界面选中行的数据：主单的参照列取库中的值，明细行数与库中一致
        /// </summary>
        private bool ReQueryVoucherRow(int primaryId, int rowIndex, int voucherTypeId)
        {
            try
            {
                // A result with no rows means nothing is stored for the bill. The user is warned
                // and modifying does not start.
                DataTable dataTable = getRowData(primaryId, voucherTypeId);
                if (dataTable.Rows.Count == 0)
                {
                    ShowWarningMsg(Resource.INFO_40003);
                    return false;
                }
                // Only main-show columns that point at an element get their cell Tag refreshed.
                // The Tag holds the element item the cell refers to.
                List<VmVoucherMainShow> mainShow = VMService.GetVoucherMainShow(voucherTypeId);
                foreach (VmVoucherMainShow vmVoucherMainShow in mainShow)
                {
                    // -1 marks a show entry without a table column.
                    if (vmVoucherMainShow.ColumnID == -1)
                    {
                        continue;
                    }
                    DicTableColumn column = DCService.GetSingleTableColumn(vmVoucherMainShow.ColumnID);
                    // Input style 3 (typed) columns keep their text.
                    if (string.IsNullOrEmpty(column.SourceElement) || vmVoucherMainShow.InputStyle == 3
                        || dataTable.Rows[0][column.ColumnCode] == DBNull.Value)
                    {
                        continue;
                    }
                    int curCol = CurrFpSpreadStyle.GetFieldVColNo(1, column.ColumnCode);
                    if (curCol == -1)
                    {
                        continue;
                    }
                    // Numeric reference columns store the item id (0 means none); other columns
                    // store the item code (empty means none). In both cases the Tag gets the item
                    // looked up in the column's source element.
                    if (column.DataType == "N")
                    {
                        int elementItemId = Convert.ToInt32(dataTable.Rows[0][column.ColumnCode]);
                        if (elementItemId != 0)
                        {
                            FPMainVoucher.ActiveSheet.Cells[rowIndex, curCol].Tag = DCService.GetSingleElementItem(column.SourceElement, elementItemId);
                        }
                    }
                    else
                    {
                        string elementItemCode = dataTable.Rows[0][column.ColumnCode].ToString();
                        if (elementItemCode.Length > 0)
                        {
                            FPMainVoucher.ActiveSheet.Cells[rowIndex, curCol].Tag = DCService.GetSingleElementItem(column.SourceElement, elementItemCode);
                        }
                    }
                }
                // The lines are edited where they are shown, so the grid must hold all of them.
                if (dataTable.Rows.Count != FPDetailVoucher.ActiveSheet.RowCount)
                {
                    ShowWarningMsg(Resource.INFO_40003);
                    return false;
                }
                // PreModiUI has removed the sum row, so the grid count is lines only. For example,
                // 3 stored lines and 3 detail rows pass, while a grid showing 2 fails and
                // PreModiUI puts the sum row back and stops.
                return true;
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "primaryId", primaryId);
                AddExceptionData(this, ex, "rowIndex", rowIndex);
                throw ex;
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除主单（单据的全部明细）
        /// </summary>
        protected int DelBussData(int curRow, BOInvokeResult boInvokeResult)
        {
            try
            {
                // The id comes from the BILLID column of main row curRow, not from the detail
                // grid. Delete is given only that id and returns its error text through errMsg.
                int billId = this.GetCurrentBillId(primaryMainKeyName, curRow, CurrFpSpreadStyle);
                string errMsg = "";
                boInvokeResult.Success = SFBillService.Delete(billId, ref errMsg);
                if (!boInvokeResult.Success)
                {
                    boInvokeResult.ErrMsg = errMsg;
                    return -1;
                }
                // Only the deleted bill's id and type go to the workflow.
                currForm.ListOldVoucherDTO.Clear();
                currForm.ListNewVoucherDTO.Clear();
                SFOutgoModel voucher = new SFOutgoModel();
                voucher.BILLID = billId;
                voucher.VCHTYPEID = currForm.MainBillTypeID;
                currForm.ListNewVoucherDTO.Add(voucher);
                return billId;
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "curRow", curRow);
                throw ex;
            }
        }
        #endregion

        #region 增删改的流程操作
        public virtual bool PreAddUI(WFActionDesc actionDesc)
        {
            try
            {
                // The sum row is out while the new row and its empty detail grid are set up, and
                // it is added back at the end.
                CurrFpSpreadStyle.RemoveSumRow(FPDetailVoucher);
                // Reloaded on each action, so messages use the current bill type's name.
                VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.BussnessForm.MainBillTypeID);
                // Only one add or modify at a time: any state but Browser refuses to start.
                if (BussnessForm.OutGoManaUIC.EditState != EditState.Browser)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_41004, VoucherDefineInfo.VoucherName));
                    return false;
                }
                //主单数据
                int insertRow = FPMainVoucher.ActiveSheet.RowCount;
                // For example, an empty list grows to one row and the new bill is row 0, while a
                // list of 3 rows gets the new bill as row 3, after the last one.
                if (insertRow <= 0)
                {
                    FPMainVoucher.ActiveSheet.Rows.Count++;
                    insertRow = 0;
                }
                else
                {
                    FPMainVoucher.ActiveSheet.Rows.Add(insertRow, 1);
                }
                FPMainVoucher.ActiveSheet.Rows[insertRow].VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
                // The header text is kept in the Tag so AddUI can restore it.
                FPMainVoucher.ActiveSheet.RowHeader.Cells[insertRow, 0].Tag =
                    FPMainVoucher.ActiveSheet.RowHeader.Cells[insertRow, 0].Text;
                // Styles the row as new in the main grid (1). AddUI later calls
                // ClearActionColumnAndSetCurrentRowReadonly on the same row.
                CurrFpSpreadStyle.SetRowNewState(1, insertRow);

                // CurRow is the row that PreSetValueForAdd, AddBO, AddUI and SaveBill all treat as
                // the bill being added.
                currForm.CurRow = insertRow;
                FPMainVoucher.Focus();
                FPMainVoucher.ActiveSheet.SetActiveCell(insertRow, 0);
                //细单数据
                CurrFpSpreadStyle.ClearActiveSheetRow(FPDetailVoucher);

                // The previous bill's lines were cleared just above, so the new bill starts with
                // no lines. The main row itself is tagged Added.
                FPMainVoucher.ActiveSheet.Rows[currForm.CurRow].Tag = DetailRowState.Added;
                // The action id in column 0 marks the row as being added: SaveBill runs the
                // action's cycle for it.
                FPMainVoucher.ActiveSheet.Cells[insertRow, 0].Text = actionDesc.ActionDescID.ToString();

                // Adding must be set before the source picker is queued, and it blocks other add,
                // modify, delete, history and preview actions until AddUI sets Browser again.
                BussnessForm.OutGoManaUIC.EditState = EditState.Adding;
                BussnessForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;
                PreSetValueForAdd();
                // The budget targets are picked once the new row is in place.
                SelectSourceData();
                CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure while preparing the row is shown to the user and false is returned
                // instead of the exception being thrown.
                ShowErrorMsg(Resource.ERROR_41001, ex);
                return false;
            }
        }

        public List<int> AddBO(BOInvokeResult boInvokeResult)
        {
            List<int> lstPrimaryId = new List<int>();
            // AddBussData returns the new BILLID or -1. The list holds that id only on success and
            // is empty otherwise.
            int primaryId = AddBussData(BussnessForm.CurRow, boInvokeResult);
            if (boInvokeResult.Success)
            {
                lstPrimaryId.Add(primaryId);
            }
            return lstPrimaryId;
        }

        public virtual void AddUI(WFActionDesc actionDesc)
        {
            // Runs after a successful save. The form goes back to Browser, and
            // ClearActionColumnAndSetCurrentRowReadonly is called for the saved row.
            BussnessForm.OutGoManaUIC.EditState = EditState.Browser;
            BussnessForm.sbState.Panels[0].Text = "操作状态：" + "浏览";
            this.ClearActionColumnAndSetCurrentRowReadonly(BussnessForm.CurRow);
            for (int i = 0; i < FPDetailVoucher.ActiveSheet.RowCount; i++)
            {
                // Detail rows go back to Browser before ResetCurRowValue writes the new ids and
                // balances into them.
                this.FPDetailVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.Browser;
            }
            ResetCurRowValue();
            // The header text that PreAddUI kept in the Tag is put back.
            FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Text =
                Convert.ToString(FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Tag);
        }

        public bool PreModiUI(WFActionDesc actionDesc)
        {
            try
            {
                /*移走合计行以防止修改数据*/
                this.CurrFpSpreadStyle.RemoveSumRow(FPDetailVoucher);
                VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.BussnessForm.MainBillTypeID);

                if (BussnessForm.OutGoManaUIC.EditState != EditState.Browser)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_41004, VoucherDefineInfo.VoucherName));
                    CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
                    return false;
                }
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_41005, VoucherDefineInfo.VoucherName));
                    return false;
                }
                // ActiveRowIndex is below 0 when no row is selected.
                if (FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_41006, VoucherDefineInfo.VoucherName));
                    CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
                    return false;
                }
                // The active row becomes the row every later modify step works on, up to ModiUI.
                BussnessForm.CurRow = FPMainVoucher.ActiveSheet.ActiveRowIndex;
                // Column 0 holds the action id while a row is being added or modified.
                string oldActionDescID = FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text;
                // A row already being modified is not opened again.
                if (string.Equals(oldActionDescID, actionDesc.ActionDescID.ToString()))
                {
                    ShowExclamationMsg(Resource.INFO_41011);
                    return false;
                }
                int primaryId = GetCurrentBillId(primaryMainKeyName, BussnessForm.CurRow, CurrFpSpreadStyle);
                // The row is checked against the database first, so edits begin from stored values.
                if (!ReQueryVoucherRow(primaryId, BussnessForm.CurRow, BussnessForm.MainBillTypeID))
                {
                    CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
                    return false;
                }
                for (int i = 0; i < FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    // Each detail row's header text is kept in its Tag, and the row is styled new
                    // in the detail grid (2) and tagged Modified, so every existing line can be
                    // edited.
                    this.FPDetailVoucher.ActiveSheet.RowHeader.Cells[i, 0].Tag =
                        this.FPDetailVoucher.ActiveSheet.RowHeader.Cells[i, 0].Text;
                    this.CurrFpSpreadStyle.SetRowNewState(2, i);
                    this.FPDetailVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.Modified;
                }
                FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Tag =
                    FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Text;
                CurrFpSpreadStyle.SetRowNewState(1, BussnessForm.CurRow);
                // Writing the action id marks the row as being modified. SaveBill reads it to
                // raise the action, and a second PreModiUI with the same id is refused above.
                FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text = actionDesc.ActionDescID.ToString();
                FPDetailVoucher.Focus();
                // Modifying blocks add, delete, history and preview until ModiUI sets Browser
                // again.
                BussnessForm.OutGoManaUIC.EditState = EditState.Modifying;
                BussnessForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;
                CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
                return true;
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_41002, ex);
                return false;
            }
        }

        public List<int> ModiBO(BOInvokeResult boInvokeResult)
        {
            List<int> lstPrimaryId = new List<int>();
            // Ends editing on the main grid; ModifySFData ends it on both grids again before
            // reading them.
            FPMainVoucher.EditMode = false;
            int primaryId = ModifyData(BussnessForm.CurRow, boInvokeResult);
            if (boInvokeResult.Success)
            {
                lstPrimaryId.Add(primaryId);
            }
            return lstPrimaryId;
        }

        public virtual void ModiUI(WFActionDesc actionDesc)
        {
            // Runs after a successful update. The form returns to Browser and the row's header
            // text is restored from its Tag.
            BussnessForm.OutGoManaUIC.EditState = EditState.Browser;
            this.BussnessForm.sbState.Panels[0].Text = "操作状态：" + "浏览";
            ClearActionColumnAndSetCurrentRowReadonly(BussnessForm.CurRow);
            FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Text =
                Convert.ToString(FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Tag);
            //返回新的值
            int outgoCol = CurrFpSpreadStyle.GetFieldVColNo(2, primaryKeyName);
            int billseqCol = CurrFpSpreadStyle.GetFieldVColNo(2, "BILLSEQ");
            int billidCol = CurrFpSpreadStyle.GetFieldVColNo(2, primaryMainKeyName);
            int curBalCol = CurrFpSpreadStyle.GetFieldVColNo(2, "CURBAL");
            for (int i = 0; i < FPDetailVoucher.ActiveSheet.RowCount; i++)
            {
                // ModifyData has put the sum row back by now. That row has no saved line in its
                // Tag, so it is skipped.
                if (CurrFpSpreadStyle.IsSumRow(FPDetailVoucher, i))
                {
                    continue;
                }
                FPDetailVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.Browser;
                // The line ModifySFData saved for this row.
                SFOutgoModel line = (SFOutgoModel)FPDetailVoucher.ActiveSheet.Cells[i, outgoCol].Tag;
                // The Tag is cleared once read. The OUTGOID, BILLID and BILLSEQ written are those
                // held by the line object after Update, so a line added during the edit shows its
                // new id.
                FPDetailVoucher.ActiveSheet.Cells[i, outgoCol].Tag = null;
                FPDetailVoucher.ActiveSheet.Cells[i, outgoCol].Text = line.OUTGOID.ToString();
                if (billidCol > 0)
                {
                    FPDetailVoucher.ActiveSheet.Cells[i, billidCol].Text = line.BILLID.ToString();
                }
                if (billseqCol > 0)
                {
                    FPDetailVoucher.ActiveSheet.Cells[i, billseqCol].Text = line.BILLSEQ.ToString();
                }
                if (curBalCol > 0)
                {
                    ShowCurrentBalance(i, curBalCol, line.CCID);
                }
            }
        }

        public bool PreDelUI(WFActionDesc actionDesc)
        {
            try
            {
                VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.BussnessForm.MainBillTypeID);
                // Deleting is refused while a bill is being added or modified.
                switch (BussnessForm.OutGoManaUIC.EditState)
                {
                    case EditState.Adding:
                        ShowInformationMsg(string.Format(Resource.INFO_41007, VoucherDefineInfo.VoucherName));
                        return false;
                    case EditState.Modifying:
                        ShowInformationMsg(string.Format(Resource.INFO_41008, VoucherDefineInfo.VoucherName));
                        return false;
                    default:
                        if (FPMainVoucher.ActiveSheet.RowCount == 0)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41005, VoucherDefineInfo.VoucherName));
                            return false;
                        }
                        if (FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41009, VoucherDefineInfo.VoucherName));
                            return false;
                        }
                        BussnessForm.CurRow = FPMainVoucher.ActiveSheet.ActiveRowIndex;
                        int colIndex = CurrFpSpreadStyle.GetFieldVColNo(1, "BILLNO");
                        string billno = FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, colIndex].Text;
                        // The question names the bill by its number, and only OK lets the delete
                        // go ahead.
                        return ShowQuestionMsg(String.Format(Resource.INFO_41010, "单号:" + billno)) == DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_41003, ex);
                return false;
            }
        }

        public List<int> DelBO(BOInvokeResult boInvokeResult)
        {
            List<int> lstPrimaryId = new List<int>();
            // Returns a list holding the deleted BILLID, or an empty list when Delete failed.
            int primaryId = DelBussData(BussnessForm.CurRow, boInvokeResult);
            if (boInvokeResult.Success)
            {
                lstPrimaryId.Add(primaryId);
            }
            return lstPrimaryId;
        }

        public void DelUI(WFActionDesc actionDesc)
        {
            // The detail lines are cleared before the main row is removed, so no lines of the
            // deleted bill stay on screen.
            CurrFpSpreadStyle.ClearActiveSheetRow(FPDetailVoucher);
            FPMainVoucher.ActiveSheet.RemoveRows(BussnessForm.CurRow, 1);
            BussnessForm.OutGoManaUIC.EditState = EditState.Browser;
            this.BussnessForm.sbState.Panels[0].Text = "操作状态：" + "浏览";
            if (FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                // The row above becomes current (row 0 when the first was deleted), with its lines.
                int newIndex = Math.Max(BussnessForm.CurRow - 1, 0);
                FPMainVoucher.ActiveSheet.ActiveRowIndex = newIndex;
                BussnessForm.CurRow = newIndex;
                FPMainVoucher.Focus();
                // The new current bill's lines are loaded through the manager UIC.
                QueryDetail(GetCurrentBillId(primaryMainKeyName, newIndex, CurrFpSpreadStyle));
            }
            else
            {
                // -1 marks that no row is current once the list is empty.
                BussnessForm.CurRow = -1;
            }
            ShowInformationMsg(String.Format(Resource.INFO_40001, actionDesc.Name));
        }
        #endregion

        #region 保存

        public void SaveBill()
        {
            try
            {
                /*移走合计行以防止修改数据*/
                this.CurrFpSpreadStyle.RemoveSumRow(FPDetailVoucher);
                // In Browser there is nothing to save: the sum row is put back and the user is
                // told.
                if (BussnessForm.OutGoManaUIC.EditState == EditState.Browser)
                {
                    ShowInformationMsg(Resource.INFO_10003);
                    CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
                    return;
                }
                // Column 0 holds the workflow action id PreAddUI or PreModiUI put there.
                string actionDescId = FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text;
                // An empty column 0 raises nothing. Otherwise the action is raised with the menu,
                // the user id and the action id, which must parse as an integer.
                if (!string.IsNullOrEmpty(actionDescId))
                {
                    BussnessForm.RaiseInvokeWorkflowAction(BussnessForm, BussnessForm.MenuID,
                                         LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID,
                                         Convert.ToInt32(actionDescId));
                }
                CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_41008, ex);
            }
        }

        #endregion

        #region 审核
        public bool PreCheckUI(WFActionDesc actionDesc)
        {
            try
            {
                VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.BussnessForm.MainBillTypeID);
                string voucherName = VoucherDefineInfo.VoucherName;
                // Bills already checked are not checked again.
                if (BussnessForm.optDoneVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format(Resource.INFO_40002, BussnessForm.optDoneVoucher.Text
                        , voucherName, actionDesc.Name));
                    return false;
                }
                // The shared base check decides the rest, given the bill type name and action name
                // for its messages.
                return UnivPreCheckUI(voucherName, actionDesc.Name);
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_43001, ex);
                return false;
            }
        }

        public bool PreUnCheckUI(WFActionDesc actionDesc)
        {
            try
            {
                VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.BussnessForm.MainBillTypeID);
                string voucherName = VoucherDefineInfo.VoucherName;
                // Only checked bills can be unchecked.
                if (BussnessForm.optUndoVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format(Resource.INFO_40002, BussnessForm.optUndoVoucher.Text
                        , voucherName, actionDesc.Name));
                    return false;
                }
                return UnivPreCheckUI(voucherName, actionDesc.Name);
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_43002, ex);
                return false;
            }
        }

        public List<int> CheckBO(BOInvokeResult boInvokeResult)
        {
            return UnivCheckBO(CurrFpSpreadStyle);
        }

        public void CheckUI(WFActionDesc actionDesc)
        {
            UnivCheckUI(actionDesc.Name);
            // After the base UI step the detail grid is emptied and the user is told the action
            // finished.
            CurrFpSpreadStyle.ClearActiveSheetRow(FPDetailVoucher);
            ShowInformationMsg(string.Format(Resource.INFO_40001, actionDesc.Name));
        }
        #endregion

        #region 下达（终审）
        public bool PreDownUI(WFActionDesc actionDesc)
        {
            try
            {
                // VoucherDefineInfo is not reloaded here, so it holds whatever an earlier action
                // loaded last.
                string voucherName = VoucherDefineInfo.VoucherName;
                // A final approval is refused while the done list is shown, the same way a check
                // is.
                if (BussnessForm.optDoneVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format(Resource.INFO_40002, BussnessForm.optDoneVoucher.Text
                        , voucherName, actionDesc.Name));
                    return false;
                }
                return UnivPreDownUI(voucherName, actionDesc.Name);
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_45001, ex);
                return false;
            }
        }

        public bool PreUnDownUI(WFActionDesc actionDesc)
        {
            try
            {
                string voucherName = VoucherDefineInfo.VoucherName;
                // Undoing a final approval is refused while the not-done list is shown.
                if (BussnessForm.optUndoVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format(Resource.INFO_40002, BussnessForm.optUndoVoucher.Text
                        , voucherName, actionDesc.Name));
                    return false;
                }
                return UnivPreDownUI(voucherName, actionDesc.Name);
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_45002, ex);
                return false;
            }
        }

        public List<int> DownBO(BOInvokeResult boInvokeResult)
        {
            return UnivDownBO(CurrFpSpreadStyle);
        }

        public void DownUI(WFActionDesc actionDesc)
        {
            UnivDownUI(actionDesc.Name);
            ShowInformationMsg(string.Format(Resource.INFO_40001, actionDesc.Name));
        }
        #endregion

        #region 查询
        public void QueryBill()
        {
            // Querying the list and loading a bill's lines are both done by the manager UIC; these
            // methods only forward the call.
            this.BussnessForm.OutGoManaUIC.QueryBill();
        }

        public void QueryDetail(int billid)
        {
            this.BussnessForm.OutGoManaUIC.QueryDetail(billid);
        }
        #endregion

        #region 单据历史
        public void GetBillHistory()
        {
            try
            {
                VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.BussnessForm.MainBillTypeID);
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有选中的单据！");
                    return;
                }
                // History is not shown while a bill is being added or modified.
                switch (BussnessForm.OutGoManaUIC.EditState)
                {
                    case EditState.Adding:
                        ShowInformationMsg(string.Format(Resource.INFO_41007, this.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Modifying:
                        ShowInformationMsg(string.Format(Resource.INFO_41008, this.VoucherDefineInfo.VoucherName));
                        return;
                    default:
                        int activeRowIndex = FPMainVoucher.ActiveSheet.ActiveRowIndex;
                        if (activeRowIndex < 0)
                        {
                            ShowInformationMsg("没有选中的单据！");
                            return;
                        }
                        // The active row's bill id and the workflow found through the menu id open
                        // the history dialog modally over the form.
                        int activeBillID = GetCurrentBillId(activeRowIndex, CurrFpSpreadStyle);
                        int wfDescId = WFService.FindWFDescByMenu(BussnessForm.MenuID);
                        (new HistoryForm(wfDescId, activeBillID)).ShowDialog(BussnessForm);
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("查询单据历史时出现错误！", ex);
            }
        }
        #endregion

        #region 选择行
        public void SelectAllBill()
        {
            try
            {
                // Ticks (true) or clears (false) the main grid's rows through the base class.
                // Errors are shown to the user, not thrown.
                SelectOrClearAllMainVoucher(true);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("全选时出现错误！", ex);
            }
        }

        public void UnSelectAllBill()
        {
            try
            {
                SelectOrClearAllMainVoucher(false);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("全清时出现错误！", ex);
            }
        }
        #endregion

        #region 退出
        public void CloseForm()
        {
            this.currForm.Close();
        }
        #endregion

        #region 取消

        public void Cancel()
        {
            try
            {
                /*移走合计行以防止修改数据*/
                this.CurrFpSpreadStyle.RemoveSumRow(FPDetailVoucher);
                // Browser has nothing to cancel and goes straight to putting the sum row back.
                // Adding and modifying each ask first, and only OK undoes.
                switch (BussnessForm.OutGoManaUIC.EditState)
                {
                    case EditState.Adding:
                        if (ShowQuestionMsg(Resource.INFO_41012) == DialogResult.OK)
                        {
                            // The manager UIC performs the undo in both cases.
                            CancelAddData();
                        }
                        break;
                    case EditState.Modifying:
                        if (ShowQuestionMsg(Resource.INFO_41013) == DialogResult.OK)
                        {
                            CancelEditData();
                        }
                        break;
                }
                CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_41005, ex);
            }
        }

        public void CancelAddData()
        {
            BussnessForm.OutGoManaUIC.CancelAddData();
        }

        public void CancelEditData()
        {
            BussnessForm.OutGoManaUIC.CancelEditData();
        }
        #endregion

        #region 另存为Excel
        /// <summary>
        /// 另存为Excel文件：当前单据的主单列和明细列
        /// </summary>
        public void SaveExcelFile()
        {
            this.SaveOutGoInfoToFile();
        }

        public void SaveOutGoInfoToFile()
        {
            // A bill must be selected. A cancelled save dialog ends without a message.
            if (FPMainVoucher.ActiveSheet.RowCount == 0 || FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
            {
                ShowInformationMsg("没有选中的单据！");
                return;
            }
            DialogResult dr = this.BussnessForm.sfdExportExcel.ShowDialog(this.BussnessForm);
            if (dr != DialogResult.OK)
            {
                return;
            }
            string targetFile = this.BussnessForm.sfdExportExcel.FileName;
            try
            {
                // An off-screen spread with one sheet is filled from the query and saved, so the
                // visible grids are not changed.
                FarPoint.Win.Spread.FpSpread svDetail = new FarPoint.Win.Spread.FpSpread();
                svDetail.Sheets.Count = 1;
                // The active row's bill: its lines, one row each.
                int billId = GetCurrentBillId(FPMainVoucher.ActiveSheet.ActiveRowIndex, CurrFpSpreadStyle);
                // The id is an int, so the condition is plain integer text. The alias t here must
                // match the prefix given to DynamicSqlDetail.
                string sql = DynamicSqlDetail(BussnessForm.MainBillTypeID, "t", " where t.BILLID=" + billId.ToString());
                DataTable dtDetail = SFBOFactory.GetSFBaseBO().FindDataBySQL(sql);
                svDetail.DataSource = dtDetail;
                svDetail.SaveExcel(targetFile, FarPoint.Excel.ExcelSaveFlags.SaveAsFiltered);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("另存为Excel文件出错！" + ex.Message, ex);
            }
        }

        /// <summary>
        /// The bill's lines with the main-show columns then the detail columns (ids left out), an
        /// element column as its code and name, an amount in MoneyUnits; captions as column names.
        /// </summary>
        public string DynamicSqlDetail(int voucherid, string prefix, string strwhere)
        {
            IVMService vmService = VMServiceFactory.GetVMService();
            // The table is the voucher's detail table, named by the voucher definition.
            DicTable dicTable = DCService.GetSingleTable(vmService.GetSingleVoucherDefineByID(voucherid).VoucherDetailTable);
            // A blank prefix falls back to "pm", the same alias GetSqlForPrint uses in its
            // conditions.
            if (prefix.Trim().Length == 0)
            {
                prefix = "pm";
            }
            StringBuilder sbDetail = new StringBuilder();
            StringBuilder sbJoinDetail = new StringBuilder();
            sbDetail.Append("select  ");
            List<int> columnIds = new List<int>();
            // Column ids are gathered main-show first, then detail config, so the export lists
            // main columns before detail columns.
            foreach (VmVoucherMainShow item in vmService.GetVoucherMainShow(voucherid))
            {
                columnIds.Add(item.ColumnID);
            }
            foreach (VmVoucherDetailCfg item in vmService.GetVoucherDetailConfig(voucherid))
            {
                columnIds.Add(item.ColumnID);
            }
            int i = 1;
            // done holds the column codes already emitted. A column in both lists appears once, at
            // its first place.
            List<string> done = new List<string>();
            foreach (int columnId in columnIds)
            {
                // Placeholder columns (-1) have no column of the table.
                if (columnId == -1)
                {
                    continue;
                }
                DicTableColumn column = DCService.GetSingleTableColumn(columnId);
                // BILLID and OUTGOID are never exported.
                if (column.ColumnCode == primaryKeyName || column.ColumnCode == primaryMainKeyName || done.Contains(column.ColumnCode))
                {
                    continue;
                }
                done.Add(column.ColumnCode);
                //源列是参照列时返回编码和名称
                if (!string.IsNullOrEmpty(column.SourceElement) && column.CodeFormat != "####" && column.SourceColumnID.HasValue)
                {
                    // A reference column becomes two output columns from a left join on its source
                    // table. For example, the first such column, captioned 单位, gives dc1.<code
                    // column> as 单位编码 and dc1.<name column> as 单位名称, joined on prefix.column =
                    // dc1.<source column>. The left join keeps lines without a match, with empty
                    // code and name.
                    DicTableColumn source = DCService.GetSingleTableColumn(column.SourceColumnID.Value);
                    DicTable sourceTable = DCService.GetSingleTable(source.TableID);
                    sbDetail.Append("dc" + i).Append(".").Append(sourceTable.CodeColumn);
                    sbDetail.Append(" as " + column.ColumnName + "编码").Append(",");
                    sbDetail.Append("dc" + i).Append(".").Append(sourceTable.NameColumn);
                    sbDetail.Append(" as " + column.ColumnName + "名称").Append(",");
                    sbJoinDetail.Append(" left join ");
                    sbJoinDetail.Append(Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema);
                    sbJoinDetail.Append(sourceTable.TableCode);
                    sbJoinDetail.Append(" dc" + i).Append(" on ");
                    sbJoinDetail.Append(prefix).Append(".").Append(column.ColumnCode);
                    sbJoinDetail.Append("=").Append("dc" + i).Append(".").Append(source.ColumnCode);
                    sbJoinDetail.Append(" ");
                    // i numbers the joins, so each reference column gets its own alias dc1, dc2
                    // and so on.
                    i++;
                }
                else if (column.DataType == "N" && column.CodeFormat == "15.2")
                {
                    // Amount columns (numeric, format 15.2) are divided by MoneyUnits so the
                    // export shows entered units. For example, 500000 with MoneyUnits 100 exports
                    // as 5000.
                    sbDetail.Append(prefix).Append(".").Append(column.ColumnCode);
                    sbDetail.Append(" / ");
                    sbDetail.Append(Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits).ToString());
                    sbDetail.Append(" as " + column.ColumnName).Append(",");
                }
                else
                {
                    sbDetail.Append(prefix).Append(".").Append(column.ColumnCode);
                    sbDetail.Append(" as " + column.ColumnName).Append(",");
                }
            }
            // Drops the comma after the last column.
            sbDetail.Remove(sbDetail.Length - 1, 1);
            sbDetail.Append(" from ");
            sbDetail.Append(Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema);
            // The detail table gets the prefix as its alias, and the joins and the caller's where
            // clause follow it.
            sbDetail.Append(dicTable.TableCode).Append(" ").Append(prefix).Append(" ");
            sbDetail.Append(sbJoinDetail.ToString());
            sbDetail.Append(strwhere);
            // Lines come out in the order of the detail table's key column.
            sbDetail.Append(" order by ").Append(prefix).Append(".").Append(dicTable.KeyColumn);
            return sbDetail.ToString();
        }
        #endregion

        #region 预览
        public void Preview()
        {
            try
            {
                VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.BussnessForm.MainBillTypeID);
                // Preview is refused while a bill is being added or modified, and needs a selected
                // row.
                switch (BussnessForm.OutGoManaUIC.EditState)
                {
                    case EditState.Adding:
                        ShowInformationMsg(string.Format(Resource.INFO_41007, VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Modifying:
                        ShowInformationMsg(string.Format(Resource.INFO_41008, VoucherDefineInfo.VoucherName));
                        return;
                    default:
                        if (FPMainVoucher.ActiveSheet.RowCount == 0)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41005, VoucherDefineInfo.VoucherName));
                            return;
                        }
                        if (FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41018, VoucherDefineInfo.VoucherName));
                            return;
                        }
                        // An empty code means no template was chosen, and nothing is printed.
                        string templateCode = this.GetTemplateCodeForPrint();
                        if (templateCode.Length == 0)
                        {
                            return;
                        }
                        string condition = this.GetSqlForPrint();
                        BasePrint print = new BasePrint(templateCode, condition, condition, "1", BussnessForm.MenuID);
                        print.Prview();
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("预览单据时出现错误！", ex);
            }
        }

        internal string GetTemplateCodeForPrint()
        {
            // The chooser is built for the bill type in VoucherDefineInfo, which Preview reloads
            // just before this call.
            ChooseTemplate chooseTemplateForm = new ChooseTemplate(VoucherDefineInfo.VoucherID);
            // With exactly one template it is used without asking.
            if (chooseTemplateForm.TemplateCount == 1)
            {
                return chooseTemplateForm.DefaultTemplateCode;
            }
            // With zero or several templates the user picks one. Any result but OK gives "".
            if (chooseTemplateForm.ShowDialog(currForm) == DialogResult.OK)
            {
                return chooseTemplateForm.SelectTemplateCode;
            }
            return "";
        }

        /// <summary>
        /// The bills to print: the ticked ones when the list has tick boxes (none: -1, which matches
        /// no bill), else the active row's.
        /// </summary>
        internal string GetSqlForPrint()
        {
            int primaryKeyIndex = CurrFpSpreadStyle.GetFieldVColNo(1, primaryMainKeyName);
            // A check-box cell type in column 0 means the list has tick boxes.
            if (this.FPMainVoucher.ActiveSheet.Columns[0].CellType is FarPoint.Win.Spread.CellType.CheckBoxCellType)
            {
                string primaryKeys = GetSelectedBillIDs(primaryKeyIndex);
                if (primaryKeys.Length == 0)
                {
                    primaryKeys = "-1";
                }
                return String.Format(" WHERE pm.BILLID IN ({0}) order by BILLID", primaryKeys);
            }
            // Without tick boxes only the active row prints. Preview has already checked that a
            // row is active.
            return String.Format(" WHERE pm.BILLID = {0}", ToSqlBillId(this.FPMainVoucher.ActiveSheet.Cells[this.FPMainVoucher.ActiveSheet.ActiveRowIndex, primaryKeyIndex].Text));
        }

        internal string GetSelectedBillIDs(int billIDColIndex)
        {
            StringBuilder sbPrimaryKeys = new StringBuilder();
            for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                // Convert.ToBoolean turns an unset (null) cell value into false, so unticked rows
                // are skipped. For example, rows 0 and 2 ticked with ids 15 and 22 give "15,22".
                if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                {
                    if (sbPrimaryKeys.Length > 0)
                    {
                        sbPrimaryKeys.Append(",");
                    }
                    sbPrimaryKeys.Append(ToSqlBillId(this.FPMainVoucher.ActiveSheet.Cells[i, billIDColIndex].Text));
                }
            }
            return sbPrimaryKeys.ToString();
        }

        /// <summary>
        /// 将单据ID文本转换为可安全拼入SQL的整数文本（不是整数时为-1）
        /// </summary>
        private static string ToSqlBillId(string text)
        {
            int billId;
            // int.TryParse accepts surrounding spaces and leading zeros, so " 007" gives "7",
            // while "" or "12a" gives "-1".
            if (int.TryParse(text, out billId))
            {
                return billId.ToString();
            }
            return "-1";
        }
        #endregion
    }
    #endregion
}
