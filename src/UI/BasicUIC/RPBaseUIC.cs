/*
 * Adds a workflow save, a SQL WHERE-clause builder and a detail-grid lock to the shared BaseUIC
 * grid handling for forms of type RPRootForm. The same form and the two spreads are passed to the
 * base constructor, and the form is also kept here for subclasses. Save reads an action-definition
 * number from the Tag of a main-grid cell and hands it to the form's workflow action.
 * GetQueryWhereForMainDetailVoucher joins a query range, a bill-ID filter and a data-right
 * condition into one WHERE string. It returns a clause matching no rows when there are no bill
 * IDs.
 */
using System;
using System.Text;
using FarPoint.Win.Spread;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.PT.UIControl;

namespace LANDANEX.SF.UI.BasicUIC
{
    public class RPBaseUIC : BaseUIC
    {
        RPRootForm bussnessForm;

        public RPRootForm BussnessForm
        {
            get { return bussnessForm; }
        }

        /// <summary>
        /// Always "t"; callers can pass this as the tableAliaseName argument of
        /// GetQueryWhereForMainDetailVoucher.
        /// </summary>
        internal string TableAliaseName
        {

            get { return "t"; }
        }

        /// <summary>
        /// Nothing in the constructor assigns this, so it stays null until a caller sets
        /// RPDataGridStyleUIC.
        /// </summary>
        RPManageDataGridStyleUIC dataGridStyleUIC;
        internal RPManageDataGridStyleUIC RPDataGridStyleUIC
        {
            get 
            { 
                return dataGridStyleUIC; 
            }
            set 
            { 
                dataGridStyleUIC = value; 
            }
        }

        public RPBaseUIC(RPRootForm bussnessForm, FpSpread fpMainVoucher, FpSpread fpDetailVoucher)
            : base(bussnessForm, fpMainVoucher, fpDetailVoucher)
        {
            try
            {
                this.bussnessForm = bussnessForm;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #region 工作流的相关方法
        /// <summary>
        /// In Normal state nothing is saved and a message is shown instead. An empty number shows a
        /// fixed error. A missing Tag, or Tag text that Convert.ToInt32 cannot parse, throws and
        /// ends in ShowErrorMsg(errMsg, ex).
        /// </summary>
        public override void Save(Framework.UI.BussinessBaseForm.BaseForm form, FarPoint.Win.Spread.FpSpread fpMainVoucher, int curRow, string errMsg)
        {
            try
            {
                if (this.EditState == EditState.Normal)
                {
                    ShowInformationMsg(Resource.INFO_RP_10003);
                    return;
                }
                string i_DetID = "";
                // In Add state the Tag of row curRow is read only if at least one row has text in
                // column 0; with no such row i_DetID stays empty and the error below is shown.
                if (this.EditState == EditState.Add)
                {  //批量添加状态
                    for (int i = 0; i < fpMainVoucher.ActiveSheet.RowCount; i++)
                    {
                        if (!string.IsNullOrEmpty((fpMainVoucher.ActiveSheet.Cells[i, 0].Text)))
                        {
                            i_DetID = fpMainVoucher.ActiveSheet.Cells[curRow, 0].Tag.ToString();
                            break;
                        }
                    }
                }
                else
                {
                    i_DetID = fpMainVoucher.ActiveSheet.Cells[curRow, 0].Tag.ToString();
                }

                if (!string.IsNullOrEmpty(i_DetID))
                {
                    form.RaiseInvokeWorkflowAction(
                    form, 　//当前窗体
                    form.MenuID,
                    LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID,
                    Convert.ToInt32(i_DetID));
                }
                else
                {
                    ShowErrorMsg("保存方法没有取得动作定义流水号，因此不能继续。\r\n\r\n要解决该问题，请与开发人员联系。");
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(errMsg, ex);
            }
        }
        #endregion
        /// <summary>
        /// Example: queryDomain " where t.amt&gt;0", alias "t", column "sfpayid", billIds "1,2",
        /// dataRight "t.dept=5" gives " where  t.amt&gt;0 AND  (t.sfpayid IN (1,2)) AND
        /// (t.dept=5)".
        /// </summary>
        protected string GetQueryWhereForMainDetailVoucher(string tableAliaseName, string billIDColumnName, string billIds, string dataRight, string queryDomain)
        {
            try
            {

                StringBuilder where = new StringBuilder();

                //检索区间
                if (queryDomain != " where 1=1 ")
                {
                    where.Append(System.Text.RegularExpressions.Regex.Replace(queryDomain, @"^\s*where\b", ""));
                }
                //数据权限
                if (billIds.Length > 0)
                {
                    if (where.Length > 0)
                    {
                        where.Append(" AND ");
                    }
                    where.Append(" (").Append(tableAliaseName).Append(".").Append(billIDColumnName).Append(" IN (").Append(billIds).Append("))");
                    // The IN clause was just appended, so where is never empty here; only
                    // dataRight's length decides whether it is added.
                    if (where.Length > 0 && dataRight.Length > 0)
                    {
                        where.Append(" AND (").Append(dataRight).Append(")");
                    }
                }
                else
                {
                    // No bill IDs means no visible bills, so 1=0 makes the query return nothing
                    // whatever the range or rights.
                    return " where 1=0";
                }

                if (where.Length > 0)
                {
                    where.Insert(0, " where ");
                }

                return where.ToString();
            }
            catch (Exception ex)
            {
                // Four of the arguments are attached to the exception before it is rethrown to the
                // caller.
                AddExceptionData(this, ex, "tableAliaseName", tableAliaseName);
                AddExceptionData(this, ex, "billIDColumnName", billIDColumnName);
                AddExceptionData(this, ex, "dataRight", dataRight);
                AddExceptionData(this, ex, "queryDomain", queryDomain);
                throw ex;
            }
        }

        /// <summary>
        /// 设置子报表是否只读 
        /// </summary>
        /// <param name="readOnly">是否只读</param>
        public void SetDetailVoucherControlRealonly(bool readOnly)
        {
            // Locks or unlocks each row that exists now; rows added later keep their own Locked
            // value.
            for (int i = 0; i < FPDetailVoucher.ActiveSheet.Rows.Count; i++)
            {
                FPDetailVoucher.ActiveSheet.Rows[i].Locked = readOnly;
            }
        }


    }
}
