/*
 * Supplies a common base form for business screens, adding a current bill ID, the runtime class
 * name, message-box helpers and toolbar loading on top of BaseForm. Every dialog helper goes
 * through MessageBoxEx with this form as owner and Resource.AppTitle as caption, so all prompts
 * look the same. LoadToolBarButtons asks the CA service which buttons are usable for this form's
 * ACFunctionID or MenuID and passes that table, with the UtmMain toolbar manager, to
 * DynamicAddTools. Derived forms must override UtmMain to give their own toolbar manager before
 * calling LoadToolBarButtons, because the base property yields null.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LANDANEX.CA;
using LANDANEX.DC;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.VM;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

#endregion

namespace LANDANEX.SF.UI.BasicForm
{
	#region -- 窗体 --
	/// <summary>
	/// SFRootForm:基础窗体
	/// </summary>
	public class SFRootForm : BaseForm
	{
        private IContainer components;
        /// <summary>
        /// Backing field for CurrBillID. It starts at 0 and is only changed through the property
        /// setter.
        /// </summary>
        private int currBillID;
        /// <summary>
        /// Set once in the constructor and exposed read-only through ClassName.
        /// </summary>
        private string mClassName;
        
		#region CurrBillID
		/// <summary>
		/// 当前单据ID
		/// </summary>
		public int CurrBillID
		{
			get { return this.currBillID; }
			set { this.currBillID = value; }
		}
 
		#endregion CurrBillID
 
		#region protected override void Dispose(bool disposing)

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose call. On the finalizer
			// path (disposing false), only the base class cleanup runs.
			if (disposing)
			{
				if (this.components != null)
					this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion protected override void Dispose(bool disposing)

		#region private void InitializeComponent()

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			//
			// SFRootForm
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "BasicForm";

		}

		#endregion private void InitializeComponent()

        #region protected virtual UltraToolbarsManager UtmMain
        protected virtual UltraToolbarsManager UtmMain
        {
            // The base form has no toolbar manager. LoadToolBarButtons reads this property, so a
            // derived form that doesn't override it hands null to DynamicAddTools.
            get { return null; }           
        }
        #endregion

        #region protected string ClassName
        /// <summary>
        /// 功能类的完整名称
        /// </summary>
        protected string ClassName
        {
            get { return this.mClassName; }
        }
        #endregion        
        #region 构造函数
        public SFRootForm()
        {
            this.InitializeComponent();

            // GetType() returns the runtime type, so a subclass such as A.B.OrderForm gets
            // "A.B.OrderForm" here, not this base class name.
            mClassName = GetType().FullName;
        }

        #endregion 构造函数

        #region protected void AddExceptionData
        /// <summary>
        /// 添加额外参数信息
        /// </summary>
        /// <param name="baseForm">窗体</param>
        /// <param name="ex">引发的异常</param>
        /// <param name="paraName">参数名</param>
        /// <param name="ParaValue">参数值</param>
        protected void AddExceptionData(SFRootForm baseForm, Exception ex, string paraName, Object ParaValue)
        {
            try
            {
                // A null form or a missing TargetSite gives an empty segment instead of throwing,
                // so the key can still be built.
                string FormFullName = baseForm == null ? "" : baseForm.GetType().FullName;
                string MethodFullName = (ex == null || ex.TargetSite == null) ? "" : ex.TargetSite.Module.Name + "." + ex.TargetSite.Name;
                // For a form "A.B.MyForm", a target site "X.dll" plus "Save", and paraName "id",
                // the key is "A.B.MyForm.[X.dll.Save].<id>".
                string Key = string.Format("{0}.[{1}].<{2}>", FormFullName, MethodFullName, paraName);
                // A key that is already there keeps its first value, so a later call with the same
                // form, method and parameter adds nothing.
                if (!ex.Data.Contains(Key))
                {
                    ex.Data.Add(Key, ParaValue);
                }
            }
            catch { }
        }
        #endregion

        #region protected void ShowWarningMsg
        /// <summary>
        /// 该窗体对应的按功能分类的预警信息提示
        /// </summary>
        /// <param name="text">要显示的提示信息</param>
        protected void ShowWarningMsg(string text)
        {
            MessageBoxEx.Show(this, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        #region protected void ShowInformationMsg
        /// <summary>
        /// 该窗体对应的按功能分类的信息提示
        /// </summary>
        /// <param name="text">要显示的提示信息</param>
        protected void ShowInformationMsg(string text)
        {
            MessageBoxEx.Show(this, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region protected void ShowExclamationMsg
        /// <summary>
        /// 该窗体对应的按功能分类的感叹号提示
        /// </summary>
        /// <param name="text">要显示的提示信息</param>
        protected void ShowExclamationMsg(string text)
        {
            MessageBoxEx.Show(this, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        #endregion

        #region protected void ShowErrorMsg
        /// <summary>
        /// 该窗体对应的按功能分类的错误提示
        /// </summary>
        /// <param name="text">要显示的提示信息</param>
        protected void ShowErrorMsg(string text)
        {
            MessageBoxEx.Show(this, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        #region protected void ShowErrorMsg
        /// <summary>
        /// 该窗体对应的按功能分类的错误提示
        /// </summary>
        /// <param name="text">要显示的提示信息</param>
        /// <param name="ex"></param>
        protected void ShowErrorMsg(string text, Exception ex)
        {
            // Unlike the one-argument overload, this passes the exception to MessageBoxEx.ShowEx
            // along with the text.
            MessageBoxEx.ShowEx(this, ex, text, Resource.AppTitle, MessageBoxIcon.Error);
        }
        #endregion

        #region protected DialogResult ShowQuestionMsg
        /// <summary>
        /// 询问提示框
        /// </summary>
        /// <param name="text">要显示的提示信息</param>
        /// <returns></returns>
        protected DialogResult ShowQuestionMsg(string text)
        {
            // Button1 is the default, so pressing Enter confirms with OK.
            return MessageBoxEx.Show(this, text, Resource.AppTitle, MessageBoxButtons.OKCancel,
                                     MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        protected DialogResult ShowQuestionMsgYesNo(string text)
        {
            // Button2 is the default, so pressing Enter answers No.
            return MessageBoxEx.Show(this, text, Resource.AppTitle, MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        protected DialogResult ShowQuestionMsgYesNo(string text, MessageBoxDefaultButton defaultButton)
        {
            return MessageBoxEx.Show(this, text, Resource.AppTitle, MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Question, defaultButton);
        }


        /// <summary>
        /// 询问提示框
        /// </summary>
        /// <param name="text">要显示的提示信息</param>
        /// <param name="defaultButton">缺省按钮:MessageBoxDefaultButton.Button2是取消</param>
        /// <returns></returns>
        protected DialogResult ShowQuestionMsg(string text, MessageBoxDefaultButton defaultButton)
        {
            return MessageBoxEx.Show(this, text, Resource.AppTitle, MessageBoxButtons.OKCancel,
                                     MessageBoxIcon.Question, defaultButton);
        }

        protected DialogResult ShowQuestionMsg(string text, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return MessageBoxEx.Show(this, text, Resource.AppTitle, buttons,
                                     MessageBoxIcon.Question, defaultButton);
        }

        protected DialogResult ShowQuestionMsg(string text,
             MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon)
        {
            // The caller's icon and default button are passed in the order MessageBoxEx.Show
            // expects (icon before default button), which differs from this method's parameter
            // order.
            return MessageBoxEx.Show(this, text, Resource.AppTitle,
                     buttons, icon, defaultButton);
        }
        #endregion

        #region protected void LoadToolBarButtons
        /// <summary>
        /// 加载工具栏按钮
        /// </summary>
        protected void LoadToolBarButtons()
        {
            try
            {
                // A fresh CA service instance is fetched on each call from the factory.
                ICAService caManage = CAServiceFactory.GetCAService();
                DataTable dtTools;
                // -1 means the form has no access-control function ID. In that case the usable
                // buttons are looked up by MenuID instead.
                if (ACFunctionID != -1)//BaseForm当前窗体属性
                    dtTools = caManage.FindUseableButtonByACFuncID(ACFunctionID);
                else
                    dtTools = caManage.FindUseableButtonByMenuID(MenuID);//有能够使用的所有细节功能
                // The table chosen above is applied to the manager returned by UtmMain, so
                // overriding UtmMain decides which toolbar gets the buttons.
                DynamicAddTools(this.UtmMain, dtTools);
            }
            catch (Exception ex)
            {
                // Any exception from the lookup or from adding tools is shown to the user with the
                // ERROR_10001 text and not rethrown, so the form still opens without those
                // buttons.
                MessageBoxEx.ShowEx(ex, Resource.ERROR_10001);
            }
        }
        #endregion
    }
    #endregion -- 窗体 --
}
