// Stand-in for the platform's LANDANEX.PT.UIControl.BaseUIC: the base of a screen's controller. It
// holds the form, its main/detail grids and grid style, the voucher and table definitions, the
// edit state, the platform services, message boxes, and the platform's query helpers: the
// workflow's bill list for the status chosen, the user's data-right conditions (CA), and filling a
// grid from a query result by the grid's columns.
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using LANDANEX.CA;
using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.MA;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.VM;
using LANDANEX.VM.Model;
using LANDANEX.WF;
using LANDANEX.WF.Model;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;

namespace LANDANEX.PT.UIControl
{
    public class BaseUIC
    {
        private readonly BaseForm bussnessForm;
        private IDCService dcService;
        private IVMService vmService;
        private IWFService wfService;
        private ICAService caService;
        private IMAService maService;

        public BaseUIC(BaseForm bussnessForm)
        {
            this.bussnessForm = bussnessForm;
        }

        public BaseUIC(BaseForm bussnessForm, FpSpread fpMainVoucher, FpSpread fpDetailVoucher)
            : this(bussnessForm)
        {
            FPMainVoucher = fpMainVoucher;
            FPDetailVoucher = fpDetailVoucher;
            // The form's voucher definition and its tables, as the screen's controllers expect.
            if (bussnessForm != null && bussnessForm.MainBillTypeID > 0)
            {
                VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(bussnessForm.MainBillTypeID);
                if (VoucherDefineInfo != null)
                {
                    VoucherMainTableDefine = DCService.GetSingleTable(VoucherDefineInfo.VoucherMainTable);
                    if (VoucherDefineInfo.VoucherDetailTable > 0)
                        VoucherDetailTableDefine = DCService.GetSingleTable(VoucherDefineInfo.VoucherDetailTable);
                }
            }
        }

        public BaseForm BaseBussnessForm
        {
            get { return bussnessForm; }
        }

        public FpSpread FPMainVoucher { get; set; }

        public FpSpread FPDetailVoucher { get; set; }

        private VmVoucherDefine voucherDefineInfo;
        private DicTable voucherMainTableDefine;

        /// <summary>The voucher definition the controller works on; unless set, the form's bill type's.</summary>
        public VmVoucherDefine VoucherDefineInfo
        {
            get
            {
                if (voucherDefineInfo == null && bussnessForm != null && bussnessForm.MainBillTypeID > 0)
                    voucherDefineInfo = VMService.GetSingleVoucherDefineByID(bussnessForm.MainBillTypeID);
                return voucherDefineInfo;
            }
            set { voucherDefineInfo = value; }
        }

        /// <summary>The main table of the voucher; unless set, that of VoucherDefineInfo.</summary>
        public DicTable VoucherMainTableDefine
        {
            get
            {
                if (voucherMainTableDefine == null && VoucherDefineInfo != null)
                    voucherMainTableDefine = DCService.GetSingleTable(VoucherDefineInfo.VoucherMainTable);
                return voucherMainTableDefine;
            }
            set { voucherMainTableDefine = value; }
        }

        public DicTable VoucherDetailTableDefine { get; set; }

        public FpSpreadStyle CurrFpSpreadStyle { get; set; }

        public EditState EditState { get; set; }

        public IDCService DCService
        {
            get { return dcService ?? (dcService = DCServiceFactory.GetDCService()); }
        }

        public IVMService VMService
        {
            get { return vmService ?? (vmService = VMServiceFactory.GetVMService()); }
        }

        public IWFService WFService
        {
            get { return wfService ?? (wfService = WFServiceFactory.GetWFService()); }
        }

        public ICAService CAService
        {
            get { return caService ?? (caService = CAServiceFactory.GetCAService()); }
        }

        public IMAService MAService
        {
            get { return maService ?? (maService = MAServiceFactory.GetMAService()); }
        }

        #region messages

        private string Caption
        {
            get { return bussnessForm != null && !string.IsNullOrEmpty(bussnessForm.Text) ? bussnessForm.Text : Application.ProductName; }
        }

        public void ShowErrorMsg(string text)
        {
            MessageBoxEx.Show(bussnessForm, text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowErrorMsg(string text, Exception ex)
        {
            MessageBoxEx.ShowEx(bussnessForm, ex, text, Caption, MessageBoxIcon.Error);
        }

        public void ShowInformationMsg(string text)
        {
            MessageBoxEx.Show(bussnessForm, text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowExclamationMsg(string text)
        {
            MessageBoxEx.Show(bussnessForm, text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public void ShowWarningMsg(string text)
        {
            MessageBoxEx.Show(bussnessForm, text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>OK/Cancel, OK the default.</summary>
        public DialogResult ShowQuestionMsg(string text)
        {
            return MessageBoxEx.Show(bussnessForm, text, Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        public DialogResult ShowQuestionMsg(string text, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return MessageBoxEx.Show(bussnessForm, text, Caption, buttons, MessageBoxIcon.Question, defaultButton);
        }

        /// <summary>Adds "controller.[method].<name>" = value to the exception's data (the first value of a key stays).</summary>
        public void AddExceptionData(BaseUIC uic, Exception ex, string paraName, object paraValue)
        {
            try
            {
                string key = string.Format("{0}.[{1}].<{2}>", uic == null ? "" : uic.GetType().FullName,
                    ex.TargetSite == null ? "" : ex.TargetSite.Name, paraName);
                if (!ex.Data.Contains(key))
                    ex.Data.Add(key, paraValue);
            }
            catch
            {
            }
        }

        public void AddExceptionData(Exception ex, string paraName, object paraValue)
        {
            AddExceptionData(this, ex, paraName, paraValue);
        }

        #endregion

        #region queries

        /// <summary>
        /// Fills the grid from a query result: each grid column from column 1 on takes the result
        /// column named by its ColumnInfo's column code (else the one at its position less one).
        /// Element columns keep their item in the cell's Tag, found from the text by the column's
        /// show style (code, name or "[code]name").
        /// </summary>
        public void QueryAndShowVoucher(FpSpread dataGrid, DataTable data)
        {
            SheetView sheet = dataGrid.ActiveSheet;
            sheet.RowCount = 0;
            sheet.RowCount = data.Rows.Count;
            for (int col = 1; col < sheet.ColumnCount; col++)
            {
                ColumnInfo info = sheet.ColumnHeader.Cells[0, col].Tag as ColumnInfo;
                int source = -1;
                if (info != null && info.DicColumn != null)
                    source = data.Columns.IndexOf(info.DicColumn.ColumnCode);
                if (source < 0 && info == null && col - 1 < data.Columns.Count)
                    source = col - 1;
                if (source < 0)
                    continue;
                for (int row = 0; row < data.Rows.Count; row++)
                {
                    object value = data.Rows[row][source];
                    string text = value == DBNull.Value ? "" : Convert.ToString(value);
                    if (text == "[]")
                        text = "";
                    sheet.Cells[row, col].Text = text;
                    if (info != null && info.DicColumn != null && !string.IsNullOrEmpty(info.DicColumn.SourceElement) && text.Length > 0)
                        sheet.Cells[row, col].Tag = FpSpreadStyle.FindItemByText(DCService, info, text);
                }
            }
        }

        /// <summary>
        /// The data-right condition of the voucher's main table for the user in the menu: for
        /// each element the menu limits, on each column of the table that holds that element and
        /// is shown on the voucher, CA's condition (or "column Is Null" when the user holds none of
        /// its items); joined with AND, "" when nothing limits.
        /// </summary>
        public string GetUserDataRightForMainVoucher(int userId, int menuId, string tableAliseName, int tableId, int mainBillTypeId)
        {
            List<string> shown = new List<string>();
            foreach (VmVoucherMainShow show in VMService.GetVoucherMainShow(mainBillTypeId))
            {
                DicTableColumn column = DCService.GetSingleTableColumn(show.ColumnID);
                if (column != null)
                    shown.Add(column.ColumnCode);
            }
            StringBuilder sql = new StringBuilder();
            foreach (string element in CAService.FindAllElementCodesOfDataRightFieldInOneMenu(menuId))
            {
                string right = CAService.FindDataRight(userId, menuId, element);
                foreach (ExistRefDataTip reference in DCService.TableElementExistRef(tableId, element))
                {
                    if (!shown.Contains(reference.ColumnCode))
                        continue;
                    if (sql.Length > 0)
                        sql.Append(" AND ");
                    if (!string.IsNullOrEmpty(right))
                        sql.Append(CAService.DealwithDataRightString(right, element, tableAliseName, reference.ColumnCode));
                    else
                        sql.Append(reference.ColumnCode).Append(" Is Null ");
                }
            }
            return sql.ToString();
        }

        /// <summary>
        /// The data-right condition on every column of the table that holds an element the menu
        /// limits; "none" when the user holds no item of such an element (no row of the table is
        /// his), "" when nothing limits.
        /// </summary>
        public string GetUserAllDataRight(int userId, int menuId, string tableAliseName, int tableId)
        {
            StringBuilder sql = new StringBuilder();
            foreach (string element in CAService.FindAllElementCodesOfDataRightFieldInOneMenu(menuId))
            {
                List<ExistRefDataTip> references = DCService.TableElementExistRef(tableId, element);
                if (references.Count == 0)
                    continue;
                string right = CAService.FindDataRight(userId, menuId, element);
                if (string.IsNullOrEmpty(right))
                    return "none";
                foreach (ExistRefDataTip reference in references)
                {
                    if (sql.Length > 0)
                        sql.Append(" AND ");
                    sql.Append(CAService.DealwithDataRightString(right, element, tableAliseName, reference.ColumnCode));
                }
            }
            return sql.ToString();
        }

        /// <summary>
        /// The bills of the menu's workflow to list, as a sub-select of bill ids: waiting for the
        /// menu's action (undo), done by it (done), both, or every bill of the workflow when the
        /// action has no such states (type 2) or the menu has no action. "" when neither is chosen.
        /// </summary>
        public string GetVoucherBillIDList(int menuId, int actionType, int userId, bool undoVoucher, bool doneVoucher)
        {
            int wfDescId = WFService.FindWFDescByMenu(menuId);
            WFActionDesc action = WFService.FindDefaultActionDescByMenuId(menuId);
            if (action == null || actionType == 2)
                return WFService.FindBillListByWFDescSQL(wfDescId);
            if (undoVoucher && doneVoucher)
                return WFService.FindVoucherByActionSQL(action.ActionDescID) + " UNION " + WFService.FindCompleteVoucherByActionSQL(action.ActionDescID);
            if (undoVoucher)
                return WFService.FindVoucherByActionSQL(action.ActionDescID);
            if (doneVoucher)
                return WFService.FindCompleteVoucherByActionSQL(action.ActionDescID);
            return "";
        }

        /// <summary>
        /// Shows the pending/done choice of the menu's action (its start and end statuses), or
        /// hides the panel when the menu performs no action or one without such states; the
        /// action's type goes into the panel's Tag.
        /// </summary>
        public void SetVoucherQueryType(Panel pnlQueryStateType, RadioButton optUndoVoucher, RadioButton optDoneVoucher)
        {
            WFActionDesc action = WFService.FindDefaultActionDescByMenuId(bussnessForm.MenuID);
            if (action == null || action.Type == 2)
            {
                if (action != null)
                    pnlQueryStateType.Tag = action.Type;
                optUndoVoucher.Visible = false;
                optDoneVoucher.Visible = false;
                pnlQueryStateType.Height = 0;
                return;
            }
            pnlQueryStateType.Tag = action.Type;
            optUndoVoucher.Visible = true;
            optDoneVoucher.Visible = true;
            optUndoVoucher.Text = action.StartStatus;
            optDoneVoucher.Text = action.EndStatus;
            optDoneVoucher.Left = optUndoVoucher.Left + optUndoVoucher.Width + 40;
            optUndoVoucher.Checked = true;
        }

        /// <summary>The column codes of the voucher's selection columns (VM main-select), which tie a row to its sources.</summary>
        public List<string> FilterColumns
        {
            get
            {
                List<string> codes = new List<string>();
                if (VoucherDefineInfo == null)
                    return codes;
                foreach (VmVoucherMainSelect select in VMService.GetVmVoucherMainSelect(VoucherDefineInfo.VoucherID))
                {
                    DicTableColumn column = DCService.GetSingleTableColumn(select.ColumnID);
                    if (column != null)
                        codes.Add(column.ColumnCode);
                }
                return codes;
            }
        }

        /// <summary>The workflows whose bills feed the menu's workflow.</summary>
        public List<int> GetPreWorkflowDefineId(int menuId)
        {
            List<int> ids = new List<int>();
            foreach (WFPre pre in WFService.FindPreWFDesc(WFService.FindWFDescByMenu(menuId)))
            {
                if (pre.PreWFDescID.HasValue)
                    ids.Add(pre.PreWFDescID.Value);
            }
            return ids;
        }

        /// <summary>The property of the type (or its bases) with that name, case ignored; null when none.</summary>
        public PropertyInfo GetPropertyInfo(Type type, string propertyName)
        {
            if (type == null || string.IsNullOrEmpty(propertyName))
                return null;
            return type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        #endregion

        #region the query panel (group grid) of a select-source dialog

        /// <summary>
        /// Writes the values the user set in the dialog's query panel back into the row of the
        /// main grid, field by field (matched by column code).
        /// </summary>
        public void ResetMainVoucher(FpSpreadStyle datagridUIC, FpSpread mainVoucherGrid, FpSpread groupMainVoucherGrid, int curRow, int groupCount)
        {
            SheetView group = groupMainVoucherGrid.ActiveSheet;
            for (int r = 0; r < group.RowCount; r++)
            {
                for (int c = 0; c + 1 < group.ColumnCount; c += 2)
                {
                    ColumnInfo info = group.Cells[r, c].Tag as ColumnInfo;
                    if (info == null || info.DicColumn == null)
                        continue;
                    int target = datagridUIC.FindColumn(mainVoucherGrid, info.DicColumn.ColumnCode);
                    if (target < 0)
                        continue;
                    mainVoucherGrid.ActiveSheet.Cells[curRow, target].Text = group.Cells[r, c + 1].Text;
                    mainVoucherGrid.ActiveSheet.Cells[curRow, target].Tag = group.Cells[r, c + 1].Tag;
                }
            }
        }

        /// <summary>The filter columns' values in the query panel as a condition on the alias ("" when none has a value).</summary>
        public string GenerateWhereStringByMainVoucherInfo(FpSpreadStyle datagridUIC, List<string> filterColumns, FpSpread groupMainVoucherGrid, int groupCount, string tableAliaseName)
        {
            StringBuilder where = new StringBuilder();
            foreach (string code in filterColumns)
            {
                int row, col;
                datagridUIC.GetFieldVColNo(groupMainVoucherGrid, code, groupCount, out row, out col);
                if (row < 0)
                    continue;
                string value = FpSpreadStyle.CellValue(groupMainVoucherGrid, row, col);
                if (string.IsNullOrEmpty(value) || value == "0")
                    continue;
                if (where.Length > 0)
                    where.Append(" AND ");
                int number;
                where.Append(tableAliaseName).Append(".").Append(code).Append(" = ")
                    .Append(int.TryParse(value, out number) ? number.ToString() : "'" + value.Replace("'", "''") + "'");
            }
            return where.ToString();
        }

        /// <summary>Every filter column in the query panel has a value; else says which one is missing.</summary>
        public bool MainVoucherFilterColumnsHaveValues(List<string> filterColumns, FpSpreadStyle datagridUIC, FpSpread groupMainVoucherGrid, int groupCount)
        {
            foreach (string code in filterColumns)
            {
                int row, col;
                datagridUIC.GetFieldVColNo(groupMainVoucherGrid, code, groupCount, out row, out col);
                if (row < 0)
                    continue;
                string value = FpSpreadStyle.CellValue(groupMainVoucherGrid, row, col);
                if (string.IsNullOrEmpty(value) || value == "0")
                {
                    ShowInformationMsg("请输入“" + groupMainVoucherGrid.ActiveSheet.Cells[row, col - 1].Text + "”。");
                    return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>Runs the workflow action whose id the row's column 0 holds (nothing while browsing).</summary>
        public virtual void Save(BaseForm form, FpSpread fpMainVoucher, int curRow, string errMsg)
        {
            try
            {
                if (EditState == EditState.Browse)
                    return;
                string actionId = fpMainVoucher.ActiveSheet.Cells[curRow, 0].Text;
                if (!string.IsNullOrEmpty(actionId))
                    form.RaiseInvokeWorkflowAction(form, form.MenuID, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, Convert.ToInt32(actionId));
            }
            catch (Exception ex)
            {
                ShowErrorMsg(errMsg, ex);
            }
        }
    }
}
