// Stand-in for the platform's LANDANEX.Framework.UI.BussinessBaseForm.BaseForm: the form every
// screen of a menu derives from. It carries the menu row's values (MenuID, MainBillTypeID,
// ACFunctionID, Para1..Para4), the bills an action touched (for posting), puts the buttons CA
// grants to the menu on the form's toolbar, creates the action controller named in Para1 (or, when
// the form makes that one itself, or when Para1 is a mode of the screen, the workflow action
// controller made from the form), and runs the workflow action cycle of a button on it:
// Pre<Act>UI(WFActionDesc), then (at once, or when the screen saves a row it marked with the
// action's id in column 0 or an edit it entered) <Act>BO(BOInvokeResult), the workflow step, the
// posting, and <Act>UI(WFActionDesc). <Act> is the key of the button that carries the action (Add,
// Modi, Del, Check, UnCheck, Down, UnDown, ...). A button keyed by a controller method that takes
// the action itself (ImpExcelUI) runs it, and its rows are saved through the cycle of the button
// with the same action.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.CA;
using LANDANEX.Framework.DTO;
using LANDANEX.MA;
using LANDANEX.PT.UIControl;
using LANDANEX.PT.WFButtonCtrl;
using LANDANEX.WF;
using LANDANEX.WF.Model;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;

namespace LANDANEX.Framework.UI.BussinessBaseForm
{
    public class BaseForm : Form
    {
        private List<VoucherDTO> listNewVoucherDTO = new List<VoucherDTO>();
        private List<VoucherDTO> listOldVoucherDTO = new List<VoucherDTO>();
        // The granted buttons by key: their action ids (0 for a button that runs no workflow action).
        private readonly Dictionary<string, int> buttonActions = new Dictionary<string, int>();
        private readonly List<UltraToolbarsManager> hookedManagers = new List<UltraToolbarsManager>();
        private BaseUIC createdController;

        public BaseForm()
        {
            ACFunctionID = -1;
            CurRow = -1;
            Para1 = "";
            Para2 = "";
            Para3 = "";
            Para4 = "";
        }

        /// <summary>The menu the form was opened from.</summary>
        public int MenuID { get; set; }

        /// <summary>The VM voucher definition the screen works on.</summary>
        public int MainBillTypeID { get; set; }

        /// <summary>The CA function whose buttons the form shows; -1 when not set (the menu's are shown).</summary>
        public int ACFunctionID { get; set; }

        public string Para1 { get; set; }
        public string Para2 { get; set; }
        public string Para3 { get; set; }
        public string Para4 { get; set; }

        /// <summary>The main grid's current row (-1 when there is none).</summary>
        public int CurRow { get; set; }

        /// <summary>The group number the last posting gave the bills (when the action groups them).</summary>
        public int GroupNo { get; set; }

        /// <summary>The bills an action produces, as posted.</summary>
        public List<VoucherDTO> ListNewVoucherDTO
        {
            get { return listNewVoucherDTO; }
            set { listNewVoucherDTO = value; }
        }

        /// <summary>The bills an action replaces or reverses.</summary>
        public List<VoucherDTO> ListOldVoucherDTO
        {
            get { return listOldVoucherDTO; }
            set { listOldVoucherDTO = value; }
        }

        public virtual List<VoucherDTO> GetNewVoucherDTO()
        {
            return listNewVoucherDTO;
        }

        public virtual List<VoucherDTO> GetOldVoucherDTO()
        {
            return listOldVoucherDTO;
        }

        /// <summary>
        /// Puts the granted buttons (rows of CA's button table: BUTTONKEY, CAPTION, IMAGEKEY,
        /// ACTIONDESCID, in order) on the manager's first toolbar; a key already there is kept.
        /// Clicking one runs its workflow action, or the controller's method named by the key.
        /// </summary>
        public void DynamicAddTools(UltraToolbarsManager manager, DataTable buttons)
        {
            if (buttons == null)
                return;
            foreach (DataRow row in buttons.Rows)
            {
                string key = Convert.ToString(row["BUTTONKEY"]);
                if (string.IsNullOrEmpty(key))
                    continue;
                buttonActions[key] = row["ACTIONDESCID"] == DBNull.Value ? 0 : Convert.ToInt32(row["ACTIONDESCID"]);
                if (manager == null)
                    continue;
                ButtonTool tool = new ButtonTool(key);
                tool.SharedProps.Caption = Convert.ToString(row["CAPTION"]);
                tool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
                int image = ImageIndex(manager, Convert.ToString(row["IMAGEKEY"]));
                if (image >= 0)
                    tool.SharedProps.AppearancesSmall.Appearance = new Infragistics.Win.Appearance { Image = image };
                try
                {
                    manager.Tools.AddRange(new ToolBase[] { tool });
                }
                catch (ArgumentException)
                {
                    // The designer already made a tool with this key.
                }
                UltraToolbar toolbar = FirstToolbar(manager);
                if (!OnToolbar(toolbar, key))
                    toolbar.Tools.AddRange(new ToolBase[] { tool });
            }
            if (manager != null && !hookedManagers.Contains(manager))
            {
                hookedManagers.Add(manager);
                manager.ToolClick += ToolbarToolClick;
            }
        }

        private static int ImageIndex(UltraToolbarsManager manager, string imageKey)
        {
            int index;
            if (int.TryParse(imageKey, out index))
                return index;
            if (!string.IsNullOrEmpty(imageKey) && manager.ImageListSmall != null)
                return manager.ImageListSmall.Images.IndexOfKey(imageKey);
            return -1;
        }

        private static UltraToolbar FirstToolbar(UltraToolbarsManager manager)
        {
            try
            {
                return manager.Toolbars[0];
            }
            catch (ArgumentOutOfRangeException)
            {
                UltraToolbar toolbar = new UltraToolbar("main");
                toolbar.Text = "main";
                manager.Toolbars.AddRange(new UltraToolbar[] { toolbar });
                return toolbar;
            }
        }

        private static bool OnToolbar(UltraToolbar toolbar, string key)
        {
            try
            {
                return toolbar.Tools[key] != null;
            }
            catch (KeyNotFoundException)
            {
                return false;
            }
        }

        private void ToolbarToolClick(object sender, ToolClickEventArgs e)
        {
            int actionId;
            if (!buttonActions.TryGetValue(e.Tool.Key, out actionId))
                return;
            try
            {
                if (actionId > 0)
                    StartWorkflowAction(e.Tool.Key, actionId);
                else
                    RunPlainButton(e.Tool.Key);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowEx(this, Unwrap(ex), "执行“" + e.Tool.SharedProps.Caption + "”时出现错误！", Text, MessageBoxIcon.Error);
            }
        }

        /// <summary>Pre<Act>UI; when it marked no row to be saved later, the rest of the cycle at once.</summary>
        private void StartWorkflowAction(string act, int actionId)
        {
            WFActionDesc actionDesc = WFServiceFactory.GetWFService().FindActionDesc(actionId);
            if (actionDesc == null)
                throw new InvalidOperationException("没有找到动作定义：" + actionId);
            string preName = "Pre" + act + "UI";
            object controller = FindController(preName, typeof(WFActionDesc));
            if (controller == null && FindController(act, typeof(WFActionDesc)) != null)
            {
                // A button keyed by a controller method that takes the action (ImpExcelUI, ...)
                // only opens rows for it; they go through the action's cycle when saved.
                Call(FindController(act, typeof(WFActionDesc)), act, actionDesc);
                return;
            }
            if (controller == null)
                throw new InvalidOperationException("窗体的界面控制器没有“" + preName + "”方法。");
            if (!Convert.ToBoolean(Call(controller, preName, actionDesc)))
                return;
            if (MarkedForSave(controller, actionId))
                return;
            RaiseInvokeWorkflowAction(this, MenuID, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, actionId);
        }

        /// <summary>
        /// A row of the controller's main grid holds the action's id in column 0, or a controller of
        /// the form has entered an edit state: it waits for the save.
        /// </summary>
        private bool MarkedForSave(object controller, int actionId)
        {
            foreach (object held in Controllers())
            {
                BaseUIC editing = held as BaseUIC;
                if (editing != null && editing.EditState != EditState.Browse)
                    return true;
            }
            BaseUIC uic = controller as BaseUIC;
            if (uic == null || uic.FPMainVoucher == null)
                return false;
            string id = actionId.ToString();
            for (int i = 0; i < uic.FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                if (uic.FPMainVoucher.ActiveSheet.ColumnCount > 0 && uic.FPMainVoucher.ActiveSheet.Cells[i, 0].Text == id)
                    return true;
            }
            return false;
        }

        private void RunPlainButton(string key)
        {
            object controller = FindController(key);
            if (controller != null)
                Call(controller, key);
        }

        /// <summary>
        /// Runs the rest of the action's cycle on the form's action controller: <Act>BO (an Un<Act>
        /// without its own BO uses <Act>BO), the workflow step on the bills it returned, the posting
        /// of the form's new/old bill lists, and <Act>UI.
        /// </summary>
        public void RaiseInvokeWorkflowAction(BaseForm form, int menuId, int userId, int actionId)
        {
            try
            {
                IWFService wf = WFServiceFactory.GetWFService();
                WFActionDesc actionDesc = wf.FindActionDesc(actionId);
                if (actionDesc == null)
                    throw new InvalidOperationException("没有找到动作定义：" + actionId);
                string act = form.ActOf(actionId);
                if (act == null)
                    throw new InvalidOperationException("菜单没有授予执行动作“" + actionDesc.Name + "”的按钮。");

                string boName = act + "BO";
                object controller = form.FindController(boName, typeof(BOInvokeResult));
                if (controller == null && act.StartsWith("Un"))
                {
                    boName = act.Substring(2) + "BO";
                    controller = form.FindController(boName, typeof(BOInvokeResult));
                }
                if (controller == null)
                    throw new InvalidOperationException("窗体的界面控制器没有“" + act + "BO”方法。");

                BOInvokeResult result = new BOInvokeResult();
                List<int> billIds = Call(controller, boName, result) as List<int>;
                if (!result.Success)
                {
                    MessageBoxEx.Show(form, result.ErrMsg, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                int wfDescId = wf.FindWFDescByMenu(menuId);
                if (wfDescId > 0 && billIds != null && billIds.Count > 0)
                {
                    bool ok;
                    string errMsg;
                    wf.DoWFAction(billIds, wf.FindWFDescByID(wfDescId), userId, actionId, out ok, out errMsg);
                    if (!ok)
                    {
                        MessageBoxEx.Show(form, errMsg, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    IMAService ma = MAServiceFactory.GetMAService();
                    if (actionDesc.KeepAcct != 0)
                    {
                        if (!ma.DoAccount(actionDesc.KeepAcct, actionDesc.AcctType, form.GetNewVoucherDTO(), form.GetOldVoucherDTO(),
                            0, actionDesc.CtrlLevel, wf.FindActionCtrlRule(actionId), out errMsg))
                        {
                            MessageBoxEx.Show(form, errMsg, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        if (actionDesc.AcctType == 1)
                            form.GroupNo = ma.SetGroupNO(form.GetNewVoucherDTO());
                    }
                }

                string uiName = act + "UI";
                object uiController = form.FindController(uiName, typeof(WFActionDesc));
                if (uiController == null && act.StartsWith("Un"))
                {
                    uiName = act.Substring(2) + "UI";
                    uiController = form.FindController(uiName, typeof(WFActionDesc));
                }
                if (uiController != null)
                    Call(uiController, uiName, actionDesc);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowEx(form, Unwrap(ex), "执行流程动作时出现错误！", form.Text, MessageBoxIcon.Error);
            }
        }

        /// <summary>The key of the granted button that carries the action.</summary>
        private string ActOf(int actionId)
        {
            foreach (KeyValuePair<string, int> button in buttonActions)
            {
                if (button.Value == actionId && FindController(button.Key, typeof(WFActionDesc)) == null)
                    return button.Key;
            }
            ICAService ca = CAServiceFactory.GetCAService();
            DataTable buttons = ACFunctionID != -1 ? ca.FindUseableButtonByACFuncID(ACFunctionID) : ca.FindUseableButtonByMenuID(MenuID);
            foreach (DataRow row in buttons.Rows)
            {
                if (row["ACTIONDESCID"] != DBNull.Value && Convert.ToInt32(row["ACTIONDESCID"]) == actionId)
                    return Convert.ToString(row["BUTTONKEY"]);
            }
            return null;
        }

        /// <summary>
        /// The controllers of the form, in order: its ActionUIC, the one made from Para1, then the
        /// controllers its fields hold; the first with a public method of that name and parameters.
        /// </summary>
        private object FindController(string method, params Type[] parameters)
        {
            foreach (object controller in Controllers())
            {
                if (controller.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, parameters, null) != null)
                    return controller;
            }
            return null;
        }

        private IEnumerable<object> Controllers()
        {
            List<object> seen = new List<object>();
            PropertyInfo actionUIC = GetType().GetProperty("ActionUIC", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            object value = actionUIC != null && actionUIC.GetIndexParameters().Length == 0 ? actionUIC.GetValue(this, null) : null;
            if (value != null)
            {
                seen.Add(value);
                yield return value;
            }
            if (createdController != null && !seen.Contains(createdController))
            {
                seen.Add(createdController);
                yield return createdController;
            }
            for (Type type = GetType(); type != null && type != typeof(BaseForm); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    object held = typeof(BaseUIC).IsAssignableFrom(field.FieldType) ? field.GetValue(this) : null;
                    if (held != null && !seen.Contains(held))
                    {
                        seen.Add(held);
                        yield return held;
                    }
                }
            }
        }

        private static object Call(object target, string method, params object[] args)
        {
            Type[] types = new Type[args.Length];
            for (int i = 0; i < args.Length; i++)
                types[i] = args[i].GetType();
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, types, null);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw Unwrap(ex);
            }
        }

        private static Exception Unwrap(Exception ex)
        {
            while (ex is TargetInvocationException && ex.InnerException != null)
                ex = ex.InnerException;
            return ex;
        }

        /// <summary>After the form's own Load handlers: the action controller named in Para1, unless the form made it.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                CreateController();
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowEx(this, Unwrap(ex), "创建界面控制器“" + Para1 + "”时出现错误！", Text, MessageBoxIcon.Error);
            }
        }

        private void CreateController()
        {
            if (string.IsNullOrEmpty(Para1) || IsDisposed)
                return;
            foreach (object controller in Controllers())
            {
                if (string.Equals(controller.GetType().Name, Para1, StringComparison.OrdinalIgnoreCase))
                {
                    CreateActionController();
                    return;
                }
            }
            foreach (Type type in GetType().Assembly.GetTypes())
            {
                if (!string.Equals(type.Name, Para1, StringComparison.OrdinalIgnoreCase) || !typeof(BaseUIC).IsAssignableFrom(type) || type.IsAbstract)
                    continue;
                ConstructorInfo ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { GetType() }, null);
                if (ctor != null)
                {
                    createdController = (BaseUIC)ctor.Invoke(new object[] { this });
                    return;
                }
            }
            // A Para1 that names no controller is a mode of the screen (the plan screen's "2", "4").
            CreateActionController();
        }

        /// <summary>
        /// When the form made the controller named in Para1 itself and holds no workflow action
        /// controller, the form's action controller: the WFActionBaseUIC made from this form's type.
        /// </summary>
        private void CreateActionController()
        {
            foreach (object controller in Controllers())
            {
                if (controller is WFActionBaseUIC)
                    return;
            }
            foreach (Type type in GetType().Assembly.GetTypes())
            {
                if (!typeof(WFActionBaseUIC).IsAssignableFrom(type) || type.IsAbstract)
                    continue;
                ConstructorInfo ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { GetType() }, null);
                if (ctor != null)
                {
                    createdController = (BaseUIC)ctor.Invoke(new object[] { this });
                    return;
                }
            }
        }

        /// <summary>Opens the application's help file (help.chm beside the program), at the topic when one is given.</summary>
        public void ShowHelp()
        {
            ShowHelp(null);
        }

        public void ShowHelp(string topic)
        {
            string file = Path.Combine(Application.StartupPath, "help.chm");
            if (!File.Exists(file))
            {
                MessageBoxEx.Show(this, "没有找到帮助文件：" + file, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (string.IsNullOrEmpty(topic))
                Help.ShowHelp(this, file);
            else
                Help.ShowHelp(this, file, HelpNavigator.KeywordIndex, topic);
        }
    }
}
