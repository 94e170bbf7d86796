/*
 * Builds and runs the bill query for a revenue form. QueryBill joins bill-ID SQL fragments with
 * INTERSECT, taken from the form's status, date range and user filters. It passes them, along with
 * the data-right and grid query conditions, to the form's RevenueManaUIC to get a WHERE clause,
 * and the grid style turns that into the final SQL. The result table is loaded into the main
 * spread, or a message is shown when it is empty. GetQueryWhereForMainDetailVoucher merges a query
 * domain, a data-right clause and the alias-to-BILLID join into one WHERE string.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using LANDANEX.SF.BLL;
using LANDANEX.SF.UI.BasicUIC;
using LANDANEX.Framework;
using ApplicationContext = LANDANEX.Framework.ApplicationContext;

namespace LANDANEX.SF.UI.BILL
{
    public class BillRevenueQueryUIC : BillRevenueActionUIC
    {
        private BillRevenueForm currForm;

        public BillRevenueForm CurrForm
        {
            get { return currForm; }
            set { currForm = value; }
        }
        
        /// <summary>
        /// Backing field for SFBillService; it stays null until the property is first read.
        /// </summary>
        private ISFRevenueService SFBillBll;
         /// <summary>
         /// 司法单据接口
         /// </summary>
        internal ISFRevenueService SFBillService
        {
            get
            {
                // The service is created through SFBOFactory on the first read, and later reads
                // return the same cached instance.
                if (SFBillBll == null)
                {
                    SFBillBll = SFBOFactory.GetSFRevenueService();
                }
                return SFBillBll;
            }
        }

        public BillRevenueQueryUIC(BillRevenueForm infoForm)
            : base(infoForm)
        {
            // Kept as the concrete BillRevenueForm so its controls (txtStatus, the option buttons,
            // the date and user fields) can be read directly.
            CurrForm = infoForm;
        }
        /// <summary>
        /// 查询单据
        /// </summary>
        public void QueryBill()
        {
            try
            {
                // The workflow definition ID for the form's menu scopes the bill-list, date,
                // caller and owner fragments below.
                int wfDefineID = WFService.FindWFDescByMenu(CurrForm.MenuID);
                StringBuilder strSql = new StringBuilder();
                // A txtStatus.Tag of 0 selects the whole bill list of the workflow. Any other
                // value is passed as the action to the done-voucher or undone-voucher query,
                // depending on which option button is checked.
                if (Convert.ToInt32(CurrForm.txtStatus.Tag) == 0)
                {
                    strSql.Append(WFService.FindBillListByWFDescSQL(wfDefineID));
                }
                else
                {
                    if (CurrForm.optDoneVoucher.Checked)
                    {
                        strSql.Append(WFService.FindCompleteVoucherByActionSQL(Convert.ToInt32(CurrForm.txtStatus.Tag)));
                    }
                    if (CurrForm.optUndoVoucher.Checked)
                    {
                        strSql.Append(WFService.FindVoucherByActionSQL(Convert.ToInt32(CurrForm.txtStatus.Tag)));
                    }
                }
                // The upper date bound is the day after the selected end date, formatted without a
                // time part; for example, a chosen end day D is sent as D+1.
                strSql.Append(" INTERSECT " + WFService.FindBillListByDateSQL(wfDefineID,CurrForm.startdateText.DateTime.ToString("yyyy-MM-dd"), CurrForm.enddateText.DateTime.AddDays(1).ToString("yyyy-MM-dd")));
             
                // The user filter is skipped when the text is "所有人" or empty, and the user ID
                // comes from txtUser.Tag. When optUndoVoucher is checked the caller fragment is
                // used, otherwise the owner fragment.
                if (CurrForm.txtUser.Text != "所有人" && CurrForm.txtUser.Text != "")
                {
                    if (CurrForm.optUndoVoucher.Checked)
                    {
                        strSql.Append(" INTERSECT " + WFService.FindBillListByCallerSQL(wfDefineID, Convert.ToInt32(CurrForm.txtUser.Tag)));
                    }
                    else
                    {
                        strSql.Append(" INTERSECT " + WFService.FindBillListByOwnerSQL(wfDefineID, Convert.ToInt32(CurrForm.txtUser.Tag)));
                    }
    
                }
                setCurrMainBillID();
                // These two lookups must run before the data-right call, which needs the main
                // table's TableID.
                VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(CurrForm.MainBillTypeID);
                VoucherMainTableDefine = DCService.GetSingleTable(VoucherDefineInfo.VoucherMainTable);
                string dataRight = GetUserDataRightForMainVoucher(ApplicationContext.BusinessParameters.UserID, CurrForm.MenuID, TableAliaseName, VoucherMainTableDefine.TableID, CurrForm.MainBillTypeID);
                string QueryDomain = CurrFpSpreadStyle.GetQueryCondtion(TableAliaseName);
                string sql = CurrFpSpreadStyle.DynamicSql(VoucherMainTableDefine, CurrForm.MainBillTypeID, TableAliaseName, CurrForm.RevenueManaUIC.GetQueryWhereForMainDetailVoucher(TableAliaseName, primaryKeyName, strSql.ToString(), dataRight, QueryDomain));
                // Clearing the grid first means an empty result leaves no rows from an earlier
                // query on screen.
                FPMainVoucher.ActiveSheet.RowCount = 0;
                DataTable dtResult = SFBOFactory.GetSFBaseBO().FindDataBySQL(sql);
                if (dtResult.Rows.Count == 0)
                {
                    this.ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");
                }
                else
                {
                    QueryAndShowVoucher(FPMainVoucher, dtResult);
                }
                // Focus moves to the first cell only when QueryAndShowVoucher has added rows.
                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    FPMainVoucher.Focus();
                    FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 获取查询条件字符串
        /// </summary>
        /// <param name="tableAliaseName">主表别名</param>
        /// <param name="keyColumnName">主键名称</param>
        /// <param name="dataRight">数据权限语句</param>
        /// <returns>条件语句</returns>
        protected string GetQueryWhereForMainDetailVoucher(string tableAliaseName, string keyColumnName, string dataRight, string queryDomain)
        {
            try
            {
                StringBuilder sbResult = new StringBuilder();
                // A query domain equal to exactly " where 1=1 " adds nothing. Otherwise a leading
                // lowercase "where" is stripped by the regex so the condition can be joined to the
                // clauses that follow.
                if (queryDomain != " where 1=1 ")
                {
                    sbResult.Append(System.Text.RegularExpressions.Regex.Replace(queryDomain, @"^\s*where\b", ""));
                }
                // The data-right clause is appended whenever it is not empty, joined with AND
                // when a query condition is already present.
                if (dataRight.Length > 0)
                {
                    sbResult.Append(sbResult.Length > 0 ? " AND (" : "(");
                    sbResult.Append(dataRight);
                    sbResult.Append(")");
                }
                if (sbResult.Length > 0)
                {
                    sbResult.Append(" AND ");
                }
                // The alias key-to-BILLID join is always appended, so the result is never empty
                // and always starts with " where ". Example: alias A, key ID, domain " where
                // A.X=1" and data right "A.ORG=5" give " where  A.X=1 AND (A.ORG=5) AND
                // A.ID=A.BILLID".
                sbResult.Append(tableAliaseName);
                sbResult.Append(".");
                sbResult.Append(keyColumnName);
                sbResult.Append("=");
                sbResult.Append(tableAliaseName);
                sbResult.Append(".BILLID");
                if (sbResult.Length > 0)
                {
                    sbResult.Insert(0, " where ");
                }
                return sbResult.ToString();
            }
            catch (Exception e)
            {
                // A null dataRight fails at its Length check and lands here. Each argument is
                // passed with its name to AddExceptionData before the exception is rethrown.
                AddExceptionData(this, e, "tableAliaseName", tableAliaseName);
                AddExceptionData(this, e, "keyColumnName", keyColumnName);
                AddExceptionData(this, e, "dataRight", dataRight);
                AddExceptionData(this, e, "queryDomain", queryDomain);
                throw e;
            }
        }
    }
}
