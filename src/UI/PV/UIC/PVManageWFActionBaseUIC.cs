/*
 * Runs the workflow actions of a budget payment voucher screen that uses a main voucher grid and a
 * detail grid (FarPoint Spread). The add, modify, delete and payment actions each come in up to
 * three steps. A Pre...UI step checks edit state, the done/undone filter and the selection, and
 * returns false to stop. A ...BO step turns rows into models or IDs, calls PVManageService and
 * returns the affected main IDs, rethrowing any error. A ...UI step resets locks, row headers and
 * the status bar afterwards. The rows taking part in an add or modify are marked by a non-empty
 * string in the Tag of the TargPayID column: PreModiUI sets it to the action ID, and the UI steps
 * clear it to "". Rows picked for delete, payment and summary printing are the ones whose column 0
 * value converts to true. AddBussData leaves each built model in column 0's Tag and the active row
 * index in a field, and AddUI reads both back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.WFButtonCtrl;
using LANDANEX.SF.Model.SFRP;
using FarPoint.Win.Spread;
using System.Windows.Forms;
using System.Globalization;
using LANDANEX.SF.UI.BasicUIC;
using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using Raltetec.Tools.UtilityLib;
using LANDANEX.VM.Model;
using LANDANEX.PT.UI;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.Framework.DTO;
using LANDANEX.PT.UIControl;
using LANDANEX.WF.Model;
using LANDANEX.PT.Report.FastReportNet;

namespace LANDANEX.SF.UI.PV.UIC
{
    /// <summary>
    /// 预算拨款申请单控制操作业务变化的类
    /// </summary>
    public class PVManageWFActionBaseUIC : RPWFActionBaseUIC
    {
        #region 成员变量
        /// <summary>
        /// The form this controller works on. The constructor also passes it, with its main and
        /// detail grids, to the base class. Actions read the edit state, status bar panels, filter
        /// options and services through this form.
        /// </summary>
        private Forms.PVManageForm pvManageForm;

        /// <summary>
        /// 原表头当前行
        /// </summary>
        private int mainVoucherOriginalRowIndex;

        #endregion

        #region 属性
        /// <summary>
        /// 预算拨款申请单主界面窗体
        /// </summary>
        protected Forms.PVManageForm PVManageForm
        {
            get { return this.pvManageForm; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="pvManageForm">预算拨款审批界面</param>
        public PVManageWFActionBaseUIC(Forms.PVManageForm pvManageForm)
            : base(pvManageForm, pvManageForm.fpMainVoucher, pvManageForm.fpDetailVoucher)
        {
            this.pvManageForm = pvManageForm;
        }
        #endregion

        #region 业务数据处理
        #region 新增操作相关
        /// <summary>
        /// 执行新增操作的前界面处理－业务界面处理
        /// </summary>
        /// <param name="actionDesc">工作流定义对象</param>
        /// <returns>执行成功返回true;否则返回false</returns>
        public bool PreAddUI(WFActionDesc actionDesc)
        {
            // Refuses to start while the edit state is anything other than Browsed, or while the
            // done-voucher filter is selected. Each refusal shows a message and returns false, so
            // the workflow goes no further.
            try
            {
                if (PVManageForm.PVManageUIC.EditState != EditState.Browsed)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_PV_61005, PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                if (PVManageForm.optDoneVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format("查询{0}的{1}不能{2}！", this.PVManageForm.optDoneVoucher.Text, this.PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName, actionDesc.Name));
                    return false;
                }

                // Sets the grid to normal operation mode and marks the state as New before source
                // selection starts. Later guards in PreModiUI, PreDelUI and the print actions then
                // see a pending add.
                FPMainVoucher.ActiveSheet.OperationMode = OperationMode.Normal;
                PVManageForm.PVManageUIC.EditState = EditState.New;
                PVManageForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;
                // BeginInvoke posts SelectSourceVoucher to the form's message queue. Source
                // selection therefore runs after this method has returned true to the workflow,
                // not inside it.
                PVManageForm.BeginInvoke(new SelectSourceVoucherDelegate(this.PVManageForm.PVManageUIC.SelectSourceVoucher), actionDesc);
                return true;
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_PV_61006, ex);
                return false;
            }
        }

        /// <summary>
        /// 执行新增操作的后台业务处理－添加业务数据
        /// </summary>
        /// <param name="boInvokeResult">业务逻辑处理结果</param>
        /// <returns>返回当前操作的主表ID列表</returns>
        public List<int> AddBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                // The list stays null when the incoming result has already failed. AddBussData
                // also returns null when a row fails required-column validation, so callers of
                // AddBO can receive null instead of a list.
                List<int> list = null;
                if (boInvokeResult.Success)
                {
                    list = this.AddBussData(boInvokeResult);
                }

                return list;
            }
            catch (Exception ex)
            {
                throw ex; //回滚事物               
            }
        }

        /// <summary>
        /// 进入添加UI
        /// </summary>
        /// <param name="actionDesc"></param>
        public void AddUI(WFActionDesc actionDesc)
        {
            try
            {
                #region 变量声明
                // Looks up column numbers by field name. The first argument 1 refers to the main
                // grid and 2 to the detail grid, matching the grid numbers passed to
                // GetColumnInfoAndSetProperyOfDTO in AddBussData.
                int sfpayIdIndex = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "SFPAYID");
                int sfpayNoIndex = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "SFPAYNO");
                int detailSfpayItemIdIndex = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(2, "SFPAYITEMID");
                int detailSfpayIdIndex = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(2, "SFPAYID");

                SFPayVoucherModel mainVoucherModel = null;
                #endregion
                // A row whose TargPayID-column Tag is a non-empty string took part in the add.
                // Each such row is put back into browse form: the action marker and column 0 text
                // are cleared, and the row is locked and made read-only.
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (FPMainVoucher.ActiveSheet.Cells[i, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag != null)
                    {
                        if (!string.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[i, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag.ToString()))
                        {
                            #region 修补表头

                            FPMainVoucher.ActiveSheet.Cells[i, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag = "";
                            FPMainVoucher.ActiveSheet.Cells[i, 0].Text = "";
                            FPMainVoucher.ActiveSheet.Rows[i].Locked = true;
                            FPMainVoucher.ActiveSheet.Cells[i, 0].Locked = false;

                            //设置本行为只能读态
                            this.PVManageForm.PVManageUIC.RPDataGridStyleUIC.SetRowReadOnly(FPMainVoucher, i);
                            FPMainVoucher.ActiveSheet.Rows[i].Locked = true;
                            // AddBussData stored the model built for this row in column 0's Tag.
                            // Its SFPAYID and SFPAYNO, read after CreateSFP, are copied into the
                            // visible cells so the row shows the identifiers it was saved with.
                            mainVoucherModel = (SFPayVoucherModel)FPMainVoucher.ActiveSheet.Cells[i, 0].Tag;

                            FPMainVoucher.ActiveSheet.Cells[i, sfpayIdIndex].Text = mainVoucherModel.SFPAYID.ToString();
                            FPMainVoucher.ActiveSheet.Cells[i, sfpayNoIndex].Text = mainVoucherModel.SFPAYNO;
                            // Restores the row header text that was kept in the header cell's Tag
                            // while the row was being edited.
                            FPMainVoucher.ActiveSheet.RowHeader.Cells[i, 0].Text = FPMainVoucher.ActiveSheet.RowHeader.Cells[i, 0].Tag.ToString();
                            #endregion
                        }
                    }
                }

                PVManageForm.PVManageUIC.EditState = EditState.Browsed;
                PVManageForm.sbState.Panels[0].Text = "操作状态：浏览";
                //重置显示单据的焦点
                FPMainVoucher.ActiveSheet.ActiveRowIndex = this.mainVoucherOriginalRowIndex;

                //刷新细表
                if (FPMainVoucher.ActiveSheet.Cells[mainVoucherOriginalRowIndex,0].Tag != null)
                {
                    PVManageForm.PVManageUIC.QueryDetailVouchers(mainVoucherOriginalRowIndex);
                } 
                
                //设置单选模式
                PVManageForm.PVManageUIC.RPDataGridStyleUIC.SetSingleSelect();
                FPMainVoucher.Focus();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }
        #endregion

        #region 修改操作相关
        /// <summary>
        /// 执行修改操作的前界面处理－业务界面处理
        /// </summary>
        /// <param name="actionDesc">工作流定义对象</param>
        /// <returns>执行成功返回true;否则返回false</returns>
        public bool PreModiUI(WFActionDesc actionDesc)
        {
            try
            {
                // Applies the same guards as PreAddUI, and also requires at least one row and an
                // active row. The active row index is then stored in the form's CurRow, which
                // ModiBO, ModiBussData and ModiUI use as the row being edited.
                if (PVManageForm.PVManageUIC.EditState != EditState.Browsed)
                {
                    ShowInformationMsg(string.Format("请首先保存当前{0}。", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                if (this.PVManageForm.optDoneVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format("查询{0}的{1}不能{2}！", this.PVManageForm.optDoneVoucher.Text, this.PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName, actionDesc.Name));
                    return false;
                }

                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg(string.Format("没有{0}！", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                if (FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    ShowInformationMsg(string.Format("请选择要修改的{0}！", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                PVManageForm.CurRow = FPMainVoucher.ActiveSheet.ActiveRowIndex;

                FPMainVoucher.ActiveSheet.OperationMode = OperationMode.Normal;
                string oldtargPayID = String.Empty;
                if (FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag != null)
                {
                    oldtargPayID = FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag.ToString();
                }

                // Goes on when the marker is empty or holds a different action ID, and refuses
                // only when it already equals this action's ID. Example: a marker of "" or "3"
                // with action ID 5 continues; a marker of "5" with action ID 5 shows the warning
                // in the else branch.
                if (string.IsNullOrEmpty(oldtargPayID) || (!string.IsNullOrEmpty(oldtargPayID) && oldtargPayID != actionDesc.ActionDescID.ToString()))
                {
                    // Reads the voucher ID from the row's SFPAYID column and reloads that voucher,
                    // so the element-item Tags on the row match the database before editing. If
                    // the reload fails, the action is cancelled with false.
                    int targPayId = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, this.PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "SFPAYID")].Text);

                    if (!ReQueryVoucherRow(targPayId, PVManageForm.CurRow, PVManageForm.MainBillTypeID, false))
                    {
                        return false;
                    }

                    #region 初始化当前行可修改的单元格
                    // Unlocks every cell in the row, then locks the generation-type and TargPayNO
                    // columns again. The amount cell stays editable only when the row's
                    // generation-type Tag is "0"; any other value locks it.
                    for (int i = 0; i < FPMainVoucher.ActiveSheet.ColumnCount; i++)
                    {
                        PVManageForm.PVManageUIC.RPDataGridStyleUIC.SetCellReadOnly(FPMainVoucher, PVManageForm.CurRow, i, false);
                    }

                    FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.BillGenTypeColIndex.Value].Locked = true;
                    object billGenType = FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.BillGenTypeColIndex.Value].Tag;
                    FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.AMTColIndex.Value].Locked = (billGenType.ToString() == "0" ? false : true);
                    FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.TargPayNOColIndex.Value].Locked = true;
                    #endregion

                    //修改的时候需要把操作ID重新赋值
                    FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag = actionDesc.ActionDescID.ToString();
                    // The action ID serves two purposes: it is the Tag that marks the row as in an
                    // action, and it is shown as the text of column 0. Column 0 is locked, so it
                    // cannot be changed while the edit is open.
                    FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, 0].Text = actionDesc.ActionDescID.ToString();
                    FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, 0].Locked = true;
                    FPDetailVoucher.Focus();
                    //将行状态设置为修改
                    PVManageForm.PVManageUIC.EditState = EditState.Modify;
                    PVManageForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;

                    // Copies the current row header text into its Tag before SetRowNewState marks
                    // the row. ModiUI and AddUI later restore the header from this Tag.
                    FPMainVoucher.ActiveSheet.RowHeader.Cells[PVManageForm.CurRow, 0].Tag = FPMainVoucher.ActiveSheet.RowHeader.Cells[PVManageForm.CurRow, 0].Text;
                    PVManageForm.PVManageUIC.RPDataGridStyleUIC.SetRowNewState(1, PVManageForm.CurRow);

                    return true;
                }
                else
                {
                    ShowExclamationMsg("当前行已经开始了一个操作，因此不能再次进入修改操作。请首先完成前一操作后再修改当前记录。");
                    return false;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("修改预算拨款凭证时出现错误！", ex);
                return false;
            }
        }

        /// <summary>
        /// 执行修改操作的后台业务处理－修改业务数据
        /// </summary>
        /// <param name="boInvokeResult">业务逻辑处理结果</param>
        /// <returns>返回当前操作的主表ID列表</returns>
        public List<int> ModiBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                // ModiBussData returns -1 and sets Success to false when validation fails. The ID
                // is added only on success, so a failed update gives an empty list rather than a
                // list containing -1.
                List<int> list = new List<int>();
                int id = ModiBussData(PVManageForm.CurRow, boInvokeResult);
                if (boInvokeResult.Success)
                {
                    list.Add(id);
                }

                return list;
            }
            catch (Exception ex)
            {
                throw ex; //回滚事物
            }
        }
        
        /// <summary>
        /// 进入修改UI
        /// </summary>
        /// <param name="actionDesc"></param>
        public void ModiUI(WFActionDesc actionDesc)
        {
            try
            {
                //清除当前行的操作
                ClearActionColumnAndSetCurrentRowReadonly(PVManageForm.CurRow);
                // Runs after a successful modify: it leaves edit state and refreshes the total and
                // selected-total panels. The "N" format renders 1234.5 as "1,234.50" under the
                // invariant culture. The selected total uses the installed UI culture, so its
                // separators follow the machine's settings.
                PVManageForm.PVManageUIC.EditState = EditState.Browsed;
                //还原状态栏
                PVManageForm.sbState.Panels[0].Text = "操作状态：浏览";
                PVManageForm.sbState.Panels[1].Text = "合计数：" + PVManageForm.PVManageUIC.GetSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
                PVManageForm.sbState.Panels[2].Text = "选中项合计：" + PVManageForm.PVManageUIC.GetSelectedSumAmt().ToString("N", CultureInfo.InstalledUICulture) + "元";

                // Clears the action marker and column 0 text that PreModiUI set, and unlocks
                // column 0 again. The row can then be checked and entered for another action.
                FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag = "";
                FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, 0].Text = "";
                FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, 0].Locked = false;
                PVManageForm.PVManageUIC.RPDataGridStyleUIC.SetSingleSelect();
                
                FPMainVoucher.ActiveSheet.RowHeader.Cells[PVManageForm.CurRow, 0].Text = FPMainVoucher.ActiveSheet.RowHeader.Cells[PVManageForm.CurRow, 0].Tag.ToString();                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 删除操作相关
        /// <summary>
        /// 执行删除操作的前界面处理－业务界面处理
        /// </summary>
        /// <param name="actionDesc">操作定义类</param>
        /// <returns>执行成功返回true;否则返回false</returns>
        public bool PreDelUI(WFActionDesc actionDesc)
        {
            try
            {
                // Deletion is refused while an add or a modify is pending. Every other state,
                // Import included, falls through to the default checks.
                switch (PVManageForm.PVManageUIC.EditState)
                {
                    case EditState.New:
                        ShowInformationMsg(string.Format("请首先保存新增的{0}。", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                        return false;

                    case EditState.Modify:
                        ShowInformationMsg(string.Format("请首先保存修改的{0}。", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                        return false;

                    default:
                        if (this.PVManageForm.optDoneVoucher.Checked)
                        {
                            ShowExclamationMsg(string.Format("查询{0}的{1}不能{2}！", this.PVManageForm.optDoneVoucher.Text, this.PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName, actionDesc.Name));
                            return false;
                        }

                        if (FPMainVoucher.ActiveSheet.RowCount == 0)
                        {
                            ShowInformationMsg(string.Format("没有{0}！", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                            return false;
                        }

                        // At least one checked cell in column 0 is required, followed by a
                        // confirmation question; any answer other than OK stops the delete.
                        if (!HaveCheckedCellsInOnColumn(FPMainVoucher, 0))
                        {
                            ShowInformationMsg(string.Format("请选择要删除的{0}！", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                            return false;
                        }

                        if (this.ShowQuestionMsg(string.Format("确定要删除当前的{0}吗？", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName)) != DialogResult.OK)
                        {
                            return false;
                        } 

                        // Each checked row is tested with CheckIsReceived using its SFPAYNO. The
                        // first voucher whose detail lines are already used by another document
                        // stops the whole delete and shows the list of receiving documents.
                        for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                        {
                            if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                            {
                                string strMaxMsg = "";
                                string payno = FPMainVoucher.ActiveSheet.Cells[i, this.PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "SFPAYNO")].Text;
                                if (CheckIsReceived(payno, ref strMaxMsg))
                                {
                                    ShowInformationMsg(strMaxMsg);
                                    return false;
                                }
                            }
                        }
                        return true;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("删除操作的前界面处理出现错误！", ex);
                return false;
            }
        }

        /// <summary>
        /// 执行删除操作的后台业务处理－删除业务数据
        /// </summary>
        /// <param name="boInvokeResult">业务逻辑处理结果</param>
        /// <returns>返回当前操作的主表ID列表</returns>
        public List<int> DelBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                // Collects the TargPayID column text of every checked row, converted to int, as
                // the IDs the workflow acts on. A non-numeric cell makes Convert.ToInt32 throw,
                // and the error is passed to the caller.
                List<int> list = new List<int>();

                string sql = "";
                // Fetched once before the loop, so every generation-type "6" row below is written
                // with the ID of this same PRINTFLAG element item, looked up with "2".
                ElementItem elseBillNo = this.DCService.GetSingleElementItem("PRINTFLAG", "2");

                int txtBillSeq = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "N01");
                int outgoingbillseq = -1;
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {
                        list.Add(Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[i, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Text));
                        // For rows whose generation-type Tag is "6", the N01 column holds an
                        // outgoing bill sequence. The sfoutgo row with that billseq has
                        // SEQISHAVEPRINT set to the element item ID. The update is run through
                        // FindDataBySQL inside this business step.
                        if (FPMainVoucher.ActiveSheet.Cells[i, pvManageForm.PVManageUIC.BillGenTypeColIndex.Value].Tag.ToString() == "6")
                        {
                            outgoingbillseq = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[i, txtBillSeq].Text);
                            sql = string.Format("update {0}sfoutgo t set t.SEQISHAVEPRINT={1} where t.billseq={2}", PVManageForm.PVManageUIC.PVManageService.Schema, elseBillNo.ElementItemID, outgoingbillseq);
                            PVManageForm.PVManageUIC.PVManageService.FindDataBySQL(sql);
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw ex; //回滚事物
            }
        }            
        
        /// <summary>
        /// 进入删除UI
        /// </summary>
        /// <param name="actionDesc"></param>
        public void DelUI(WFActionDesc actionDesc)
        {
            // Empties the detail grid first, because the lines it shows may belong to a voucher
            // that is about to be removed.
            PVManageForm.PVManageUIC.RPDataGridStyleUIC.ClearActiveSheetRow(FPDetailVoucher);

            //删除后做处理                
            for (int i = FPMainVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
            {
                // Rows are walked from the end, so RemoveRows never shifts a row that has not been
                // visited yet. Example: with rows 1 and 3 checked, row 3 is removed first and row
                // 1 stays at index 1.
                if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                {
                    FPMainVoucher.ActiveSheet.RemoveRows(i, 1);
                }
            }
            FPMainVoucher.Focus();

            //还原状态栏
            PVManageForm.PVManageUIC.EditState = EditState.Browsed;
            PVManageForm.sbState.Panels[0].Text = "操作状态：浏览";
            PVManageForm.sbState.Panels[1].Text = "合计数：" + PVManageForm.PVManageUIC.GetSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
            PVManageForm.sbState.Panels[2].Text = "选择项合计：0.00元";

            // After deletion the last remaining row becomes active and its details are loaded.
            // Example: 5 rows with 2 deleted leaves 3, and row 2 is selected. With no rows left,
            // the detail grid stays empty.
            if (FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                int targetRow = FPMainVoucher.ActiveSheet.Rows.Count - 1;

                if (targetRow < 0)
                {
                    targetRow = 0;
                }

                FPMainVoucher.ActiveSheet.ActiveRowIndex = targetRow;

                FPMainVoucher.Focus();
                PVManageForm.PVManageUIC.QueryDetailVouchers(targetRow);
            }

            ShowInformationMsg(string.Format("{0}成功！", actionDesc.Name));
        }
        #endregion

        #region 拨付操作相关
        /// <summary>
        /// 执行拨付操作的前界面处理－业务界面处理
        /// </summary>
        /// <param name="actionDesc">工作流定义对象</param>
        /// <returns>执行成功返回true;否则返回false</returns>
        public bool PrePaymentUI(WFActionDesc actionDesc)
        {
            try
            {
                // Payment needs data rows, no pending add or modify, and the done-voucher filter
                // switched off. The remaining checks are handed to UnivPreCheckUI with the voucher
                // name and action name.
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有业务数据。");
                    return false;
                }

                switch (PVManageForm.PVManageUIC.EditState)
                {
                    case EditState.New:
                    case EditState.Modify:
                        ShowExclamationMsg(string.Format("请保存后在进行{0}。", actionDesc.Name));
                        return false;

                    default:
                        string voucherName = PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName;
                        if (this.PVManageForm.optDoneVoucher.Checked)
                        {
                            ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", this.PVManageForm.optDoneVoucher.Text, voucherName, actionDesc.Name));
                            return false;
                        }
                        return UnivPreCheckUI(voucherName, actionDesc.Name);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("拨付操作的前界面处理出现错误！", ex);
                return false;
            }
        }

        /// <summary>
        /// 执行取消拨付操作的前界面处理－业务界面处理
        /// </summary>
        /// <param name="actionDesc">工作流定义对象</param>
        /// <returns>执行成功返回true;否则返回false</returns>
        public bool PreUnPaymentUI(WFActionDesc actionDesc)
        {
            try
            {
                string voucherName = PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName;
                // Cancelling payment mirrors the payment check: it is refused while the
                // undone-voucher filter is selected. This method makes no edit-state check.
                if (this.PVManageForm.optUndoVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", this.PVManageForm.optUndoVoucher.Text, voucherName, actionDesc.Name));
                    return false;
                }
                // As in PreDelUI, a checked voucher whose details another document has already
                // received blocks the cancellation, and its message is shown.
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {
                        string strMaxMsg = "";
                        string payno = FPMainVoucher.ActiveSheet.Cells[i, this.PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "SFPAYNO")].Text;
                        if (CheckIsReceived(payno, ref strMaxMsg))
                        {
                            ShowInformationMsg(strMaxMsg);
                            return false;
                        }
                    }
                }
                return UnivPreCheckUI(voucherName, actionDesc.Name);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("取消拨付操作的前界面处理出现错误！", ex);
                return false;
            }
        }

        /// <summary>
        /// 执行拨付操作的后台业务处理
        /// </summary>
        /// <param name="boInvokeResult">业务逻辑处理结果</param>
        /// <returns>返回当前操作的主表ID列表</returns>
        public List<int> PaymentBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                // Returns the TargPayID column values of all checked rows as the IDs the workflow
                // acts on. A non-numeric cell throws, and the error is passed to the caller.
                List<int> list = new List<int>();
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {
                        list.Add(Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[i, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Text));
                    }
                }
                return list; 
            }
            catch (Exception ex)
            {
                throw ex; //回滚事物
            }
        }
                
        /// <summary>
        /// 拨付操作后－业务界面处理
        /// </summary>
        /// <param name="actionDesc">工作流定义对象</param>
        public void PaymentUI(WFActionDesc actionDesc)
        {
            try
            {
                // UnivCheckUI runs first. The detail grid is then reloaded for the form's current
                // row when one exists (CurRow of 0 or more), and the status bar is refreshed with
                // the selected total reset to zero.
                UnivCheckUI(actionDesc.Name);
                if (this.BussnessForm.CurRow >= 0)
                {
                    PVManageForm.PVManageUIC.QueryDetailVouchers(this.BussnessForm.CurRow);
                }
                ShowInformationMsg(string.Format("{0}成功！", actionDesc.Name));
                //还原状态栏
                PVManageForm.sbState.Panels[1].Text = "合计数：" + PVManageForm.PVManageUIC.GetSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
                PVManageForm.sbState.Panels[2].Text = "选择项合计：0.00元";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 查询操作相关
        /// <summary>
        /// 执行查询操作
        /// </summary>
        public void Query()
        {
            PVManageForm.PVManageUIC.QueryPVVoucher();
        }
        #endregion

        #region 保存操作相关
        /// <summary>
        /// 保存单据
        /// </summary>
        public void SaveVoucher()
        {
            // Saves through PVManageUIC with the form's current row, passing a ready-formatted
            // error message that includes the voucher name.
            PVManageForm.PVManageUIC.Save(PVManageForm, FPMainVoucher, this.BussnessForm.CurRow, string.Format(Resource.ERROR_PV_61012, this.VoucherDefineInfo.VoucherName));
        }
        #endregion        
        #endregion

        #region 其它系统操作相关
        /// <summary>
        /// 执行报表设计模版操作
        /// </summary>
        public void DesginTemplate()
        {
            PVManageForm.PVManageUIC.DesignTemplate();
        }

        /// <summary>
        /// 执行打印操作
        /// </summary>
        public void Print()
        {
            PVManageForm.PVManageUIC.Print(true);
        }

        /// <summary>
        /// 执行预览操作
        /// </summary>
        public void Preview()
        {
            PVManageForm.PVManageUIC.Preview(true);
        }

        /// <summary>
        /// 报表页面设置 
        /// </summary>
        public void PrintSet()
        {
            try
            {
                PVManageForm.PVManageUIC.PrintSet();
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg("打印设置出现错误！", ex);
            }
        } 

        /// <summary>
        /// 打印微调节
        /// </summary>
        public void PrintOffsetSet()
        {
            try
            {
                this.PVManageForm.PVManageUIC.PrintOffsetSet();
            }
            catch (Exception ex)
            {
                ShowErrorMsg("打印微调出现错误！", ex);
            }
        }

        /// <summary>
        /// 执行取消操作
        /// </summary>
        public void Cancel()
        {
            PVManageForm.PVManageUIC.Cancel();
        }

        /// <summary>
        /// 汇总预览
        /// </summary>
        public void SumPreview()
        {
            try
            {
                // Summary preview runs only when the grid has rows, the inherited EditState is
                // Browsed, and at least one row is checked.
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有业务数据。");
                    return;
                }

                if (EditState != EditState.Browsed)
                {
                    ShowInformationMsg("非浏览状态不能执行预览！");
                    return;
                }

                string reportkey = "RP_SumPrint";
                int targPayID = -1;

                // Builds an IN list from the TARGPAYID column of the checked rows. Each ID is
                // appended with a trailing comma, and the last comma is removed before the closing
                // parenthesis. Example: checked IDs 12 and 15 give " Where TARGPAYID In (12,15,"
                // and then " Where TARGPAYID In (12,15)".
                StringBuilder sqlWhere = new StringBuilder(" Where TARGPAYID In (");
                int targPayIDColIndex = PVManageForm.RPBaseUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "TARGPAYID");
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {
                        targPayID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[i, targPayIDColIndex].Text);
                        sqlWhere.Append(targPayID).Append(",");
                    }
                }

                // targPayID keeps its start value of -1 only when no row was checked, so it also
                // serves as the nothing-selected test. Without this return, Remove would cut off
                // the opening parenthesis and leave " Where TARGPAYID In )".
                if (targPayID == -1)
                {
                    ShowInformationMsg("请选择要预览的数据。");
                    return;
                }
                sqlWhere.Remove(sqlWhere.Length - 1, 1).Append(")");

                string sqlCondition = sqlWhere.ToString();

                // The same condition is passed as both the second and the third BasePrint argument
                // here, whereas SumPrint passes an empty third argument.
                BasePrint print = new BasePrint(reportkey, sqlCondition, sqlCondition, "1", this.BussnessForm.MenuID);
                print.Prview();
            }
            catch (Exception ex)
            {
                ShowErrorMsg("预览单据时出现错误！", ex);
            }
        }

        /// <summary>
        /// 汇总打印
        /// </summary>
        public void SumPrint()
        {
            try
            {
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有业务数据。");
                    return;
                }

                if (EditState != EditState.Browsed)
                {
                    ShowInformationMsg("非浏览状态不能执行预览！");
                    return;
                }

                string reportkey = "RP_SumPrint";
                int targPayID = -1;

                // Builds the same TARGPAYID IN list as SumPreview, with the same -1
                // nothing-selected test, and sends the report to Print instead of Prview.
                StringBuilder sqlWhere = new StringBuilder(" Where TARGPAYID In (");
                int targPayIDColIndex = PVManageForm.RPBaseUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "TARGPAYID");
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {
                        targPayID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[i, targPayIDColIndex].Text);
                        sqlWhere.Append(targPayID).Append(",");
                    }
                }

                if (targPayID == -1)
                {
                    ShowInformationMsg("请选择要预览的数据。");
                    return;
                }
                sqlWhere.Remove(sqlWhere.Length - 1, 1).Append(")");

                string sqlCondition = sqlWhere.ToString();
                BasePrint print = new BasePrint(reportkey, sqlCondition, "", "1", this.BussnessForm.MenuID);
                print.Print();
            }
            catch (Exception ex)
            {
                ShowErrorMsg("打印单据时出现错误！", ex);
            }
        }
        #endregion

        #region 单据历史查询
        /// <summary>
        /// 查询单据历史
        /// </summary>
        public void GetBillHistory()
        {
            try
            {
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有选中的单据！");
                    return;
                }

                // History needs a saved state: a pending add, modify or import each stops with its
                // own message. Only the default branch opens the history.
                switch (PVManageForm.RPBaseUIC.EditState)
                {
                    case EditState.New:
                        ShowInformationMsg(string.Format("请首先保存新增的{0}。", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                        return;

                    case EditState.Modify:
                        ShowInformationMsg(string.Format("请首先保存修改的{0}。", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                        return;

                    case EditState.Import:
                        ShowInformationMsg(string.Format("请首先保存导入的{0}。", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                        return;

                    default:

                        // Uses the grid's active row; -1 means no row is active, which is reported
                        // as no selected voucher.
                        int curRow = FPMainVoucher.ActiveSheet.ActiveRowIndex;
                        if (curRow >= 0)
                        {
                            //查询单据历史
                            int currentBillId = this.GetCurrentBillId("SFPAYID", curRow, PVManageForm.RPBaseUIC.RPDataGridStyleUIC);
                            // GetCurrentBillId is given the SFPAYID field name and the active row.
                            // The workflow description ID is found from the form's menu ID, and
                            // both values open a modal HistoryForm owned by this form.
                            int actionID = this.WFService.FindWFDescByMenu(PVManageForm.MenuID);
                            HistoryForm historyForm = new HistoryForm(actionID, currentBillId);
                            historyForm.ShowDialog(PVManageForm);
                        }
                        else
                        {
                            ShowInformationMsg("没有选中的单据！");
                            return;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("查询单据历史时出现错误！", ex);
            }
        }
        #endregion

        #region 单据查询
        /// <summary>
        /// 查询单据
        /// </summary>
        public void QueryVoucher()
        {
            try
            {
                // Querying goes through PVQueryUIC, and the total in the status bar is taken from
                // the same object. The selected-total panel is reset to zero.
                this.PVManageForm.PVQueryUIC.QueryMainVoucher();
                //还原状态栏
                PVManageForm.sbState.Panels[1].Text = "合计数：" + PVManageForm.PVQueryUIC.GetSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
                PVManageForm.sbState.Panels[2].Text = "选择项合计：0.00元";
            }
            catch (Exception ex)
            {
                ShowErrorMsg("查询单据历史时出现错误！", ex);
            }
        }
        #endregion       

        #region 公开方法－业务持久化
        #region 添加交易业务申请单据及明细
        /// <summary>
        /// 添加交易业务申请单据及明细
        /// </summary>
        /// <param name="boInvokeResult">交易逻辑处理结果</param>
        /// <returns>新增单据ID</returns>
        private List<int> AddBussData(BOInvokeResult boInvokeResult)
        {
            try
            {
                // Ends cell editing on both grids, so a value still being typed is in its cell
                // before the rows are read into models.
                FPMainVoucher.EditMode = false;
                FPDetailVoucher.EditMode = false;
                // ListNewVoucherDTO is emptied at the start of each add.
                pvManageForm.ListNewVoucherDTO.Clear();
                List<SFPayVoucherModel> bussDataList = new List<SFPayVoucherModel>();
                SFPayVoucherModel mainVoucherModel = null;
                SFPayDetailVoucherModel detailVoucherModel = null;
                // The Type objects for the main and detail models are handed to
                // GetColumnInfoAndSetProperyOfDTO, together with the model instance it fills.
                Type mainVoucher = Type.GetType("LANDANEX.SF.Model.SFRP.SFPayVoucherModel");
                Type detailVoucher = Type.GetType("LANDANEX.SF.Model.SFRP.SFPayDetailVoucherModel");

                #region 获取当前显示行
                // Stored in mainVoucherOriginalRowIndex because AddUI, after the save, makes this
                // row active again and reloads its details.
                this.mainVoucherOriginalRowIndex = FPMainVoucher.ActiveSheet.ActiveRowIndex;
                #endregion

                string msg = "";
                // Only rows with a non-empty action marker in the TargPayID column's Tag are
                // saved. The first row that fails required-column validation sets Success to false
                // with the message and returns null, so nothing is sent to CreateSFP.
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (FPMainVoucher.ActiveSheet.Cells[i, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag != null)
                    {
                        if (!string.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[i, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag.ToString()))
                        {
                            if (!ValidateMustInputColumns(i, PVManageForm.PVManageUIC.RPDataGridStyleUIC, ref msg))
                            {
                                boInvokeResult.Success = false;
                                boInvokeResult.ErrMsg = msg; 
                                return null;
                            }

                            mainVoucherModel = new SFPayVoucherModel();

                            // For any generation type other than "0", the row's element items are
                            // re-read before the model is built. Afterwards the detail grid is
                            // reloaded for this row, and each detail line becomes a detail model.
                            // Rows of type "0" are saved without details.
                            if (FPMainVoucher.ActiveSheet.Cells[i, pvManageForm.PVManageUIC.BillGenTypeColIndex.Value].Tag.ToString() != "0")
                            {
                                PVManageForm.PVManageUIC.ReQueryOneMainVoucherRowForElementItem(i);
                            }
                            //构建主表业务对象DTO
                            for (int j = 1; j < FPMainVoucher.ActiveSheet.ColumnCount; j++)
                            {
                                // Starts at column 1 because column 0 holds the row's check value,
                                // action text and stored model rather than a field value.
                                GetColumnInfoAndSetProperyOfDTO(mainVoucherModel, mainVoucher, FPMainVoucher, i, j, 1);
                            }
                            // Set after the column loop, so the generation-type Tag overrides any
                            // value the loop assigned.
                            mainVoucherModel.BILLGENTYPE = FPMainVoucher.ActiveSheet.Cells[i, pvManageForm.PVManageUIC.BillGenTypeColIndex.Value].Tag.ToString();

                            if (FPMainVoucher.ActiveSheet.Cells[i, pvManageForm.PVManageUIC.BillGenTypeColIndex.Value].Tag.ToString() != "0")
                            {
                                PVManageForm.PVManageUIC.QueryDetailVouchers(i);

                                for (int k = 0; k < FPDetailVoucher.ActiveSheet.RowCount; k++)
                                {
                                    detailVoucherModel = new SFPayDetailVoucherModel();
                                    for (int j = 1; j < FPDetailVoucher.ActiveSheet.ColumnCount; j++)
                                    {
                                        GetColumnInfoAndSetProperyOfDTO(detailVoucherModel, detailVoucher, FPDetailVoucher, k, j, 2);
                                    }
                                    mainVoucherModel.SFvDetailVoucherModelList.Add(detailVoucherModel);
                                }
                            }
                            //保存起来
                            FPMainVoucher.ActiveSheet.Cells[i, 0].Tag = mainVoucherModel;
                            bussDataList.Add(mainVoucherModel);
                        }
                    }
                }

                // CreateSFP receives all collected models in one call. The IDs are then read from
                // each model's SFPAYID and returned whether or not Success is true.
                boInvokeResult.Success = PVManageForm.PVManageUIC.PVManageService.CreateSFP(bussDataList, ref msg);

                List<int> idRange = new List<int>();
                for (int i = 0; i < bussDataList.Count; i++)
                {
                    idRange.Add(bussDataList[i].SFPAYID);
                }

                return idRange;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 修改交易申请单据业务数据

        /// <summary>
        /// 修改当前交易申请单据
        /// </summary>
        /// <param name="boInvokeResult">交易逻辑处理结果</param>
        /// <param name="curRow">当前操作行</param>
        /// <returns>修改对应的单据ID</returns>
        private int ModiBussData(int curRow, BOInvokeResult boInvokeResult)
        {
            try
            {
                // Only the main grid stops editing here, because a modify saves the single main
                // row and builds no detail models.
                FPMainVoucher.EditMode = false;
                string msg = "";
                if (!this.ValidateMustInputColumns(curRow, PVManageForm.PVManageUIC.RPDataGridStyleUIC, ref msg))
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = msg;
                    return -1;
                }

                SFPayVoucherModel model = new SFPayVoucherModel();
                Type mainVoucher = Type.GetType("LANDANEX.SF.Model.SFRP.SFPayVoucherModel");
                for (int j = 1; j < FPMainVoucher.ActiveSheet.ColumnCount; j++)
                {
                    GetColumnInfoAndSetProperyOfDTO(model, mainVoucher, FPMainVoucher, curRow, j, 1);
                }

                model.BILLGENTYPE = FPMainVoucher.ActiveSheet.Cells[curRow, pvManageForm.PVManageUIC.BillGenTypeColIndex.Value].Tag.ToString();
                // SetPayName swaps PAYNAME for the display value looked up in its element table
                // before the model is passed to UpdateSFP.
                SetPayName(model);
                // The model's SFPAYID is returned even when UpdateSFP reports failure; ModiBO adds
                // it to its list only when Success is true.
                boInvokeResult.Success = PVManageForm.PVManageUIC.PVManageService.UpdateSFP(model, ref msg);
                return model.SFPAYID;
            }
            catch (Exception ex)
            {
                // Attaches the row index to the exception data before rethrowing, so the failing
                // row is reported together with the error.
                this.AddExceptionData(this, ex, "curRow", curRow);
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// 重新查询单据的DTO
        /// </summary>
        /// <param name="targPayId">ID</param>
        /// <param name="rowIndex">行索引</param>
        /// <param name="voucherTypeId">单据类型ID</param>
        /// <param name="onlyMainVoucher">true表示只查询表头</param>
        /// <returns>查询是否成功</returns>
        private bool ReQueryVoucherRow(int targPayId, int rowIndex, int voucherTypeId, bool onlyMainVoucher)
        {
            try
            {
                // Reloads the voucher by its ID. An empty result is treated as the voucher having
                // been changed by someone else since the grid was filled, and the modify is
                // refused.
                DataTable jourvoucherDT = PVManageForm.PVManageUIC.PVManageService.FindSFPData(targPayId);

                if (jourvoucherDT.Rows.Count == 0)
                {
                    ShowWarningMsg("查询不到当前数据，可能的情况是该凭证已经被别人修改，请重新查询后再尝试修改。");
                    return false;
                }

                // Takes each main-grid column set up for this voucher type that has a source
                // element and a non-null value in the reloaded row. The matching ElementItem is
                // fetched and stored in that row's cell Tag. "N" values of 0, empty "S" values and
                // InputStyle 3 columns are skipped, and other data types are ignored.
                List<VmVoucherMainShow> listVoucherMainShow = VMService.GetVoucherMainShow(voucherTypeId);

                int iCellValue = 0;
                string sCellValue = "";
                int columnIndex = -1;
                foreach (VmVoucherMainShow model in listVoucherMainShow)
                {
                    DicTableColumn dicModel = this.DCService.GetSingleTableColumn(model.ColumnID);
                    if (!string.IsNullOrEmpty(dicModel.SourceElement) && jourvoucherDT.Rows[0][dicModel.ColumnCode] != DBNull.Value)
                    {
                        if (dicModel.DataType == "N")
                        {
                            iCellValue = Convert.ToInt32(jourvoucherDT.Rows[0][dicModel.ColumnCode]);
                            if (model.InputStyle != 3 && iCellValue != 0)
                            {
                                ElementItem dicElementItemModel = this.DCService.GetSingleElementItem(dicModel.SourceElement, iCellValue);
                                columnIndex = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, dicModel.ColumnCode);
                                // A column number of -1 is skipped, so the fetched item is not
                                // stored anywhere for that field.
                                if (columnIndex != -1)
                                {
                                    FPMainVoucher.ActiveSheet.Cells[rowIndex, columnIndex].Tag = dicElementItemModel;
                                }
                            }
                        }
                        else if (dicModel.DataType == "S")
                        {
                            sCellValue = jourvoucherDT.Rows[0][dicModel.ColumnCode].ToString();
                            if (model.InputStyle != 3 && sCellValue.Length > 0)
                            {
                                ElementItem dicElementItemModel = this.DCService.GetSingleElementItem(dicModel.SourceElement, sCellValue);
                                columnIndex = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, dicModel.ColumnCode);
                                if (columnIndex != -1)
                                {
                                    FPMainVoucher.ActiveSheet.Cells[rowIndex, columnIndex].Tag = dicElementItemModel;
                                }   
                            }
                        }        
                    }                    
                }

                return true;
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "targPayId", targPayId);
                this.AddExceptionData(this, ex, "rowIndex", rowIndex);
                throw ex;
            }
        }

        //设置主表对应列款名称
        private void SetPayName(SFPayVoucherModel mainVoucherModel)
        {
            //Spread单元格列定义
            ColumnInfo ci = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, pvManageForm.PVManageUIC.PayNameColIndex.Value].Tag;
            // The PayName column's header Tag holds its ColumnInfo. Without one, or when its
            // source element is empty, PAYNAME is left unchanged.
            if (ci != null)
            {
                if (ci.DicColumn.SourceElement.Length > 0)
                {
                    //表信息
                    string elementTableName = this.DCService.GetSingleTable(this.DCService.GetSingleElement(ci.DicColumn.SourceElement).TableID).TableCode;
                    //要显示的列
                    string columnName = this.DCService.GetSingleTableColumn(ci.DicColumn.SourceColumnID.Value).ColumnCode;
                    // PAYNAME holds an item ID at this point. The query selects the element
                    // table's source column (schema prefix plus table code) where itemid equals
                    // it, with single quotes doubled by EscapeSqlLiteral. When a row is found, its
                    // first value replaces PAYNAME; otherwise the ID stays.
                    string sqlData = string.Format("select {0} from {1}{2} where itemid='{3}'", columnName, Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, elementTableName, EscapeSqlLiteral(mainVoucherModel.PAYNAME));
                    DataTable dt = pvManageForm.PVManageUIC.PVManageService.FindDataBySQL(sqlData);
                    if (dt.Rows.Count > 0)
                    {
                        mainVoucherModel.PAYNAME = dt.Rows[0][0].ToString();
                    }
                }
            }
        }

        /********
         * 根据示例单号查询是不是以接收
         */
        private bool CheckIsReceived(string payno, ref string refstr)
        {
            // Finds steps whose source pair (sourceccid, sourcebillseq) matches a detail line pair
            // (ccid, sfpayitemid) of the voucher with this number. Each result names the receiving
            // voucher type and its ccid. Ordering by tovouchername keeps the rows of one receiving
            // type together, which the grouping loop depends on.
            string strwhere = string.Format(@"
                select t2.tovouchername,t2.tovoucherid,t1.toccid,t1.tobillid
                       from {0}t_mcstepdto t1,{0}t_mcstepdesc t2
                where t1.mcstepdescid=t2.itemid               
                and (t1.sourceccid,t1.sourcebillseq)  in (
                  select d.ccid,d.sfpayitemid  from {0}t_sfpayvoucher v,{0}t_sfpaydetail d
                  where v.sfpayid=d.sfpayid  and v.sfpayno='{1}')
                 order by t2.tovouchername,t1.toccid
                ", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, EscapeSqlLiteral(payno));
            DataTable dt = this.PVManageForm.PVManageUIC.PVManageService.FindDataBySQL(strwhere);
            if (dt.Rows.Count > 0)
            {
                refstr = string.Format("当前凭证“{0}”无法修改或是删除，因为已经被以下单据接收使用", payno);
                string strmsg = "";
                // Consecutive rows with the same tovouchername are joined with "、" under one
                // bracketed heading. Example: rows (A,101), (A,102) and (B,201) give
                // "[A]对应的指标号为:101、102", then "[B]对应的指标号为:201", each on its own line.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (strmsg != dt.Rows[i]["tovouchername"].ToString())
                    {
                        strmsg = dt.Rows[i]["tovouchername"].ToString();
                        refstr += "。\r\n[" + strmsg + "]对应的指标号为:" + dt.Rows[i]["toccid"].ToString();               
                    }
                    else
                    {
                        refstr += "、" + dt.Rows[i]["toccid"].ToString(); 
                    }
                }
                refstr += "。\r\n请先删除接收的对应单据后再试！";
                // Returns true whenever any receiving step exists, with the whole message placed
                // in refstr. When it returns false, refstr is left as the caller passed it.
                return true;
            }
            return false;
        }

        //转义SQL字符串中的单引号
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
            // becomes a''b. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        /// <summary>
        /// Matches the signature of SelectSourceVoucher, so PreAddUI can queue that method with
        /// BeginInvoke.
        /// </summary>
        private delegate void SelectSourceVoucherDelegate(WFActionDesc actionDesc);
    }
}
