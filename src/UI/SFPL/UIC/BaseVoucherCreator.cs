/*
 * Shared plumbing for classes that generate budget-ledger vouchers. It holds the main grid, its
 * style helper, a business service, the owning form, and the workflow, dictionary, budget and
 * accounting services passed to the constructor. Each service property creates its service from a
 * factory the first time it is read as null, so a creator may be built with null services.
 * Subclasses get a property lookup that climbs the type chain and a single-bill workflow step.
 * They also get a ledger posting call and a combined step that runs workflow and then accounting,
 * with failures raised as ApplicationException.
 */
using System;
using System.Collections.Generic;
using LANDANEX.SF.BLL;
using Infragistics.Win.UltraWinEditors;
using LANDANEX.SF.UI.BasicForm;
using FarPoint.Win.Spread;
using System.Reflection;
using System.Windows.Forms;
using LANDANEX.WF;
using LANDANEX.Framework.ApplicationContext;
using LANDANEX.WF.Model;
using LANDANEX.Framework.DTO;
using LANDANEX.MA;
using LANDANEX.DC;
using LANDANEX.VM;
using LANDANEX.PT.FpSpeadControl;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;

namespace LANDANEX.SF.UI.SFPL.UIC
{
    /// <summary>
    /// 预算账单据的产生生成器（基类）
    /// </summary>
    class BaseVoucherCreator
    {
        /// <summary>
        /// 调整单据界面
        /// </summary>
        private FpSpread fpMainVoucher;
        /// <summary>
        /// 调整明细单据FarPoint控件
        /// </summary>
        private FpSpreadStyle DataGridStyleUIC;
        protected FpSpread FPMainVoucher
        {
            get { return fpMainVoucher; }
            set { fpMainVoucher = value; }
        }
        protected FpSpreadStyle BalanceDataGridStyleUIC
        {
            get { return DataGridStyleUIC; }
            set { DataGridStyleUIC = value; }
        }

        /// <summary>
        /// 安排业务类
        /// </summary>
        private ISFBaseBO doBalanceService;
        protected ISFBaseBO DoBalanceService
        {
            get { return doBalanceService; }
            set { doBalanceService = value; }
        }

        /// <summary>
        /// 根窗体
        /// </summary>
        private SFRootForm mReleateForm;
        /// <summary>
        /// Read-only and set only by the constructor; it is the owner window of every message box
        /// shown below.
        /// </summary>
        protected SFRootForm ReleateForm
        {
            get { return mReleateForm; }
        }
        /// <summary>
        /// 流程服务类
        /// </summary>
        private IWFService wfService;
        /// <summary>
        /// If the constructor received null, the first read creates the service from its factory;
        /// later reads reuse that instance.
        /// </summary>
        protected IWFService WFService
        {
            get
            {
                if (wfService == null)
                {
                    wfService = WFServiceFactory.GetWFService();
                }
                return wfService;
            }
        }
        /// <summary>
        /// 字典服务类
        /// </summary>
        private IDCService dcService;
        /// <summary>
        /// Same lazy fallback as WFService, using the dictionary factory.
        /// </summary>
        protected IDCService DCService
        {
            get
            {
                if (dcService == null)
                {
                    dcService = DCServiceFactory.GetDCService();
                }
                return dcService;
            }
        }

        /// <summary>
        /// 预算服务
        /// </summary>
        private IVMService vmService;
        /// <summary>
        /// Same lazy fallback, using the budget service factory.
        /// </summary>
        protected IVMService VMService
        {
            get
            {
                if (vmService == null)
                {
                    vmService = VMServiceFactory.GetVMService();
                }
                return vmService;
            }
        }
        /// <summary>
        /// 会计服务
        /// </summary>
        private IMAService maService;
        /// <summary>
        /// Same lazy fallback, using the accounting service factory.
        /// </summary>
        protected IMAService MAService
        {
            get
            {
                if (maService == null)
                {
                    maService = MAServiceFactory.GetMAService();
                }
                return maService;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fpMainVoucher">单据FarPoint控件</param>
        /// <param name="balanceDataGridStyleUIC">单据格式化类</param>
        /// <param name="doBalanceService">安排服务类</param>
        /// <param name="mReleateForm">调整窗体</param>
        /// <param name="wfService">流程服务类</param>
        /// <param name="dcService">字典服务类</param>
        /// <param name="vmService">预算服务类</param>
        /// <param name="maService">会计服务类</param>
        public BaseVoucherCreator(FpSpread fpMainVoucher, FpSpreadStyle balanceDataGridStyleUIC, ISFBaseBO doBalanceService,
            SFRootForm mReleateForm, IWFService wfService, IDCService dcService, IVMService vmService, IMAService maService)
        {
            this.fpMainVoucher = fpMainVoucher;
            this.DataGridStyleUIC = balanceDataGridStyleUIC;
            this.DoBalanceService = doBalanceService;
            this.mReleateForm = mReleateForm;
            // Assigning the backing fields directly keeps a null argument as null, so the
            // property's factory fallback applies on first use.
            this.wfService = wfService;
            this.dcService = dcService;
            this.vmService = vmService;
            this.maService = maService;
        }

        /// <summary>
        /// 获取类的属性（如果该属性不存在的话，则链接到父类中去查看该属性，直到找到为止）
        /// </summary>
        /// <param name="t">类型</param>
        /// <param name="pname">属性名</param>
        /// <returns>属性对应的类信息</returns>
        protected PropertyInfo GetPropertyInfo(Type t, string pname)
        {
            PropertyInfo result = null;
            // Returns the first match found while climbing BaseType, and null once a type with no
            // base is passed without a match. If GetProperty raises an ambiguous-match error, the
            // exception passes to the caller.
            result = t.GetProperty(pname);
            if (result != null)
            {
                return result;
            }
            if (t.BaseType != null)
            {
                return GetPropertyInfo(t.BaseType, pname);
            }
            return null;
        }

        /// <summary>
        /// 执行流程动作（提交操作）
        /// </summary>
        /// <param name="billID">单据ID</param>
        /// <param name="wfDesc">流程对象</param>
        /// <param name="wfActionDesc">流程动作对象</param>
        protected void DoWFAction(int billID, WFDesc wfDesc, WFActionDesc wfActionDesc)
        {
            // The workflow call takes a list of bills, so the single bill is wrapped in a
            // one-element list.
            List<int> ccBills = new List<int>();
            ccBills.Add(billID);
            bool doWFRes = false;
            string errMess = "";
            // Runs the action as the current user; success and error text come back through the
            // out parameters.
            WFService.DoWFAction(ccBills, wfDesc, BusinessParameters.UserID, wfActionDesc.ActionDescID, out doWFRes, out errMess);

            // Only the success flag is checked; the thrown message carries the bill ID and the
            // workflow name.
            if (!doWFRes)
            {
                throw new ApplicationException("对新生成的单据(BillID=" + billID + ")执行流程处理时失败！流程名称为：" + wfDesc.Name);
            }
        }

        /// <summary>
        /// 执行会计凭单生成处理
        /// </summary>
        /// <param name="newBills">新单信息列表</param>
        /// <param name="chargeOffBills">冲销单信息列表</param>
        /// <param name="userID">操作用户ID</param>
        /// <param name="actionDesc">流程操作描述信息</param>
        /// <param name="errMsg">错误返回信息</param>
        /// <returns>成功，返回true</returns>
        protected bool DoAccount(List<VoucherDTO> newBills, List<VoucherDTO> chargeOffBills, int userID, WFActionDesc actionDesc, out string errMsg)
        {
            try
            {
                int accountVoucherID = 0;//设为0表示由程序自动生成会计凭单的ID

                // The action's control rules are fetched first and passed to accounting with its
                // keep-account flag, account type and control level.
                List<int> actionCtrl = WFService.FindActionCtrlRule(actionDesc.ActionDescID);
                bool res = MAService.DoAccount(actionDesc.KeepAcct, actionDesc.AcctType, newBills, chargeOffBills, accountVoucherID, actionDesc.CtrlLevel, actionCtrl, out errMsg);
                return res;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 执行中间动作
        /// </summary>
        /// <param name="ccid">大类ID</param>
        /// <param name="wfDesc">流程描述</param>
        /// <param name="wfActionDesc">流程动作描述</param>
        protected void DoMiddleAction(int ccid, WFDesc wfDesc, WFActionDesc wfActionDesc)
        {
            //执行流程
            DoWFAction(ccid, wfDesc, wfActionDesc);
            //执行会计
            string errmsg = "";
            // Runs accounting with empty new and charge-off lists so only the action's own
            // accounting rules apply; a false result throws with errmsg, just as a workflow
            // failure throws from DoWFAction.
            if (!DoAccount(new List<VoucherDTO>(), new List<VoucherDTO>(), BusinessParameters.UserID, wfActionDesc, out errmsg))
            {
                // The message combines the bill ID with the error text returned by DoAccount.
                throw new ApplicationException("对单据(BillID=" + ccid + ")执行会计处理时失败！" + errmsg);
            }
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="text">显示信息文本</param>
        protected void ShowInformationMsg(string text)
        {
            // The three helpers differ only in icon. Each shows a modal box owned by ReleateForm,
            // with the application title as caption and a single OK button.
            MessageBoxEx.Show(ReleateForm, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        ///  显示警告信息
        /// </summary>
        /// <param name="text">显示信息文本</param>
        protected void ShowExclamationMsg(string text)
        {
            MessageBoxEx.Show(ReleateForm, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// 错误错误信息
        /// </summary>
        /// <param name="text">显示信息文本</param>
        protected void ShowErrorMsg(string text)
        {
            MessageBoxEx.Show(ReleateForm, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
