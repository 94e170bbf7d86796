/*
 * Runs the workflow actions of a plan voucher screen where a main grid row, its expense detail
 * grid and a linked revenue grid are edited together. Each action has a Pre…UI method that checks
 * state and prepares the grids, a …BO method that validates, saves and reports through
 * BOInvokeResult, and a …UI method that returns the grids to browse mode. The three steps share
 * BussnessForm.CurRow, the form's new and old voucher DTO lists, NZManaUIC.EditState and an action
 * id kept in column 0 of the edited row, so they must run in that order. A save writes the plan
 * through NZService, then the revenue bill through SFRevenueCreator, then link records keyed by
 * MCStepDescID.
 */
namespace LANDANEX.SF.UI.SFPL.UIC
{
    using FarPoint.Win.Spread;
    using FarPoint.Win.Spread.CellType;
    using LANDANEX.PT.FpSpeadControl;
    using LANDANEX.PT.UI;
    using LANDANEX.PT.UIControl;
    using LANDANEX.PT.Report.FastReportNet;
    using LANDANEX.SF.BLL;
    using LANDANEX.SF.Model.PL;
    using LANDANEX.SF.UI.BasicForm;
    using LANDANEX.SF.UI.SFPL.Forms;
    using LANDANEX.DC;
    using LANDANEX.DC.Model.Table;    
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using LANDANEX.PT.BLL.MC;
    using LANDANEX.PT.Model;
    using LANDANEX.PT.Model.MC;

    /// <summary>
    /// The base class receives the form's main and detail grids in the constructor, and
    /// base.FPMainVoucher and base.FPDetailVoucher refer to them. The revenue grid is held here
    /// because the base class does not take it.
    /// </summary>
    internal class SFPLManaWFActionUIC : SFWFActionBaseUIC
    {
        /// <summary>
        /// Backing field of BussnessForm. GetTemplateCodeForPrint uses it directly as the dialog
        /// owner.
        /// </summary>
        private SFPLManaForm bussnessForm;
        /// <summary>
        /// The initial value is replaced in the constructor. The value that stays is the step id
        /// used in the link lookup SQL of DownBO and UnDownBO, in every McStepDTO written by
        /// AddNZMapping and in the deletes of DeleteNZMapping.
        /// </summary>
        private readonly int MCStepDescID = 60;
        /// <summary>
        /// The revenue grid. It is locked after saves, cleared on delete and add, and its non-sum
        /// rows are summed against the expense detail.
        /// </summary>
        private FarPoint.Win.Spread.FpSpread mSFRevenueVoucher;

        public SFPLManaWFActionUIC(SFPLManaForm bussnessform) : 
                base(bussnessform, bussnessform.fpMainVoucher, bussnessform.fpDetailVoucher)
        {
            this.BussnessForm = bussnessform;
            this.mSFRevenueVoucher = this.BussnessForm.fpIncomeVoucher;
            MCSOURCEBLL mcsourcebll = new MCSOURCEBLL();
            // This line runs after the base constructor, so VoucherDefineInfo is already set. The
            // step description is looked up by this voucher's code together with the revenue
            // voucher definition's id, and its ITEMID replaces the field's initial value.
            MCStepDescID = mcsourcebll.FindMCSTEPDESCDTO(this.VoucherDefineInfo.VoucherCode, bussnessform.NZManaUIC.SFRevenueVoucherDefine.VoucherID).ITEMID;

        }

        /// <summary>
        /// Returns false to cancel the add. On success the new main row index is stored in CurRow
        /// for AddBO and AddUI, the row is marked with this action's id, and EditState becomes New.
        /// </summary>
        public bool PreAddUI(LANDANEX.WF.Model.WFActionDesc actionDesc)
        {
            try
            {
                // A second add is refused while any edit is open, before the grid is touched.
                if (this.BussnessForm.NZManaUIC.EditState != PT.UIControl.EditState.NoEdit)
                {
                    base.ShowInformationMsg(string.Format("当前处于编辑状态,请先保存或是取消后再操作!", (object)this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }               
                // Works out the index of the row to create. On an empty sheet the post-increment
                // reads 0 into rowCount and then sets the count to 1. Otherwise one row is
                // inserted at the end, so with 3 rows the new row is index 3.
                int rowCount = base.FPMainVoucher.ActiveSheet.RowCount;
                if (rowCount <= 0)
                {
                    rowCount = base.FPMainVoucher.ActiveSheet.Rows.Count++;
                }
                else
                {
                    base.FPMainVoucher.ActiveSheet.Rows.Add(rowCount, 1);
                }
                base.FPMainVoucher.ActiveSheet.Rows[rowCount].VerticalAlignment = CellVerticalAlignment.Center;
                // The header text is saved in the header cell's Tag. AddUI and ModiUI copy this
                // Tag back into the header text when the edit ends, so the Tag must be set before
                // those run.
                base.FPMainVoucher.ActiveSheet.RowHeader.Cells[rowCount, 0].Tag = base.FPMainVoucher.ActiveSheet.RowHeader.Cells[rowCount, 0].Text;
                BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.SetRowNewState(1, rowCount);               
                // CurRow is the shared index that AddBussData saves from and AddUI writes the
                // saved ids into.
                this.BussnessForm.CurRow = rowCount;               
                base.FPMainVoucher.Focus();
                base.FPMainVoucher.ActiveSheet.SetActiveCell(rowCount, 0);
                // The detail and revenue grids are emptied because a new voucher starts with no
                // lines of its own.
                this.BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.ClearActiveSheetRow(base.FPDetailVoucher);
                BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.ClearActiveSheetRow(this.SFRevenueVoucher);
                int num = -1;
                // Every filter column of the data source must also be a main-grid column. Each one
                // is locked in the new row and its column info is flagged ForbidModify. If any is
                // missing, the inserted row is removed and the add is cancelled.
                for (int i = 0; i < BussnessForm.NZManaUIC.FilterColumns.Count; i++)
                {
                    num = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, BussnessForm.NZManaUIC.FilterColumns[i]);
                    if (num == -1)
                    {
                        base.ShowWarningMsg("单据配置错误！\r\n\r\n数据源要素配置中的列必须在主单据要素配置中存在！\r\n\r\n请通过管理平台，调整单据定义。");
                        base.FPMainVoucher.ActiveSheet.Rows.Remove(BussnessForm.CurRow, 1);
                        return false;
                    }
                    base.FPMainVoucher.ActiveSheet.Cells[rowCount, num].Locked = true;
                    ((ColumnInfo)base.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, num].Tag).ForbidModify = true;
                }
                // The first row of the grid gets the style defaults. Any later row copies the row
                // above it. For example, with CurRow 2 the PLANID is read from row 1, that row's
                // element tags are reloaded from the database (main part only), and then its
                // values are copied into row 2.
                if (BussnessForm.CurRow == 0)
                {
                    BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.SetDefaultValue(1, BussnessForm.CurRow);
                }
                else
                {
                    int cid = Convert.ToInt32(base.FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow - 1, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, "PLANID")].Text);
                    if (!this.ReQueryVoucherRow(cid, this.BussnessForm.CurRow - 1, this.BussnessForm.MainBillTypeID, true))
                    {
                        return false;
                    }
                    BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.CopyValuesFromOneRow(1, BussnessForm.CurRow - 1, BussnessForm.CurRow);
                }
                // The plan number copied from the previous row is blanked. AddUI later fills it
                // from the saved DTO.
                base.FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, "PLANNO")].Text = "";
                // Column 0 holds the action id as an in-progress marker. PreModiUI compares
                // against it, and AddUI and ModiUI blank it again.
                base.FPMainVoucher.ActiveSheet.Cells[rowCount, 0].Text = actionDesc.ActionDescID.ToString();
                this.BussnessForm.NZManaUIC.EditState = PT.UIControl.EditState.New;
                this.BussnessForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;
                // BeginInvoke queues the source voucher picker to run after this handler returns,
                // passing false as filterColumnsReadonly. By then the row setup below, including
                // the sum row, is complete.
                BussnessForm.BeginInvoke(new SelectBT(BussnessForm.NZManaUIC.SelectSourceVoucher),new object[]{false});//添加时默认弹出选择框
                // The detail sum row is added back last. AddBussData and AddNZMapping skip it
                // through IsSumRow.
                BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.AddSumRow(base.FPDetailVoucher);
                return true;
            }
            catch (Exception exception)
            {
                base.ShowErrorMsg("添加操作时发生", exception);
                return false;
            }
        }

        /// <summary>
        /// Saves the row at CurRow. The returned list holds the saved bill id only when
        /// boInvokeResult.Success is true, and is empty otherwise, with ErrMsg set by the save
        /// path.
        /// </summary>
        public List<int> AddBO(LANDANEX.PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                List<int> list = new List<int>();
                int num = this.AddBussData(this.BussnessForm.CurRow, boInvokeResult);
                if (boInvokeResult.Success)
                {
                    list.Add(num);
                }
                return list;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Runs after AddBO. It relies on ListNewVoucherDTO holding the saved DTOs in detail-row
        /// order, as SaveBussDataForAddAndImp leaves it, and on the header Tag saved by PreAddUI.
        /// </summary>
        public void AddUI(LANDANEX.WF.Model.WFActionDesc actionDesc)
        {
            try
            {
                // Only actions whose AcctType is 1 get a group number, computed by MAService from
                // the saved DTO list.
                if (actionDesc.AcctType == 1)
                {
                    this.BussnessForm.GroupNo = base.MAService.SetGroupNO(this.BussnessForm.ListNewVoucherDTO);
                }
                BussnessForm.NZManaUIC.EditState = EditState.NoEdit;
                this.BussnessForm.sbState.Panels[0].Text = "操作状态：浏览";
                // The base helper clears the action column and makes the current main row
                // read-only. The loops below lock every revenue cell as well.
                base.ClearActionColumnAndSetCurrentRowReadonly(this.BussnessForm.CurRow);
                int i;
                for (i = 0; i < this.SFRevenueVoucher.ActiveSheet.Rows.Count; i++)
                {
                    this.SFRevenueVoucher.ActiveSheet.Rows[i].Locked = true;
                    for (int j = 0; j < this.SFRevenueVoucher.ActiveSheet.ColumnCount; j++)
                    {
                        this.SFRevenueVoucher.ActiveSheet.Cells[i, j].Locked = true;
                    }
                }
                this.FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text = "";
                // Every detail row is tagged NoEdit, so a later ModiBussData sees these rows as
                // unchanged until they are edited.
                for (i = 0; i < base.FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    base.FPDetailVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.NoEdit;
                }
                // The main row shows the plan id, bill id and plan number of the first saved DTO.
                // All DTOs of one save are returned under that first DTO's BILLID by
                // SaveBussDataForAddAndImp.
                int num2 = ((PlanVoucherModel)this.BussnessForm.ListNewVoucherDTO[0]).PLANID;
                int num3 = ((PlanVoucherModel)this.BussnessForm.ListNewVoucherDTO[0]).BILLID;
                string str = ((PlanVoucherModel)this.BussnessForm.ListNewVoucherDTO[0]).PLANNO;
                int fieldVColNo = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, "PLANID");
                int num5 = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, "BILLID");
                int num6 = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, "PLANNO");
                base.FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, fieldVColNo].Text = num2.ToString();
                base.FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, num5].Text = num3.ToString();
                base.FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, num6].Text = str;
                // Restores the row header text saved in its Tag by PreAddUI. A missing Tag would
                // make ToString throw here.
                base.FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Text = base.FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Tag.ToString();
                // The detail grid uses style group 2, so its PLANID and BILLID columns are looked
                // up again.
                fieldVColNo = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, "PLANID");
                num5 = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, "BILLID");
                // Detail row i takes PLANID and BILLSEQ from DTO i. This matches because
                // SaveBussDataForAddAndImp builds one DTO per detail row in the same order. Every
                // row gets the first DTO's BILLID.
                for (i = 0; i < base.FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    base.FPDetailVoucher.ActiveSheet.Cells[i, fieldVColNo].Text = ((PlanVoucherModel)this.BussnessForm.ListNewVoucherDTO[i]).PLANID.ToString();
                    base.FPDetailVoucher.ActiveSheet.Cells[i, num5].Text = num3.ToString();
                    base.FPDetailVoucher.ActiveSheet.Cells[i, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, "BILLSEQ")].Text = ((PlanVoucherModel)this.BussnessForm.ListNewVoucherDTO[i]).BILLSEQ.ToString();
                }
                // Para4 values "-1" and "-2" skip the balance column refresh. Any other value,
                // including null, runs it.
                if (BussnessForm.Para4 != "-1" && BussnessForm.Para4 != "-2")
                {
                    BussnessForm.NZManaUIC.SetThreeBalColumnsValue();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns false to cancel the modify. On success the main row, its detail lines and its
        /// revenue rows are reloaded and unlocked where allowed, marked with this action's id, and
        /// EditState becomes Modify.
        /// </summary>
        public bool PreModiUI(LANDANEX.WF.Model.WFActionDesc actionDesc)
        {           
            try
            {                
                // The sum row is removed first. ReQueryVoucherRow compares the database detail
                // count with the grid row count, and a sum row would make them differ by one.
                this.BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.RemoveSumRow(base.FPDetailVoucher);
                if (this.BussnessForm.NZManaUIC.EditState != EditState.NoEdit)
                {
                    base.ShowInformationMsg(string.Format("请首先保存当前{0}。", this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    base.ShowInformationMsg(string.Format("没有{0}！", this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (this.FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    base.ShowInformationMsg(string.Format("请选择要修改的{0}！", this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                // CurRow is fixed here, and ModiBO and ModiUI later work on this row.
                this.BussnessForm.CurRow = this.FPMainVoucher.ActiveSheet.ActiveRowIndex;
                string input = this.FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text;
                // The test reduces to "the marker is empty or holds a different action id".
                // Modification is refused only when the row already carries this same action's id,
                // which leads to the message at the end.
                if (string.IsNullOrEmpty(input) || (!string.IsNullOrEmpty(input) && !string.Equals(input, actionDesc.ActionDescID.ToString())))
                {
                    // With onlyMainVoucher false, both the main row's element tags and the detail
                    // rows' tags are reloaded from the database for this PLANID.
                    int primaryId = Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, "PLANID")].Text);
                    if (!this.ReQueryVoucherRow(primaryId, this.BussnessForm.CurRow, this.BussnessForm.MainBillTypeID, false))
                    {
                        return false;
                    }
                    // The revenue sum row is taken out before its rows are reloaded, because
                    // ReQuerySFVoucherRow reads a REVENUEID from every row it visits.
                    BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.RemoveSumRow(this.SFRevenueVoucher);
                    // The -1 arguments only appear in exception data, and every revenue row is
                    // reloaded. Para3 is parsed as the revenue voucher type id, and non-numeric
                    // text throws into the catch.
                    if (!this.ReQuerySFVoucherRow(-1, -1, Convert.ToInt32(BussnessForm.Para3), true))
                    {
                        return false;
                    }
                    ColumnInfo tag = null;
                    int i;
                    // A detail cell becomes editable only when its column header carries a
                    // ColumnInfo whose detail config IsReadOnly is 0. Columns without a ColumnInfo
                    // stay as they are.
                    for (i = 0; i < base.FPDetailVoucher.ActiveSheet.RowCount; i++)
                    {
                        for (int j = 0; j < base.FPDetailVoucher.ActiveSheet.ColumnCount; j++)
                        {
                            if ((base.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, j].Tag != null) && (base.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, j].Tag is ColumnInfo))
                            {
                                tag = (ColumnInfo)base.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, j].Tag;
                                if (tag.VmDetailCfg.IsReadOnly == 0)
                                {
                                    BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.SetCellReadOnly(base.FPDetailVoucher, i, j, false);
                                }
                            }
                        }
                    }
                    // Each revenue row must have an SFACCOUNT column holding the chosen account
                    // item in its Tag. Otherwise an ApplicationException goes to the catch, which
                    // shows it and returns false.
                    for (i = 0; i < BussnessForm.NZManaUIC.FPRevenueVoucher.ActiveSheet.RowCount; i++)
                    {
                        int fieldVColNo = BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.GetFieldVColNo(1, "SFACCOUNT");
                        if (fieldVColNo < 0)
                        {
                            throw new ApplicationException("专户收入单未配置专户列！");
                        }
                        if (BussnessForm.NZManaUIC.FPRevenueVoucher.ActiveSheet.Cells[i, fieldVColNo].Tag == null)
                        {
                            throw new ApplicationException("未选择专户！");
                        }
                        ElementItem item = (ElementItem)BussnessForm.NZManaUIC.FPRevenueVoucher.ActiveSheet.Cells[i, fieldVColNo].Tag;
                        // The merge fields of the row's account and the row's merge flag decide
                        // which editable columns are opened.
                        List<string> mergeFields = BussnessForm.NZManaUIC.GetMergeFields(item.ElementItemID);
                        // When Merge(i) is true, a column is opened only if it is neither ISMERGE
                        // nor one of the account's merge fields. When it is false, only ISMERGE is
                        // excluded. A column code in the merge list therefore stays locked when
                        // Merge is true and opens when it is false.
                        bool flag = BussnessForm.NZManaUIC.Merge(i);
                        for (int k = 0; k < BussnessForm.NZManaUIC.FPRevenueVoucher.ActiveSheet.ColumnCount; k++)
                        {
                            if (((BussnessForm.NZManaUIC.FPRevenueVoucher.ActiveSheet.ColumnHeader.Cells[0, k].Tag != null) && (BussnessForm.NZManaUIC.FPRevenueVoucher.ActiveSheet.ColumnHeader.Cells[0, k].Tag is ColumnInfo)) && flag)
                            {
                                tag = (ColumnInfo)BussnessForm.NZManaUIC.FPRevenueVoucher.ActiveSheet.ColumnHeader.Cells[0, k].Tag;
                                if ((((tag.VmMainShow.IsReadOnly == 0) && (tag.DicColumn.ColumnCode != "ISMERGE")) && !mergeFields.Contains(tag.DicColumn.ColumnCode)))
                                {
                                    BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.SetCellReadOnly(BussnessForm.NZManaUIC.FPRevenueVoucher, i, k, false);
                                }
                            }
                            if ((((BussnessForm.NZManaUIC.FPRevenueVoucher.ActiveSheet.ColumnHeader.Cells[0, k].Tag != null) && (BussnessForm.NZManaUIC.FPRevenueVoucher.ActiveSheet.ColumnHeader.Cells[0, k].Tag is ColumnInfo)) && !flag) && ((((ColumnInfo)BussnessForm.NZManaUIC.FPRevenueVoucher.ActiveSheet.ColumnHeader.Cells[0, k].Tag).VmMainShow.IsReadOnly == 0) && (((ColumnInfo)BussnessForm.NZManaUIC.FPRevenueVoucher.ActiveSheet.ColumnHeader.Cells[0, k].Tag).DicColumn.ColumnCode != "ISMERGE")))
                            {
                                BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.SetCellReadOnly(BussnessForm.NZManaUIC.FPRevenueVoucher, i, k, false);
                            }
                        }
                    }
                    // The current header text is saved into the Tag again, for ModiUI to restore.
                    this.FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Tag = base.FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Text;
                    BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.SetRowNewState(1, BussnessForm.CurRow);
                    // The main row and every revenue row carry this action id while the edit is
                    // open. ModiUI blanks the main row's marker.
                    this.FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text = actionDesc.ActionDescID.ToString();
                    for (i = 0; i < BussnessForm.NZManaUIC.FPRevenueVoucher.ActiveSheet.RowCount; i++)
                    {
                        BussnessForm.NZManaUIC.FPRevenueVoucher.ActiveSheet.Cells[i, 0].Text = actionDesc.ActionDescID.ToString();
                    }
                    BussnessForm.NZManaUIC.SetThreeBalColumnsValue();
                    base.FPDetailVoucher.Focus();
                    BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.AddSumRow(base.FPDetailVoucher);
                    // EditState becomes Modify only after every step above has succeeded. An
                    // exception leaves it unchanged.
                    BussnessForm.NZManaUIC.EditState = EditState.Modify;
                    BussnessForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;
                    return true;
                }
                base.ShowExclamationMsg("当前行已经开始了一个操作，因此不能再次进入修改操作。请首先完成前一操作后再修改当前记录。");
                return false;
            }
            catch (Exception exception)
            {
                base.ShowErrorMsg("修改指标转入专户单时出现错误！", exception);
                return false;
            }
        }

        /// <summary>
        /// Saves the modified row at CurRow. The list holds the plan's bill id only on success.
        /// </summary>
        public List<int> ModiBO(LANDANEX.PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                List<int> list = new List<int>();
                int num = this.ModiBussData(this.BussnessForm.CurRow, boInvokeResult);
                if (boInvokeResult.Success)
                {
                    list.Add(num);
                }
                return list;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Runs after ModiBO. It depends on ModiBussData having stored a PlanVoucherModel in each
        /// detail row's PLANID cell Tag and a DetailRowState in each row Tag.
        /// </summary>
        public void ModiUI(LANDANEX.WF.Model.WFActionDesc actionDesc)
        {
            try
            {
                BussnessForm.NZManaUIC.EditState = EditState.NoEdit;
                this.BussnessForm.sbState.Panels[0].Text = "操作状态：浏览";
                // Ends the edit: the state goes back to NoEdit, the main row is made read-only,
                // and the loop below locks every revenue cell.
                base.ClearActionColumnAndSetCurrentRowReadonly(this.BussnessForm.CurRow);
                int i;
                for (i = 0; i < this.SFRevenueVoucher.ActiveSheet.Rows.Count; i++)
                {
                    this.SFRevenueVoucher.ActiveSheet.Rows[i].Locked = true;
                    for (int j = 0; j < this.SFRevenueVoucher.ActiveSheet.ColumnCount; j++)
                    {
                        this.SFRevenueVoucher.ActiveSheet.Cells[i, j].Locked = true;
                    }
                }
                // Copies back the header text that PreModiUI saved in the Tag.
                base.FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Text = base.FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Tag.ToString();
                base.FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text = "";
                int fieldVColNo = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, "PLANID");
                int num3 = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, "BILLID");
                PlanVoucherModel tag = null;
                // The loop runs from the last row down so RemoveRows does not shift rows still to
                // be visited. With rows 0 to 3 and row 1 Deleted, rows 3 and 2 are handled before
                // row 1 is removed, and row 0 keeps its index.
                for (i = base.FPDetailVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
                {
                    // Every detail row needs a DetailRowState Tag, because unboxing a null Tag
                    // throws.
                    if ((DetailRowState)base.FPDetailVoucher.ActiveSheet.Rows[i].Tag != DetailRowState.Deleted)
                    {
                        // The DTO stored by ModiBussData supplies the ids shown after the save.
                        tag = (PlanVoucherModel)base.FPDetailVoucher.ActiveSheet.Cells[i, fieldVColNo].Tag;
                        base.FPDetailVoucher.ActiveSheet.Cells[i, fieldVColNo].Text = tag.PLANID.ToString();
                        base.FPDetailVoucher.ActiveSheet.Cells[i, num3].Text = tag.BILLID.ToString();
                        base.FPDetailVoucher.ActiveSheet.Cells[i, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, "BILLSEQ")].Text = tag.BILLSEQ.ToString();
                        // The main row's PLANID is rewritten for each surviving row. Because the
                        // loop descends, the value left is the one from the lowest-indexed
                        // surviving row.
                        base.FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, "PLANID")].Text = tag.PLANID.ToString();
                        base.FPDetailVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.NoEdit;
                    }
                    else
                    {
                        base.FPDetailVoucher.ActiveSheet.RemoveRows(i, 1);
                    }
                }
                // Same Para4 rule as in AddUI.
                if (BussnessForm.Para4 != "-1" && BussnessForm.Para4 != "-2")
                {
                    BussnessForm.NZManaUIC.SetThreeBalColumnsValue();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns true only when no edit is open, a main row is active and the user answers OK.
        /// CurRow is set to the active row for DelBO and DelUI.
        /// </summary>
        public bool PreDelUI(LANDANEX.WF.Model.WFActionDesc actionDesc)
        {           
            try
            {
                // New, Modify and Import refuse the delete. NoEdit and any other state go on to
                // the checks below.
                switch (this.BussnessForm.NZManaUIC.EditState)
                {
                    case EditState.New:
                        base.ShowInformationMsg(string.Format("请首先保存新增的{0}。",this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    case EditState.Modify:
                        base.ShowInformationMsg(string.Format("请首先保存修改的{0}。",this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    case EditState.Import:
                        base.ShowInformationMsg(string.Format("请首先保存导入的{0}。",this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                        return false;
                }
                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    base.ShowInformationMsg(string.Format("没有{0}！",this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (this.FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    base.ShowInformationMsg(string.Format("请选择要删除的{0}！",this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                this.BussnessForm.CurRow = this.FPMainVoucher.ActiveSheet.ActiveRowIndex;
                return (base.ShowQuestionMsg(string.Format("确定要删除当前的{0}吗？",this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName)) == DialogResult.OK);
            }
            catch (Exception exception)
            {
                base.ShowErrorMsg("删除操作的前界面处理出现错误！", exception);
                return false;
            }
        }

        /// <summary>
        /// Deletes the voucher at CurRow. The list holds its bill id only when every delete step
        /// succeeded.
        /// </summary>
        public List<int> DelBO(LANDANEX.PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                List<int> list = new List<int>();
                int num = this.DelBussData(this.BussnessForm.CurRow, boInvokeResult);
                if (boInvokeResult.Success)
                {
                    list.Add(num);
                }
                return list;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Runs after DelBO. It empties both child grids, removes the main row and selects a
        /// neighbouring row.
        /// </summary>
        public void DelUI(LANDANEX.WF.Model.WFActionDesc actionDesc)
        {
            try
            {
                this.BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.ClearActiveSheetRow(base.FPDetailVoucher);
                BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.ClearActiveSheetRow(this.SFRevenueVoucher);
                base.FPMainVoucher.ActiveSheet.RemoveRows(BussnessForm.CurRow, 1);
                base.FPMainVoucher.Focus();
                BussnessForm.NZManaUIC.EditState = EditState.NoEdit;
                this.BussnessForm.sbState.Panels[0].Text = "操作状态：浏览";
                // The row before the deleted one becomes active, or row 0 when the first row was
                // deleted. Deleting row 2 of 3 selects row 1, and deleting row 0 of 3 gives -1,
                // which is raised to 0. Details are then reloaded for that row. An emptied grid
                // skips this.
                if (base.FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    int num = this.BussnessForm.CurRow - 1;
                    if (num < 0)
                    {
                        num = 0;
                    }
                    base.FPMainVoucher.ActiveSheet.ActiveRowIndex = num;
                    base.FPMainVoucher.Focus();
                    BussnessForm.NZManaUIC.QueryDetailVouchers(num);
                }
                base.ShowInformationMsg(string.Format("删除指标转入专户单成功！", actionDesc.Name));
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Refused when the done-vouchers option is selected, with a message built from that
        /// option's text, the voucher name and the action name. Otherwise the base check decides.
        /// </summary>
        public bool PreCheckUI(LANDANEX.WF.Model.WFActionDesc actionDesc)
        {
            try
            {
                string voucherName = this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName;
                if (this.BussnessForm.optDoneVoucher.Checked)
                {
                    base.ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", this.BussnessForm.optDoneVoucher.Text, voucherName, actionDesc.Name));
                    return false;
                }
                return this.UnivPreCheckUI(voucherName, actionDesc.Name);
            }
            catch (Exception exception)
            {
                base.ShowErrorMsg("审核操作的前界面处理出现错误！", exception);
                return false;
            }
        }

        /// <summary>
        /// Mirrors PreCheckUI, but refuses when the undo-vouchers option is selected.
        /// </summary>
        public bool PreUnCheckUI(LANDANEX.WF.Model.WFActionDesc actionDesc)
        {
            try
            {
                string voucherName = this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName;
                if (this.BussnessForm.optUndoVoucher.Checked)
                {
                    base.ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", this.BussnessForm.optUndoVoucher.Text, voucherName, actionDesc.Name));
                    return false;
                }
                return this.UnivPreCheckUI(voucherName, actionDesc.Name);
            }
            catch (Exception exception)
            {
                base.ShowErrorMsg("取消审核的前处理出现错误！", exception);
                return false;
            }
        }

        /// <summary>
        /// The base class works out the checked bills from the main grid using the main style
        /// helper.
        /// </summary>
        public List<int> CheckBO(LANDANEX.PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                return base.UnivCheckBO(this.BussnessForm.NZManaUIC.SFPLDataGridStyleUIC);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// After the base update, the detail grids are reloaded for CurRow when a row is current.
        /// </summary>
        public void CheckUI(LANDANEX.WF.Model.WFActionDesc actionDesc)
        {
            try
            {
                base.UnivCheckUI(actionDesc.Name);
                if (this.BussnessForm.CurRow >= 0)
                {
                    BussnessForm.NZManaUIC.QueryDetailVouchers(this.BussnessForm.CurRow);
                }
                base.ShowInformationMsg(string.Format("{0}成功！", actionDesc.Name));
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Same guard as PreCheckUI, on the done-vouchers option, before the base pre-approval
        /// check.
        /// </summary>
        public bool PreDownUI(LANDANEX.WF.Model.WFActionDesc actionDesc)
        {
            try
            {
                string voucherName = this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName;
                if (this.BussnessForm.optDoneVoucher.Checked)
                {
                    base.ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", this.BussnessForm.optDoneVoucher.Text, voucherName, actionDesc.Name));
                    return false;
                }
                return this.UnivPreDownUI(voucherName, actionDesc.Name);
            }
            catch (Exception exception)
            {
                base.ShowErrorMsg("审批操作的前界面处理出现错误！", exception);
                return false;
            }
        }

        /// <summary>
        /// Same guard as PreUnCheckUI, on the undo-vouchers option, before the base pre-approval
        /// check.
        /// </summary>
        public bool PreUnDownUI(LANDANEX.WF.Model.WFActionDesc actionDesc)
        {
            try
            {
                string voucherName = this.BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName;
                if (this.BussnessForm.optUndoVoucher.Checked)
                {
                    base.ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", this.BussnessForm.optUndoVoucher.Text, voucherName, actionDesc.Name));
                    return false;
                }
                return this.UnivPreDownUI(voucherName, actionDesc.Name);
            }
            catch (Exception exception)
            {
                base.ShowErrorMsg("取消审批的前处理出现错误！", exception);
                return false;
            }
        }

        /// <summary>
        /// This override always returns true, so it adds no condition of its own before approval.
        /// The catch can only add exception data and rethrow.
        /// </summary>
        protected override bool SpecialCheckBeforeDown(string actionName)
        {
            try
            {
                return true;
            }
            catch (Exception exception)
            {
                base.AddExceptionData((PT.UIControl.BaseUIC)this, exception, "actionName", actionName);
                throw exception;
            }
        }
        /// <summary>
        /// Approves through the base class, then finalizes the revenue bills linked to each
        /// approved plan. A null return with Success false reports a failed finalization.
        /// </summary>
        public List<int> DownBO(LANDANEX.PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                // The ids returned by the base approval are the plan ids looked up below.
                List<int> ids = base.UnivDownBO(BussnessForm.NZManaUIC.SFPLDataGridStyleUIC);
                #region 收入
                // One creator is reused for every id, and success and message are overwritten on
                // each pass.
                SFRevenueCreator creator = new SFRevenueCreator(SFRevenueVoucher, BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC, SFBOFactory.GetSFBaseBO(), BussnessForm, WFService, DCService, VMService, MAService,
                                                   BussnessForm.NZManaUIC.MSFRevenueService);
                bool success = false;
                string message = "";
                string nozCode = "";
                for (int i = 0; i < ids.Count; i++)
                {
                    // The plan number links the plan to its revenue bills in the link table.
                    nozCode = BussnessForm.NZManaUIC.NZService.FindPlanModel(ids[i]).PLANNO;
                   // The schema text is prefixed straight onto the table name, so it must end with
                   // its own separator. Single quotes in the plan number are doubled for the SQL
                   // string literal, and a null plan number becomes an empty literal.
                   string querydtoidsql = string.Format("select distinct t.tobillid from {0}t_mcstepdto t where t.mcstepdescid={1} and t.sourcebillno='{2}'",
                                                                        BussnessForm.NZManaUIC.NZService.Schema,
                                                                        MCStepDescID,
                                                                        (nozCode ?? "").Replace("'", "''"));
                    DataTable dtdto = BussnessForm.NZManaUIC.NZService.FindDataBySQL(querydtoidsql);
                    List<int> BillIds = new List<int>();
                    // Each distinct tobillid becomes a revenue bill id. A plan with no links
                    // yields an empty list, which is still passed to FinalSFRevenue.
                    for (int ii = 0; ii < dtdto.Rows.Count; ii++)
                    {
                        BillIds.Add(Convert.ToInt32(dtdto.Rows[ii][0]));
                    }
                    creator.FinalSFRevenue(BillIds,out success,out message);
                // The loop stops at the first failure. Revenue bills finalized for earlier ids are
                // not reverted here. For example, with ids 10 and 11, if 11 fails then the bills
                // of 10 stay finalized and null is returned.
                if (!success)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = message;
                    return null;
                }
                }
                #endregion
                return ids;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Reverses DownBO's revenue step. It uses the same base UnivDownBO call to get the plan
        /// ids, then undoes the finalization of each plan's linked revenue bills.
        /// </summary>
        public List<int> UnDownBO(LANDANEX.PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                List<int> ids = base.UnivDownBO(BussnessForm.NZManaUIC.SFPLDataGridStyleUIC);
                #region 收入
                SFRevenueCreator creator = new SFRevenueCreator(SFRevenueVoucher, BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC, SFBOFactory.GetSFBaseBO(), BussnessForm, WFService, DCService, VMService, MAService,
                                                   BussnessForm.NZManaUIC.MSFRevenueService);
                bool success = false;
                string message = "";
                string nozCode="";
                for (int i = 0; i < ids.Count; i++)
                {                    
                    nozCode= BussnessForm.NZManaUIC.NZService.FindPlanModel(ids[i]).PLANNO;
                    // Same link query as DownBO: distinct revenue bill ids for this step id and
                    // plan number, with quotes doubled.
                    string querydtoidsql = string.Format("select distinct t.tobillid from {0}t_mcstepdto t where t.mcstepdescid={1} and t.sourcebillno='{2}'",
                                                                        BussnessForm.NZManaUIC.NZService.Schema,
                                                                        MCStepDescID,
                                                                        (nozCode ?? "").Replace("'", "''"));
                    DataTable dtdto = BussnessForm.NZManaUIC.NZService.FindDataBySQL(querydtoidsql);
                    List<int> BillIds = new List<int>();
                    for (int ii = 0; ii < dtdto.Rows.Count; ii++)
                    {
                        BillIds.Add(Convert.ToInt32(dtdto.Rows[ii][0]));
                    }
                    creator.UnFinalSFRevenue(BillIds, out success, out message);

                    // As in DownBO, the first failure returns null and leaves earlier plans'
                    // revenue bills as already processed.
                    if (!success)
                    {
                        boInvokeResult.Success = false;
                        boInvokeResult.ErrMsg = message;
                        return null;
                    }
                }
                #endregion
                return ids;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// The revenue grid is cleared before the base update and the detail reload for CurRow, so
        /// it does not keep the previous rows.
        /// </summary>
        public void DownUI(LANDANEX.WF.Model.WFActionDesc actionDesc)
        {            
            try
            {
                BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.ClearActiveSheetRow(SFRevenueVoucher);
                base.UnivDownUI(actionDesc.Name);
                if (BussnessForm.CurRow >= 0)
                {
                    BussnessForm.NZManaUIC.QueryDetailVouchers(BussnessForm.CurRow);
                }
                base.ShowInformationMsg(string.Format("{0}成功！", actionDesc.Name));
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Reloads the main voucher list through the shared manager.
        /// </summary>
        public void Query()
        {
            BussnessForm.NZManaUIC.QuerySFPlVoucher();
        }

        /// <summary>
        /// Reloads every bill voucher through the shared manager. Exceptions pass to the caller.
        /// </summary>
        public void QueryBill()
        {
            try
            {
                BussnessForm.NZManaUIC.QueryAllSFPlBillVoucher();
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// The detail sum row is removed around the save so the save only sees data rows, and is
        /// added back afterwards.
        /// </summary>
        public void SaveVoucher()
        {
            BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.RemoveSumRow(base.FPDetailVoucher);
            BussnessForm.NZManaUIC.Save(BussnessForm, BussnessForm.fpMainVoucher, BussnessForm.CurRow, "保存单据时出现错误！");
            BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.AddSumRow(base.FPDetailVoucher);
        }

        /// <summary>
        /// Both sum rows are removed before the shared cancel and added back after it, so the
        /// cancel works on data rows only.
        /// </summary>
        public void Cancel()
        {
            BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.RemoveSumRow(base.FPDetailVoucher);
            BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.RemoveSumRow(SFRevenueVoucher);
            BussnessForm.NZManaUIC.Cancel();
            
            BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.AddSumRow(base.FPDetailVoucher);
            BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.AddSumRow(SFRevenueVoucher);
        }

        /// <summary>
        /// Shows a report preview of the active row. It does nothing visible when an edit is open,
        /// the grid is empty, no row is active or the template choice is cancelled.
        /// </summary>
        public void Preview()
        {
            try
            {
                // New, Modify and Import block the preview. Any other state continues.
                switch (BussnessForm.NZManaUIC.EditState)
                {
                    case EditState.New:
                        base.ShowInformationMsg(string.Format("请先保存新建的单据!", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Modify:
                        base.ShowInformationMsg(string.Format("请先保存修改的单据!", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Import:
                        base.ShowInformationMsg(string.Format("请首先保存导入的{0}。", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                        return;
                }
                if (base.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    base.ShowInformationMsg(string.Format("没有数据!", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                }
                else if (base.FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    base.ShowInformationMsg(string.Format("请选择要打印的单据!", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                }
                else
                {
                    // An empty code means the template dialog was not confirmed, so no preview is
                    // opened.
                    string templateCodeForPrint = this.GetTemplateCodeForPrint();
                    if (templateCodeForPrint.Length != 0)
                    {
                        // The active row's plan number is handed to BasePrint as both the main and
                        // the subreport where value. The unit report value is fixed at "1".
                        string mainSqlWhereValue = GetDetailSqlForPrint();
                        string argSubReportSqlWhereValue = mainSqlWhereValue;
                        string argUnitReportSql = "1";
                        new BasePrint(templateCodeForPrint, mainSqlWhereValue, argSubReportSqlWhereValue, argUnitReportSql, BussnessForm.MenuID).Prview();
                    }
                }
            }
            catch (Exception exception)
            {
                base.ShowErrorMsg("预览单据时出现错误！", exception);
            }
        }

        /// <summary>
        /// Same guards as Preview, but it sends the report to print.
        /// </summary>
        public void Print()
        {
            try
            {
                switch (BussnessForm.NZManaUIC.EditState)
                {
                    case EditState.New:
                        base.ShowInformationMsg(string.Format("请先保存新建的单据!", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Modify:
                        base.ShowInformationMsg(string.Format("请先保存修改的单据!", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Import:
                        base.ShowInformationMsg(string.Format("请首先保存导入的{0}。", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                        return;
                }
                if (base.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    base.ShowInformationMsg(string.Format("没有数据!", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                }
                else if (base.FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    base.ShowInformationMsg(string.Format("请选择要打印的单据!", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                }
                else
                {
                    string templateCodeForPrint = this.GetTemplateCodeForPrint();
                    if (templateCodeForPrint.Length != 0)
                    {
                        // Unlike Preview, the main where value is empty here, and only the
                        // subreport receives the plan number.
                        string mainSqlWhereValue = "";
                        string argSubReportSqlWhereValue = GetDetailSqlForPrint();
                        string argUnitReportSql = "1";
                        new BasePrint(templateCodeForPrint, mainSqlWhereValue, argSubReportSqlWhereValue, argUnitReportSql, BussnessForm.MenuID).Print();
                    }
                }
            }
            catch (Exception exception)
            {
                base.ShowErrorMsg("打印单据时出现错误！", exception);
            }
        }

        /// <summary>
        /// With exactly one template, its default code is used without a dialog. Otherwise the user
        /// picks one, and a cancelled dialog returns an empty string.
        /// </summary>
        internal string GetTemplateCodeForPrint()
        {
            ChooseTemplate template = new ChooseTemplate(base.VoucherDefineInfo.VoucherID);
            if (template.TemplateCount == 1)
            {
                return template.DefaultTemplateCode;
            }
            if (template.ShowDialog(this.bussnessForm) == DialogResult.OK)
            {
                return template.SelectTemplateCode;
            }
            return "";
        }

        /// <summary>
        /// Builds a where clause on pm.BILLID. When column 0 of the main grid is a checkbox column,
        /// every checked row is included. Otherwise only the active row is used.
        /// </summary>
        internal string GetMainSqlForPrint()
        {
            int fieldVColNo =BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, "BILLID");
            if (base.FPMainVoucher.ActiveSheet.Columns[0].CellType is CheckBoxCellType)//缴销改为用复选框打印
            {
                string selectedBillIDs = this.GetSelectedBillIDs(fieldVColNo);
                // With no rows checked, -1 is used so the IN list is never empty. For example,
                // checked BILLIDs 5 and 9 give " WHERE pm.BILLID IN (5,9) order by BILLID".
                if (selectedBillIDs.Length == 0)
                {
                    selectedBillIDs = "-1";
                }
                return string.Format(" WHERE pm.BILLID IN ({0}) order by BILLID", selectedBillIDs);
            }
            // The active row's BILLID cell text is placed into the clause as written.
            return string.Format(" WHERE pm.BILLID = {0}", base.FPMainVoucher.ActiveSheet.Cells[base.FPMainVoucher.ActiveSheet.ActiveRow.Index, fieldVColNo].Text);
        }

        /// <summary>
        /// Returns the active row's PLANNO text unchanged. Preview and Print pass it to BasePrint
        /// as their where value.
        /// </summary>
        internal string GetDetailSqlForPrint()
        {
            int activeRowIndex = base.FPMainVoucher.ActiveSheet.ActiveRowIndex;
            string PLANNO = base.FPMainVoucher.ActiveSheet.Cells[activeRowIndex, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, "PLANNO")].Text;
            return PLANNO;
        }

        /// <summary>
        /// Joins the BILLID text of every checked row with commas. Convert.ToBoolean turns a null
        /// cell value into false, so unset checkboxes are skipped.
        /// </summary>
        internal string GetSelectedBillIDs(int billIDColIndex)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < base.FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                if (Convert.ToBoolean(base.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                {
                    builder.Append(base.FPMainVoucher.ActiveSheet.Cells[i, billIDColIndex].Text).Append(",");
                }
            }
            // The trailing comma is dropped, so "5,9," becomes "5,9". No checked rows give an
            // empty string.
            if (builder.Length > 0)
            {
                return builder.Remove(builder.Length - 1, 1).ToString();
            }
            return "";
        }

        /// <summary>
        /// Opens the workflow history of the active bill once the grid has rows, no edit is open
        /// and a row is active. The workflow description is found from the form's menu id.
        /// </summary>
        public void GetBillHistory()
        {
            try
            {
                if (base.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    base.ShowInformationMsg("没有选中的单据！");
                }
                else
                {
                    switch (BussnessForm.NZManaUIC.EditState)
                    {
                        case EditState.New:
                            base.ShowInformationMsg(string.Format("请首先保存新增的{0}。", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                            return;
                        case EditState.Modify:
                            base.ShowInformationMsg(string.Format("请首先保存修改的{0}。", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                            return;
                        case EditState.Import:
                            base.ShowInformationMsg(string.Format("请首先保存导入的{0}。", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                            return;
                    }
                    int activeRowIndex = base.FPMainVoucher.ActiveSheet.ActiveRowIndex;
                    if (activeRowIndex >= 0)
                    {
                        // The base helper reads the bill id from the active row through the main
                        // style helper.
                        int billId = base.GetCurrentBillId(activeRowIndex, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC);                        
                            int num2 = BussnessForm.NZManaUIC.WFService.FindWFDescByMenu(BussnessForm.MenuID);
                            new HistoryForm(num2, billId).ShowDialog(BussnessForm);                        
                    }
                    else
                    {
                        base.ShowInformationMsg("没有选中的单据！");
                    }
                }
            }
            catch (Exception exception)
            {
                base.ShowErrorMsg("查询单据历史时出现错误！", exception);
            }
        }


        
        /// <summary>
        /// Validates a new voucher and saves it. Failures are reported by setting Success false
        /// with a message and returning -1, and only unexpected exceptions are thrown.
        /// </summary>
        private int AddBussData(int curRow, LANDANEX.PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                // Both grids leave edit mode before any cell text is read below.
                base.FPMainVoucher.EditMode = false;
                base.FPDetailVoucher.EditMode = false;
                // RowCount counts every row, so these checks only test that each grid holds at
                // least one row.
                if (base.FPDetailVoucher.ActiveSheet.RowCount == 0)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = "请选择指标转入专户支出指标。";
                    return -1;
                }
                if (this.SFRevenueVoucher.ActiveSheet.RowCount == 0)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = "请录入指标转入专户收入指标。";
                    return -1;
                }
                string strErrInfo = "";
                // The main row's required columns are checked first. The base helper writes the
                // first problem into strErrInfo.
                if (!base.ValidateMustInputColumns(curRow, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC, ref strErrInfo))
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = strErrInfo;
                    return -1;
                }

                // Every non-sum revenue row must pass its required-column check. The first failing
                // row's message is returned.
                for (int i = 0; i < this.SFRevenueVoucher.ActiveSheet.RowCount; i++)
                {
                    if (!BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.IsSumRow(this.SFRevenueVoucher, i))
                    {
                        strErrInfo = "";
                        if (!BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.ValidateMustInputColumn(1, i,out strErrInfo))
                        {
                            boInvokeResult.Success = false;
                            boInvokeResult.ErrMsg = strErrInfo;
                            return -1;
                        }
                    }
                }

                // Expense lines use style group 2 and revenue rows use group 1, and the AMT column
                // is looked up in each.
                int amtIndex = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, "AMT");
                int targetIndex = BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.GetFieldVColNo(1, "AMT");

                decimal targetSum = 0;
                decimal amtSum = 0;

                // Non-sum expense AMT values are summed. Empty or non-numeric text makes
                // Convert.ToDecimal throw, and that goes to the catch. Rows marked Deleted are not
                // excluded here, unlike in ModiBussData.
                for (int i = 0; i < base.FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    if (!BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.IsSumRow(base.FPDetailVoucher, i))
                    {
                        amtSum = amtSum + Convert.ToDecimal(base.FPDetailVoucher.ActiveSheet.Cells[i, amtIndex].Text);
                    }
                }

                for (int i = 0; i < this.SFRevenueVoucher.ActiveSheet.RowCount; i++)
                {
                    if (!BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.IsSumRow(this.SFRevenueVoucher, i))
                    {
                        targetSum = targetSum + Convert.ToDecimal(this.SFRevenueVoucher.ActiveSheet.Cells[i, targetIndex].Text);
                    }
                }

                // The totals must match exactly as decimals. Expense 100.00 + 50.00 against
                // revenue 150.00 passes, while revenue 149.99 fails with the totals message.
                if (amtSum != targetSum)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = "指标支出合计数与专户收入合计数不相等。";
                    return -1;
                }

                return this.SaveBussDataForAddAndImp(curRow, boInvokeResult);
            }
            catch (Exception exception)
            {
                base.AddExceptionData((LANDANEX.PT.UIControl.BaseUIC)this, exception, "curRow", curRow);
                throw exception;
            }
        }

        /// <summary>
        /// Persists a new voucher in three steps: the plan, the revenue bill, then the links. Each
        /// step runs only if the ones before it succeeded, and steps already written are not rolled
        /// back when a later step fails. On success it returns the first DTO's BILLID.
        /// </summary>
        private int SaveBussDataForAddAndImp(int curRow, LANDANEX.PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                string strErrInfo =""; 
                // The list is emptied first, so after a failure it holds no stale DTOs from an
                // earlier save.
                this.BussnessForm.ListNewVoucherDTO.Clear();
                List<PlanVoucherModel> newNZDTOs = new List<PlanVoucherModel>();
                // The model type is resolved by name for the base helper that copies grid values
                // into the DTO.
                Type modelType = Type.GetType("LANDANEX.SF.Model.PL.PlanVoucherModel");
                for (int i = 0; i < base.FPDetailVoucher.ActiveSheet.Rows.Count; i++)
                {
                    newNZDTOs.Add(new PlanVoucherModel());
                    // Each DTO is filled from main row curRow together with detail row i, so one
                    // DTO is built per detail row, in row order.
                    base.GetCurrentVoucherDTOInfo(newNZDTOs[i], modelType, curRow, i);
                    newNZDTOs[i].CurBal = Convert.ToDecimal( base.FPDetailVoucher.ActiveSheet.Cells[i, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, "CURBAL")].Text);
                    // The displayed balance is scaled by the money unit parameter. A CURBAL of
                    // 12.5 with a unit of 10000 would be stored as 125000.
                    newNZDTOs[i].CurBal = newNZDTOs[i].CurBal * Convert.ToDecimal(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits);
                    newNZDTOs[i].DataState = DetailRowState.Insert;
                }
                // The DTOs passed here are the same objects added to ListNewVoucherDTO below, and
                // AddUI reads their PLANID, BILLID and PLANNO.
                boInvokeResult.Success = BussnessForm.NZManaUIC.NZService.CreatePlan(newNZDTOs, ref strErrInfo);
                if (!boInvokeResult.Success)
                {
                    boInvokeResult.ErrMsg = strErrInfo;
                    return -1;
                }

                // The creator reads the revenue grid itself to build and save the revenue bill.
                SFRevenueCreator creator = new SFRevenueCreator(SFRevenueVoucher, BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC, SFBOFactory.GetSFBaseBO(), BussnessForm, this.WFService, this.DCService, this.VMService, this.MAService,
                                                                            BussnessForm.NZManaUIC.MSFRevenueService);
                bool success=false;
                string errMsg="";
                creator.AddSFRevenue(out success, out errMsg);
                if (!success)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = errMsg;
                    return -1;
                }
                // The links pair every saved expense line with every revenue row. An error text
                // from AddNZMapping fails the save.
                string ErrInfo = AddNZMapping(newNZDTOs);
                if (ErrInfo.Length > 0)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = ErrInfo;
                    return -1;
                }

                if (boInvokeResult.Success)
                {

                    this.BussnessForm.ListNewVoucherDTO.Clear();
                    for (int i = 0; i < newNZDTOs.Count; i++)
                    {
                        // The column 0 Tag of each detail row is converted to the index passed to
                        // SetNewDTOForDoAccount. A null Tag converts to 0.
                        this.SetNewDTOForDoAccount(newNZDTOs[i], this.BussnessForm.MainBillTypeID, this.BussnessForm.MenuID, Convert.ToInt32(base.FPDetailVoucher.ActiveSheet.Cells[i, 0].Tag));
                        this.BussnessForm.ListNewVoucherDTO.Add(newNZDTOs[i]);
                    }
                    return newNZDTOs[0].BILLID;
                }
                boInvokeResult.ErrMsg = strErrInfo;
                return -1;
            }
            catch (Exception exception)
            {
                base.AddExceptionData((LANDANEX.PT.UIControl.BaseUIC)this, exception, "curRow", curRow);
                throw exception;
            }
        }

        /// <summary>
        /// Validates and saves an edited voucher, then rebuilds the new and old DTO lists by row
        /// state. It returns the first DTO's BILLID, or -1 with the message in boInvokeResult.
        /// </summary>
        private int ModiBussData(int curRow, LANDANEX.PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                base.FPMainVoucher.EditMode = false;
                base.FPDetailVoucher.EditMode = false;
                // Both sum rows are removed here and not added back, so the row loops and the link
                // rebuild only see data rows.
                BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.RemoveSumRow(base.FPDetailVoucher);
                BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.RemoveSumRow(this.SFRevenueVoucher);
                string strErrInfo = "";
                if (!base.ValidateMustInputColumns(curRow, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC, ref strErrInfo))
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = strErrInfo;
                    return -1;
                }

                int amtIndex = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, "AMT");
                int targetIndex = BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.GetFieldVColNo(1, "AMT");
                
                decimal targetSum = 0;
                decimal amtSum = 0;

                // Rows tagged Deleted are left out of both totals, so removing a line changes the
                // sum that has to match. Every row must carry a DetailRowState Tag for the cast.
                for (int i = 0; i < base.FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    if (!BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.IsSumRow(base.FPDetailVoucher, i) && (((DetailRowState)base.FPDetailVoucher.ActiveSheet.Rows[i].Tag) != DetailRowState.Deleted))
                    {
                        amtSum = amtSum + Convert.ToDecimal(base.FPDetailVoucher.ActiveSheet.Cells[i, amtIndex].Text);
                    }
                }

                for (int i = 0; i < this.SFRevenueVoucher.ActiveSheet.RowCount; i++)
                {
                    if (!BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.IsSumRow(this.SFRevenueVoucher, i) && (((DetailRowState)this.SFRevenueVoucher.ActiveSheet.Rows[i].Tag) != DetailRowState.Deleted))
                    {
                        targetSum = targetSum + Convert.ToDecimal(this.SFRevenueVoucher.ActiveSheet.Cells[i, targetIndex].Text);
                    }
                }

                if (targetSum != amtSum)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = "指标支出合计数与专户收入合计数不相等。";
                    return -1;
                }

                List<PlanVoucherModel> newNZDTOs = new List<PlanVoucherModel>();
                Type modelType = Type.GetType("LANDANEX.SF.Model.PL.PlanVoucherModel");
                int vPrimaryColIndex = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, "PLANID");
                // One DTO is built per detail row, deleted rows included, so UpdatePlan receives
                // the deletions through DataState.
                for (int i = 0; i < base.FPDetailVoucher.ActiveSheet.Rows.Count; i++)
                {
                    newNZDTOs.Add(new PlanVoucherModel());
                    base.GetCurrentVoucherDTOInfo(newNZDTOs[i], modelType, curRow, i);
                    newNZDTOs[i].CurBal = Convert.ToDecimal(base.FPDetailVoucher.ActiveSheet.Cells[i, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, "CURBAL")].Text);
                    newNZDTOs[i].CurBal = newNZDTOs[i].CurBal * Convert.ToDecimal(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits);
                    // The row Tag (Insert, Update, Deleted or NoEdit) tells UpdatePlan what to do
                    // with each line.
                    newNZDTOs[i].DataState = (DetailRowState)base.FPDetailVoucher.ActiveSheet.Rows[i].Tag;
                    // The DTO is stored in the PLANID cell Tag, and ModiUI reads its ids back from
                    // there.
                    base.FPDetailVoucher.ActiveSheet.Cells[i, vPrimaryColIndex].Tag = newNZDTOs[i];
                }
                // The order is plan update, revenue update, link delete, link add. A failure stops
                // the later steps without undoing the earlier ones.
                boInvokeResult.Success = BussnessForm.NZManaUIC.NZService.UpdatePlan(newNZDTOs, ref strErrInfo);
                if (!boInvokeResult.Success)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = strErrInfo;
                    return -1;
                }

                SFRevenueCreator creator = new SFRevenueCreator(SFRevenueVoucher, BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC, SFBOFactory.GetSFBaseBO(), BussnessForm, this.WFService, this.DCService, this.VMService, this.MAService,
                                                                           BussnessForm.NZManaUIC.MSFRevenueService);

                bool success = false;
                string errMsg = "";
                creator.ModifySFRevenue(out success, out errMsg);
                if (!success)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = errMsg;
                    return -1;
                }

                // All links of the plan number are deleted and then rebuilt from the current rows,
                // so links of removed lines or revenue rows do not survive.
                string ErrInfo = DeleteNZMapping(newNZDTOs[0].PLANNO);
                if (ErrInfo.Length > 0)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = ErrInfo;
                    return -1;
                }
                ErrInfo = AddNZMapping(newNZDTOs);
                if (ErrInfo.Length > 0)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = ErrInfo;
                    return -1;
                }

                if (boInvokeResult.Success)
                {
                    LANDANEX.Framework.DTO.VoucherDTO oldDTO = null;
                    // Both lists are rebuilt. Insert rows add a new DTO, Update rows add a new DTO
                    // and an old DTO, and Deleted rows add only an old DTO. NoEdit rows add
                    // nothing.
                    BussnessForm.ListNewVoucherDTO.Clear();
                    BussnessForm.ListOldVoucherDTO.Clear();
                    for (int i = 0; i < newNZDTOs.Count; i++)
                    {
                        int index = -1;
                        switch (newNZDTOs[i].DataState)
                        {
                            // Inserted lines take their index from the column 0 Tag, while updated
                            // lines use the DTO's FROMCTRLID.
                            case DetailRowState.Insert:
                                index = Convert.ToInt32(base.FPDetailVoucher.ActiveSheet.Cells[i, 0].Tag);
                                this.SetNewDTOForDoAccount(newNZDTOs[i], this.BussnessForm.MainBillTypeID, this.BussnessForm.MenuID, index);
                                this.BussnessForm.ListNewVoucherDTO.Add(newNZDTOs[i]);
                                break;

                            case DetailRowState.Update:
                                index = newNZDTOs[i].FROMCTRLID;
                                this.SetNewDTOForDoAccount(newNZDTOs[i], this.BussnessForm.MainBillTypeID, this.BussnessForm.MenuID, index);
                                this.BussnessForm.ListNewVoucherDTO.Add(newNZDTOs[i]);
                                oldDTO = new LANDANEX.Framework.DTO.VoucherDTO();
                                // The old DTO is filled from the bill id, line sequence and
                                // voucher type so the previous values can be reversed.
                                this.SetOldDTOForDoAccount(oldDTO, newNZDTOs[i].BILLID, newNZDTOs[i].BILLSEQ, this.BussnessForm.MainBillTypeID);
                                this.BussnessForm.ListOldVoucherDTO.Add(oldDTO);
                                break;

                            case DetailRowState.Deleted:
                                oldDTO = new LANDANEX.Framework.DTO.VoucherDTO();
                                this.SetOldDTOForDoAccount(oldDTO, newNZDTOs[i].BILLID, newNZDTOs[i].BILLSEQ, this.BussnessForm.MainBillTypeID);
                                this.BussnessForm.ListOldVoucherDTO.Add(oldDTO);
                                break;
                        }
                    }
                    return newNZDTOs[0].BILLID;
                }
                boInvokeResult.ErrMsg = strErrInfo;
                return -1;
            }
            catch (Exception exception)
            {
                base.AddExceptionData((LANDANEX.PT.UIControl.BaseUIC)this, exception, "curRow", curRow);
                throw exception;
            }
        }

        /// <summary>
        /// Deletes the plan at curRow, then its revenue bill, then its links. On success the new
        /// DTO list holds a single DTO with only the voucher type and bill id.
        /// </summary>
        private int DelBussData(int curRow, LANDANEX.PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                // The bill id is read before anything is deleted, while the main row still exists.
                // DelUI removes the row later.
                int billId = base.GetCurrentBillId(curRow, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC);
                string strErrInfo = "";
                // The plan is deleted before the revenue bill and its links, so a failure in a
                // later step leaves the plan gone and the revenue data in place; a plan that is
                // not deleted keeps both.
                boInvokeResult.Success = this.BussnessForm.NZManaUIC.NZService.DeletePlan(billId, ref strErrInfo);
                if (!boInvokeResult.Success)
                {
                    boInvokeResult.ErrMsg = strErrInfo;
                    return -1;
                }

                SFRevenueCreator creator = new SFRevenueCreator(SFRevenueVoucher, BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC, SFBOFactory.GetSFBaseBO(), BussnessForm, this.WFService, this.DCService, this.VMService, this.MAService,
                                                                         BussnessForm.NZManaUIC.MSFRevenueService);
                bool success = false;
                string errMsg = "";
                creator.DeleteSFRevenue(out success, out errMsg);
                if (!success)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = errMsg;
                    return -1;
                }

                // The plan number is still read from the grid row after the database deletes,
                // because the row is only removed by DelUI.
                int nzNOColIndex = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, "PLANNO");
                string nzNO = base.FPMainVoucher.ActiveSheet.Cells[curRow, nzNOColIndex].Text;
                string ErrInfo = DeleteNZMapping(nzNO);
                if (ErrInfo.Length > 0)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = ErrInfo;
                    return -1;
                }

                if (boInvokeResult.Success)
                {
                    LANDANEX.Framework.DTO.VoucherDTO newDTO = new LANDANEX.Framework.DTO.VoucherDTO();
                    this.BussnessForm.ListNewVoucherDTO.Clear();
                    newDTO.VCHTYPEID = this.BussnessForm.MainBillTypeID;
                    newDTO.BILLID = billId;
                    this.BussnessForm.ListNewVoucherDTO.Add(newDTO);
                    return billId;
                }
                boInvokeResult.ErrMsg = strErrInfo;
                return -1;
            }
            catch (Exception exception)
            {
                base.AddExceptionData((LANDANEX.PT.UIControl.BaseUIC)this, exception, "curRow", curRow);
                throw exception;
            }
        }

        /// <summary>
        /// Reloads the element objects kept in cell Tags for main row rowIndex, and for the detail
        /// rows too unless onlyMainVoucher is true. Returns false with a warning when the plan or
        /// its detail lines do not match.
        /// </summary>
        private bool ReQueryVoucherRow(int nzId, int rowIndex, int voucherTypeId, bool onlyMainVoucher)
        {
            try
            {
                // No plan row for nzId means nothing can be reloaded.
                DataTable dataTable = BussnessForm.NZManaUIC.NZService.FindPlan(nzId);
                if (dataTable.Rows.Count == 0)
                {
                    base.ShowWarningMsg("查询子单数据时出现错误！");
                    return false;
                }
                // The main-grid display config of the voucher type decides which columns are
                // reloaded. Only columns bound to a source element are handled.
                List<LANDANEX.VM.Model.VmVoucherMainShow> lstConfig = this.VMService.GetVoucherMainShow(voucherTypeId);
                int index = -1;
                int backTargetCID = 0;
                string backTargetDID = "";
                DicTableColumn dbColumn;
                ElementItem item;
                foreach (LANDANEX.VM.Model.VmVoucherMainShow config in lstConfig)
                {
                    dbColumn = DCService.GetSingleTableColumn(config.ColumnID);
                    if (!string.IsNullOrEmpty(dbColumn.SourceElement))
                    {
                        // Numeric element columns are converted with Convert.ToInt32, so a DBNull
                        // value throws here. A value of 0 is taken as "no item" and skipped.
                        if (dbColumn.DataType == "N")
                        {
                            backTargetCID = Convert.ToInt32(dataTable.Rows[0][dbColumn.ColumnCode]);
                            // Columns with InputStyle 3 are never given an item, and neither are
                            // columns that the main grid does not show (index -1).
                            if ((config.InputStyle != 3) && (backTargetCID != 0))
                            {
                                item = DCService.GetSingleElementItem(dbColumn.SourceElement, backTargetCID);
                                index = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, dbColumn.ColumnCode);
                                if (index != -1)
                                {
                                    base.FPMainVoucher.ActiveSheet.Cells[rowIndex, index].Tag = item;
                                }
                            }
                        }
                        else if (dbColumn.DataType == "S")
                        {
                            // String element columns are matched by code text. Empty text is
                            // skipped, and data types other than N and S are ignored.
                            backTargetDID = dataTable.Rows[0][dbColumn.ColumnCode].ToString();
                            if ((config.InputStyle != 3) && !string.IsNullOrEmpty(backTargetDID))
                            {
                                item = DCService.GetSingleElementItem(dbColumn.SourceElement, backTargetDID);
                                index = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, dbColumn.ColumnCode);
                                if (index != -1)
                                {
                                    base.FPMainVoucher.ActiveSheet.Cells[rowIndex, index].Tag = item;
                                }
                            }
                        }
                    }
                }

                // PreAddUI stops here because the new row only copies main values.
                if (onlyMainVoucher)
                {
                    return true;
                }

                int nzNOId = Convert.ToInt32(dataTable.Rows[0]["BILLID"]);
                dataTable = BussnessForm.NZManaUIC.NZService.FindPlanDetail(nzNOId);
                // The number of database detail lines must equal the grid's row count, so sum rows
                // must already be removed.
                if (dataTable.Rows.Count != base.FPDetailVoucher.ActiveSheet.RowCount)
                {
                        base.ShowWarningMsg(string.Format("查询子单数据时出现错误！", BussnessForm.NZManaUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                List<LANDANEX.VM.Model.VmVoucherDetailCfg> lstConfigFD = this.VMService.GetVoucherDetailConfig(voucherTypeId);
                index = -1;
                // Each grid line is matched to its database row by PLANID. A line with no match
                // keeps its old tags.
                for (int rowIndex1 = 0; rowIndex1 < base.FPDetailVoucher.ActiveSheet.RowCount; rowIndex1++)
                {
                    nzNOId = Convert.ToInt32(base.FPDetailVoucher.ActiveSheet.Cells[rowIndex1, BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, "PLANID")].Text);
                    DataRow[] rowArray = dataTable.Select(string.Format("PLANID={0}", nzNOId));
                    if (rowArray.Length > 0)
                    {
                        foreach (LANDANEX.VM.Model.VmVoucherDetailCfg config in lstConfigFD)
                        {
                            // Config entries with ColumnID -1 have no table column to look up.
                            if (config.ColumnID == -1) continue;
                            dbColumn = DCService.GetSingleTableColumn(config.ColumnID);
                            if (!string.IsNullOrEmpty(dbColumn.SourceElement))
                            {
                                index = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, dbColumn.ColumnCode);
                                // Only InputStyle 1 or 2 columns are reloaded in the detail grid.
                                if ((config.InputStyle == 1) || (config.InputStyle == 2))
                                {
                                    // A CodeFormat of "####" stores the raw value text in the Tag.
                                    // Any other format looks up the item, with DBNull treated as
                                    // 0.
                                    if (dbColumn.CodeFormat != "####")
                                    {
                                        backTargetCID = rowArray[0][dbColumn.ColumnCode] == DBNull.Value ? 0 : Convert.ToInt32(rowArray[0][dbColumn.ColumnCode]);
                                        item = DCService.GetSingleElementItem(dbColumn.SourceElement, backTargetCID);
                                        if (index != -1)
                                        {
                                            // The detail grid keeps only the ElementItemID in the
                                            // Tag, while the main and revenue grids keep the whole
                                            // item.
                                            base.FPDetailVoucher.ActiveSheet.Cells[rowIndex1, index].Tag = item.ElementItemID;
                                        }
                                    }
                                    else if (index != -1)
                                    {
                                        base.FPDetailVoucher.ActiveSheet.Cells[rowIndex1, index].Tag = rowArray[0][dbColumn.ColumnCode].ToString();
                                    }
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                base.AddExceptionData((LANDANEX.PT.UIControl.BaseUIC)this, exception, "nzId", nzId);
                base.AddExceptionData((LANDANEX.PT.UIControl.BaseUIC)this, exception, "rowIndex", rowIndex);
                throw exception;
            }
        }

        /// <summary>
        /// Reloads the element Tags of every revenue row from the database. primaryId and rowIndex
        /// are only recorded in exception data. The method returns true unless an exception is
        /// thrown.
        /// </summary>
        public bool ReQuerySFVoucherRow(int primaryId, int rowIndex, int voucherTypeId, bool onlyMainVoucher)
        {
            try
            {
                DataTable dataTable = null;
                // The config list is fetched once and applied to every revenue row.
                List<LANDANEX.VM.Model.VmVoucherMainShow> lstConfig = this.VMService.GetVoucherMainShow(voucherTypeId);
                int index = -1;
                int backTargetCID = 0;
                string backTargetDID = "";
                for (int rowIndex1 = 0; rowIndex1 < this.SFRevenueVoucher.ActiveSheet.RowCount; rowIndex1++)
                {
                    // Every row must hold a numeric REVENUEID, because each row is looked up
                    // separately.
                    int REVENUEID = Convert.ToInt32(this.SFRevenueVoucher.ActiveSheet.Cells[rowIndex1, BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.GetFieldVColNo(1, "REVENUEID")].Text);
                    dataTable = getRowData(REVENUEID, voucherTypeId);

                    foreach (LANDANEX.VM.Model.VmVoucherMainShow config in lstConfig)
                    {
                        if (config.ColumnID != -1)
                        {
                            DicTableColumn dbColumn;
                            ElementItem item;

                            dbColumn = DCService.GetSingleTableColumn(config.ColumnID);
                            if (!string.IsNullOrEmpty(dbColumn.SourceElement))
                            {
                                if (dbColumn.DataType == "N")
                                {
                                    // Rows[0] is read without a count check, so a REVENUEID with
                                    // no database row throws into the catch. The N and S rules
                                    // match those of ReQueryVoucherRow.
                                    backTargetCID = Convert.ToInt32(dataTable.Rows[0][dbColumn.ColumnCode]);
                                    if ((config.InputStyle != 3) && (backTargetCID != 0))
                                    {
                                        item = DCService.GetSingleElementItem(dbColumn.SourceElement, backTargetCID);
                                        index = BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.GetFieldVColNo(1, dbColumn.ColumnCode);
                                        if (index != -1)
                                        {
                                            this.SFRevenueVoucher.ActiveSheet.Cells[rowIndex1, index].Tag = item;
                                        }
                                    }
                                }
                                else if (dbColumn.DataType == "S")
                                {
                                    backTargetDID = dataTable.Rows[0][dbColumn.ColumnCode].ToString();
                                    if ((config.InputStyle != 3) && !string.IsNullOrEmpty(backTargetDID))
                                    {
                                        item = DCService.GetSingleElementItem(dbColumn.SourceElement, backTargetDID);
                                        index = BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.GetFieldVColNo(1, dbColumn.ColumnCode);
                                        if (index != -1)
                                        {
                                            this.SFRevenueVoucher.ActiveSheet.Cells[rowIndex1, index].Tag = item;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception exception)
            {
                base.AddExceptionData((LANDANEX.PT.UIControl.BaseUIC)this, exception, "primaryId", primaryId);
                base.AddExceptionData((LANDANEX.PT.UIControl.BaseUIC)this, exception, "rowIndex", rowIndex);
                throw exception;
            }
        }

        /// <summary>
        /// Looks up a revenue record by id through a service from the factory. The voucher type
        /// argument does not take part in the lookup.
        /// </summary>
        protected DataTable getRowData(int primaryId, int voucherTypeId)
        {
            ISFRevenueService service = SFBOFactory.GetSFRevenueService();
            return service.Find(primaryId);
        }

        /// <summary>
        /// Returns an empty string on success and an error message otherwise. Exceptions are turned
        /// into messages and never thrown.
        /// </summary>
        private string AddNZMapping(List<PlanVoucherModel> nzDTOs)
        {
            try
            {
                // An empty DTO list makes the read of the first plan number throw, and the outer
                // catch turns that into the returned message.
                MCSOURCEBLL mcBLL = new MCSOURCEBLL();
                List<McStepDTO> listMC = new List<McStepDTO>();
                // One link is written for every pair of expense line and revenue row, so 3 plan
                // lines and 2 revenue rows produce 6 links. Rows marked deleted in either grid are
                // left out.
                string name = nzDTOs[0].PLANNO;
                int nzSeqId = -1;
                int nzSeqSeq = -1;
                string guid = "";
                int revenueSeqId = -1;
                int revenueSeqSeq = -1;
                int abs = -1;
                int targetToNZ = 1;
                // The revenue grid's CCID and BILLID columns give the target side of every link.
                int ccidCol = BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.GetFieldVColNo(1, "CCID");
                int billIdCol = BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.GetFieldVColNo(1, "BILLID");

                // The source side comes from each plan DTO: its PLANNO, its BILLSEQ as the
                // sequence and its CCID.
                for (int i = 0; i < nzDTOs.Count; i++)
                {
                    if (nzDTOs[i].DataState == DetailRowState.Deleted)
                    {
                        continue;
                    }
                     name = nzDTOs[i].PLANNO;
                     nzSeqId = nzDTOs[i].BILLSEQ;
                     nzSeqSeq = nzDTOs[i].CCID;
                    // A null row Tag does not throw here, because Equals is used instead of a
                    // cast. Sum rows are skipped.
                    for (int rowIndex1 = 0; rowIndex1 < SFRevenueVoucher.ActiveSheet.Rows.Count; rowIndex1++)
                    {
                        if (!BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.IsSumRow(SFRevenueVoucher, rowIndex1) && !Equals(SFRevenueVoucher.ActiveSheet.Rows[rowIndex1].Tag, DetailRowState.Deleted))
                        {
                            // Both revenue cells must hold integer text, otherwise Convert.ToInt32
                            // throws to the outer catch.
                            revenueSeqId = Convert.ToInt32(SFRevenueVoucher.ActiveSheet.Cells[rowIndex1, ccidCol].Text);
                            revenueSeqSeq = Convert.ToInt32(SFRevenueVoucher.ActiveSheet.Cells[rowIndex1, billIdCol].Text);
                            // ToBillID and ToBillSeq both take the revenue row's BILLID value, and
                            // ToCCID takes its CCID.
                            abs = revenueSeqSeq;
                            McStepDTO mcdto=new McStepDTO();

                            mcdto.IsAuto=targetToNZ;//为1

                            mcdto.McStepDescID=MCStepDescID;

                            mcdto.SourceBillNO=name;
                            
                            mcdto.SourceBillSeq=nzSeqId;//支出单单据序号

                            mcdto.SourceCCID=nzSeqSeq;//支出单的ccid

                            mcdto.SourceGUID=guid;//空字符串

                            mcdto.ToBillID=revenueSeqSeq;//收入单单据id

                            mcdto.ToBillSeq=abs;

                            mcdto.ToCCID=revenueSeqId;//收入单ccid

                            listMC.Add(mcdto);
                        }
                    }
                }

                // All links are saved in one call after the loops. A failure there is reported
                // with the saver's own message.
                try
                {
                    mcBLL.SaveMcStepDTO(listMC);
                }
                catch (Exception exception2)
                {
                    return ("保存指标转入专户单与专户指标的对应关系时出现错误！错误信息：" + exception2.Message);
                }
                return "";
            }
            catch (Exception exception1)
            {
                string message = "保存指标转入专户单与专户指标的对应关系时出现错误！错误信息：" + exception1.Message;
                return message;
            }
        }

        /// <summary>
        /// Deletes every link stored under this step id and plan number. Returns an empty string on
        /// success, otherwise an error message.
        /// </summary>
        private string DeleteNZMapping(string nzNO)
        {
            try
            {
                MCSOURCEBLL mcBLL = new MCSOURCEBLL();
                mcBLL.DeletMcStepDTObyBillNO(MCStepDescID, nzNO);

                return "";
            }
            catch (Exception exception1)
            {
                string message = "删除内转单与收入指标的对应关系时出现错误！错误信息：" + exception1.Message;
                return message;
            }
        }

        /// <summary>
        /// Applies the same total rule as ModiBussData: sum AMT over expense rows and over revenue
        /// rows that are neither sum rows nor tagged Deleted, then compare the two exactly.
        /// </summary>
        private bool ValidateAMT()
        {
            int amtIndex = BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(2, "AMT");
            int targetIndex = BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.GetFieldVColNo(1, "AMT");

            decimal targetSum = 0;
            decimal amtSum = 0;

            for (int i = 0; i < base.FPDetailVoucher.ActiveSheet.RowCount; i++)
            {
                // The cast needs a DetailRowState Tag on every non-sum row, because a null Tag
                // throws.
                if (!BussnessForm.NZManaUIC.SFPLDataGridStyleUIC.IsSumRow(base.FPDetailVoucher, i) && (((DetailRowState)base.FPDetailVoucher.ActiveSheet.Rows[i].Tag) != DetailRowState.Deleted))
                {
                    amtSum = amtSum + Convert.ToDecimal(base.FPDetailVoucher.ActiveSheet.Cells[i, amtIndex].Text);
                }
            }

            for (int i = 0; i < this.SFRevenueVoucher.ActiveSheet.RowCount; i++)
            {
                if (!BussnessForm.NZManaUIC.SFRevenueDataGridStyleUIC.IsSumRow(this.SFRevenueVoucher, i) && (((DetailRowState)this.SFRevenueVoucher.ActiveSheet.Rows[i].Tag) != DetailRowState.Deleted))
                {
                    targetSum = targetSum + Convert.ToDecimal(this.SFRevenueVoucher.ActiveSheet.Cells[i, targetIndex].Text);
                }
            }
            // True only when both totals are the same decimal value, for example 150.00 and
            // 150.00.
            return (amtSum == targetSum);
        }

        protected SFPLManaForm BussnessForm
        {
            get
            {
                return this.bussnessForm;
            }
            set
            {
                this.bussnessForm = value;
            }
        }

        /// <summary>
        /// Matches the signature of NZManaUIC.SelectSourceVoucher so PreAddUI can queue it with
        /// BeginInvoke.
        /// </summary>
        private delegate void SelectBT(bool filterColumnsReadonly);

        /// <summary>
        /// Read-only access to the revenue grid taken from the form in the constructor.
        /// </summary>
        internal FarPoint.Win.Spread.FpSpread SFRevenueVoucher
        {
            get
            {
                return this.mSFRevenueVoucher;
            }
        }


    }
}
