/*
 * Turns the rows of a revenue voucher grid into stored revenue records, then moves each one
 * through a workflow action and an accounting post. The constructor reads the workflow and action
 * IDs from the owning form's parameter strings. Each internal entry point loops over grid rows or
 * bill IDs and calls one private Do...Action per item. That action saves, updates or deletes the
 * record, then runs the workflow action, then passes old and new voucher DTOs to DoAccount. A
 * failure returns -1 (or null) at the first failing item, and nothing here reverses items already
 * processed.
 */
#region 引用

using System;
using System.Collections.Generic;
using System.Text;
using FarPoint.Win.Spread;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.SF.BLL;
using LANDANEX.WF;
using System.Reflection;
using LANDANEX.Framework.DTO;
using LANDANEX.PT.UIControl;
using LANDANEX.Framework;
using LANDANEX.WF.Model;
using LANDANEX.DC.Model.Table;
using LANDANEX.DC;
using LANDANEX.DC.Model;
using LANDANEX.SF.UI.SFPL.Forms;
using LANDANEX.SF.MODEL.SFBill;
using LANDANEX.MA;
using LANDANEX.VM;
using LANDANEX.SF.DAL;
using ApplicationContext = LANDANEX.Framework.ApplicationContext;

#endregion

namespace LANDANEX.SF.UI.SFPL.UIC
{
    /// <summary>
    /// 专户收入单操作的处理类
    /// </summary>
    internal class SFRevenueCreator : BaseVoucherCreator
    {
        #region 变量

        /// <summary>
        /// Owning form. Its Para3 and Para4 strings configure this object in the constructor, and
        /// its NZManaUIC supplies the merge rules and the plan grid that GetSourceBillCode reads.
        /// </summary>
        private LANDANEX.SF.UI.SFPL.Forms.SFPLManaForm mSFPLForm;
        /// <summary>
        /// Voucher type ID parsed from the form's Para3; it is stamped as VCHTYPEID on every model
        /// and DTO this class builds.
        /// </summary>
        private readonly int VoucherID;
        private readonly int SFRevenueWFDescID;
        private readonly int AddActionID;
        private readonly int ModifyActionID;
        private readonly int DeleteActionID;
        /// <summary>
        /// Action IDs run in order by FinalSFRevenue. Entries whose action has Finish == 0 are
        /// intermediate steps, and the first entry with a nonzero Finish is the closing step that
        /// ends the loop.
        /// </summary>
        private readonly List<int> CheckAndFinalActionIDs;
        /// <summary>
        /// Action IDs run by UnFinalSFRevenue: the first goes through DoFinalAction and every later
        /// one through DoMiddleAction, so the list needs at least one entry.
        /// </summary>
        private readonly List<int> UnFinalAndUnCheckActionIDs;
        /// <summary>
        /// This service and mBTAppendBLL each come from their own SFBOFactory.GetSFRevenueService
        /// call. In this class this one creates, updates and deletes records, while mBTAppendBLL
        /// only hands out new CCIDs.
        /// </summary>
        private ISFRevenueService sfRevenueService;
        /// <summary>
        /// In this class the DAL is read only by DoSaveBussnessDataForModify, which reloads the
        /// stored record by BILLID.
        /// </summary>
        private OraSFRevenueDAL sfRevenueIncomeDAL;
        private ISFRevenueService mBTAppendBLL;
        /// <summary>
        /// Style of the revenue grid. GetFieldVColNo on it maps a field code to a column number and
        /// gives a negative number when the field is not configured.
        /// </summary>
        private FpSpreadStyle sfRevenueDataGridStyleUIC;
        #endregion

        #region 属性

        private SFPLManaForm SFPLForm
        {
            get
            {
                return mSFPLForm;
            }
        }

        /// <summary>
        /// 非税收入追加单BO
        /// </summary>
        internal ISFRevenueService BTAppendBLL
        {
            get
            {
                return mBTAppendBLL;
            }
        }

        /// <summary>
        /// 非税收入单表格样式
        /// </summary>
        internal FpSpreadStyle ZYDataGridStyleUIC
        {
            get
            {
                return sfRevenueDataGridStyleUIC;
            }
        }

        /// <summary>
        /// 非税收入服务接口
        /// </summary>
        internal ISFRevenueService SFRevenueService
        {
            get
            {
                return sfRevenueService;
            }
        }

        /// <summary>
        /// 非税收入数据访问层
        /// </summary>
        internal OraSFRevenueDAL SFRevenueDAL
        {
            get
            {
                return sfRevenueIncomeDAL;
            }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fpMainVoucher">表格控件</param>
        /// <param name="zyDataGridStyleUIC">表格样式类</param>
        /// <param name="doBalanceService">预算服务接口</param>
        /// <param name="mNZForm">主窗体</param>
        /// <param name="NZService">非收入服务接口</param>
        public SFRevenueCreator(FpSpread fpMainVoucher, FpSpreadStyle zyDataGridStyleUIC, ISFBaseBO doBalanceService,
            SFPLManaForm mNZForm, IWFService wfService, IDCService dcService, IVMService vmService,
            IMAService maService, ISFRevenueService NZService)
            : base(fpMainVoucher, zyDataGridStyleUIC, doBalanceService, mNZForm, wfService, dcService, vmService,
            maService)
        {
            // The form must be stored first, because the SFPLForm property used to read Para4
            // below returns this field.
            mSFPLForm = mNZForm;
            this.mBTAppendBLL = SFBOFactory.GetSFRevenueService();
            this.sfRevenueService = SFBOFactory.GetSFRevenueService();
            this.sfRevenueIncomeDAL = new OraSFRevenueDAL();
            this.sfRevenueDataGridStyleUIC = zyDataGridStyleUIC;
            // A non-numeric Para3 throws FormatException, and the object is not built.
            this.VoucherID = Convert.ToInt32(mNZForm.Para3);
            // Para4 holds '#'-separated segments: segment 0 is not read, 1 is the workflow
            // description ID, 2 to 4 are the add, modify and delete action IDs, and 5 and 6 are
            // '*'-separated ID lists. For example "x#7#11#12#13#21*22#31*32" gives workflow 7, add
            // 11, modify 12, delete 13, check/final [21,22] and unfinal/uncheck [31,32]. Fewer
            // than seven segments throws IndexOutOfRangeException.
            string[] datas = SFPLForm.Para4.Split('#');
            this.SFRevenueWFDescID = Convert.ToInt32(datas[1]);
            this.AddActionID = Convert.ToInt32(datas[2]);
            this.ModifyActionID = Convert.ToInt32(datas[3]);
            this.DeleteActionID = Convert.ToInt32(datas[4]);
            // The order inside the '*' list is kept, and FinalSFRevenue relies on it: intermediate
            // actions must come before the closing action.
            string[] tempDatas = datas[5].Split('*');
            this.CheckAndFinalActionIDs = new List<int>();
            for (int i = 0; i < tempDatas.Length; i++)
            {
                this.CheckAndFinalActionIDs.Add(Convert.ToInt32(tempDatas[i]));
            }
            // An empty segment splits into one empty string, and Convert.ToInt32 rejects that with
            // FormatException.
            tempDatas = datas[6].Split('*');
            this.UnFinalAndUnCheckActionIDs = new List<int>();
            for (int i = 0; i < tempDatas.Length; i++)
            {
                this.UnFinalAndUnCheckActionIDs.Add(Convert.ToInt32(tempDatas[i]));
            }
        }


        /// <summary>
        /// 新增登记动作
        /// </summary>
        /// <param name="success">成功 或 不成功标志</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行结果列表</returns>
        internal List<int> AddSFRevenue(out bool success, out string errMsg)
        {
            try
            {
                // The workflow and action descriptions are fetched once and reused for every row.
                WFDesc wfDesc = WFService.FindWFDescByID(this.SFRevenueWFDescID);
                WFActionDesc actionDesc = WFService.FindActionDesc(this.AddActionID);
                List<int> ccidList = new List<int>();//返回的CCID列表
                int ccid = -1;
                List<LANDANEX.Framework.DTO.VoucherDTO> listNewVoucherDTO = null;
                List<LANDANEX.Framework.DTO.VoucherDTO> listOldVoucherDTO = null;
                // Every non-sum row of the active sheet is saved as a new record, whatever its
                // DetailRowState tag; ModifySFRevenue is the path that looks at row states.
                for (int i = 0; i < FPMainVoucher.ActiveSheet.Rows.Count; i++)
                {
                    if (ZYDataGridStyleUIC.IsSumRow(FPMainVoucher, i))
                    {
                        continue;
                    }
                    // Each row gets fresh DTO lists so DoAccount only sees that row's voucher. The
                    // old list stays empty on add, because DoSaveBussnessDataForAdd fills only the
                    // new one.
                    listNewVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();
                    listOldVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();
                    ccid = DoStartAction(i, wfDesc, actionDesc, listNewVoucherDTO, listOldVoucherDTO, out errMsg);
                    // On the first failing row this returns null with the callee's errMsg, and the
                    // IDs of rows saved before it are not returned.
                    if (ccid == -1)
                    {
                        success = false;
                        return null;
                    }
                    // The value added is the BILLID that DoStartAction passes back, which is the
                    // kind of ID FinalSFRevenue and UnFinalSFRevenue take as billIDList.
                    ccidList.Add(ccid);
                }
                success = true;
                errMsg = "";
                return ccidList;
            }
            catch (Exception ex)
            {
                success = false;
                errMsg = "执行登记动作 出现异常！异常信息：" + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 删除登记动作
        /// </summary>
        /// <param name="success">成功 或 不成功标志</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行结果列表</returns>
        internal List<int> DeleteSFRevenue(out bool success, out string errMsg)
        {
            try
            {
                WFDesc wfDesc = WFService.FindWFDescByID(this.SFRevenueWFDescID);
                WFActionDesc actionDesc = WFService.FindActionDesc(this.DeleteActionID);
                List<int> ccidList = new List<int>();//返回的CCID列表
                int ccid = -1;
                List<LANDANEX.Framework.DTO.VoucherDTO> listNewVoucherDTO = null;
                List<LANDANEX.Framework.DTO.VoucherDTO> listOldVoucherDTO = null;
                // As in AddSFRevenue, every non-sum row is processed, so the grid must hold only
                // the records to remove; each row's BILLID cell picks the record.
                for (int i = 0; i < FPMainVoucher.ActiveSheet.Rows.Count; i++)
                {
                    if (ZYDataGridStyleUIC.IsSumRow(FPMainVoucher, i))
                    {
                        continue;
                    }
                    listNewVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();
                    listOldVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();
                    // DoDeleteAction deletes the business record before the workflow delete action
                    // and the accounting step, so a later workflow error comes after the record is
                    // already deleted.
                    ccid = DoDeleteAction(i, wfDesc, actionDesc, listNewVoucherDTO, listOldVoucherDTO, out errMsg);
                    if (ccid == -1)
                    {
                        success = false;
                        return null;
                    }
                    ccidList.Add(ccid);
                }
                success = true;
                errMsg = "";
                return ccidList;
            }
            catch (Exception ex)
            {
                success = false;
                errMsg = "执行删除动作 出现异常！异常信息：" + ex.Message;
                return null;
            }

        }

        /// <summary>
        /// 审核或终审登记动作生成的CCID
        /// </summary>
        /// <param name="billIDList">登记动作生成的CCID列表</param>
        /// <param name="success">成功 或 不成功标志</param>
        /// <param name="errMsg">错误信息</param>
        internal void FinalSFRevenue(List<int> billIDList, out bool success, out string errMsg)
        {
            try
            {
                WFDesc wfDesc = WFService.FindWFDescByID(this.SFRevenueWFDescID);
                WFActionDesc actionDesc = null;
                List<int> ccidSuccessList = new List<int>();//成功返回的CCID列表
                int ccid = -1;
                // Each ID runs through all its check actions and its closing action before the
                // next ID starts; an ID listed twice is processed twice.
                for (int j = 0; j < billIDList.Count; j++)
                {
                    ccid = billIDList[j];
                    List<LANDANEX.Framework.DTO.VoucherDTO> listNewVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();

                    List<LANDANEX.Framework.DTO.VoucherDTO> listOldVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();
                    //这里的终审ActionIDS  同时包括了审核和终审动作，审核在前，终审在后；
                    for (int i = 0; i < this.CheckAndFinalActionIDs.Count; i++)
                    {
                        // The action description is looked up again for every action of every
                        // bill, while wfDesc is shared across all bills.
                        actionDesc = WFService.FindActionDesc(this.CheckAndFinalActionIDs[i]);

                        // An intermediate step only moves the workflow through DoMiddleAction and
                        // posts no accounting here; an exception from it ends the whole call
                        // through the outer catch.
                        if (actionDesc.Finish == 0)//中间动作
                        {
                            this.DoMiddleAction(ccid, wfDesc, actionDesc);
                        }
                        else//最后一步
                        {
                            string errMsgKZZZ = "";
                            // The closing action moves the workflow and posts a one-DTO voucher
                            // through DoAccount; on success the inner loop ends, so IDs listed
                            // after the first closing action never run. Example: with [21,22],
                            // where 21 has Finish 0 and 22 is nonzero, ID 5 gets
                            // DoMiddleAction(21) and then DoFinalAction(22).
                            if (this.DoFinalAction(ccid, wfDesc, actionDesc, ref errMsgKZZZ))
                            {
                                break;//成功 则直接跳出循环
                            }
                            else
                            {
                                // A failure returns at once, and bills earlier in billIDList stay
                                // checked and finalized.
                                success = false;
                                errMsg = errMsgKZZZ;
                                return;
                            }

                        }
                    }
                    ccidSuccessList.Add(ccid);
                }


                success = true;
                errMsg = "";
            }
            catch (Exception ex)
            {
                success = false;
                errMsg = "执行审核与终审动作 出现异常！异常信息：" + ex.Message;
            }
        }

        /// <summary>
        /// 取消终审
        /// </summary>
        /// <param name="billIDList"></param>
        /// <param name="success"></param>
        /// <param name="errMsg"></param>
        internal void UnFinalSFRevenue(List<int> billIDList, out bool success, out string errMsg)
        {
            try
            {
                WFDesc wfDesc = WFService.FindWFDescByID(this.SFRevenueWFDescID);
                WFActionDesc actionDesc = null;
                List<int> ccidSuccessList = new List<int>();//成功返回的CCID列表
                int ccid = -1;
                for (int j = 0; j < billIDList.Count; j++)
                {
                    ccid = billIDList[j];
                    List<LANDANEX.Framework.DTO.VoucherDTO> listNewVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();

                    List<LANDANEX.Framework.DTO.VoucherDTO> listOldVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();

                    // The first configured ID goes through DoFinalAction, so undoing the final
                    // step also posts accounting. An empty list throws
                    // ArgumentOutOfRangeException, which the outer catch reports.
                    actionDesc = WFService.FindActionDesc(this.UnFinalAndUnCheckActionIDs[0]);
                    string errMsgKZ = "";
                    if (!this.DoFinalAction(ccid, wfDesc, actionDesc, ref errMsgKZ))
                    {
                        success = false;
                        errMsg = errMsgKZ;
                        return;
                    }

                    // The remaining IDs, in configured order, only move the workflow back through
                    // DoMiddleAction. For example, [31,32] runs 31 with accounting and then 32
                    // without.
                    if (this.UnFinalAndUnCheckActionIDs.Count > 1)
                    {
                        for (int i = 1; i < this.UnFinalAndUnCheckActionIDs.Count; i++)
                        {
                            actionDesc = WFService.FindActionDesc(this.UnFinalAndUnCheckActionIDs[i]);
                            this.DoMiddleAction(ccid, wfDesc, actionDesc);
                        }
                    }

                    ccidSuccessList.Add(ccid);
                }


                success = true;
                errMsg = "";
            }
            catch (Exception ex)
            {
                success = false;
                errMsg = "执行取消终审与取消审核动作 出现异常！异常信息：" + ex.Message;
            }
        }

        /// <summary>
        /// 修改登记动作
        /// </summary>
        /// <param name="success">成功 或 不成功标志</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行结果列表</returns>
        internal List<int> ModifySFRevenue(out bool success, out string errMsg)
        {
            try
            {
                WFDesc wfDesc = WFService.FindWFDescByID(this.SFRevenueWFDescID);
                List<int> listAddRow = new List<int>();//新增行
                List<int> listModifyRow = new List<int>();//修改行
                List<int> listDeleteRow = new List<int>();//删除行
                // The first pass only sorts rows by the DetailRowState stored in each row's Tag; a
                // row with no Tag fails the unboxing cast, and that exception ends the call
                // through the outer catch.
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (ZYDataGridStyleUIC.IsSumRow(FPMainVoucher, i))
                    {
                        continue;
                    }
                    switch ((DetailRowState)FPMainVoucher.ActiveSheet.Rows[i].Tag)
                    {
                        // Untouched rows and unknown states are skipped, so only rows marked
                        // added, deleted or modified are written.
                        case DetailRowState.InitialState:
                            continue;
                        case DetailRowState.AddRowState:
                            listAddRow.Add(i);
                            continue;
                        case DetailRowState.DeleteRowState:
                            listDeleteRow.Add(i);
                            continue;
                        case DetailRowState.MondifyRowState:
                            listModifyRow.Add(i);
                            continue;
                        default:
                            continue;
                    }
                }
                List<int> ccidList = new List<int>();//返回的CCID列表
                // The groups run in a fixed order: all added rows, then all deleted rows, then all
                // modified rows, each with its own action ID. A failure in a later group leaves
                // the earlier groups committed.
                if (listAddRow.Count > 0)
                {
                    WFActionDesc actionDesc = WFService.FindActionDesc(this.AddActionID);
                    int ccid = -1;
                    List<LANDANEX.Framework.DTO.VoucherDTO> listAddNewVoucherDTO = null;
                    List<LANDANEX.Framework.DTO.VoucherDTO> listAddOldVoucherDTO = null;
                    foreach (int row in listAddRow)
                    {
                        if (ZYDataGridStyleUIC.IsSumRow(FPMainVoucher, row))
                        {
                            continue;
                        }
                        listAddNewVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();
                        listAddOldVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();
                        // Added rows take the same path as AddSFRevenue, so their new CCID,
                        // BILLID, REVENUEID and BILLNO are written back into the row's cells.
                        ccid = DoStartAction(row, wfDesc, actionDesc, listAddNewVoucherDTO, listAddOldVoucherDTO, out errMsg);
                        if (ccid == -1)
                        {
                            success = false;
                            return null;
                        }
                        ccidList.Add(ccid);
                    }
                }
                if (listDeleteRow.Count > 0)
                {
                    WFActionDesc actionDesc = WFService.FindActionDesc(this.DeleteActionID);
                    int ccid = -1;
                    List<LANDANEX.Framework.DTO.VoucherDTO> listDelNewVoucherDTO = null;
                    List<LANDANEX.Framework.DTO.VoucherDTO> listDelOldVoucherDTO = null;
                    foreach (int row in listDeleteRow)
                    {
                        if (ZYDataGridStyleUIC.IsSumRow(FPMainVoucher, row))
                        {
                            continue;
                        }
                        listDelNewVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();
                        listDelOldVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();
                        // Deleted rows add nothing to ccidList, so the returned list holds only
                        // IDs of added and modified rows.
                        ccid = DoDeleteAction(row, wfDesc, actionDesc, listDelNewVoucherDTO, listDelOldVoucherDTO, out errMsg);
                        if (ccid == -1)
                        {
                            success = false;
                            return null;
                        }
                    }
                }
                if (listModifyRow.Count > 0)
                {
                    WFActionDesc actionDesc = WFService.FindActionDesc(this.ModifyActionID);
                    int ccid = -1;
                    List<LANDANEX.Framework.DTO.VoucherDTO> listModifyNewVoucherDTO = null;
                    List<LANDANEX.Framework.DTO.VoucherDTO> listModifyOldVoucherDTO = null;
                    foreach (int row in listModifyRow)
                    {
                        if (ZYDataGridStyleUIC.IsSumRow(FPMainVoucher, row))
                        {
                            continue;
                        }
                        listModifyNewVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();
                        listModifyOldVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();
                        // DoModifyAction reads the row's BILLID cell, so a modified row must
                        // already carry the ID written there when it was first saved.
                        ccid = DoModifyAction(row, wfDesc, actionDesc, listModifyNewVoucherDTO, listModifyOldVoucherDTO, out errMsg);
                        if (ccid == -1)
                        {
                            success = false;
                            return null;
                        }
                        ccidList.Add(ccid);
                    }
                }
                success = true;
                errMsg = "";
                return ccidList;
            }
            catch (Exception ex)
            {
                success = false;
                errMsg = "执行登记动作 出现异常！异常信息：" + ex.Message;
                return null;
            }

        }

        #region 私有方法

        /// <summary>
        /// 执行开始动作
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="wfDesc">工作流描述对象</param>
        /// <param name="startActionDesc">开始动作描述对象</param>
        /// <param name="listNewVoucherDTO">新的记录列表</param>
        /// <param name="listOldVoucherDTO">原始记录列表</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>更新的 CCID，-1：失败</returns>
        private int DoStartAction(int rowIndex, WFDesc wfDesc, WFActionDesc startActionDesc,
            List<LANDANEX.Framework.DTO.VoucherDTO> listNewVoucherDTO, List<LANDANEX.Framework.DTO.VoucherDTO> listOldVoucherDTO, out string errMsg)
        {
            // The save comes first because the workflow and accounting steps use the new BILLID;
            // -1 means the save reported a failure and errMsg is already set.
            int billID = DoSaveBussnessDataForAdd(wfDesc.WFDescID, rowIndex, listNewVoucherDTO, out errMsg);
            if (billID == -1)
            {
                return -1;
            }
            try
            {
                DoWFAction(billID, wfDesc, startActionDesc);
            }
            catch (Exception bex)
            {
                // Workflow errors become a message naming the 1-based row, so rowIndex 0 reports
                // row 1; the record saved just before is left in place.
                errMsg = "处理第" + (rowIndex + 1).ToString() + "行收入的流程结转操作时出现错误！错误信息：" + bex.Message;
                return -1;
            }

            // Accounting gets the saved model as its only new voucher and an empty old list, since
            // an added row has no earlier state.
            if (!DoAccount(listNewVoucherDTO, listOldVoucherDTO, ApplicationContext.BusinessParameters.UserID, startActionDesc, out errMsg))
            {
                return -1;
            }

            return billID;
        }

        /// <summary>
        /// 执行删除动作
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="wfDesc">工作流描述对象</param>
        /// <param name="deleteActionDesc">删除动作描述对象</param>
        /// <param name="listNewVoucherDTO">新的记录列表</param>
        /// <param name="listOldVoucherDTO">原始记录列表</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>更新的 CCID，-1：失败</returns>
        private int DoDeleteAction(int rowIndex, WFDesc wfDesc, WFActionDesc deleteActionDesc,
            List<LANDANEX.Framework.DTO.VoucherDTO> listNewVoucherDTO, List<LANDANEX.Framework.DTO.VoucherDTO> listOldVoucherDTO, out string errMsg)
        {
            // DelBussData returns the BILLID, held here as ccid. It fills the new list with a stub
            // DTO holding only VCHTYPEID and BILLID and leaves the old list cleared.
            int ccid = DelBussData(rowIndex, listOldVoucherDTO, listNewVoucherDTO, out errMsg);
            if (ccid == -1)
            {
                return -1;
            }
            try
            {
                DoWFAction(ccid, wfDesc, deleteActionDesc);
            }
            catch (Exception bex)
            {
                errMsg = "处理第" + (rowIndex + 1).ToString() + "行收入的流程结转操作(删除动作)时出现错误！错误信息：" + bex.Message;
                return -1;
            }
            // Accounting runs only after both the record delete and the workflow delete action
            // have succeeded.
            if (!DoAccount(listNewVoucherDTO, listOldVoucherDTO, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, deleteActionDesc, out errMsg))
            {
                return -1;
            }

            return ccid;
        }

        /// <summary>
        /// 执行终结动作
        /// </summary>
        /// <param name="ccid">CCID</param>
        /// <param name="wfDesc">工作流描述对象</param>
        /// <param name="wfActionDesc">动作描述对象</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功或失败标志</returns>
        private bool DoFinalAction(int ccid, WFDesc wfDesc, WFActionDesc wfActionDesc, ref string errMsg)
        {
            // Workflow exceptions are not caught here; they reach the catch in FinalSFRevenue or
            // UnFinalSFRevenue, which turns them into errMsg.
            DoWFAction(ccid, wfDesc, wfActionDesc);

            List<int> listCCID = new List<int>();
            List<LANDANEX.Framework.DTO.VoucherDTO> listNewVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();
            // A status change needs no grid data. One DTO is built with CCID, BILLID and BILLSEQ
            // all set to the passed ID (ID 5 gives 5, 5, 5) and ISMODIFIED 0, and it is posted
            // with an empty old list.
            LANDANEX.Framework.DTO.VoucherDTO voucherDTO = new LANDANEX.Framework.DTO.VoucherDTO();
            voucherDTO.CCID = ccid;
            voucherDTO.BILLID = ccid;
            voucherDTO.BILLSEQ = ccid;
            voucherDTO.VCHTYPEID = this.VoucherID;
            voucherDTO.ISMODIFIED = 0;
            listNewVoucherDTO.Add(voucherDTO);

            return DoAccount(listNewVoucherDTO, new List<LANDANEX.Framework.DTO.VoucherDTO>(), LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, wfActionDesc, out errMsg);
        }

        /// <summary>
        /// 执行修改动作
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="wfDesc">工作流描述对象</param>
        /// <param name="actionDesc">修改动作描述对象</param>
        /// <param name="listNewVoucherDTO">新的记录列表</param>
        /// <param name="listOldVoucherDTO">原始记录列表</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>更新的 CCID，-1：失败</returns>
        private int DoModifyAction(int rowIndex, WFDesc wfDesc, WFActionDesc actionDesc,
            List<LANDANEX.Framework.DTO.VoucherDTO> listNewVoucherDTO, List<LANDANEX.Framework.DTO.VoucherDTO> listOldVoucherDTO, out string errMsg)
        {
            // Here the record is updated before the workflow action, and the save step returns
            // with both DTO lists filled, each holding one model.
            int ccid = DoSaveBussnessDataForModify(wfDesc.WFDescID, rowIndex, listOldVoucherDTO, listNewVoucherDTO, out errMsg);
            if (ccid == -1)
            {
                return -1;
            }
            try
            {
                DoWFAction(ccid, wfDesc, actionDesc);
            }
            catch (Exception bex)
            {
                errMsg = "处理第" + (rowIndex + 1).ToString() + "行收入的流程结转操作时出现错误！错误信息：" + bex.Message;
                return -1;
            }

            if (!DoAccount(listNewVoucherDTO, listOldVoucherDTO, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, actionDesc, out errMsg))
            {
                return -1;
            }

            return ccid;
        }

        /// <summary>
        /// 保存修改单据的业务表记录
        /// </summary>
        /// <param name="wfDescID">工作流描述ID</param>
        /// <param name="rowIndex">行索引</param>
        /// <param name="listOldVoucherDTO">原始数据对象</param>
        /// <param name="listNewVoucherDTO">新数据对象</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>业务表中的主键 ID</returns>
        private int DoSaveBussnessDataForModify(int wfDescID, int rowIndex, List<LANDANEX.Framework.DTO.VoucherDTO> listOldVoucherDTO, List<LANDANEX.Framework.DTO.VoucherDTO> listNewVoucherDTO, out string errMsg)
        {
            try
            {
                FPMainVoucher.EditMode = false;
                // 票据公共对象
                int billID = 0;
                // The BILLID column is found through the form's management UIC style rather than
                // this class's own style field, and a missing column is a hard error.
                int colIndexBILLID = SFPLForm.NZManaUIC.SFRevenueDataGridStyleUIC.GetFieldVColNo(1, "BILLID");
                if (colIndexBILLID < 0)
                {
                    throw new Exception("单据定义中没有定义BillID列。");
                }
                // An empty or non-numeric BILLID cell throws here, as for a row whose ID was never
                // written back by the add path.
                billID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndexBILLID].Text);
                // Two separate loads give two models: the first is overwritten with grid values
                // and saved, and the second keeps the stored values for the old-voucher list.
                SFRevenueModel sfRevenueModel = SFRevenueDAL.QueryOne(billID);
                SFRevenueModel voucherDTO = SFRevenueDAL.QueryOne(billID);
                // The phrase code is used both for the CCID lookup and as PHRASECODE on the saved
                // record.
                int phraseCode = this.MAService.FindPhraseCode(wfDescID);
                int ccid = -1;
                // When the row's merge rule applies, the chosen account's merge fields are checked
                // and joined into a filter, and a CCID found by FindCCIDInRecord is used.
                // Otherwise (lookup gives -1, no merge fields, or no merge) the record keeps its
                // stored CCID.
                if (SFPLForm.NZManaUIC.Merge(rowIndex))
                {
                    int colIndexaddupaccount = this.sfRevenueDataGridStyleUIC.GetFieldVColNo(1, "SFACCOUNT");
                    if (colIndexaddupaccount < 0)
                    {
                        throw new ApplicationException("专户收入单未配置专户列！");
                    }
                    if (FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndexaddupaccount].Tag == null)
                    {
                        throw new ApplicationException("未选择专户！");
                    }
                    ElementItem item = (ElementItem)FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndexaddupaccount].Tag;
                    List<string> listmergefields = SFPLForm.NZManaUIC.GetMergeFields(item.ElementItemID);
                    if (listmergefields.Count > 0)
                    {
                        string errmsg = this.ValidateMergeColumnInputData(rowIndex, listmergefields);
                        if (errmsg.Length > 0)
                        {
                            // This modify path shows a message box before returning -1, while the
                            // add path returns the same message without one.
                            this.ShowExclamationMsg(errmsg);
                            errMsg = errmsg;
                            return -1;
                        }
                        string mergestr = this.GetMergeString(rowIndex, listmergefields);
                        ccid = MAServiceFactory.GetMAService().FindCCIDInRecord(phraseCode, mergestr);
                        if (ccid == -1)
                        {
                            ccid = sfRevenueModel.CCID;
                        }
                    }
                    else
                    {
                        ccid = sfRevenueModel.CCID;
                    }
                }
                else
                {
                    ccid = sfRevenueModel.CCID;
                }
                // ccid is assigned to sfRevenueModel after the grid columns are copied over, so a
                // CCID grid column cannot override the merged value.
                Type voucherDTOType = sfRevenueModel.GetType();
                //表体字段信息设置到DTO
                for (int m = 1; m < FPMainVoucher.ActiveSheet.Columns.Count; m++)
                {
                    GetColumnInfoAndSetProperyOfDTO(sfRevenueModel, voucherDTOType, FPMainVoucher, rowIndex, m);
                }
                sfRevenueModel.CCID = ccid;
                sfRevenueModel.SOURCEBILLCODE = this.GetSourceBillCode();
                sfRevenueModel.PHRASECODE = phraseCode;
                sfRevenueModel.ISFROM = false;
                sfRevenueModel.ISTO = true;
                sfRevenueModel.VCHTYPEID = this.VoucherID;
                // The same ISFROM, ISTO, ISMODIFIED and control-ID values are copied onto the old
                // DTO below, so both vouchers carry matching flags.
                sfRevenueModel.ISMODIFIED = 1;
                sfRevenueModel.FROMCTRLID = 0;
                sfRevenueModel.TOCTRLID = 0;
                string errMsgLocal = "";
                List<SFRevenueModel> listUpdate = new List<SFRevenueModel>();
                listUpdate.Add(sfRevenueModel);
                // Update takes a list. A false result returns -1 with the service message
                // prefixed, and no DTOs are added to the lists.
                bool success = SFRevenueService.Update(listUpdate, ref errMsgLocal);
                if (!success)
                {
                    errMsg = "修改业务表记录 时出现错误！错误信息：" + errMsgLocal;
                    return -1;
                }
                // voucherDTO was read before Update, so the old-voucher list holds the state from
                // before the update.
                voucherDTO.ISFROM = false;
                voucherDTO.ISTO = true;
                voucherDTO.BILLID = sfRevenueModel.BILLID;
                voucherDTO.BILLSEQ = sfRevenueModel.BILLSEQ;
                voucherDTO.VCHTYPEID = sfRevenueModel.VCHTYPEID;
                voucherDTO.ISMODIFIED = 1;
                voucherDTO.FROMCTRLID = 0;
                voucherDTO.TOCTRLID = 0;
                // The lists are cleared before adding, so each call hands DoAccount exactly one
                // old voucher and one new voucher.
                listOldVoucherDTO.Clear();
                listOldVoucherDTO.Add(voucherDTO);
                listNewVoucherDTO.Clear();
                listNewVoucherDTO.Add(sfRevenueModel);
                errMsg = "";
                // The BILLID is read from the updated model, and it becomes DoModifyAction's
                // return value.
                return sfRevenueModel.BILLID;
            }
            catch (Exception ex)
            {
                // The row index is attached to Exception.Data before the rethrow, so code higher
                // up can name the failing row.
                AddExceptionData(this, ex, "curRow", rowIndex);
                throw ex;
            }

        }

        /// <summary>
        /// 保存添加单据的业务表记录
        /// </summary>
        /// <param name="wfDescID">工作流描述ID</param>
        /// <param name="rowIndex">行索引</param>
        /// <param name="listNewVoucherDTO">新数据对象</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>主键 ID</returns>
        private int DoSaveBussnessDataForAdd(int wfDescID, int rowIndex, List<LANDANEX.Framework.DTO.VoucherDTO> listNewVoucherDTO, out string errMsg)
        {
            try
            {

                FPMainVoucher.EditMode = false;
                // 票据公共对象
                int phraseCode = this.MAService.FindPhraseCode(wfDescID);
                int ccid = -1;
                // The CCID rule is the same as on the modify path, except that every fallback asks
                // BTAppendBLL.GetCCID for a new CCID instead of reusing a stored one. When the
                // merge filter finds a match, the new record takes the found CCID.
                if (mSFPLForm.NZManaUIC.Merge(rowIndex))
                {
                    int colIndexaddupaccount = this.sfRevenueDataGridStyleUIC.GetFieldVColNo(1, "SFACCOUNT");
                    if (colIndexaddupaccount < 0)
                    {
                        throw new ApplicationException("专户收入单未配置专户列！");
                    }
                    if (FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndexaddupaccount].Tag == null)
                    {
                        throw new ApplicationException("未选择专户！");
                    }
                    ElementItem item = (ElementItem)FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndexaddupaccount].Tag;
                    List<string> listmergefields = mSFPLForm.NZManaUIC.GetMergeFields(item.ElementItemID);
                    if (listmergefields.Count > 0)
                    {
                        string errmsg = this.ValidateMergeColumnInputData(rowIndex, listmergefields);
                        // Unfilled merge columns end the save with -1 and the list of missing
                        // columns as errMsg.
                        if (errmsg.Length > 0)
                        {
                            errMsg = errmsg;
                            return -1;
                        }
                        string mergestr = this.GetMergeString(rowIndex, listmergefields);
                        ccid = LANDANEX.MA.MAServiceFactory.GetMAService().FindCCIDInRecord(phraseCode, mergestr);
                        if (ccid == -1)
                        {
                            ccid = BTAppendBLL.GetCCID();
                        }
                    }
                    else
                    {
                        ccid = BTAppendBLL.GetCCID();
                    }
                }
                else
                {
                    ccid = BTAppendBLL.GetCCID();
                }
                // A blank model is filled from every column except column 0. The fixed fields set
                // after the loop then override grid values, so VCHTYPEID, PHRASECODE, the flags,
                // CCID and SOURCEBILLCODE never come from the grid.
                SFRevenueModel sfRevenueModel = new SFRevenueModel();
                Type voucherDTOType = sfRevenueModel.GetType();
                //表体字段信息设置到DTO
                for (int m = 1; m < FPMainVoucher.ActiveSheet.Columns.Count; m++)
                {
                    GetColumnInfoAndSetProperyOfDTO(sfRevenueModel, voucherDTOType, FPMainVoucher, rowIndex, m);
                }
                sfRevenueModel.VCHTYPEID = this.VoucherID;
                sfRevenueModel.PHRASECODE = phraseCode;
                sfRevenueModel.ISMODIFIED = 1;
                sfRevenueModel.ISFROM = false;
                sfRevenueModel.ISTO = true;
                sfRevenueModel.FROMCTRLID = 0;
                sfRevenueModel.TOCTRLID = 0;
                sfRevenueModel.CCID = ccid;
                // SOURCEBILLCODE is taken from whichever row is active in the plan grid at save
                // time.
                sfRevenueModel.SOURCEBILLCODE = this.GetSourceBillCode();
                string errMsgLocal = "";
                // The model goes to Create, and the IDs written back below are read from the model
                // after that call.
                bool success = SFRevenueService.Create(sfRevenueModel, ref errMsgLocal);
                if (!success)
                {
                    errMsg = "添加业务表记录 时出现错误！错误信息：" + errMsgLocal;
                    return -1;
                }
                // Writing CCID, BILLID, REVENUEID and BILLNO back into the row lets later modify
                // and delete calls find the record through its BILLID cell.
                int colIndexCCID = ZYDataGridStyleUIC.GetFieldVColNo(1, "CCID");
                FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndexCCID].Text = sfRevenueModel.CCID.ToString();
                int colIndexBILLID = ZYDataGridStyleUIC.GetFieldVColNo(1, "BILLID");
                FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndexBILLID].Text = sfRevenueModel.BILLID.ToString();
                int colIndexNZSRID = ZYDataGridStyleUIC.GetFieldVColNo(1, "REVENUEID");
                FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndexNZSRID].Text = sfRevenueModel.REVENUEID.ToString();
                int colIndexBILLNO = ZYDataGridStyleUIC.GetFieldVColNo(1, "BILLNO");
                FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndexBILLNO].Text = sfRevenueModel.BILLNO.ToString();

                listNewVoucherDTO.Clear();
                listNewVoucherDTO.Add(sfRevenueModel);
                errMsg = "";
                return sfRevenueModel.BILLID;
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "curRow", rowIndex);
                throw ex;
            }

        }

        /// <summary>
        /// Reads the PLANNO cell of the active row of the plan grid owned by the form's management
        /// UIC, so the result depends on which plan row is active when a revenue row is saved.
        /// </summary>
        private string GetSourceBillCode()
        {
            try
            {
                int VColNO = this.mSFPLForm.NZManaUIC.SFPLDataGridStyleUIC.GetFieldVColNo(1, "PLANNO");

                string strBillCode = this.mSFPLForm.NZManaUIC.SFPLDataGridStyleUIC.MainVoucherCtrl.ActiveSheet.Cells[this.mSFPLForm.NZManaUIC.SFPLDataGridStyleUIC.MainVoucherCtrl.ActiveSheet.ActiveRowIndex, VColNO].Text;

                return strBillCode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 验证合并列是否输入数据
        /// </summary>
        /// <param name="rowIndex">待取合并数据的行</param>
        /// <param name="fields">合并列集合</param>
        /// <returns>空串：合并列数据完整，非空：未输入的合并列名称集</returns>
        private string ValidateMergeColumnInputData(int rowIndex, List<string> fields)
        {
            StringBuilder sbinput = new StringBuilder();
            int vcolindex = -1;
            ColumnInfo ci;
            DicTableColumn dtc = null;
            for (int i = 0; i < fields.Count; i++)
            {
                // A merge field missing from the grid style is a configuration error; it throws
                // instead of being reported as missing input.
                vcolindex = this.ZYDataGridStyleUIC.GetFieldVColNo(1, fields[i]);
                if (vcolindex < 0)
                {
                    throw new ApplicationException("自有收入单未配置合并列：" + fields[i] + "！");
                }
                // A cell counts as empty when its Tag is null, since a selected item is kept in
                // the Tag. Its display name comes from the dictionary column behind the header's
                // ColumnInfo.
                if (FPMainVoucher.ActiveSheet.Cells[rowIndex, vcolindex].Tag == null)
                {
                    ci = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, vcolindex].Tag;
                    dtc = DCService.GetSingleTableColumn(ci.VmMainShow.ColumnID);
                    sbinput.Append(dtc.ColumnName).Append("、");
                }
            }
            // The trailing '、' is removed before the prefix and the closing '。' are added. Missing
            // columns A and B give '下述合并列尚未输入数据：A、B。', and with nothing missing the result is
            // empty, which both callers treat as valid.
            if (sbinput.Length > 0)
            {
                sbinput.Remove(sbinput.Length - 1, 1);
                sbinput.Insert(0, "下述合并列尚未输入数据：");
                sbinput.Append("。");
            }
            return sbinput.ToString();
        }

        /// <summary>
        /// 取合并列数据
        /// </summary>
        /// <param name="rowIndex">待取合并数据的行</param>
        /// <param name="fields">合并列集合</param>
        /// <returns>(fields[i]=vlaue and fields[i]=vlaue and fields[i]=vlaue)</returns>
        private string GetMergeString(int rowIndex, List<string> fields)
        {
            StringBuilder sb = new StringBuilder("(");
            int vcolindex = -1;
            ElementItem item;
            ColumnInfo ci;
            DicTableColumn dtc = null;
            for (int i = 0; i < fields.Count; i++)
            {
                vcolindex = this.ZYDataGridStyleUIC.GetFieldVColNo(1, fields[i]);
                if (vcolindex < 0)
                {
                    throw new ApplicationException("自有收入单未配置合并列：" + fields[i] + "！");
                }
                // The cell Tag is cast to ElementItem and used without a null check, so
                // ValidateMergeColumnInputData must pass first, as both save paths do.
                item = (ElementItem)FPMainVoucher.ActiveSheet.Cells[rowIndex, vcolindex].Tag;
                ci = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, vcolindex].Tag;
                dtc = DCService.GetSingleTableColumn(ci.VmMainShow.ColumnID);
                // Columns with code format '####' are written as quoted text, and all others as
                // bare numbers.
                if (dtc.CodeFormat == "####")
                {
                    sb.Append("(").Append(fields[i]).Append("='").Append(item.ElementItemID).Append("') and ");
                }
                else
                {
                    sb.Append("(").Append(fields[i]).Append("=").Append(item.ElementItemID).Append(") and ");
                }
            }
            // Each field adds a trailing ' and ' of 5 characters, and only the last one is cut.
            // Fields A ('####', item 12) and B (item 34) give '((A='12') and (B=34))'; no fields
            // give '()'.
            if (fields.Count > 0)
            {
                sb.Remove(sb.Length - 5, 5);
            }
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// 将界面上行中某列数据取出并设置到DTO对象中
        /// </summary>
        /// <param name="sfRevenueModel"></param>
        /// <param name="voucherRevenueType"></param>
        /// <param name="gridCtrl"></param>
        /// <param name="curRow"></param>
        /// <param name="curCol"></param>
        private void GetColumnInfoAndSetProperyOfDTO(SFRevenueModel sfRevenueModel, Type voucherRevenueType, FpSpread gridCtrl, int curRow, int curCol)
        {
            try
            {
                // The header cell in row 0 holds the ColumnInfo in its Tag. Columns with no
                // dictionary column, or with no matching model property, are skipped without
                // error.
                ColumnInfo columnInfo = (ColumnInfo)gridCtrl.ActiveSheet.ColumnHeader.Cells[0, curCol].Tag;
                if (columnInfo.DicColumn == null)
                {
                    return;
                }
                //字段名称
                string fieldCode = columnInfo.DicColumn.ColumnCode;
                //DTO类型的属性
                PropertyInfo pinfo = GetPropertyInfo(voucherRevenueType, fieldCode);
                //属性为空返回
                if (pinfo == null)
                {
                    return;
                }
                string controlValue = GetMainVoucherCellValue(columnInfo, gridCtrl, curRow, curCol);
                // For dictionary type 'N', empty or non-numeric text becomes 0: an Int32 for code
                // format '9' and a Decimal otherwise, so the property type must match.
                if (columnInfo.DicColumn.DataType == "N")
                {
                    if (string.IsNullOrEmpty(controlValue) || !Microsoft.VisualBasic.Information.IsNumeric(controlValue))
                    {
                        if (columnInfo.DicColumn.CodeFormat == "9")
                        {
                            pinfo.SetValue(sfRevenueModel, Convert.ToInt32(0), null);
                        }
                        else
                        {
                            pinfo.SetValue(sfRevenueModel, Convert.ToDecimal(0), null);
                        }
                    }
                    else
                    {
                        if (columnInfo.DicColumn.CodeFormat == "9")
                        {
                            pinfo.SetValue(sfRevenueModel, Convert.ToInt32(controlValue), null);
                        }
                        else if (columnInfo.DicColumn.CodeFormat == "15.2")
                        {
                            // Values in format '15.2' are scaled by MoneyUnits; text '12.5' with
                            // MoneyUnits 100 stores 1250.
                            pinfo.SetValue(sfRevenueModel, Convert.ToDecimal(controlValue) * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits), null);
                        }
                        else
                        {
                            // Other numeric formats are stored as Decimal without scaling.
                            pinfo.SetValue(sfRevenueModel, Convert.ToDecimal(controlValue), null);
                        }
                    }
                }
                else
                {
                    // Non-numeric types are set as the raw string, and reflection throws
                    // ArgumentException if the property is not a string.
                    pinfo.SetValue(sfRevenueModel, controlValue, null);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取单据界面数据(需求字段赋值)
        /// </summary>
        /// <param name="columnInfo"></param>
        /// <param name="gridCtrl"></param>
        /// <param name="curRow"></param>
        /// <param name="curCol"></param>
        /// <returns></returns>
        private string GetMainVoucherCellValue(ColumnInfo columnInfo, FpSpread gridCtrl, int curRow, int curCol)
        {
            string controlValue = "";
            //对于来源于要素的字段
            if (!string.IsNullOrEmpty(columnInfo.DicColumn.SourceElement))
            {
                // Only element-backed columns entered through an item selector can give an element
                // ID instead of the cell text.
                if (columnInfo.VmMainShow.InputStyle == (int)GlobalTypeDefine.MVInputStyle.IsSelectItemWithPlaceholder ||
               columnInfo.VmMainShow.InputStyle == (int)GlobalTypeDefine.MVInputStyle.IsSelectItemWithoutPlaceholder)
                {
                    //如果是存放在代码表中的要素，该值只能存放要素代码，而不能存放要素行Id
                    if (columnInfo.DicColumn.CodeFormat != "####")
                    {
                        // An empty selection, where the Tag is null or DBNull, gives '0', which
                        // the caller's numeric branch stores as zero.
                        if (gridCtrl.ActiveSheet.Cells[curRow, curCol].Tag != null
                            && gridCtrl.ActiveSheet.Cells[curRow, curCol].Tag != DBNull.Value)
                        {
                            int elementItemId = ((ElementItem)gridCtrl.ActiveSheet.Cells[curRow, curCol].Tag).ElementItemID;
                            controlValue = elementItemId.ToString();
                        }
                        else
                        {
                            controlValue = "0";
                        }
                    }
                    else
                    {
                        // Code-format '####' elements take the displayed cell text.
                        controlValue = gridCtrl.ActiveSheet.Cells[curRow, curCol].Text;
                    }
                }
                else
                {
                    controlValue = gridCtrl.ActiveSheet.Cells[curRow, curCol].Text;
                }
            }
            else
            {
                controlValue = gridCtrl.ActiveSheet.Cells[curRow, curCol].Text;
            }
            return controlValue;
        }
        /// <summary>
        /// 添加异常信息至异常类中
        /// </summary>
        /// <param name="baseUIC">自定义控件</param>
        /// <param name="ex">异常对象</param>
        /// <param name="paraName">参数名</param>
        /// <param name="ParaValue">参数值</param>
        private void AddExceptionData(SFRevenueCreator baseUIC, Exception ex, string paraName, object ParaValue)
        {
            try
            {
                // The key is the type's full name, then '[Module.Method]' of the throwing member,
                // then '<paraName>', for example 'Ns.Type.[Mod.dll.Method].<curRow>'.
                string styleUICName = baseUIC == null ? "" : baseUIC.GetType().FullName;
                string methodPath = ex == null || ex.TargetSite == null ? "" : ex.TargetSite.Module.Name + "." + ex.TargetSite.Name;
                string dataTag = string.Format("{0}.[{1}].<{2}>", styleUICName, methodPath, paraName);
                // An existing entry under the same key is kept, so the first row index recorded on
                // the exception wins when it passes through several helpers.
                if (!ex.Data.Contains(dataTag))
                {
                    ex.Data.Add(dataTag, ParaValue);
                }
            }
            catch { }
        }

        /// <summary>
        /// 删除业务数据
        /// </summary>
        /// <param name="listOldVoucherDTO"></param>
        /// <param name="listNewVoucherDTO"></param>
        /// <param name="errMsg"></param>
        /// <returns>ccid</returns>
        private int DelBussData(int curRow, List<LANDANEX.Framework.DTO.VoucherDTO> listOldVoucherDTO, List<LANDANEX.Framework.DTO.VoucherDTO> listNewVoucherDTO, out string errMsg)
        {
            try
            {
                // Deletion is keyed only by the row's BILLID cell, and no other cell of the row is
                // read.
                int colIndexBILLID = ZYDataGridStyleUIC.GetFieldVColNo(1, "BILLID");
                if (colIndexBILLID < 0)
                {
                    throw new Exception("单据定义中没有定义BILLID列。");
                }
                int billID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[curRow, colIndexBILLID].Text);
                string errMsgSF;
                // A false result or an exception from the service becomes -1 with a message.
                // Errors before this point, such as a bad BILLID cell, are rethrown with the row
                // index attached.
                try
                {
                    errMsgSF = "";
                    if (!SFRevenueService.Delete(billID, ref errMsgSF))
                    {
                        errMsg = errMsgSF;
                        return -1;
                    }
                }
                catch (Exception ex)
                {
                    errMsg = ex.Message;
                    return -1;
                }
                // The new list gets a stub DTO holding only VCHTYPEID and BILLID, and the old list
                // is left empty; DoDeleteAction passes both to DoAccount.
                LANDANEX.Framework.DTO.VoucherDTO voucherDTO = new LANDANEX.Framework.DTO.VoucherDTO();
                listNewVoucherDTO.Clear();
                listOldVoucherDTO.Clear();
                voucherDTO.VCHTYPEID = VoucherID;
                voucherDTO.BILLID = billID;
                listNewVoucherDTO.Add(voucherDTO);
                errMsg = "";
                // The BILLID returned here is what DoDeleteAction and its callers hold as the
                // ccid.
                return billID;
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "curRow", curRow);
                throw ex;
            }
        }
        #endregion
    }
}
