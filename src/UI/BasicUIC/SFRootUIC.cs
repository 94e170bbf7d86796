/*
 * Adds behaviour tied to the main and detail voucher grids on top of BaseUIC, as the base for the
 * voucher UI controllers. Setting EditState also switches the main grid between the SingleSelect
 * and RowMode operation modes. Save reads a bill id from a grid row and starts a workflow action
 * through the form. The two GetQueryWhereForMainDetailVoucher overloads build WHERE clauses from a
 * query-domain string, a data-right clause and the table alias: one for after the detail is saved,
 * one for the initial load limited to given bill ids. The query builders and ResetMainVoucher tag
 * failures with their arguments and rethrow them, while Save shows errors to the user.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANDANEX.Framework.ApplicationContext;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.UIControl;
using LANDANEX.SF.UI.BasicForm;
using Infragistics.Win.UltraWinTree;
using FarPoint.Win.Spread;
using System.Windows.Forms;
using Raltetec.Tools.UtilityLib;


namespace LANDANEX.SF.UI.BasicUIC
{
    public class SFRootUIC : BaseUIC
    {

        private SFRootForm rootForm;
        /// <summary>
        /// Only the constructor that takes an SFRootForm sets this. An instance built through the
        /// three-argument constructor leaves it null.
        /// </summary>
        internal SFRootForm RootForm
        {
            get { return rootForm; }
        }



        /// <summary>
        /// This hides BaseUIC.EditState rather than overriding it, so the grid-mode switch runs
        /// only when the property is set through an SFRootUIC-typed reference. The mode is changed
        /// before the base value is stored.
        /// </summary>
        public new EditState EditState
        {
            get
            {
                return base.EditState;
            }
            set
            {
                EditState editState = value;
                if (editState == EditState.Browse)
                {
                    base.FPMainVoucher.ActiveSheet.OperationMode = FarPoint.Win.Spread.OperationMode.SingleSelect;
                }
                else
                {
                    base.FPMainVoucher.ActiveSheet.OperationMode = FarPoint.Win.Spread.OperationMode.RowMode;
                }
                base.EditState = value;
            }
        }

        private List<int> editableColumnIndex;

        protected List<int> EditableColumnIndex
        {
            get
            {
                try
                {

                    // The list is built once on first read and cached, so later changes to the
                    // detail grid's columns or their read-only flags are not picked up. It is
                    // assigned before the loop, so if reading a header tag throws, for example on
                    // a Tag that is not a ColumnInfo, the partly filled list is kept and returned
                    // from then on.
                    if (editableColumnIndex == null)
                    {
                        editableColumnIndex = new List<int>();
                        ColumnInfo vmDetailColumn;
                        for (int i = 0; i < base.FPDetailVoucher.ActiveSheet.ColumnCount; i++)
                        {
                            // Each column's configuration comes from the Tag of its first
                            // column-header cell. A column counts as editable only when that
                            // config exists and IsReadOnly is 0.
                            vmDetailColumn = (ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                            if (vmDetailColumn != null && vmDetailColumn.VmDetailCfg != null &&
                                vmDetailColumn.VmDetailCfg.IsReadOnly == 0)
                            {
                                this.editableColumnIndex.Add(i);
                            }
                        }

                    }
                }
                catch (Exception)
                {
                }
                return editableColumnIndex;
            }
        }

        public SFRootUIC(SFRootForm bussnessForm)
            : base(bussnessForm)
        {
            this.rootForm = bussnessForm;
        }

        public SFRootUIC(BaseForm bussnessForm, FpSpread fpMainVoucher, FpSpread fpDetailVoucher)
            : base(bussnessForm, fpMainVoucher, fpDetailVoucher)
        { }



        /// <summary>
        /// This is an empty hook that subclasses can override, and nothing in this class calls it.
        /// </summary>
        internal virtual void OnFormLoad(EventArgs e)
        {

        }

        /// <summary>
        /// Works like the data-layer version. The method part of the key is ex.TargetSite, the
        /// method that threw, which can be a callee such as a Regex method rather than the method
        /// that caught the exception. Any failure, including a null ex or a key already in ex.Data,
        /// is swallowed so the original error still propagates.
        /// </summary>
        public void AddExceptionData(SFRootUIC rootUIC, System.Exception ex, string paraName, object ParaValue)
        {
            try
            {
                string classFullName = rootUIC != null ? rootUIC.GetType().FullName : "";
                string funName = ex != null && ex.TargetSite != null ? ex.TargetSite.Name : "";
                string key = string.Format("{0}.[{1}].<{2}>", classFullName, funName, paraName);
                ex.Data.Add(key, ParaValue);
            }
            catch { }
        }

        /// <summary>
        ///  执行工作流动作
        /// </summary>
        /// <param name="form">当前业务Form</param>
        /// <param name="fpMainVoucher">表体控件</param>
        /// <param name="curRow">当前记录行</param>
        /// <param name="errMsg">出错时提示信息</param>
        public void Save(SFRootForm form, FpSpread fpMainVoucher, int curRow, string errMsg)
        {
            try
            {
                // Browse mode only shows a notice and leaves the workflow untouched.
                if (EditState == EditState.Browse)
                {
                    ShowInformationMsg("当前处于浏览状态!");
                    return;
                }
                // Column 0 of the given row holds the bill id, and an empty cell does nothing.
                // Text that is not an integer makes Convert.ToInt32 throw, which lands in the
                // catch below and is shown with errMsg instead of being rethrown.
                string supBillid = fpMainVoucher.ActiveSheet.Cells[curRow, 0].Text;
                if (!string.IsNullOrEmpty(supBillid))
                {
                    // The workflow action is raised on the form with its menu id, the current user
                    // id from BusinessParameters and the bill id.
                    form.RaiseInvokeWorkflowAction(form, form.MenuID, BusinessParameters.UserID, Convert.ToInt32(supBillid));
                }
            }
            catch (Exception e)
            {
                ShowErrorMsg(errMsg, e);
            }
        }



        /// <summary>
        /// 获取表体保存后表头查询SQL
        /// </summary>
        /// <param name="tableAliaseName">表名简写</param>
        /// <param name="keyColumnName">上张单据ID</param>
        /// <param name="dataRight">部门系统数据权限控件返回的子查询字段</param>
        /// <param name="queryDomain">查询域返回的SQL子语句字段</param>
        /// <returns></returns>
        protected string GetQueryWhereForMainDetailVoucher(string tableAliaseName, string keyColumnName,
             string dataRight, string queryDomain)
        {
            // A null dataRight or queryDomain makes Length or Regex.Replace throw. The catch then
            // records all four arguments on the exception and rethrows it.
            try
            {
                StringBuilder sqlBuilder = new StringBuilder();
                // " where 1=1 " exactly means the query domain holds no condition. Any other value
                // has its leading spaces and the leading word "where" trimmed so the rest can be
                // joined with AND.
                if (queryDomain != " where 1=1 ")
                {
                    sqlBuilder.Append(System.Text.RegularExpressions.Regex.Replace(queryDomain, @"^\s*where\b", ""));
                }
                // The data-right clause is added whenever it is not empty.
                if (dataRight.Length > 0)
                {
                    sqlBuilder.Append(sqlBuilder.Length > 0 ? " AND (" : "(");
                    sqlBuilder.Append(dataRight);
                    sqlBuilder.Append(")");
                }
                if (sqlBuilder.Length > 0)
                {
                    sqlBuilder.Append(" AND ");
                }

                // Example: alias "a", key "PID", domain " where a.X=1", dataRight "d" gives "
                // where a.X=1 AND (d) AND a.PID=a.BILLID". With an empty domain and dataRight the result is "
                // where a.PID=a.BILLID".
                sqlBuilder.Append(tableAliaseName);
                sqlBuilder.Append(".");
                sqlBuilder.Append(keyColumnName);
                sqlBuilder.Append("=");
                sqlBuilder.Append(tableAliaseName);
                sqlBuilder.Append(".BILLID");
                // The key-column condition was just appended, so this check always holds and the
                // result always starts with " where ".
                if (sqlBuilder.Length > 0)
                {
                    sqlBuilder.Insert(0, " where ");
                }
                return sqlBuilder.ToString();

            }
            catch (Exception e)
            {
                AddExceptionData(this, e, "tableAliaseName", tableAliaseName);
                AddExceptionData(this, e, "keyColumnName", keyColumnName);
                AddExceptionData(this, e, "dataRight", dataRight);
                AddExceptionData(this, e, "queryDomain", queryDomain);
                throw e;
            }
        }


        /// <summary>
        /// 获取初始化表头查询SQL
        /// </summary>
        /// <param name="tableAliaseName">表名简写</param>
        /// <param name="keyColumnName">上张单据ID</param>
        /// <param name="dataRight">部门数据权限子查询返回结果</param>
        /// <param name="queryDomain">查询域返回的SQL子语句字段</param>
        /// <returns></returns>
        protected string GetQueryWhereForMainDetailVoucher(string tableAliaseName, string keyColumnName,
            string billIds, string dataRight, string queryDomain)
        {
            try
            {
                StringBuilder sqlBuilder = new StringBuilder();
                if (queryDomain != " where 1=1 ")
                {
                    sqlBuilder.Append(System.Text.RegularExpressions.Regex.Replace(queryDomain, @"^\s*where\b", ""));
                }
                // Without bill ids the clause ends in 1=0 so no row matches, and dataRight is not
                // used at all. For example, an empty domain gives " where  1=0".
                if (billIds.Length > 0)
                {
                    if (sqlBuilder.Length > 0)
                    {
                        sqlBuilder.Append(" AND ");
                    }
                    sqlBuilder.Append(" (");
                    sqlBuilder.Append(tableAliaseName);
                    // billIds is placed into the IN list as given, so it must already be
                    // comma-separated SQL values.
                    sqlBuilder.Append(".BILLID IN (").Append(billIds).Append("))");
                    // dataRight is applied here even when the query domain is empty, because the
                    // BILLID IN clause already filled the builder.
                    if (sqlBuilder.Length > 0 && dataRight.Length > 0)
                    {
                        sqlBuilder.Append(" AND (");
                        sqlBuilder.Append(dataRight);
                        sqlBuilder.Append(")");
                    }
                    if (sqlBuilder.Length > 0)
                    {
                        // This keeps, per BILLID, the row whose key column equals that bill's
                        // highest key in the voucher main table, read from the schema joined
                        // directly to the table code. Example: alias "a", key "PID", billIds
                        // "1,2", empty domain and dataRight give " where  (a.BILLID IN (1,2)) AND
                        // a.PID IN ((SELECT MAX(PID) PID FROM <schema><table> GROUP BY BILLID)) ".
                        sqlBuilder.Append(" AND ").Append(tableAliaseName).Append(".").Append(keyColumnName);
                        sqlBuilder.Append(" IN ");
                        sqlBuilder.Append("((SELECT MAX(").Append(keyColumnName).Append(") ").Append(keyColumnName).Append(" FROM ");
                        sqlBuilder.Append(Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema).Append(VoucherMainTableDefine.TableCode)
                            .Append(" GROUP BY BILLID)) ");
                    }
                }
                else
                {
                    if (sqlBuilder.Length > 0)
                    {
                        sqlBuilder.Append(" AND 1=0");
                    }
                    else
                    {
                        sqlBuilder.Append(" 1=0");
                    }
                }
                if (sqlBuilder.Length > 0)
                {
                    sqlBuilder.Insert(0, " where ");
                }
                return sqlBuilder.ToString();
            }
            catch (Exception e)
            {
                AddExceptionData(this, e, "tableAliaseName", tableAliaseName);
                AddExceptionData(this, e, "keyColumnName", keyColumnName);
                AddExceptionData(this, e, "dataRight", dataRight);
                AddExceptionData(this, e, "queryDomain", queryDomain);
                throw e;
            }
        }



        /// <summary>
        /// 设置当前行被选中
        /// </summary>
        /// <param name="curRow"></param>
        /// <param name="groupCount"></param>
        public void ResetMainVoucher(FpSpreadStyle datagridUIC, FpSpread groupMainVoucherGrid, int curRow, int groupCount)
        {
            try
            {
                // Forwards to the base overload with this controller's main voucher grid. On
                // failure, curRow and groupCount are recorded on the exception and it is rethrown.
                base.ResetMainVoucher(datagridUIC, base.FPMainVoucher, groupMainVoucherGrid, curRow, groupCount);

            }
            catch (Exception ex)
            {

                AddExceptionData(this, ex, "curRow", curRow);
                AddExceptionData(this, ex, "groupCount", groupCount);
                throw ex;
            }
        }

        internal void SetDetailVoucherControlRealonly(bool readOnly)
        {
            // Locks or unlocks every row that exists now in the detail grid's active sheet. Rows
            // added afterwards keep their own Locked setting.
            for (int i = 0; i < base.FPDetailVoucher.ActiveSheet.Rows.Count; i++)
            {
                base.FPDetailVoucher.ActiveSheet.Rows[i].Locked = readOnly;
            }
        }



        protected SheetViewEventHandler DetailVoucherEnabledColumnChangedEvnetHandle;
    }
}
