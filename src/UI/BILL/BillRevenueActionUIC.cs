/*
 * Runs the special-account revenue voucher grid of a BillRevenueForm. It validates and saves new
 * rows, modifies and deletes saved rows, and gives the workflow framework lists of bill IDs
 * together with the old and new DTO lists kept on the form. The Pre*UI methods check the shared
 * RevenueManaUIC EditState and the row selection, then switch that state; the matching *BO methods
 * call ISFRevenueService; the *UI methods then lock rows, clear the action column and restore row
 * headers. Many methods remove the summary row before touching the grid and add it back
 * afterwards, so row indices count data rows only. When a row is saved, GetCurrowCCID gives it a
 * CCID: merge rows reuse a cached or previously posted CCID that matches their merge fields, and
 * other rows get a new one. Rows that came from source records also get a mapping saved through
 * MCSOURCEBLL, and deleting a row removes that mapping.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;


using LANDANEX.SF.UI.BasicForm;
using LANDANEX.SF.UI.BasicUIC;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Excel;

using Raltetec.Tools.UtilityLib;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using LANDANEX.Framework.DTO;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.Framework.ApplicationContext;
using ApplicationContext = LANDANEX.Framework.ApplicationContext;

using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.WF.Model;
using LANDANEX.VM;
using LANDANEX.VM.Model;
using LANDANEX.PT.Report.FastReportNet;
using LANDANEX.PT.BLL.MC;
using LANDANEX.PT.Model.MC;

using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.UI.MCForm;

using LANDANEX.SF.BLL;
using LANDANEX.SF.MODEL.SFBill;

namespace LANDANEX.SF.UI.BILL
{
    /// <summary>
    /// Controller bound to one BillRevenueForm. The constructor hands it the form's main spread and
    /// stores it back on the form as ActionUIC; grid access then goes through the inherited
    /// FPMainVoucher and CurrFpSpreadStyle.
    /// </summary>
    public class BillRevenueActionUIC : SFWFActionBaseUIC, ISFActionUIC
    {
        /// <summary>
        /// 是否提示过其无法按预设方案（合并）生成专户收入指标（多专户合并时检查到存在未合并情况）
        /// </summary>
        private bool mHaveShowmessage = false;

        /// <summary>
        /// 保存专户指标时，已确定的可以合并的专户指标（键为合并查找条件，值为CCID）
        /// </summary>
        private Dictionary<string, int> CurrDicCCId = new Dictionary<string, int>();

        #region 属性

        private BillRevenueForm currForm;
        public BillRevenueForm CurrForm
        {
            get { return currForm; }
            set { currForm = value; }
        }

        /// <summary>
        /// Fixed table alias. The data-right checks in the three import actions pass the same
        /// literal "t" rather than reading this property.
        /// </summary>
        public string TableAliaseName
        {
            get
            {
                return "t";
            }
        }

        /// <summary>
        /// 当前的远程服务对象
        /// </summary>
        ISFRevenueService SFBillBll = null;

        /// <summary>
        /// Created lazily from SFBOFactory on first access and cached in SFBillBll, so every later
        /// call in this controller uses the same service object.
        /// </summary>
        internal ISFRevenueService SFBillService
        {
            get
            {
                if (SFBillBll == null)
                {
                    SFBillBll = SFBOFactory.GetSFRevenueService();
                }
                return SFBillBll;
            }
        }
        /// <summary>
        /// primaryMainKeyName names the BILLID column used to read a row's bill ID; primaryKeyName
        /// is overwritten in the constructor with the same "REVENUEID" value that getPrimaryKeyName
        /// returns.
        /// </summary>
        protected string primaryMainKeyName = "BILLID";
        protected string primaryKeyName = "REVENUEID";
        #endregion

        #region 构造函数

        /// <summary>
        /// The merge-warning flag and the CCID cache start empty here, and nothing else in this
        /// class clears them, so they last as long as the controller. CurrFpSpreadStyle is taken
        /// from the form's FpStyleMain and is used for every column lookup by code.
        /// </summary>
        public BillRevenueActionUIC(BillRevenueForm BillForm)
            : base(BillForm, BillForm.fpMainVoucher, null)
        {
            //初始化窗口对象
            CurrForm = BillForm;
            mHaveShowmessage = false;
            CurrDicCCId = new Dictionary<string, int>();
            //给BillForm窗口注入控制类的引用
            CurrForm.ActionUIC = this;
            primaryKeyName = this.getPrimaryKeyName();
            CurrFpSpreadStyle = currForm.FpStyleMain;
        }

        private string getPrimaryKeyName()
        {
            return "REVENUEID";
        }


        #endregion

        #region 新增BO(增加单据详细信息)

        /// <summary>
        /// 新增DO前的检査
        /// </summary>
        protected bool PreCheckForAdd()
        {
            // Adds no precondition of its own, so PreAddUI moves straight on to the edit-state
            // check.
            return true;
        }

        /// <summary>
        /// 新增单据时，显示默认值
        /// </summary>
        protected void PreSetValueForAdd()
        {
            // Fills the required element columns first, then forces E10, BILLGENTYPE and ISMERGE
            // for a manually added row. The import path in SelectBudgetAndUpdateDetailVoucher sets
            // these three to "0203", "3" and "1" instead. Merge tests the ISMERGE element code
            // against "0".
            SetDefaultValue(CurrForm.CurRow);
            CurrFpSpreadStyle.SetMainVoucherDefaultValue(CurrForm.CurRow, "E10", "ELEMENT10", "0201");
            CurrFpSpreadStyle.SetMainVoucherDefaultValue(CurrForm.CurRow, "BILLGENTYPE", "BILLGENTYPE", "1");
            CurrFpSpreadStyle.SetMainVoucherDefaultValue(CurrForm.CurRow, "ISMERGE", "ISMERGE", "0");
        }

        /// <summary>
        /// For each main-show field with input style 1 or 2 that is not computed and is required,
        /// takes the first element item the user may use for that column and writes it into the
        /// row. Which text is written depends on ShowStyle: 1 writes the code, 2 the name, 3
        /// "[code]name". The item itself goes into the cell Tag, which Merge, GetMergeString and
        /// ValidateMergeColumnInputData read later.
        /// </summary>
        public void SetDefaultValue(int row)
        {
            var colNo = -1;
            var lstFields = VMService.GetVoucherMainShow(base.VoucherDefineInfo.VoucherID);
            foreach (var item in lstFields)
            {
                if (item.InputStyle == 1 || item.InputStyle == 2)
                {
                    if (item.COMPUTETYPE == 0 && item.IsMustInput == 1)
                    {
                        var singleColumn = DCService.GetSingleTableColumn(item.ColumnID);
                        var list = PT.DC.PTElement.GetElementItemsByLevel(singleColumn.SourceElement, singleColumn.UseLevel, ApplicationContext.BusinessParameters.UserID, CurrForm.MenuID);
                        colNo = CurrForm.FpStyleMain.GetFieldVColNo(1, singleColumn.ColumnCode);
                        // A column that is not on the grid (-1), or a user with no usable items,
                        // leaves the cell empty and untagged.
                        if (colNo == -1 || list.Count <= 0)
                        {
                            continue;
                        }
                        switch (item.ShowStyle)
                        {
                            case 1:
                                FPMainVoucher.ActiveSheet.Cells[row, colNo].Text = list[0].ElementItemCode;
                                break;
                            case 2:
                                FPMainVoucher.ActiveSheet.Cells[row, colNo].Text = list[0].ElemnetItemName;
                                break;
                            case 3:
                                FPMainVoucher.ActiveSheet.Cells[row, colNo].Text = "[" + list[0].ElementItemCode + "]" + list[0].ElemnetItemName;
                                break;
                        }
                        // The Tag is set even when ShowStyle is outside 1..3; in that case the
                        // cell text is left unchanged.
                        FPMainVoucher.ActiveSheet.Cells[row, colNo].Tag = list[0];
                        continue;
                    }
                }
                // Input style 3 columns are not given an element. Only those whose CodeFormat is
                // exactly "####-##-##" are filled, and they receive the login time as text.
                if (item.InputStyle == 3)
                {
                    var column = DCService.GetSingleTableColumn(item.ColumnID);
                    colNo = CurrForm.FpStyleMain.GetFieldVColNo(1, column.ColumnCode);
                    if (colNo != -1 && column.CodeFormat.Equals("####-##-##"))
                    {
                        FPMainVoucher.ActiveSheet.Cells[row, colNo].Text = ApplicationContext.BusinessParameters.UserLoginTime.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 增加一条单据信息
        /// </summary>
        /// <param name="boInvokeResult"></param>
        /// <returns></returns>
        protected List<int> AddBussData(PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            // Every row whose header reads "*" is validated before any row is created, so one
            // missing required value stops the whole save before any row reaches the service.
            try
            {
                // Ending cell edit mode first puts the last typed value into the cell text that
                // validation and CreateSFData read.
                FPMainVoucher.EditMode = false;
                string errMsg = "";
                for (int row = 0; row < FPMainVoucher.ActiveSheet.RowCount; row++)
                {
                    //验证单据行的必填项是否已经输入了数据
                    if (FPMainVoucher.ActiveSheet.RowHeader.Cells[row, 0].Text == "*")
                    {
                        if (!ValidateMustInputColumns(row, CurrFpSpreadStyle, out errMsg))
                        {
                            boInvokeResult.Success = false;
                            boInvokeResult.ErrMsg = errMsg;
                            return null;
                        }
                    }
                }
                List<int> lst = CreateSFData(boInvokeResult);
                return lst;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Turns each new ("*") row into an SFRevenueModel and creates it through the service one
        /// row at a time. If a row fails, the method returns null with the message in
        /// boInvokeResult; rows processed before it have already gone through Create. Only after
        /// every row succeeds are the workflow lists filled and the bill IDs returned in grid
        /// order.
        /// </summary>
        private List<int> CreateSFData(PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                string errMsg = "";
                List<int> intBillLst = new List<int>();// 批量
                List<SFRevenueModel> lstSf = new List<SFRevenueModel>();
                for (int row = 0; row < FPMainVoucher.ActiveSheet.RowCount; row++)
                {
                    if (FPMainVoucher.ActiveSheet.RowHeader.Cells[row, 0].Text == "*")
                    {
                        var type = Type.GetType("LANDANEX.SF.MODEL.SFBill.SFRevenueModel");
                        var primaryColumnNo = CurrFpSpreadStyle.GetFieldVColNo(1, "REVENUEID");
                        SFRevenueModel zyDTO = new SFRevenueModel();
                        // The DTO is added to the list before it is filled, so lstSf keeps grid
                        // order and lstSf[0] is the topmost new row.
                        lstSf.Add(zyDTO);
                        GetCurrentVoucherDTOInfo(zyDTO, type, row);
                        // The CCID is settled before the amount is read; GetCurrowCCID may also
                        // throw ApplicationException when the account or merge columns are not
                        // configured.
                        if (!GetCurrowCCID(zyDTO, row, ref errMsg)) //验证指标并得到ccid                                                  
                        {
                            boInvokeResult.Success = false;
                            boInvokeResult.ErrMsg = errMsg;
                            return null;
                        }
                        zyDTO.AMT = Convert.ToDecimal(FPMainVoucher.ActiveSheet.Cells[row, CurrFpSpreadStyle.GetFieldVColNo(1, "AMT")].Text);
                        // The grid shows amounts in display units. For example, with MoneyUnits
                        // 10000 a cell text of 12.5 is stored as 125000; DynamicSqlMainShow
                        // divides by the same factor on export.
                        zyDTO.AMT = zyDTO.AMT * Convert.ToDecimal(ApplicationContext.BusinessParameters.MoneyUnits);
                        zyDTO.DataState = PT.UIControl.DetailRowState.Added;
                        // The DTO is kept in the REVENUEID cell's Tag. AddUI calls
                        // ResetCurRowValue, which reads this object back to show the BILLID,
                        // BILLNO, CCID and BILLSEQ it carries after Create.
                        FPMainVoucher.ActiveSheet.Cells[row, primaryColumnNo].Tag = zyDTO;
                        boInvokeResult.Success = SFBillService.Create(zyDTO, ref errMsg);

                        if (!boInvokeResult.Success)
                        {
                            boInvokeResult.ErrMsg = errMsg;
                            return null;
                        }
                        else
                        {
                            // Only rows imported through ReceiveRPUI (Import state) carry an
                            // MCSOURCEDTO in the row Tag; for these a source-to-target mapping is
                            // saved right after the row is created.
                            if (CurrForm.RevenueManaUIC.EditState == LANDANEX.PT.UIControl.EditState.Import)
                            {
                                MCSOURCEDTO sourceDTO = (MCSOURCEDTO)FPMainVoucher.ActiveSheet.Rows[row].Tag;
                                string strerr = AddMapping(zyDTO, sourceDTO);
                                if (strerr.Length > 0)
                                {
                                    boInvokeResult.Success = false;
                                    boInvokeResult.ErrMsg = strerr;
                                    return null;
                                }
                            }
                        }
                    }
                }
                if (boInvokeResult.Success)
                {
                    // The form's new-DTO list is rebuilt from the created rows. Each entry gets
                    // the voucher type, the phrase code of the menu's workflow and the ISMODIFIED,
                    // ISFROM, ISTO and control-ID flags.
                    CurrForm.ListNewVoucherDTO.Clear();
                    for (int i = 0; i < lstSf.Count; i++)
                    {
                        CurrForm.ListNewVoucherDTO.Add(lstSf[i]);
                        lstSf[i].VCHTYPEID = CurrForm.MainBillTypeID;
                        lstSf[i].PHRASECODE = MAService.FindPhraseCode(WFService.FindWFDescByMenu(currForm.MenuID));
                        lstSf[i].ISMODIFIED = 1;
                        lstSf[i].ISFROM = false;
                        lstSf[i].ISTO = true;
                        lstSf[i].FROMCTRLID = 0;
                        lstSf[i]. TOCTRLID = 0;
                       
                        intBillLst.Add(lstSf[i].BILLID);

                    }
                    // When several rows are created in one save, the form's current bill is the
                    // first of them.
                    CurrForm.CurrBillID = lstSf[0].BILLID;
                    return intBillLst;
                }
                else
                {
                    boInvokeResult.ErrMsg = errMsg;
                    return null;
                }
            }
            catch (Exception e)
            {
                throw (e);
            }
        }
        #endregion

        #region 修改BO
        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="currow"></param>
        /// <param name="boInvokeResult"></param>
        protected int ModifyData(int currow, PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            // The summary row is taken out before ModifySFData so that currow indexes a data row,
            // and it is added back once the update returns.
            CurrForm.RevenueManaUIC.RemoveSumRow();
            int rints = ModifySFData(currow, boInvokeResult);
            CurrForm.RevenueManaUIC.AddSumRow();
            return rints;
        }

        /// <summary>
        /// Rebuilds one DTO from the edited row, rescales AMT by MoneyUnits as CreateSFData does,
        /// and sends it to Update as a one-element list. The CCID is not recomputed here; it is
        /// whatever GetCurrentVoucherDTOInfo read from the row.
        /// </summary>
        private int ModifySFData(int curRow, PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                string errMsg = "";
                FPMainVoucher.EditMode = false;
                // Validation uses the same main and detail required-column check as the add path,
                // scoped to this row.
                if (!ValidateMustInputColumns(curRow, CurrFpSpreadStyle, out errMsg))
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = errMsg;
                    return -1;
                }

                List<SFRevenueModel> lstSf = new List<SFRevenueModel>();
                var type = Type.GetType("LANDANEX.SF.MODEL.SFBill.SFRevenueModel");

                var primaryColumnNo = CurrFpSpreadStyle.GetFieldVColNo(1, "REVENUEID");
                lstSf.Add(new SFRevenueModel());
                GetCurrentVoucherDTOInfo(lstSf[0], type, curRow);

                //修改过金额-----
                lstSf[0].AMT = Convert.ToDecimal(FPMainVoucher.ActiveSheet.Cells[curRow, CurrFpSpreadStyle.GetFieldVColNo(1, "AMT")].Text);
                lstSf[0].AMT = lstSf[0].AMT * Convert.ToDecimal(ApplicationContext.BusinessParameters.MoneyUnits);
                //-------------------------
                lstSf[0].DataState = PT.UIControl.DetailRowState.Modified;
                FPMainVoucher.ActiveSheet.Cells[curRow, primaryColumnNo].Tag = lstSf[0];
                boInvokeResult.Success = SFBillService.Update(lstSf, ref errMsg);
                if (boInvokeResult.Success)
                {
                    CurrForm.ListNewVoucherDTO.Clear();
                    for (int i = 0; i < lstSf.Count; i++)
                    {
                        // The only DTO was set to Modified just above, so it takes the Modified
                        // branch. That branch fills ListOldVoucherDTO from a fresh Select by
                        // REVENUEID and ListNewVoucherDTO from the edited object; the other states
                        // add nothing.
                        switch (lstSf[i].DataState)
                        {
                            case PT.UIControl.DetailRowState.Added:
                                continue;
                            case PT.UIControl.DetailRowState.Modified:
                                {
                                    CurrForm.ListOldVoucherDTO.Clear();
                                    // Select runs after Update has already returned success.
                                    SFRevenueModel dtoold = SFBillService.Select(lstSf[i].REVENUEID);
                                    dtoold.VCHTYPEID = CurrForm.MainBillTypeID;
                                    dtoold.ISMODIFIED = 0;
                                    dtoold.ISFROM = false;
                                    dtoold.ISTO = true;
                                    dtoold.FROMCTRLID = 0;
                                    dtoold.TOCTRLID = 0;
                                    CurrForm.ListOldVoucherDTO.Add(dtoold);

                                    CurrForm.ListNewVoucherDTO.Add(lstSf[i]);
                                    lstSf[i].VCHTYPEID = CurrForm.MainBillTypeID;
                                    // The new DTO gets a fixed phrase code here, whereas
                                    // CreateSFData looks the phrase code up from the menu's
                                    // workflow.
                                    lstSf[i].PHRASECODE = 60;
                                    lstSf[i].ISMODIFIED = 1;
                                    lstSf[i].ISFROM = false;
                                    lstSf[i].ISTO = true;
                                    lstSf[i].FROMCTRLID = 0;
                                    lstSf[i].TOCTRLID = 0;

                                    break;
                                }
                            case PT.UIControl.DetailRowState.Deleted:
                                continue;
                            default:
                                continue;
                        }
                    }
                    CurrForm.CurrBillID = lstSf[0].BILLID;
                    return lstSf[0].BILLID;
                }
                else
                {
                    boInvokeResult.ErrMsg = errMsg;
                    return -1;
                }
            }
            catch (Exception ex)
            {
                // The row index is attached to the exception before it is rethrown, so the handler
                // higher up can report which row failed.
                AddExceptionData(this, ex, "curRow", curRow);
                throw (ex);
            }
        }
        #endregion



        #region 基类重头虚方法的重载
        /// <summary>
        /// 重置当前行主键的值
        /// </summary>
        /// <param name="curRow"></param>
        protected void ResetCurRowValue(int curRow)
        {
            // Copies the service-assigned identifiers from the DTO kept in the REVENUEID cell's
            // Tag back into the row. BILLID goes to the BILLID column, BILLNO and CCID to their
            // own columns, and BILLSEQ to the primaryKeyName (REVENUEID) column. The Tag must
            // already hold an SFRevenueModel, as CreateSFData leaves it; otherwise the cast or the
            // dereference throws.
            try
            {

                int primaryColumnNo = -1;
                primaryColumnNo = CurrFpSpreadStyle.GetFieldVColNo(1, primaryMainKeyName);

                int primaryColumnNoInService = CurrFpSpreadStyle.GetFieldVColNo(1, "REVENUEID");
                SFRevenueModel zyDTO = (SFRevenueModel)FPMainVoucher.ActiveSheet.Cells[curRow, primaryColumnNoInService].Tag;

                FPMainVoucher.ActiveSheet.Cells[curRow, primaryColumnNo].Text = zyDTO.BILLID.ToString();
                string sfid = zyDTO.BILLNO;
                string sfseqid = zyDTO.BILLSEQ.ToString();
                string ccid = Convert.ToString(zyDTO.CCID);

                FPMainVoucher.ActiveSheet.Cells[curRow, CurrFpSpreadStyle.GetFieldVColNo(1, "BILLNO")].Text = sfid;
                FPMainVoucher.ActiveSheet.Cells[curRow, CurrFpSpreadStyle.GetFieldVColNo(1, "CCID")].Text = ccid;
                FPMainVoucher.ActiveSheet.Cells[curRow, CurrFpSpreadStyle.GetFieldVColNo(1, primaryKeyName)].Text = sfseqid;
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "curRow", CurrForm.CurRow);
                throw (ex);
            }
        }

        /// <summary>
        /// 汇总自有收入-1-由单位从其他专户拨入的资金
        /// 导入方式：导入excel或模板
        /// </summary>
        /// <param ></param>
        public bool ImpExcelUI(WFActionDesc actionDesc)
        {
            //判断是否不处于浏览状态，若不是，则提示用户先退出正在编辑的单据
            if (CurrForm.RevenueManaUIC.EditState != LANDANEX.PT.UIControl.EditState.Browse)
            {
                ShowInformationMsg(Resource.INFO_41004);
                return false;
            }
            // A data right of "none" ends the action with false and no message; any other value
            // allows it.
            var sOper = this.GetUserAllDataRight(ApplicationContext.BusinessParameters.UserID, currForm.MenuID, "t", VoucherMainTableDefine.TableID);
            if (sOper == "none")
            {
                return false;
            }
            CurrForm.RevenueManaUIC.RemoveSumRow();

            CurrForm.RevenueManaUIC.EditState = LANDANEX.PT.UIControl.EditState.Add;
            CurrForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;

            //导入
            var frmReceiveFromExcel = new BillImpExcelFileForm();
            var receiveFromUIC = new BillImpExcelFileUIC(frmReceiveFromExcel);
            frmReceiveFromExcel.MainBillTypeID = currForm.MainBillTypeID;
            DialogResult rint;
            receiveFromUIC.ImpRevenueExcelFileData(CurrForm, actionDesc, out rint);
            if (rint == System.Windows.Forms.DialogResult.Cancel)
            {
                CancelAddData();
            }

            CurrForm.RevenueManaUIC.AddSumRow();

            return true;
        }

        /// <summary>
        /// 汇总自有收入-2-由单位从其他专户拨入的资金
        /// 导入方式：从预算执行子系统的已审核的WTZJ导入
        /// </summary>
        /// <param name="actionDesc"></param>
        public bool ReceiveSuperUI(WFActionDesc actionDesc)
        {
            //判断是否不处于浏览状态，若不是，则提示用户先退出正在编辑的单据
            if (CurrForm.RevenueManaUIC.EditState != LANDANEX.PT.UIControl.EditState.Browse)
            {
                ShowInformationMsg(Resource.INFO_41004);
                return false;
            }
            var sOper = this.GetUserAllDataRight(ApplicationContext.BusinessParameters.UserID, currForm.MenuID, "t", VoucherMainTableDefine.TableID);
            if (sOper == "none")
            {
                return false;
            }
            CurrForm.RevenueManaUIC.RemoveSumRow();
            CurrForm.RevenueManaUIC.EditState = LANDANEX.PT.UIControl.EditState.Add;
            CurrForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;

            DialogResult rint;
            var frmSelectViews = new BillRevenueDownLoadForm(CurrForm.MenuID);
            frmSelectViews.SelectSoruceData(CurrForm, actionDesc, "", FPMainVoucher.ActiveSheet.RowCount - 1, true, out rint);
            if (rint == System.Windows.Forms.DialogResult.Cancel)
            {
                CancelAddData();
            }
            CurrForm.RevenueManaUIC.AddSumRow();

            return true;
        }

        /// <summary>
        /// 汇总自有收入-3-从收入指标进行资金的归集
        /// 导入方式：从收入指标汇总中选择
        /// </summary>
        /// <param name="actionDesc"></param>
        public bool ReceiveRPUI(WFActionDesc actionDesc)
        {
            //判断是否不处于浏览状态，若不是，则提示用户先退出正在编辑的单据
            if (CurrForm.RevenueManaUIC.EditState != LANDANEX.PT.UIControl.EditState.Browse)
            {
                ShowInformationMsg(Resource.INFO_41004);
                return false;
            }
            var sOper = this.GetUserAllDataRight(ApplicationContext.BusinessParameters.UserID, currForm.MenuID, "t", VoucherMainTableDefine.TableID);
            if (sOper == "none")
            {
                return false;
            }
            CurrForm.RevenueManaUIC.RemoveSumRow();
            CurrForm.RevenueManaUIC.EditState = LANDANEX.PT.UIControl.EditState.Import;
            CurrForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;
            SelectBudgetAndUpdateDetailVoucher(actionDesc);

            CurrForm.RevenueManaUIC.AddSumRow();
            return true;
        }

        /// <summary>
        /// 汇总自有收入-3-从收入指标进行资金的归集
        /// 导入方式：从收入指标汇总中选择
        /// </summary>
        public void SelectBudgetAndUpdateDetailVoucher(WFActionDesc actionDesc)
        {
            try
            {
                List<MCSOURCEDTO> lst = new List<MCSOURCEDTO>();
                // Rows whose action column is non-empty are the ones currently being added or
                // edited; their source DTOs are collected bottom-up and handed to the selection
                // dialog.
                for (int i = FPMainVoucher.ActiveSheet.Rows.Count - 1; i >= 0; i--)
                {
                    if (!String.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[i, 0].Text))
                    {
                        lst.Add((MCSOURCEDTO)FPMainVoucher.ActiveSheet.Rows[i].Tag);
                    }
                }

                VmVoucherDefine vouDef = VMService.GetSingleVoucherDefineByCode("030905");//专户收入单
                MCSelForm frm = new MCSelForm(CurrForm.MainBillTypeID, vouDef.VoucherID, lst);
                if (frm.ShowDialog(CurrForm) == DialogResult.Cancel)
                {
                    // A cancelled selection rolls back any rows added in this state. ReceiveRPUI
                    // still adds the summary row back and returns true.
                    CancelAddData();
                    return;
                }
                DataTable tb = null;//查询变动单据
                int rowindex = -1;//当前单据的行号

                ColumnInfo columninfo;
                int k = -1;//查找列号
                DC.ElementItem elementitemtmp;
                for (int i = 0; i < frm.McsList.Count; i++)
                {
                    tb = GetSourceData(frm.McsList[i]);
                    // New rows always go after the current last row.
                    rowindex = FPMainVoucher.ActiveSheet.RowCount;
                    if (rowindex <= 0)//如果是第一行
                    {
                        // On an empty grid, the postfix increment returns the old count 0 as the
                        // new row index and grows the sheet by one row; otherwise one row is
                        // inserted at the end.
                        rowindex = FPMainVoucher.ActiveSheet.Rows.Count++;
                    }
                    else
                    {
                        FPMainVoucher.ActiveSheet.Rows.Add(rowindex, 1);
                    }
                    FPMainVoucher.ActiveSheet.Rows[rowindex].Tag = frm.McsList[i];
                    // Column 0 holds the action ID. SaveBill reads it to raise the workflow
                    // action, and PreModiUI reads it to tell whether the row is already in this
                    // action.
                    FPMainVoucher.ActiveSheet.Cells[rowindex, 0].Text = actionDesc.ActionDescID.ToString();
                    FPMainVoucher.ActiveSheet.Rows[rowindex].VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
                    // The current header text is kept in the header Tag so AddUI can put it back
                    // after the row stops being new.
                    FPMainVoucher.ActiveSheet.RowHeader.Cells[rowindex, 0].Tag = FPMainVoucher.ActiveSheet.RowHeader.Cells[rowindex, 0].Text;
                    (this.currForm.RevenueManaUIC.CurrFpSpreadStyle).SetRowNewState(1, rowindex);
                    this.currForm.CurRow = rowindex;
                    FPMainVoucher.Focus();
                    FPMainVoucher.ActiveSheet.SetActiveCell(rowindex, 2);

                    SetDefaultValue(rowindex);
                    CurrFpSpreadStyle.SetMainVoucherDefaultValue(CurrForm.CurRow, "E10", "ELEMENT10", "0203");
                    CurrFpSpreadStyle.SetMainVoucherDefaultValue(CurrForm.CurRow, "BILLGENTYPE", "BILLGENTYPE", "3");
                    CurrFpSpreadStyle.SetMainVoucherDefaultValue(CurrForm.CurRow, "ISMERGE", "ISMERGE", "1");

                    // Walks every grid column that has ColumnInfo in its header Tag and copies the
                    // matching column from the source table.
                    for (int j = 0; j < FPMainVoucher.ActiveSheet.ColumnCount; j++)
                    {
                        if (FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, j].Tag != null)
                        {
                            columninfo = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, j].Tag;

                            // Identity and merge columns are never copied from the source: CCID,
                            // BILLID and BILLSEQ are assigned on save, and E09, E10, BILLGENTYPE
                            // and ISMERGE keep the values set by the defaults above.
                            if (columninfo.DicColumn.ColumnCode.ToUpper() == "CCID" ||
                                columninfo.DicColumn.ColumnCode.ToUpper() == "BILLID" ||
                                columninfo.DicColumn.ColumnCode.ToUpper() == "BILLSEQ" ||
                                columninfo.DicColumn.ColumnCode.ToUpper() == "E09" ||
                                columninfo.DicColumn.ColumnCode.ToUpper() == "E10" ||
                                columninfo.DicColumn.ColumnCode.ToUpper() == "BILLGENTYPE" ||
                                columninfo.DicColumn.ColumnCode.ToUpper() == "ISMERGE")
                            {
                                continue;
                            }

                            // A grid column with no same-named column in the source table is left
                            // as the defaults set it.
                            k = tb.Columns.IndexOf(columninfo.DicColumn.ColumnCode);
                            if (k == -1)
                            {
                                continue;
                            }
                            if (columninfo.DicColumn.SourceElement.Length > 0)
                            {
                                // For CodeFormat "9" the source value is an element item ID that
                                // is looked up. ShowStyle 0 shows the code, 1 the name, anything
                                // else "[code]name". The item is stored in the Tag even when the
                                // lookup returns ElementItemID -1, and in that case the text stays
                                // as it was.
                                if (columninfo.DicColumn.CodeFormat == "9")
                                {
                                    elementitemtmp = (DCService.GetSingleElementItem(columninfo.DicColumn.SourceElement, Convert.ToInt32(tb.Rows[0][k])));
                                    if (elementitemtmp.ElementItemID != -1)
                                    {
                                        if (columninfo.VmMainShow.ShowStyle == 0)
                                        {
                                            FPMainVoucher.ActiveSheet.Cells[rowindex, j].Text = elementitemtmp.ElementItemCode;
                                        }
                                        else if (columninfo.VmMainShow.ShowStyle == 1)
                                        {
                                            FPMainVoucher.ActiveSheet.Cells[rowindex, j].Text = elementitemtmp.ElemnetItemName;
                                        }
                                        else
                                        {
                                            FPMainVoucher.ActiveSheet.Cells[rowindex, j].Text = "[" + elementitemtmp.ElementItemCode + "]" + elementitemtmp.ElemnetItemName;
                                        }
                                    }
                                    FPMainVoucher.ActiveSheet.Cells[rowindex, j].Tag = elementitemtmp;
                                }
                                else if (columninfo.DicColumn.CodeFormat == "####")
                                {
                                    FPMainVoucher.ActiveSheet.Cells[rowindex, j].Text = tb.Rows[0][k].ToString();
                                }
                                else
                                {
                                    FPMainVoucher.ActiveSheet.Cells[rowindex, j].Text = tb.Rows[0][k].ToString();
                                }
                            }
                            else
                            {
                                FPMainVoucher.ActiveSheet.Cells[rowindex, j].Text = tb.Rows[0][k].ToString();
                            }
                        }
                    }
                }
                // This controller's own EditState is also set to Import, next to the
                // RevenueManaUIC state that ReceiveRPUI already set and that other methods check.
                EditState = LANDANEX.PT.UIControl.EditState.Import;
                CurrForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;
                FPMainVoucher.ActiveSheet.OperationMode = OperationMode.Normal;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// 根据源对象和业务配置得到指标数据
        /// </summary>
        /// <param name="mcSourceDTO"></param>
        /// <returns></returns>
        private DataTable GetSourceData(MCSOURCEDTO mcSourceDTO)
        {
            //查询源单据分表：即得到单据类型id得到源单据分表代码
            string sb = string.Format("select t.shortname from {0}t_dicbilltype t where t.itemid={1}", this.SFBillService.Schema, mcSourceDTO.VOUCHERID);
            // SFBillBll is read directly here. It is already set because the format call on the
            // line above went through the SFBillService property.
            String voucherShort = this.SFBillBll.FindDataBySQL(sb).Rows[0][0].ToString();

            VmVoucherDefine vouDef = this.VMService.GetSingleVoucherDefineByCode(voucherShort);
            //取得单据定义中对应的单据主表或细表的ID值
            int tableId = -1;
            if (vouDef.VoucherStyle == 1)
            {
                tableId = vouDef.VoucherMainTable;
            }
            else
            {
                tableId = vouDef.VoucherDetailTable;
            }
            //根据单据分表定义ID，查询表定义，得到单据分表代码（表名）
            DicTable singleTable = DCService.GetSingleTable(tableId);

            return this.SFBillBll.FindDataBySQL(string.Format("select * from {0}{1} where {2}={3}", this.SFBillBll.Schema, singleTable.TableCode, singleTable.KeyColumn, mcSourceDTO.PKVALUE));
        }
        #endregion

        #region 删除当前DO(增加单据详细信息)

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="curRow"></param>
        /// <param name="boInvokeResult"></param>
        /// <returns></returns>
        protected int DelBussData(int curRow, PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                int nID = GetCurrentBillId(primaryMainKeyName, curRow, CurrFpSpreadStyle);
                string errMsg = "";
                boInvokeResult.Success = SFBillService.Delete(nID, ref errMsg);
                #region 删除内转意义映射关系
                int ccidColumnNo = CurrForm.FpStyleMain.GetFieldVColNo(1, "CCID");
                // Deletion needs the CCID column; without it the method throws before any mapping
                // is touched, although the bill delete has already been called.
                if (ccidColumnNo < 0)
                {
                    throw new Exception("单据定义中没有定义CCID列。");
                }
                // The CCID is taken from CurrForm.CurRow; DelBO passes that same row, so both
                // refer to one row.
                int ccid = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[currForm.CurRow, ccidColumnNo].Text);


                string errstr = DeleteSFMapping(nID, ccid);
                if (errstr.Length > 0)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = errstr;
                    return -1;
                }
                #endregion
                if (!boInvokeResult.Success)
                {
                    boInvokeResult.ErrMsg = errMsg;
                    return -1;
                }
                else
                {
                    CurrForm.ListOldVoucherDTO.Clear();
                    CurrForm.ListNewVoucherDTO.Clear();
                    SFRevenueModel newDto = new SFRevenueModel();
                    newDto.BILLID = nID;
                    newDto.VCHTYPEID = currForm.MainBillTypeID;
                    CurrForm.ListNewVoucherDTO.Add(newDto);
                    return nID;
                }
            }
            catch (Exception ex)
            {

                AddExceptionData(this, ex, "curRow", curRow);
                throw (ex);
            }
        }
        #endregion

        /// <summary>
        /// 获得当前单据分表的信息
        /// </summary>
        protected void setCurrMainBillID()
        {
            this.CurrForm.MainBillTypeID = CurrForm.MainBillTypeID;
        }




        /// <summary>
        /// 查找收入部分中相应的指标数据，从而可以确定相应的指标数据
        /// </summary>
        /// <param name="phraseCode">随着不同的工作流阶段而变化的历史阶段代码,如记账阶段代码，修改阶段存盘阶段代码等等</param>
        /// <param name="plusSQL">特定条件下查询特定的收入部分的指标</param>
        /// <returns></returns>
        public int FindCCIDInRecord(int phraseCode, string plusSQL)
        {
            //绕过飞入老账的记录（因为他们的ISMERGE属性也为1，但是未参加合并）
            if (plusSQL.IndexOf("ISMERGE") <= 0)
            {
                plusSQL = "(" + plusSQL + " and ISMERGE=0)";
            }

            // Matches posted, non-charged-off records of the given phrase code and groups by ccid,
            // so each distinct CCID appears once; a single row's CCID is used.
            string strsql = string.Format(@"select ccid from {0}t_marecord t1,{0}t_mavoucher t2 
where t1.vchid=t2.vchid and chargeoff=0 and ccid>0 and phrasecode={1} and {2}
group by ccid", SFBillService.Schema, phraseCode, plusSQL);
            try
            {
                // The query goes straight through DBAccess rather than the revenue service; only
                // the schema prefix comes from the service.
                DataTable tbl = Raltetec.Tools.DAC.DBAccess.ExecuteDataTable(CommandType.Text, strsql, "");
                if (tbl.Rows.Count == 0)
                {
                    return -1;
                }
                else if (tbl.Rows.Count == 1)
                {
                    return Convert.ToInt32(tbl.Rows[0]["CCID"].ToString());
                }
                else
                {
                    throw new Exception("返回指标数大于1");
                }

            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 得到当前单据行的指标ccid
        /// </summary>
        /// <param name="sm"></param>
        /// <param name="row"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetCurrowCCID(SFRevenueModel sm, int row, ref string errMsg)
        {
            int phraseCode = 0;
            phraseCode = MAService.FindPhraseCode(WFService.FindWFDescByMenu(currForm.MenuID));
            int ccidValue = -1;
            // Merge also throws when the ISMERGE column or its Tag is missing, so a row with no
            // ISMERGE element cannot be saved.
            if (Merge(row))//=========合并
            {
                var clm = CurrFpSpreadStyle.GetFieldVColNo(1, "SFACCOUNT");
                if (clm < 0)
                {
                    throw new ApplicationException("专户收入单未配置专户列！");
                }
                if (FPMainVoucher.ActiveSheet.Cells[row, clm].Tag == null)
                {
                    throw new ApplicationException("未选择专户！");
                }
                DC.ElementItem sfaccount = (DC.ElementItem)FPMainVoucher.ActiveSheet.Cells[row, clm].Tag;
                // The merge fields depend on the account chosen in the row, so two rows with
                // different accounts can be merged on different column sets.
                var lstFields = GetMergeFields(sfaccount.ElementItemID);
                //合并字段不用判断，一定要检查空值
                if (lstFields.Count > 0)
                {
                    var mergeErrMsg = ValidateMergeColumnInputData(row, lstFields);
                    if (mergeErrMsg.Length > 0)
                    {
                        errMsg = mergeErrMsg;
                        return false;
                    }
                    var mergeQueryCondtion = GetMergeString(row, lstFields);//合并查找条件
                    // The cache key is the full condition string, so two rows merge only when
                    // every merge field holds the same element item ID.
                    if (CurrDicCCId.Count > 0 && CurrDicCCId.ContainsKey(mergeQueryCondtion))
                    {
                        ccidValue = CurrDicCCId[mergeQueryCondtion];
                    }
                    else
                    {
                        try
                        {
                            ccidValue = FindCCIDInRecord(phraseCode, mergeQueryCondtion);
                        }
                        catch (Exception)
                        {
                            // Several posted CCIDs for one condition make merging ambiguous. The
                            // user is warned once per controller, and this row gets a fresh CCID
                            // that is not cached, so every later row with the same condition
                            // repeats the lookup.
                            if (!mHaveShowmessage)
                            {
                                ShowWarningMsg("保存专户指标数据时发现无法合并的指标数据（因为存在未正常合并的历史专户指标数据），系统将自动变为不合并操作！\r\n" + "注意：本次不合并操作不影响以后该专户指标的使用！");
                                mHaveShowmessage = true;
                            }
                            ccidValue = SFBillService.GetCCID();
                        }
                        // With no posted match, a new CCID is drawn and cached. For example, two
                        // new rows with the same account and merge values and no history: the
                        // first gets a new CCID from GetCCID, say 501, and caches it; the second
                        // finds 501 in the cache and shares it. The cache is only reset in the
                        // constructor, so the entry is also reused by later saves on this form.
                        if (ccidValue == -1)
                        {
                            ccidValue = SFBillService.GetCCID();

                            CurrDicCCId.Add(mergeQueryCondtion, ccidValue);
                        }
                    }
                }
                else
                {
                    ccidValue = SFBillService.GetCCID();
                }              
            }
            else//=========不合并
            {
                ccidValue = SFBillService.GetCCID();
            }
            sm.CCID = ccidValue;

            return true;
        }
        /// <summary>
        /// 判断是否合并(true:合并;false:不合并)
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private bool Merge(int rowIndex)
        {
            int sfaccountColNo = CurrFpSpreadStyle.GetFieldVColNo(1, "ISMERGE");
            if (sfaccountColNo < 0)
            {
                throw new ApplicationException("专户收入单未配置是否合并列！");
            }
            if (FPMainVoucher.ActiveSheet.Cells[rowIndex, sfaccountColNo].Tag == null)
            {
                throw new ApplicationException("未指定是否合并列！");
            }
            else if (((DC.ElementItem)FPMainVoucher.ActiveSheet.Cells[rowIndex, sfaccountColNo].Tag).ElementItemCode == "0")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 的得到专户合并字段集合
        /// </summary>
        /// <param name="sfaccount">专户要素ID</param>
        /// <returns></returns>
        private List<string> GetMergeFields(int sfaccount)
        {
            int mergeDefine = -1;
            List<string> lstMergeFields = new List<string>();
            var sql = string.Format(@"select l.activeelementitem  from  {0}t_vmvoucherrelationemt t,{0}t_vmvoucherrelationdtl l 
                where t.activeelement='{1}' and t.passiveelement='{2}' and t.EMTID=l.EMTID
                      and l.passiveelementitem={3} ", SFBillService.Schema, "SFMERGEDEFINE", "SFACCOUNT", sfaccount);
            DataTable dt = SFBillService.FindDataBySQL(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                mergeDefine = Convert.ToInt32(dt.Rows[0][0].ToString());
            }
            else
            {
                sql = string.Format(@"select mergeid  from  {0}t_vmmergedefine where mergecode='00' and voucherid={1} ", SFBillService.Schema, BaseBussnessForm.MainBillTypeID);
                dt = SFBillService.FindDataBySQL(sql);
                mergeDefine = Convert.ToInt32(dt.Rows[0][0].ToString());
            }
            sql = string.Format(@"
select c.columncode
from {0}t_vmmergepolicy v
inner join {0}t_dictablecolumn c on v.columnid=c.columnid
where v.voucherid={1} and v.mergeid={2}", SFBillService.Schema, currForm.MainBillTypeID, mergeDefine);
            dt = SFBillService.FindDataBySQL(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                lstMergeFields.Add(dt.Rows[i][0].ToString());
            }
            return lstMergeFields;
        }

        /// <summary>
        /// 验证合并相关列的输入数据
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        private string ValidateMergeColumnInputData(int rowIndex, List<string> fields)
        {
            StringBuilder sb = new StringBuilder();
            int primaryColumnNo = -1;
            ColumnInfo columnInfo;
            DicTableColumn mergeColumn = null;
            for (int i = 0; i < fields.Count; i++)
            {
                primaryColumnNo = CurrFpSpreadStyle.GetFieldVColNo(1, fields[i]);
                if (primaryColumnNo < 0)
                {
                    throw new ApplicationException("专户收入单未配置合并列：" + fields[i] + "！");
                }
                if (FPMainVoucher.ActiveSheet.Cells[rowIndex, primaryColumnNo].Tag == null)
                {
                    columnInfo = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, primaryColumnNo].Tag;
                    mergeColumn = DCService.GetSingleTableColumn(columnInfo.VmMainShow.ColumnID);
                    sb.Append(mergeColumn.ColumnName).Append("、");
                }
            }
            if (sb.Length > 0)
            {
                // Removes the final "、" separator before the prefix and the full stop are added.
                sb.Remove(sb.Length - 1, 1);
                sb.Insert(0, "下述合并列尚未输入数据：");
                sb.Append("。");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the condition used as both the cache key and the record filter, using each merge
        /// column's element item ID. Columns with CodeFormat "####" get the ID quoted. For example,
        /// E01 ("####", ID 12) and E02 (ID 7) give "((E01='12') and (E02=7))", and an empty field
        /// list gives "()". It relies on ValidateMergeColumnInputData having confirmed that every
        /// Tag is set.
        /// </summary>
        private string GetMergeString(int rowIndex, List<string> fields)
        {
            StringBuilder sb = new StringBuilder("(");
            int primaryColumnNo = -1;
            DC.ElementItem elementitem;
            ColumnInfo columnInfo;
            DicTableColumn mergeColumn = null;
            for (int i = 0; i < fields.Count; i++)
            {
                primaryColumnNo = CurrFpSpreadStyle.GetFieldVColNo(1, fields[i]);
                if (primaryColumnNo < 0)
                {
                    throw new ApplicationException("自有收入单未配置合并列：" + fields[i] + "！");
                }
                elementitem = (DC.ElementItem)FPMainVoucher.ActiveSheet.Cells[rowIndex, primaryColumnNo].Tag;
                columnInfo = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, primaryColumnNo].Tag;
                mergeColumn = DCService.GetSingleTableColumn(columnInfo.VmMainShow.ColumnID);
                if (mergeColumn.CodeFormat == "####")
                {
                    sb.Append("(").Append(fields[i]).Append("='").Append(elementitem.ElementItemID).Append("') and ");
                }
                else
                {
                    sb.Append("(").Append(fields[i]).Append("=").Append(elementitem.ElementItemID).Append(") and ");
                }
            }
            if (fields.Count > 0)
            {
                // Drops the trailing " and " (five characters) left by the last field.
                sb.Remove(sb.Length - 5, 5);
            }
            sb.Append(")");
            return sb.ToString();
        }


        #region 取消对公用方法的覆盖,单据浏览界面除了上述重载的公用方法外，下述公用方法不能重载 不重载,使用父类


        #region 检查

        /// <summary>
        /// 汇总自有收入一级菜单-审核前的检查,检查规则
        /// 第一步，单据不为空
        /// 第二步，选中项不为空
        /// 第三步，是否确认需要被检查的单据
        /// </summary>
        /// <param name="voucherName">当前操作单据的名称，弹出提示框时使用</param>
        /// <param name="actionName"> 当前操作的功能的名称，弹出提示框时使用</param>
        /// <returns></returns>
        protected virtual bool UnivPreCheckUI(string voucherName, string actionName)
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
        /// 汇总自有收入的处理
        /// 更新已经当前选中的被检查的行对应的单据查询条件，使程序员更改查询语句更简洁。
        /// </summary>
        /// <param name="dataGridStyleUIC">当前一级菜单中单据查询列表的UIC</param>
        /// <returns>返回需要根据第三级业务菜单操作生成种种单据的相关类型单据的查询条件的后缀列表</returns>
        protected virtual List<int> UnivCheckBO(FpSpreadStyle dataGridStyleUIC)
        {
            try
            {
                List<int> billIdList = new List<int>();

                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if ((!dataGridStyleUIC.IsSumRow(FPMainVoucher, i)) && (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value) == true))
                    {
                        billIdList.Add(GetCurrentBillId(i, dataGridStyleUIC));
                    }
                }

                return billIdList;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 根据单据历史类型（已审核，未审核查询列表）并且不允许连续操作重载一级菜单的刷新UI的公用方法
        /// 汇总自有收入的处理 
        /// </summary>
        /// <param name="actionName"></param>
        protected void UnivCheckUI(string actionName)
        {
            try
            {
                //如果显示的是未审核查询列表，则从浏览单属表中移掉选中的行，使finalVoucher减少行;如果显示的是已审核查询列表，
                //则finalVoucher行数不变，但ICF的记录行(汇总行之记录行,非汇总行(虽然是记录行)始终不把图标换成占着锁类型) 
                for (int i = FPMainVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
                {
                    if ((!CurrFpSpreadStyle.IsSumRow(FPMainVoucher, i)) && (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value) == true))
                    {
                        FPMainVoucher.ActiveSheet.RemoveRows(i, 1);
                    }

                }
                if (FPMainVoucher.ActiveSheet.RowCount == 1 && CurrFpSpreadStyle.IsSumRow(FPMainVoucher, 0))
                {
                    FPMainVoucher.ActiveSheet.RemoveRows(0, 1);
                }
                //使BillForm.CurRow始终等于finalVoucher.ActiveRowIndex；判断FinalVoucher是否为空，若不为空,始终选中首行数据(如果操作更新单据状态，则不需要选中首行数据)。
                //将CurRow不写在RemoveSumRow前,HDRevenueForm中对光标的管理是放在RemoveSumRow里的
                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    int nCurRow = 0; // (操作单据成功后是否还将焦点(光标)定位到ActiveRow上自己决定，框架里面不包括(去掉))
                    FPMainVoucher.ActiveSheet.ActiveRowIndex = nCurRow;
                    FPMainVoucher.Focus();

                    CurrForm.CurRow = nCurRow;
                }
                else
                {
                    //没有数据时，索引值需要设置
                    BaseBussnessForm.CurRow = -1;
                }
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "actionName", actionName);
                throw (ex);
            }
        }

        /// <summary>
        /// 根据单据历史类型（已审核，未审核查询列表）重载二级菜单的删除UI的公用方法
        /// </summary>
        /// <param name="voucherName"></param>
        /// <param name="actionName"></param>
        /// <returns></returns>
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
        /// 分摊分配-专项资金管理使用
        /// 特殊的检查：操作下推之前的特殊检查
        /// 默认派生类无特殊检查
        /// </summary>
        /// <param name="actionName">当前操作的功能的名称，弹出提示框时使用</param>
        /// <returns>操作下推前检查成功true；否则fasle</returns>
        protected virtual bool SpecialCheckBeforeDown(string actionName)
        {
            // Virtual, so a derived controller can block the push-down; here every action passes.
            return true;
        }

        #endregion

        #region 汇总
        /// <summary>
        /// 根据单据历史类型（已审核，未审核查询列表）并且不允许连续操作重载二级菜单的删除BO的公用方法
        /// </summary>
        /// <param name="dataGridStyleUIC"></param>
        /// <returns></returns>
        public List<int> UnivDownBO(FpSpreadStyle dataGridStyleUIC)
        {
            try
            {
                List<int> billIdList = new List<int>();

                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if ((!dataGridStyleUIC.IsSumRow(FPMainVoucher, i)) && (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value) == true))
                    {
                        billIdList.Add(GetCurrentBillId(i, dataGridStyleUIC));
                    }
                }
                currForm.ListNewVoucherDTO.Clear();
                currForm.ListOldVoucherDTO.Clear();
                // The form gets a fresh list object; anything still holding the previous list sees
                // it cleared.
                currForm.ListNewVoucherDTO = new List<VoucherDTO>();
                for (int i = 0; i < billIdList.Count; i++)
                {
                    SFRevenueModel zyDto = new SFRevenueModel();
                    zyDto.ISMODIFIED = 0;

                    zyDto.VCHTYPEID = currForm.MainBillTypeID;
                    zyDto.BILLID = billIdList[i];
                    currForm.ListNewVoucherDTO.Add(zyDto);
                }
                return billIdList;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Same row removal and cursor reset as UnivCheckUI, but the detail grid is emptied first
        /// and the cursor is stored on BaseBussnessForm.CurRow.
        /// </summary>
        protected void UnivDownUI(string actionName)
        {
            try
            {
                //如果显示的是未审核查询列表，则从浏览单属表中移掉选中的行，使finalVoucher减少行;如果显示的是已审核查询列表，
                //则finalVoucher行数不变，但ICF的记录行(汇总行之记录行,非汇总行(虽然是记录行)始终不把图标换成占着锁类型) 

                //清空明细
                if (FPDetailVoucher != null)
                {
                    if (FPDetailVoucher.ActiveSheet.RowCount > 0)
                    {
                        FPDetailVoucher.ActiveSheet.Rows.Count = 0;
                    }
                }
                for (int i = FPMainVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
                {
                    if ((!CurrFpSpreadStyle.IsSumRow(FPMainVoucher, i)) && (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value) == true))
                    {
                        FPMainVoucher.ActiveSheet.RemoveRows(i, 1);
                    }

                }
                if (FPMainVoucher.ActiveSheet.RowCount == 1 && CurrFpSpreadStyle.IsSumRow(FPMainVoucher, 0))
                {
                    FPMainVoucher.ActiveSheet.RemoveRows(0, 1);
                }
                //使BillForm.CurRow始终等于finalVoucher.ActiveRowIndex；判断FinalVoucher是否为空，若不为空,始终选中首行数据(如果操作更新单据状态，则不需要选中首行数据)。
                //将CurRow不写在RemoveSumRow前,HDRevenueForm中对光标的管理是放在RemoveSumRow里的
                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    int nCurRow = 0; // (操作单据成功后是否还将焦点(光标)定位到ActiveRow上自己决定，框架里面不包括(去掉))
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
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "actionName", actionName);
                throw (ex);
            }
        }
        #endregion

        #region 增加

        /// <summary>
        /// 汇总自有收入的处理
        /// 增加单据检查
        /// 检查的内容包括：1界面上必要的控制，控制除收入部分必填项之外的必填项。2docheck
        /// </summary>
        /// <returns></returns>
        public virtual bool PreAddUI(WFActionDesc actionDesc)
        {
            CurrForm.RevenueManaUIC.RemoveSumRow();
            //通过重载PreAddCheck方法实现增加前检查
            if (!PreCheckForAdd())
            {
                return false;
            }

            //-----------------------------------------------------------------------------------------

            //判断是否不处于浏览状态，若不是，则提示用户先退出正在编辑的单据进行新增
            if (CurrForm.RevenueManaUIC.EditState != LANDANEX.PT.UIControl.EditState.Browse)
            {
                ShowInformationMsg(Resource.INFO_41004);
                return false;
            }

            //-----------------------------------------------------------------------------------------

            //增加一行空白行
            if (!CurrForm.RevenueManaUIC.AddMainRow(actionDesc))
            {
                return false;
            }

            //此时，按照相关单据分类必定将EditSate设为Add状态
            CurrForm.RevenueManaUIC.EditState = LANDANEX.PT.UIControl.EditState.Add;
            CurrForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;

            //send for special set at child
            PreSetValueForAdd();
            
            CurrForm.RevenueManaUIC.AddSumRow();

            return true;
        }

        /// <summary>
        /// 根据新建单据的业务类型重载BO，汇总自有收入的处理
        /// </summary>
        /// <param name="boInvokeResult"></param>
        /// <returns></returns>
        public List<int> AddBO(PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                List<int> billIdList = new List<int>();

                billIdList = AddBussData(boInvokeResult);
                
                return billIdList;

            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 根据单据状态和相关单据分类重载UI,汇总自有收入的处理
        /// </summary>
        /// <param name="actionDesc"></param>
        public virtual void AddUI(WFActionDesc actionDesc)
        {
            try
            {
                setCurrMainBillID();

                CurrForm.RevenueManaUIC.EditState = LANDANEX.PT.UIControl.EditState.Browse;
                CurrForm.sbState.Panels[0].Text = "操作状态：浏览";

                //------------------------------------------------------------
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    //判断是否为新增行
                    if (FPMainVoucher.ActiveSheet.RowHeader.Cells[i, 0].Text == "*")
                    {
                        //如果为刚刚进行过新增操作的行，则要把单据action列、头表和体表的所有Cell的Locked属性设为True。                   
                        ClearActionColumnAndSetCurrentRowReadonly(i);
                        FPMainVoucher.ActiveSheet.Cells[i, 0].Text = "";
                        ResetCurRowValue(i);
                        FPMainVoucher.ActiveSheet.RowHeader.Cells[i, 0].Text = FPMainVoucher.ActiveSheet.RowHeader.Cells[i, 0].Tag.ToString();
                    }



                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #endregion

        #region 修改
        /// <summary>
        /// Opens the active row for editing from Browse state. The row's element Tags are re-read
        /// from the database, editable columns are unlocked, the header and action columns are
        /// marked, and the state switches to Modify. Any exception is shown as ERROR_41002 and
        /// returns false.
        /// </summary>
        public bool PreModiUI(WFActionDesc actionDesc)
        {
            try
            {
                CurrForm.RevenueManaUIC.RemoveSumRow();
                setCurrMainBillID();
                VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(CurrForm.MainBillTypeID);

                //first step to deal with the Data
                if (CurrForm.RevenueManaUIC.EditState != LANDANEX.PT.UIControl.EditState.Browse)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_41004, VoucherDefineInfo.VoucherName));
                    return false;
                }

                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_41005, VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_41006, VoucherDefineInfo.VoucherName));
                    return false;
                }

                //modfiy
                CurrForm.CurRow = FPMainVoucher.ActiveSheet.ActiveRowIndex;

                //store the requested row index in the within container
                string tag = FPMainVoucher.ActiveSheet.Cells[CurrForm.CurRow, 0].Text;



                //如果单据的行上下文相关单据类型字段为空，或不为空但不等于当前菜单操作的上下文相关单据类型ID值，则不能修改
                if ((string.IsNullOrEmpty(tag)) || ((!string.IsNullOrEmpty(tag)) && (!string.Equals(tag, actionDesc.ActionDescID.ToString()))))
                {

                    // An empty or non-numeric BILLID throws here, and the catch below turns it
                    // into the modify error message.
                    int dWRHBillId = System.Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[CurrForm.CurRow, CurrFpSpreadStyle.GetFieldVColNo(1, primaryMainKeyName)].Text);
                    if (false == ReQueryVoucherRow(dWRHBillId, CurrForm.CurRow, CurrForm.MainBillTypeID, true))
                    {
                        return false;
                    }

                    //----------

	               var clm = CurrFpSpreadStyle.GetFieldVColNo(1, "SFACCOUNT");
                    if (clm < 0)
                    {
                        throw new ApplicationException("专户收入单未配置专户列！");
                    }
                    if (FPMainVoucher.ActiveSheet.Cells[CurrForm.CurRow, clm].Tag == null)
                    {
                        throw new ApplicationException("未选择专户！");
                    }
                    ElementItem elementitem = (ElementItem)FPMainVoucher.ActiveSheet.Cells[CurrForm.CurRow, clm].Tag;
                    List<string> lstMergeFields = GetMergeFields(elementitem.ElementItemID);

                    // Merged rows keep their merge columns locked so their merge key, and with it
                    // the shared CCID, cannot change. Non-merged rows unlock every editable
                    // column. ISMERGE stays locked in both cases.
                    bool merge = Merge(CurrForm.CurRow);
                    for (int i = 0; i < FPMainVoucher.ActiveSheet.ColumnCount; i++)
                    {
                        if (FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag != null)
                        {
                            if (FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag is ColumnInfo)
                            {
                                ColumnInfo columnInfo = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                                if (merge && columnInfo.VmMainShow.IsReadOnly == 0 && columnInfo.DicColumn.ColumnCode != "ISMERGE"
                                    && !lstMergeFields.Contains(columnInfo.DicColumn.ColumnCode))
                                {
                                    CurrFpSpreadStyle.SetCellReadOnly(FPMainVoucher, CurrForm.CurRow, i, false);
                                }

                                if (!merge && columnInfo.VmMainShow.IsReadOnly == 0 && columnInfo.DicColumn.ColumnCode != "ISMERGE")
                                {
                                    CurrFpSpreadStyle.SetCellReadOnly(FPMainVoucher, CurrForm.CurRow, i, false);
                                }
                            }
                        }
                    }
                    //此处将状态设为修改前的阶段，更新相应列时使用
                    FPMainVoucher.ActiveSheet.RowHeader.Cells[CurrForm.CurRow, 0].Tag = FPMainVoucher.ActiveSheet.RowHeader.Cells[CurrForm.CurRow, 0].Text;

                    CurrFpSpreadStyle.SetRowNewState(1, CurrForm.CurRow);


                    FPMainVoucher.ActiveSheet.Cells[CurrForm.CurRow, 0].Text = actionDesc.ActionDescID.ToString();

                    if (FPDetailVoucher != null && FPDetailVoucher.ActiveSheet.RowCount > 0)
                    {
                        FPDetailVoucher.Focus();
                    }
                    else
                    {
                        FPMainVoucher.Focus();
                    }
                    CurrForm.RevenueManaUIC.EditState = LANDANEX.PT.UIControl.EditState.Modify;
                    CurrForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;
                    return true;
                }
                else
                {
                    ShowExclamationMsg(Resource.INFO_41011);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_41002, ex);
                return false;
            }
        }

        /// <summary>
        /// 根据主键的值重新查询汇总自有收入
        /// </summary>
        /// <param name="primaryId">主键值</param>
        /// <param name="rowIndex">行号</param>
        /// <param name="onlyMainVoucher">只更新表头标志</param>
        /// <returns></returns>
        public bool ReQueryVoucherRow(int primaryId, int rowIndex, int voucherTypeId, bool onlyMainVoucher)
        {
            try
            {
                DataTable dt = getRowData(primaryId, voucherTypeId);

                // An empty result means the record no longer exists; the user is told to refresh
                // and false stops the modify.
                if (dt.Rows.Count == 0)
                {
                    //给出数据已被删除的提示：<&1>数据已被删除，请刷新列表。
                    ShowWarningMsg(Resource.INFO_40003);
                    return false;
                }
                //取得单据定义
                List<VmVoucherMainShow> lstFields = VMService.GetVoucherMainShow(voucherTypeId);
                int dcColNumber = -1;
                int elementItemId = 0;
                String elementItemCode = "";
                DicTableColumn tableColumn;
                DC.ElementItem elementitem;
                foreach (VmVoucherMainShow item in lstFields)
                {
                    if (item.ColumnID != -1)
                    {
                        tableColumn = DCService.GetSingleTableColumn(item.ColumnID);
                        if (!string.IsNullOrEmpty(tableColumn.SourceElement))
                        {
                            if (tableColumn.DataType == "N")
                            {
                                elementItemId = Convert.ToInt32(dt.Rows[0][tableColumn.ColumnCode]);
                                //为了解决单据中归集列无数据的问题
                                if ((item.InputStyle != 3) && (elementItemId != 0))
                                {
                                    elementitem = DCService.GetSingleElementItem(tableColumn.SourceElement, elementItemId);
                                    dcColNumber = this.CurrFpSpreadStyle.GetFieldVColNo(1, tableColumn.ColumnCode);
                                    if (dcColNumber != -1)
                                    {
                                        this.FPMainVoucher.ActiveSheet.Cells[rowIndex, dcColNumber].Tag = (object)elementitem;
                                    }
                                }
                            }
                            else if (tableColumn.DataType == "S")
                            {
                                elementItemCode = dt.Rows[0][tableColumn.ColumnCode].ToString();
                                if ((item.InputStyle != 3) && (elementItemCode != ""))
                                {
                                    elementitem = DCService.GetSingleElementItem(tableColumn.SourceElement, elementItemCode);
                                    dcColNumber = this.CurrFpSpreadStyle.GetFieldVColNo(1, tableColumn.ColumnCode);
                                    if (dcColNumber != -1)
                                    {
                                        this.FPMainVoucher.ActiveSheet.Cells[rowIndex, dcColNumber].Tag = (object)elementitem;
                                    }
                                }
                            }
                        }
                    }
                }
                //-----------------------------
                if (onlyMainVoucher == true)
                {
                    return true;
                }
                //------------获取上一级单据编号
                int billId = Convert.ToInt32(dt.Rows[0]["BILLID"]);


                dt = SFBillService.Find(billId);
                // The detail refresh needs the stored detail rows to match the grid row for row;
                // any difference in count is reported as deleted data and aborts.
                if (dt.Rows.Count != FPDetailVoucher.ActiveSheet.RowCount)
                {
                    ShowWarningMsg(string.Format(Resource.INFO_40003, VoucherDefineInfo.VoucherName));
                    return false;
                }

                List<LANDANEX.VM.Model.VmVoucherDetailCfg> lstCols = VMService.GetVoucherDetailConfig(voucherTypeId);
                dcColNumber = -1;
                elementItemId = 0;
                DataRow[] paDt;
                for (int i = 0; i < FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    elementItemId = Convert.ToInt32(FPDetailVoucher.ActiveSheet.Cells[i, CurrFpSpreadStyle.GetFieldVColNo(2, "BILLID")].Text);
                    paDt = dt.Select(string.Format("BILLID={0}", elementItemId));
                    if (paDt.Length > 0)
                    {
                        foreach (LANDANEX.VM.Model.VmVoucherDetailCfg item in lstCols)
                        {
                            if (item.ColumnID != -1)
                            {
                                tableColumn = DCService.GetSingleTableColumn(item.ColumnID);
                                if (!string.IsNullOrEmpty(tableColumn.SourceElement))
                                {
                                    dcColNumber = CurrFpSpreadStyle.GetFieldVColNo(2, tableColumn.ColumnCode);
                                    if (item.InputStyle == 1 || item.InputStyle == 2)
                                    {
                                        if (tableColumn.CodeFormat != "####")
                                        {
                                            if (paDt[0][tableColumn.ColumnCode] == DBNull.Value)
                                            {
                                                elementItemId = 0;
                                            }
                                            else
                                            {
                                                elementItemId = Convert.ToInt32(paDt[0][tableColumn.ColumnCode]);
                                            }
                                            elementitem = DCService.GetSingleElementItem(tableColumn.SourceElement, elementItemId);
                                            if (dcColNumber != -1)
                                            {
                                                FPDetailVoucher.ActiveSheet.Cells[i, dcColNumber].Tag = elementitem.ElementItemID;
                                            }
                                        }
                                        else
                                        {
                                            if (dcColNumber != -1)
                                            {
                                                FPDetailVoucher.ActiveSheet.Cells[i, dcColNumber].Tag = paDt[0][tableColumn.ColumnCode].ToString();
                                            }
                                        }

                                    }

                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "primaryId", primaryId);
                AddExceptionData(this, ex, "rowIndex", rowIndex);
                throw (ex);
            }
        }


        /// <summary>
        /// voucherTypeId is not used; the record is fetched by primaryId alone.
        /// </summary>
        protected DataTable getRowData(int primaryId, int voucherTypeId)
        {
            return SFBillService.Find(primaryId);
        }

        /// <summary>
        /// 根据修改单据的业务类型重载的BO
        /// </summary>
        /// <param name="boInvokeResult"></param>
        /// <returns>修改数据时需要把更改的数据行的主键列表给返回</returns>
        public List<int> ModiBO(PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            List<int> tmpList = new List<int>();
            try
            {
                FPMainVoucher.EditMode = false;
                int modifyID = ModifyData(CurrForm.CurRow, boInvokeResult);

                if (boInvokeResult.Success)
                {
                    tmpList.Add(modifyID);
                }

                return tmpList;
            }
            catch (Exception ex)
            {

                throw (ex);
            }
        }

        /// <summary>
        /// Ends editing: the row is locked again and its header text is restored from the Tag
        /// PreModiUI stored. ClearActionColumnAndSetCurrentRowReadonly already empties the action
        /// column.
        /// </summary>
        public virtual void ModiUI(WFActionDesc actionDesc)
        {

            try
            {
                CurrForm.RevenueManaUIC.EditState = LANDANEX.PT.UIControl.EditState.Browse;

                CurrForm.sbState.Panels[0].Text = "操作状态：浏览";

                //把单据action列、头表和体表的所有Cell的Locked属性设为True。
                ClearActionColumnAndSetCurrentRowReadonly(CurrForm.CurRow);
                FPMainVoucher.ActiveSheet.RowHeader.Cells[CurrForm.CurRow, 0].Text = FPMainVoucher.ActiveSheet.RowHeader.Cells[CurrForm.CurRow, 0].Tag.ToString();
                FPMainVoucher.ActiveSheet.Cells[CurrForm.CurRow, 0].Text = "";
            }
            catch (Exception ex)
            {
                throw (ex);

            }

        }

        #endregion



        #region 删除

        /// <summary>
        /// 根据单据状态和相关单据分类重载方法重载删除UI
        /// 注意检查操作是否为“暂存删除”，此时直接弹出询问提示框，直接进行操作，不用检查被操作单据的状态
        ///         操作是否为“确认删除”，此时直接弹出询问提示框，直接进行操作，不用检查被操作单据的状态
        /// </summary>
        public bool PreDelUI(WFActionDesc actionDesc)
        {
            try
            {
                CurrFpSpreadStyle.RemoveSumRow(FPMainVoucher);
                setCurrMainBillID();
                VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(CurrForm.MainBillTypeID);
                switch (CurrForm.RevenueManaUIC.EditState)
                {
                    case LANDANEX.PT.UIControl.EditState.Add:
                        ShowInformationMsg(string.Format(Resource.INFO_41007, CurrForm.RevenueManaUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    case LANDANEX.PT.UIControl.EditState.Modify:
                        ShowInformationMsg(string.Format(Resource.INFO_41008, CurrForm.RevenueManaUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    default:
                        if (FPMainVoucher.ActiveSheet.RowCount == 0)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41005, CurrForm.RevenueManaUIC.VoucherDefineInfo.VoucherName));
                            return false;
                        }
                        if (FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41009, CurrForm.RevenueManaUIC.VoucherDefineInfo.VoucherName));
                            return false;
                        }

                        CurrForm.CurRow = FPMainVoucher.ActiveSheet.ActiveRowIndex;
                        //得到控件名称为"billNo"的输入控件
                        int billNoColno = CurrFpSpreadStyle.GetFieldVColNo(1, "BILLNO");
                        // 当前行的指标单号
                        string dWRNo = FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRowIndex, billNoColno].Text;

                        if (ShowQuestionMsg(string.Format(Resource.INFO_41010, "单号:" + dWRNo)) == DialogResult.OK)
                        {

                            return true;
                        }

                        else
                        {

                            return false;
                        }
                }


            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_41003, ex);
                return false;
            }

        }

        /// <summary>
        /// 根据单据状态和相关单据分类重载BO的删除方法
        /// 注意检查操作是否为“暂存删除”，此时直接弹出询问提示框，直接进行操作，不用检查被操作单据的状态
        ///         操作是否为“确认删除”，此时直接弹出询问提示框，直接进行操作，不用检查被操作单据的状态
        /// </summary>
        /// <param name="boInvokeResult"></param>
        public List<int> DelBO(PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                List<int> tmpList = new List<int>();
                int delID = DelBussData(CurrForm.CurRow, boInvokeResult);
                if (boInvokeResult.Success)
                {
                    tmpList.Add(delID);
                }
                return tmpList;
            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }

        /// <summary>
        /// Removes the deleted row, then selects the row above it, clamped to 0. For example,
        /// deleting row 2 of three selects row 1, and deleting row 0 selects the new row 0.
        /// </summary>
        public void DelUI(WFActionDesc actionDesc)
        {
            try
            {
                CurrForm.RevenueManaUIC.RemoveSumRow();
                FPMainVoucher.ActiveSheet.RemoveRows(CurrForm.CurRow, 1);
                CurrForm.Focus();

                CurrForm.RevenueManaUIC.EditState = LANDANEX.PT.UIControl.EditState.Browse;
                CurrForm.sbState.Panels[0].Text = "操作状态：浏览";

                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    int rowindex = CurrForm.CurRow - 1;
                    if (rowindex < 0)
                    {
                        rowindex = 0;
                    }
                    FPMainVoucher.ActiveSheet.ActiveRowIndex = rowindex;
                    FPMainVoucher.Focus();
                }
                CurrForm.RevenueManaUIC.AddSumRow();

                ShowInformationMsg(string.Format(Resource.INFO_40001, actionDesc.Name));
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion

        #region 保存
        /// <summary>
        /// Saving works through the workflow: the action ID written into the current row's action
        /// column when it entered add or modify is sent with RaiseInvokeWorkflowAction. An empty
        /// action column does nothing. Errors are shown rather than thrown.
        /// </summary>
        public void SaveBill()
        {
            try
            {
                CurrForm.RevenueManaUIC.RemoveSumRow();

                if (CurrForm.RevenueManaUIC.EditState == LANDANEX.PT.UIControl.EditState.Browse)
                {
                    ShowInformationMsg(Resource.INFO_10003);
                    return;
                }

                string tag = FPMainVoucher.ActiveSheet.Cells[CurrForm.CurRow, 0].Text;

                if (!string.IsNullOrEmpty(tag))
                {
                    CurrForm.RaiseInvokeWorkflowAction(CurrForm, CurrForm.MenuID, ApplicationContext.BusinessParameters.UserID, Convert.ToInt32(tag));
                }
                CurrForm.RevenueManaUIC.AddSumRow();

            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_41008, ex);
            }
        }
        #endregion

        #region 审核
        /// <summary>
        /// 汇总自有收入一级菜单-审核前的检查,检查规则
        /// 第一步，界面上行的选中项不为空
        /// 第二步，检查当前页面是否为"未审核"查询单据列表(若不是则返回false且提示会先做审核相关操作要操作完才返回确认的结果true)
        /// 第三步，根据特殊的单据相关的活动行上下文（如WTZJ的指标类型等）检查是否允许操作当前选中的行进行的对应的业务操作
        /// 第四步，是否确认需要被检查的单据
        /// </summary>
        /// <param name="actionDesc"></param>
        /// <returns></returns>
        public bool PreCheckUI(WFActionDesc actionDesc)
        {
            try
            {
                setCurrMainBillID();
                VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(CurrForm.MainBillTypeID);

                string voucherName = VoucherDefineInfo.VoucherName;

                if (CurrForm.optDoneVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format(Resource.INFO_40002, CurrForm.optDoneVoucher.Text, voucherName, actionDesc.Name));
                    return false;
                }

                return UnivPreCheckUI(voucherName, actionDesc.Name);
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_43001, ex);
                return false;
            }
        }

        /// <summary>
        ///  汇总自有收入一级菜单-审核
        ///  返回当前选中的单据ID列表
        /// </summary>
        public List<int> CheckBO(PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                return UnivCheckBO(CurrFpSpreadStyle);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        public void CheckUI(WFActionDesc actionDesc)
        {
            try
            {
                UnivCheckUI(actionDesc.Name);
                ShowInformationMsg(string.Format(Resource.INFO_40001, actionDesc.Name));
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion

        #region 取消审核
        /// <summary>
        /// 汇总自有收入一级菜单-反审核前的检查,检查规则，后续操作可能取消的时候需要判断此处选择项..有些选择项可能无法操作
        /// 第一步，单据不为空
        /// 第二步，选中项不为空
        /// 第三步，是否确认需要被检查的单据
        /// </summary>
        /// <param name="actionDesc"></param>
        /// <returns></returns>
        public bool PreUnCheckUI(WFActionDesc actionDesc)
        {
            try
            {
                setCurrMainBillID();
                VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(CurrForm.MainBillTypeID);

                string voucherName = VoucherDefineInfo.VoucherName;

                if (CurrForm.optUndoVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format(Resource.INFO_40002, CurrForm.optUndoVoucher.Text, voucherName, actionDesc.Name));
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
        #endregion

        #region 汇总
        /// <summary>
        /// The voucher name comes from RevenueManaUIC's definition as it stands; unlike PreCheckUI,
        /// the definition is not reloaded here.
        /// </summary>
        public bool PreDownUI(WFActionDesc actionDesc)
        {
            try
            {
                setCurrMainBillID();
                string voucherName = CurrForm.RevenueManaUIC.VoucherDefineInfo.VoucherName;

                if (CurrForm.optDoneVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format(Resource.INFO_40002, CurrForm.optDoneVoucher.Text, voucherName, actionDesc.Name));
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

        /// <summary>
        ///  汇总自有收入一级菜单-反审核前的检查,检查规则，后续操作可能取消的时候需要判断此处选择项..有些选择项可能无法操作
        /// </summary>
        /// <param name="actionDesc"></param>
        /// <returns></returns>
        public bool PreUnDownUI(WFActionDesc actionDesc)
        {
            try
            {
                string voucherName = CurrForm.RevenueManaUIC.VoucherDefineInfo.VoucherName;

                if (CurrForm.optUndoVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format(Resource.INFO_40002, CurrForm.optUndoVoucher.Text, voucherName, actionDesc.Name));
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

        /// <summary>
        /// Uses RevenueManaUIC's spread style to tell summary rows from data rows.
        /// </summary>
        public List<int> DownBO(PT.WFButtonCtrl.BOInvokeResult boInvokeResult)
        {
            try
            {
                return UnivDownBO(CurrForm.RevenueManaUIC.CurrFpSpreadStyle);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        public void DownUI(WFActionDesc actionDesc)
        {
            try
            {
                UnivDownUI(actionDesc.Name);
                ShowInformationMsg(string.Format(Resource.INFO_40001, actionDesc.Name));
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion

        #region 单证披露
        public void QueryBill()
        {
            CurrForm.RevenueManaUIC.QueryBill();
        }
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
                switch (CurrForm.RevenueManaUIC.EditState)
                {
                    case (LANDANEX.PT.UIControl.EditState.Add):
                        ShowInformationMsg(string.Format(Resource.INFO_41007, VoucherDefineInfo.VoucherName));
                        break;
                    case (LANDANEX.PT.UIControl.EditState.Modify):
                        ShowInformationMsg(string.Format(Resource.INFO_41008, VoucherDefineInfo.VoucherName));
                        break;
                    case (LANDANEX.PT.UIControl.EditState.Import):
                        ShowInformationMsg(string.Format("请首先保存导入的{0}。", VoucherDefineInfo.VoucherName));
                        break;
                    default:
                        int rowindex = FPMainVoucher.ActiveSheet.ActiveRowIndex;
                        if (rowindex >= 0)
                        {

                            int gnqzfpid = GetCurrentBillId(rowindex, CurrFpSpreadStyle);
                            //取得当前的行号
                            int wfId = WFService.FindWFDescByMenu(CurrForm.MenuID);
                            PT.UI.HistoryForm frm = new PT.UI.HistoryForm(wfId, gnqzfpid);
                            frm.ShowDialog(CurrForm);

                        }
                        else
                        {
                            ShowInformationMsg("没有选中的单据！");
                            break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("查询单据历史时出现错误！", ex);
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        public void SelectAllBill()
        {
            try
            {
                SelectOrClearAllMainVoucher(true);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("全选时出现错误！", ex);
            }

        }
        /// <summary>
        /// 全清
        /// </summary>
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
        /// <summary>
        /// 退出公用方法
        /// </summary>
        public void CloseForm()
        {
            CurrForm.Close();
        }

        /// <summary>
        /// 汇总自有收入的处理
        /// </summary>
        public void Cancel()
        {
            try
            {
                //取消会导致final与detail的行数不一致
                CurrForm.RevenueManaUIC.RemoveSumRow();
                switch (CurrForm.RevenueManaUIC.EditState)
                {
                    case (LANDANEX.PT.UIControl.EditState.Add):
                        if (ShowQuestionMsg(Resource.INFO_41012) == DialogResult.OK)
                        {
                            CancelAddData();
                        }
                        break;
                    case (LANDANEX.PT.UIControl.EditState.Modify):
                        if (ShowQuestionMsg(Resource.INFO_41013) == DialogResult.OK)
                        {
                            CancelEditData();
                        }
                        break;
                    case (LANDANEX.PT.UIControl.EditState.Import):
                        if (ShowQuestionMsg("取消导入操作吗？") == DialogResult.OK)
                        {
                            CancelAddData();
                        }
                        break;
                    case (LANDANEX.PT.UIControl.EditState.Browse):
                        break;
                }
                CurrForm.RevenueManaUIC.AddSumRow();
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_41005, ex);
            }
        }
        public void CancelAddData()
        {
            CurrForm.RevenueManaUIC.CancelAddData();
        }

        public void CancelEditData()
        {
            CurrForm.RevenueManaUIC.CancelEditData();

        }

        /// <summary>
        /// 将单据数据另存为Excel文件
        /// </summary>
        public void SaveExcelFile()
        {
            SaveRevenueInfoToFile(true);


        }

        /// <summary>
        /// 生成Excel模板文件
        /// </summary>
        public void SaveModelFile()
        {
            // Only Yes continues; the template is the same export with no bill IDs.
            DialogResult result = MessageBoxEx.Show("生成Excel模板大概需要两分钟，是否生成模板？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                SaveRevenueInfoToFile(false);
            }

        }
        /// <summary>
        /// Exports the grid's bills as Excel through an in-memory FpSpread. With data, the BILLIDs
        /// of non-summary rows whose text parses as an integer are joined, for example "12,15"
        /// giving " where BILLID in(12,15)". Otherwise, or when none parse, "-1" is used so the
        /// query returns no rows. Errors are rethrown wrapped with a Chinese prefix.
        /// </summary>
        public void SaveRevenueInfoToFile(bool withdata)
        {
            FpSpread fpe = new FpSpread();
            fpe.Sheets.Count = 1;

            DialogResult re = CurrForm.sfdExportExcel.ShowDialog(CurrForm);
            // Returning before the try leaves nothing written when the save dialog is dismissed.
            if (re != DialogResult.OK)
            {
                return;
            }

            string filename = CurrForm.sfdExportExcel.FileName;

            try
            {

                int billidcol = CurrFpSpreadStyle.GetFieldVColNo(1, "BILLID");
                string strSql = "";
                if (withdata && billidcol >= 0)
                {
                    for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                    {
                        if (!CurrFpSpreadStyle.IsSumRow(FPMainVoucher, i))
                        {
                            int billid;
                            if (!int.TryParse(FPMainVoucher.ActiveSheet.Cells[i, billidcol].Text, out billid))
                            {
                                continue;
                            }
                            string strtmp = billid.ToString();

                            if (strSql == "")
                            {
                                strSql += strtmp;
                            }
                            else
                            {
                                strSql = strSql + "," + strtmp;
                            }
                        }
                    }
                }

                if (strSql == "")
                {
                    strSql = "-1";
                }
                string sql = DynamicSqlMainShow(BussnessForm.MainBillTypeID, "t", " where BILLID in(" + strSql + ")");

                DataTable dt = SFBOFactory.GetSFBaseBO().FindDataBySQL(sql);
                // An empty result still gets one blank row, so the exported sheet keeps the column
                // headers; this is what makes the template output.
                if (dt.Rows.Count == 0)
                {
                    dt.Rows.Add(dt.NewRow());
                }

                fpe.DataSource = dt;
                fpe.SaveExcel(filename, FarPoint.Excel.ExcelSaveFlags.SaveAsFiltered);
            }
            catch (Exception ex)
            {
                throw (new Exception("另存为Excel文件出错！" + ex.Message.ToString()));
            }
        }


        /// <summary>
        /// 根据单据定义和wherestr动态生成sql查询语句
        /// </summary>
        /// <param name="voucherid">单据定义id</param>
        /// <param name="prefix">表名的简写</param>
        /// <param name="strwhere">例如:where billid=33</param>
        /// <returns></returns>
        public string DynamicSqlMainShow(int voucherid, string prefix, string strwhere)
        {

            IVMService vmservice = VMServiceFactory.GetVMService();

            DicTable dictable = DCService.GetSingleTable(vmservice.GetSingleVoucherDefineByID(voucherid).VoucherMainTable);

            // A blank prefix falls back to "pm"; the same alias is used in the select list, the
            // joins and the order by.
            if (prefix.Trim().Length == 0)
            {
                prefix = "pm";
            }

            string sql = "";

            StringBuilder strFrom = new StringBuilder();
            StringBuilder strChildFrom = new StringBuilder();

            strFrom.Append("select  ");

            List<VmVoucherMainShow> lst = vmservice.GetVoucherMainShow(voucherid);
            int i = 1;
            DicTableColumn dtc;
            foreach (VmVoucherMainShow item in lst)
            {
                dtc = DCService.GetSingleTableColumn(item.ColumnID);
                if (item.ColumnID != -1 && dtc.ColumnCode != "BILLID" && dtc.ColumnCode != "REVENUEID")
                {
                    if (!dtc.SourceElement.Equals("") && !dtc.CodeFormat.Equals("####"))
                    {
                        //得到编码
                        strFrom.Append("dc");
                        strFrom.Append(i.ToString());
                        strFrom.Append(".");
                        strFrom.Append(DCService.GetSingleTable(DCService.GetSingleTableColumn(int.Parse(dtc.SourceColumnID.ToString())).TableID).CodeColumn);
                        strFrom.Append(" as " + dtc.ColumnName + "编码");
                        strFrom.Append(",");
                        //得到名称
                        strFrom.Append("dc");
                        strFrom.Append(i.ToString());
                        strFrom.Append(".");
                        strFrom.Append(DCService.GetSingleTable(DCService.GetSingleTableColumn(int.Parse(dtc.SourceColumnID.ToString())).TableID).NameColumn);
                        strFrom.Append(" as " + dtc.ColumnName + "名称");
                        strFrom.Append(",");

                        //拼接子全查询
                        //-----
                        strChildFrom.Append(" left join ");
                        strChildFrom.Append(Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema);
                        strChildFrom.Append(DCService.GetSingleTable(DCService.GetSingleTableColumn(int.Parse(dtc.SourceColumnID.ToString())).TableID).TableCode);
                        strChildFrom.Append(" dc");
                        strChildFrom.Append(i.ToString());
                        //-----

                        //-----
                        strChildFrom.Append(" on ");
                        strChildFrom.Append(prefix);
                        strChildFrom.Append(".");
                        strChildFrom.Append(dtc.ColumnCode);
                        strChildFrom.Append("=");
                        strChildFrom.Append("dc");
                        strChildFrom.Append(i.ToString());
                        strChildFrom.Append(".");
                        strChildFrom.Append(DCService.GetSingleTableColumn(int.Parse(dtc.SourceColumnID.ToString())).ColumnCode);
                        strChildFrom.Append(" ");
                        //-----
                        i++;
                    }
                    else if (dtc.DataType.Equals("N") && dtc.CodeFormat.Equals("15.2"))
                    {
                        strFrom.Append(prefix);
                        strFrom.Append(".");
                        strFrom.Append(dtc.ColumnCode);
                        strFrom.Append(" / ");
                        strFrom.Append(Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits).ToString());
                        strFrom.Append(" as " + dtc.ColumnName);
                        strFrom.Append(",");
                    }
                    else
                    {
                        strFrom.Append(prefix);
                        strFrom.Append(".");
                        strFrom.Append(dtc.ColumnCode);
                        strFrom.Append(" as " + dtc.ColumnName);
                        strFrom.Append(",");
                    }
                }

            }

            // Drops the trailing comma after the last selected column.
            strFrom.Remove(strFrom.ToString().Length - 1, 1);
            strFrom.Append(" from ");
            strFrom.Append(Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema);
            strFrom.Append(dictable.TableCode);
            strFrom.Append(" ");
            strFrom.Append(prefix);
            strFrom.Append(" ");
            strFrom.Append(strChildFrom.ToString());
            strFrom.Append(strwhere);
            strFrom.Append(" order by ");
            strFrom.Append(prefix);
            strFrom.Append(".");
            strFrom.Append(dictable.KeyColumn);

            sql = strFrom.ToString();



            return sql;
        }

        /// <summary>
        /// 预览
        /// </summary>
        public void Preview()
        {
            try
            {
                VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(CurrForm.MainBillTypeID);
                switch (CurrForm.RevenueManaUIC.EditState)
                {
                    case LANDANEX.PT.UIControl.EditState.Add:
                        ShowInformationMsg(string.Format(Resource.INFO_41007, VoucherDefineInfo.VoucherName));
                        break;
                    case LANDANEX.PT.UIControl.EditState.Modify:
                        ShowInformationMsg(string.Format(Resource.INFO_41008, VoucherDefineInfo.VoucherName));
                        break;
                    default:
                        if (FPMainVoucher.ActiveSheet.RowCount == 0)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41005, VoucherDefineInfo.VoucherName));
                            break;
                        }
                        if (FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41018, VoucherDefineInfo.VoucherName));
                            break;
                        }
                        string templateCode = BasePrint.GetTemplateCodeForPrint(CurrForm);
                        if (templateCode.Length == 0)
                        {
                            break;
                        }
                        string masterSqlStr = CurrForm.RevenueManaUIC.GetMainSqlForPrint();
                        string detailSqlStr = CurrForm.RevenueManaUIC.GetDetailSqlForPrint();
                        string strDetailWhere = "1";

                        BasePrint fubasePrint = new BasePrint(templateCode, masterSqlStr, detailSqlStr, strDetailWhere, CurrForm.MenuID);
                        fubasePrint.Prview();
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("预览单据时出现错误！", ex);
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        public void Print()
        {
            try
            {
                VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(CurrForm.MainBillTypeID);
                switch (CurrForm.RevenueManaUIC.EditState)
                {
                    case LANDANEX.PT.UIControl.EditState.Add:
                        ShowInformationMsg(string.Format(Resource.INFO_41007, VoucherDefineInfo.VoucherName));
                        break;
                    case LANDANEX.PT.UIControl.EditState.Modify:
                        ShowInformationMsg(string.Format(Resource.INFO_41008, VoucherDefineInfo.VoucherName));
                        break;
                    default:
                        if (FPMainVoucher.ActiveSheet.RowCount == 0)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41005, VoucherDefineInfo.VoucherName));
                            break;
                        }
                        if (FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41018, VoucherDefineInfo.VoucherName));
                            break;
                        }
                        string templateCode = BasePrint.GetTemplateCodeForPrint(CurrForm);
                        if (templateCode.Length == 0)
                        {
                            break;
                        }
                        string masterSqlStr = CurrForm.RevenueManaUIC.GetMainSqlForPrint();
                        string detailSqlStr = CurrForm.RevenueManaUIC.GetDetailSqlForPrint();
                        string strDetailWhere = "1";

                        BasePrint fubasePrint = new BasePrint(templateCode, masterSqlStr, detailSqlStr, strDetailWhere, CurrForm.MenuID);
                        fubasePrint.Print();
                        break;
                }
            }
            catch (Exception ex)
            {
                throw (new Exception("打印文件时出错！" + ex.Message.ToString()));
            }
        }
        #endregion
        #endregion

        #region 列操作方法(下列方式可不作为基类方法)
        /// <summary>
        /// 操作完成后，将当前行的action列清空，把相关的行均设置为只读
        /// </summary>
        /// <param name="curRow"></param>
        protected void ClearActionColumnAndSetCurrentRowReadonly(int curRow)
        {
            try
            {
                FPMainVoucher.ActiveSheet.Cells[curRow, 0].Text = "";

                //设置头表当前行只读

                FPMainVoucher.ActiveSheet.Rows[curRow].Locked = true;

                for (int i = 0; i < FPMainVoucher.ActiveSheet.ColumnCount; i++)
                {
                    FPMainVoucher.ActiveSheet.Cells[curRow, i].Locked = true;

                }
                //如果体表有内容，则设置体表当前行只读
                if (FPDetailVoucher != null && FPDetailVoucher.ActiveSheet.RowCount > 0)
                {
                    for (int i = 0; i < FPDetailVoucher.ActiveSheet.Rows.Count; i++)
                    {
                        FPDetailVoucher.ActiveSheet.Rows[i].Locked = true;
                        for (int j = 0; j < FPDetailVoucher.ActiveSheet.ColumnCount; j++)
                        {
                            FPDetailVoucher.ActiveSheet.Cells[i, j].Locked = true;
                        }
                    }
                }
                FPMainVoucher.Focus();
            }
            catch (Exception ex)
            {

                AddExceptionData(this, ex, "curRow", curRow);

                throw (ex);
            }
        }

        #endregion

        #region 重载公共分配类业务方法，不做接口实现

        #region 检查
        /// <summary>
        /// The main row is checked at level 1 and then every non-summary detail row at level 2; the
        /// first failure's message is returned in errMsg.
        /// </summary>
        protected bool ValidateMustInputColumns(int mainVoucherRowIndex, FpSpreadStyle dataGridStyleUIC, out string errMsg)
        {
            try
            {
                //检查表头表体必填项
                if (!dataGridStyleUIC.ValidateMustInputColumn(1, mainVoucherRowIndex, out errMsg))
                {
                    return false;
                }

                if (FPDetailVoucher != null && FPDetailVoucher.ActiveSheet.RowCount > 0)
                {
                    for (int i = 0; i < FPDetailVoucher.ActiveSheet.RowCount; i++)
                    {
                        if (!dataGridStyleUIC.IsSumRow(FPDetailVoucher, i) && !dataGridStyleUIC.ValidateMustInputColumn(2, i, out errMsg))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }



        #endregion

        #region BO

        /// <summary>
        /// Starts at column 1 because column 0 is the action column that holds the action ID, not
        /// voucher data; each remaining column is copied into the matching DTO property.
        /// </summary>
        protected void GetCurrentVoucherDTOInfo(VoucherDTO voucherDTO, Type voucherDTOType, int mainVoucherRow)
        {
            try
            {
                for (int j = 1; j < FPMainVoucher.ActiveSheet.Columns.Count; j++)
                {
                    GetColumnInfoAndSetProperyOfDTO(voucherDTO, voucherDTOType, FPMainVoucher, mainVoucherRow, j, 1);
                }

            }
            catch (Exception e)
            {

                AddExceptionData(this, e, "mainVoucherRow", mainVoucherRow);

                throw (e);
            }
        }
        #endregion

        /// <summary>
        /// Records that the new revenue row came from a source record. It saves one automatic step
        /// linking the source's voucher, PKVALUE and CCID to the new row's BILLID, BILLSEQ and
        /// CCID. The step description is found from the source voucher type and this voucher's ID.
        /// Any exception becomes a message string, which CreateSFData treats as a failure.
        /// </summary>
        private string AddMapping(SFRevenueModel zyDTO, MCSOURCEDTO sourceDTO)
        {
            try
            {
                MCSOURCEBLL mcbll = new MCSOURCEBLL();

                McStepDTO mcstepdto = null;
                List<McStepDTO> lst = new List<McStepDTO>();

                mcstepdto = new McStepDTO();
                mcstepdto.IsAuto = 1;
                mcstepdto.McStepDescID = mcbll.FindMCSTEPDESCDTO(sourceDTO.VOUCHERID, VoucherDefineInfo.VoucherID).ITEMID;
                mcstepdto.SourceBillNO = "";
                mcstepdto.SourceBillSeq = sourceDTO.PKVALUE;
                mcstepdto.SourceCCID = sourceDTO.CCID;
                mcstepdto.SourceGUID = "";
                mcstepdto.ToBillID = zyDTO.BILLID;
                mcstepdto.ToBillSeq = zyDTO.BILLSEQ;
                mcstepdto.ToCCID = zyDTO.CCID;

                lst.Add(mcstepdto);

                mcbll.SaveMcStepDTO(lst);

                return "";
            }
            catch (Exception ex)
            {
                return "保存专户收入与来源数据的对应关系时出现错误！错误信息：" + ex.Message;
            }
        }
        /// <summary>
        /// 删除内转意义映射
        /// </summary>
        /// <param name="billID"></param>
        /// <param name="ccid"></param>
        /// <returns></returns>
        private string DeleteSFMapping(int billID, int ccid)
        {
            try
            {
                MCSOURCEBLL mcbll = new MCSOURCEBLL();
                List<McStepDTO> lst = new List<McStepDTO>();

                McStepDTO mcstepdto = new McStepDTO();

                mcstepdto.ToBillID = billID;
                mcstepdto.ToBillSeq = billID;
                mcstepdto.ToCCID = ccid;
                lst.Add(mcstepdto);

                mcbll.DeleteToMcStepDTO(lst);
                return "";
            }
            catch (Exception ex)
            {
                return "删除内转单与收入指标的对应关系时出现错误！错误信息：" + ex.Message;
            }
        }


        #endregion
    }
}
