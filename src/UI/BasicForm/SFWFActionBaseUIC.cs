/*
 * Base controller for voucher screens that runs the shared steps of checking (审核) and issuing (下达)
 * vouchers, row selection, and filling VoucherDTOs for posting. A pre-check method (UnivPreCheckUI
 * or UnivPreDownUI) validates the main grid and asks the user to confirm. A BO method then
 * collects the bill IDs of rows ticked in column 0, skipping sum rows; UnivDownBO also rebuilds
 * the form's new-voucher list. The matching UI method removes those same ticked rows and resets
 * the form's CurRow, so the ticks must stay unchanged between the BO and UI steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using LANDANEX.Framework.DTO;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.UIControl;

namespace LANDANEX.SF.UI.BasicForm
{
    /// <summary>
    /// 专户的工作流控制类：专户单据（收入、支出、余额、计划）界面控制器的基类，
    /// 提供审核、下达的公共步骤和记账用单据信息的设置。
    /// </summary>
    public class SFWFActionBaseUIC : WFActionBaseUIC
    {
        /// <summary>
        /// Kept here so subclasses can reach the form as an SFRootForm rather than through the base
        /// type.
        /// </summary>
        SFRootForm bussnessForm;

        protected SFRootForm BussnessForm
        {
            get { return bussnessForm; }
        }

        /// <summary>
        /// 工作流类的构造函数
        /// </summary>
        /// <param name="bussnessForm">前台表单</param>
        /// <param name="fpMainVoucher">主表Spread</param>
        /// <param name="fpDetailVoucher">明细表Spread（单表单据为null）</param>
        public SFWFActionBaseUIC(SFRootForm bussnessForm, FpSpread fpMainVoucher, FpSpread fpDetailVoucher)
            : base(bussnessForm, fpMainVoucher, fpDetailVoucher)
        {
            this.bussnessForm = bussnessForm;
        }

        #region 审核操作的公共方法

        /// <summary>
        /// 审核前的检查：单据不为空，选中项不为空，确认需要审核选中的单据
        /// </summary>
        /// <param name="voucherName">当前操作单据的名称，弹出提示框时使用</param>
        /// <param name="actionName">当前操作的功能的名称，弹出提示框时使用</param>
        protected override bool UnivPreCheckUI(string voucherName, string actionName)
        {
            try
            {
                // The empty-grid test comes first, so an empty list reports "no vouchers" rather
                // than "nothing selected".
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_10004, voucherName));
                    return false;
                }

                // Column 0 is the selection check-box column; CheckedBillIds and
                // RemoveCheckedMainRows read the same column.
                if (!HaveCheckedCellsInOnColumn(FPMainVoucher, 0))
                {
                    ShowInformationMsg(string.Format(Resource.INFO_10005, actionName, voucherName));
                    return false;
                }

                // Only OK confirms; Cancel or closing the dialog returns false.
                if (ShowQuestionMsg(string.Format(Resource.INFO_10006, actionName, voucherName)) == DialogResult.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown: the data is attached to it and the check fails,
                // so the action does not go ahead.
                AddExceptionData(this, ex, voucherName, voucherName);
                AddExceptionData(this, ex, actionName, actionName);
                return false;
            }
        }

        /// <summary>
        /// 审核：返回主表中选中行（合计行除外）的单据ID
        /// </summary>
        /// <param name="dataGridStyleUIC">主表的样式</param>
        protected virtual List<int> UnivCheckBO(FpSpreadStyle dataGridStyleUIC)
        {
            try
            {
                return CheckedBillIds(dataGridStyleUIC);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 审核后刷新界面：从列表中移掉选中的行，有数据时选中首行
        /// </summary>
        /// <param name="actionName"></param>
        protected new void UnivCheckUI(string actionName)
        {
            // Declared with new, so it hides the base UnivCheckUI instead of overriding it; a call
            // made through a WFActionBaseUIC reference runs the base method, not this one.
            try
            {
                RemoveCheckedMainRows();
            }
            catch (Exception ex)
            {
                // Here the key is the literal "actionName", unlike the pre-checks, which use the
                // value itself as the key.
                AddExceptionData(this, ex, "actionName", actionName);
                throw (ex);
            }
        }

        #endregion

        #region 下达操作的公共方法

        /// <summary>
        /// 下达前的检查：单据不为空，选中项不为空，派生类的特殊检查，确认需要下达选中的单据
        /// </summary>
        protected virtual bool UnivPreDownUI(string voucherName, string actionName)
        {
            try
            {
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_10004, voucherName));
                    return false;
                }

                if (!HaveCheckedCellsInOnColumn(FPMainVoucher, 0))
                {
                    ShowInformationMsg(string.Format(Resource.INFO_10005, actionName, voucherName));
                    return false;
                }

                // The derived check runs after the selection checks and before confirmation, so a
                // failed check never reaches the dialog; returning false shows nothing here, so
                // any message has to come from the override.
                if (!SpecialCheckBeforeDown(actionName))
                {
                    return false;
                }

                if (ShowQuestionMsg(string.Format(Resource.INFO_10006, actionName, voucherName)) == DialogResult.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, voucherName, voucherName);
                AddExceptionData(this, ex, actionName, actionName);
                return false;
            }
        }

        /// <summary>
        /// 特殊的检查：操作下推之前的特殊检查，默认无特殊检查
        /// </summary>
        /// <param name="actionName">当前操作的功能的名称，弹出提示框时使用</param>
        /// <returns>操作下推前检查成功true；否则false</returns>
        protected virtual bool SpecialCheckBeforeDown(string actionName)
        {
            // The default allows every issue; override this to block it.
            return true;
        }

        /// <summary>
        /// 下达：返回选中行的单据ID，并把它们（只有单据ID和单据类型，未修改）交给工作流
        /// </summary>
        public List<int> UnivDownBO(FpSpreadStyle dataGridStyleUIC)
        {
            try
            {
                // The IDs are collected before the lists are cleared, so a failure while reading
                // the grid leaves both lists untouched.
                List<int> billIdList = CheckedBillIds(dataGridStyleUIC);
                // The old-voucher list is emptied, so an issue hands the workflow no records to
                // reverse; the new list is cleared and then replaced with a fresh one.
                BaseBussnessForm.ListNewVoucherDTO.Clear();
                BaseBussnessForm.ListOldVoucherDTO.Clear();
                BaseBussnessForm.ListNewVoucherDTO = new List<VoucherDTO>();
                for (int i = 0; i < billIdList.Count; i++)
                {
                    VoucherDTO dto = new VoucherDTO();
                    // For example, ticked rows with bill IDs 12 and 15 give two DTOs, each with
                    // VCHTYPEID set to MainBillTypeID and ISMODIFIED 0; SetNewDTOForDoAccount sets
                    // ISMODIFIED to 1 instead.
                    dto.ISMODIFIED = 0;
                    dto.VCHTYPEID = BaseBussnessForm.MainBillTypeID;
                    dto.BILLID = billIdList[i];
                    BaseBussnessForm.ListNewVoucherDTO.Add(dto);
                }
                return billIdList;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 下达后刷新界面：清空明细，从列表中移掉选中的行，有数据时选中首行
        /// </summary>
        protected void UnivDownUI(string actionName)
        {
            try
            {
                // FPDetailVoucher is null for single-table vouchers. Otherwise the detail grid is
                // emptied whatever main row it was showing.
                if (FPDetailVoucher != null && FPDetailVoucher.ActiveSheet.RowCount > 0)
                {
                    FPDetailVoucher.ActiveSheet.Rows.Count = 0;
                }
                RemoveCheckedMainRows();
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "actionName", actionName);
                throw (ex);
            }
        }

        #endregion

        #region 选择

        /// <summary>
        /// 全选或全清主表的选择列（合计行除外）
        /// </summary>
        protected void SelectOrClearAllMainVoucher(bool select)
        {
            // Writes a bool into column 0 of every non-sum row, the value CheckedBillIds later
            // reads.
            for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                //如果是合计行，则跳过此次循环
                if (IsSumRow(CurrFpSpreadStyle, i))
                {
                    continue;
                }
                FPMainVoucher.ActiveSheet.Cells[i, 0].Value = select;
            }
        }

        private bool IsSumRow(FpSpreadStyle dataGridStyleUIC, int row)
        {
            // A controller without a grid style (the plan screen keeps its styles elsewhere) has
            // no sum rows to skip.
            return dataGridStyleUIC != null && dataGridStyleUIC.IsSumRow(FPMainVoucher, row);
        }

        private List<int> CheckedBillIds(FpSpreadStyle dataGridStyleUIC)
        {
            List<int> billIdList = new List<int>();
            // The grid is scanned top-down, so the IDs come out in grid order. Convert.ToBoolean
            // treats a null cell as false, but it throws on a string other than "True" or "False".
            for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                if (!IsSumRow(dataGridStyleUIC, i) && Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                {
                    billIdList.Add(GetCurrentBillId(i, dataGridStyleUIC));
                }
            }
            return billIdList;
        }

        private void RemoveCheckedMainRows()
        {
            // The loop runs backwards so removing row i does not shift rows not yet visited. With
            // rows 1 and 2 ticked, it removes 2 and then 1; a forward loop would step past the old
            // row 2 after removing row 1.
            for (int i = FPMainVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
            {
                if (!IsSumRow(CurrFpSpreadStyle, i) && Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                {
                    FPMainVoucher.ActiveSheet.RemoveRows(i, 1);
                }
            }
            // If only a sum row is left, it is removed too, so the grid ends up fully empty.
            if (FPMainVoucher.ActiveSheet.RowCount == 1 && IsSumRow(CurrFpSpreadStyle, 0))
            {
                FPMainVoucher.ActiveSheet.RemoveRows(0, 1);
            }
            if (FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                int nCurRow = 0;
                // Row 0 becomes active and the form's CurRow is set to match.
                FPMainVoucher.ActiveSheet.ActiveRowIndex = nCurRow;
                FPMainVoucher.Focus();
                BaseBussnessForm.CurRow = nCurRow;
            }
            else
            {
                //没有数据时，索引值需要设置
                BaseBussnessForm.CurRow = -1;
            }
        }

        #endregion

        #region 记账用的单据信息

        /// <summary>
        /// 从界面取得当前单据的信息：主表当前行的各列，再加上明细表对应行的各列（有明细表时）
        /// </summary>
        /// <param name="voucherDTO">要填写的单据</param>
        /// <param name="voucherDTOType">单据的类型</param>
        /// <param name="mainVoucherRow">主表的行</param>
        /// <param name="detailVoucherRow">明细表的行</param>
        protected void GetCurrentVoucherDTOInfo(VoucherDTO voucherDTO, Type voucherDTOType, int mainVoucherRow, int detailVoucherRow)
        {
            try
            {
                // The loop starts at column 1 to skip the check-box column; the last argument is 1
                // for the main grid and 2 for the detail grid.
                for (int j = 1; j < FPMainVoucher.ActiveSheet.Columns.Count; j++)
                {
                    GetColumnInfoAndSetProperyOfDTO(voucherDTO, voucherDTOType, FPMainVoucher, mainVoucherRow, j, 1);
                }
                // The detail row's columns come after the main row's, so a column both grids have
                // takes the detail line's value.
                if (FPDetailVoucher != null)
                {
                    // detailVoucherRow is not checked against the detail grid's row count.
                    for (int j = 1; j < FPDetailVoucher.ActiveSheet.Columns.Count; j++)
                    {
                        GetColumnInfoAndSetProperyOfDTO(voucherDTO, voucherDTOType, FPDetailVoucher, detailVoucherRow, j, 2);
                    }
                }
            }
            catch (Exception e)
            {
                // Both row indexes are attached before rethrowing, so a failure can be traced to
                // the row.
                AddExceptionData(this, e, "mainVoucherRow", mainVoucherRow);
                AddExceptionData(this, e, "detailVoucherRow", detailVoucherRow);
                throw (e);
            }
        }

        /// <summary>
        /// 设置新增（或修改后）单据的记账信息：记入控制号ctrlIndex的借方，阶段取菜单所在工作流的阶段
        /// </summary>
        /// <param name="dto">单据</param>
        /// <param name="billTypeId">单据类型</param>
        /// <param name="menuId">菜单</param>
        /// <param name="ctrlIndex">控制号</param>
        protected void SetNewDTOForDoAccount(VoucherDTO dto, int billTypeId, int menuId, int ctrlIndex)
        {
            dto.VCHTYPEID = billTypeId;
            // PHRASECODE comes from two lookups: the workflow description found for the menu is
            // passed to FindPhraseCode.
            dto.PHRASECODE = MAService.FindPhraseCode(WFService.FindWFDescByMenu(menuId));
            // BILLID and BILLSEQ are not set here, so they keep whatever the DTO already holds,
            // for example from GetCurrentVoucherDTOInfo.
            dto.ISMODIFIED = 1;
            dto.ISFROM = true;
            dto.ISTO = true;
            // The control number goes on the FROM side only; TOCTRLID stays 0 while ISTO is true.
            dto.FROMCTRLID = ctrlIndex;
            dto.TOCTRLID = 0;
        }

        /// <summary>
        /// 设置修改前（或删除的）单据的记账信息：按单据ID和单据序号冲回原记录
        /// </summary>
        /// <param name="dto">单据</param>
        /// <param name="billId">单据ID</param>
        /// <param name="billSeq">单据序号</param>
        /// <param name="billTypeId">单据类型</param>
        protected void SetOldDTOForDoAccount(VoucherDTO dto, int billId, int billSeq, int billTypeId)
        {
            // Only the identity fields and flags are set; ISFROM false and both control IDs 0 set
            // this record apart from the new one.
            dto.BILLID = billId;
            dto.BILLSEQ = billSeq;
            dto.VCHTYPEID = billTypeId;
            dto.ISMODIFIED = 0;
            dto.ISFROM = false;
            dto.ISTO = true;
            dto.FROMCTRLID = 0;
            dto.TOCTRLID = 0;
        }

        #endregion
    }
}
