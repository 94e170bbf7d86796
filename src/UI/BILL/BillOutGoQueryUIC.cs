/*
 * Builds the bill list query for the outgoing-bill form from workflow-service SQL fragments and
 * the form's filters, runs it, fills the main grid and loads the detail of the first row. The bill
 * set is chosen by workflow status and then intersected with a date range, where the end date is
 * moved forward one day so the whole last day is included. It can also be intersected with the
 * chosen user's bills. The constructor hands the form's two grids and main style to
 * SetCurrSpreadPoint before any query runs.
 */
using System;
using System.Data;
using System.Text;
using LANDANEX.Framework;
using LANDANEX.Framework.ApplicationContext;
using LANDANEX.PT.BLL;
using LANDANEX.SF.BLL;

namespace LANDANEX.SF.UI.BILL
{
    /// <summary>
    /// outGo 查询UIC
    /// </summary>
    public class BillOutGoQueryUIC : BillOutGoActionUIC
    {

        private BillOutGoForm currForm;
        /// <summary>
        /// 获取当前UI窗体
        /// </summary>
        public BillOutGoForm CurrForm
        {
            get { return currForm; }
            set { currForm = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="infoForm">UI窗体</param>
        public BillOutGoQueryUIC(BillOutGoForm infoForm)
            : base(infoForm)
        {
            this.CurrForm = infoForm;

            getCurrFpSpreadStyle();
        }

        /// <summary>
        /// 查询单据信息
        /// </summary>
        public void QueryBill()
        {
            try
            {
                // The workflow object id is looked up from the form's menu, and the status, date
                // and user fragments below all use it.
                int objectID =      WFService.FindWFDescByMenu(this.CurrForm.MenuID);

                StringBuilder queryRangeSQL = new StringBuilder();
                // 查询类型
                if (Convert.ToInt32(this.CurrForm.txtStatus.Tag) == 0)
                {
                    // A status tag of 0 takes every bill of the workflow object; any other tag is
                    // passed as an action id, and the done or pending option selects which
                    // fragment is used.
                    queryRangeSQL.Append(WFService.FindBillListByWFDescSQL(objectID));
                }
                else
                {
                    // 已审核的
                    if (this.CurrForm.optDoneVoucher.Checked)
                    {
                        queryRangeSQL.Append(WFService.FindCompleteVoucherByActionSQL(Convert.ToInt32(this.CurrForm.txtStatus.Tag)));
                    }
                    // 未审核的
                    if (this.CurrForm.optUndoVoucher.Checked)
                    {
                        queryRangeSQL.Append(WFService.FindVoucherByActionSQL(Convert.ToInt32(this.CurrForm.txtStatus.Tag)));
                    }

                }
                // 指定日期范围
                queryRangeSQL.Append(" INTERSECT " + WFService.FindBillListByDateSQL(objectID, this.CurrForm.startdateText.DateTime.ToString("yyyy-MM-dd"), this.CurrForm.enddateText.DateTime.AddDays(1).ToString("yyyy-MM-dd")));

                // The user filter is skipped when the text is "所有人" or empty; otherwise the user
                // id is read from the Tag. The pending view matches bills by caller and every
                // other view matches them by owner.
                if (CurrForm.txtUser.Text != "所有人" && CurrForm.txtUser.Text != "")
                {
                    if (this.CurrForm.optUndoVoucher.Checked)
                    {
                        queryRangeSQL.Append(" INTERSECT " + this.WFService.FindBillListByCallerSQL(objectID, Convert.ToInt32(this.CurrForm.txtUser.Tag)));
                    }
                    else
                    {
                        queryRangeSQL.Append(" INTERSECT " + this.WFService.FindBillListByOwnerSQL(objectID, Convert.ToInt32(this.CurrForm.txtUser.Tag)));
                    }
                }

                // The voucher definition and its main table are looked up again on every query
                // from MainBillTypeID and stored on the instance.
                this.VoucherDefineInfo =           this.VMService.GetSingleVoucherDefineByID(this.CurrForm.MainBillTypeID);
                this.VoucherMainTableDefine =      this.DCService.GetSingleTable(this.VoucherDefineInfo.VoucherMainTable);
                                                    
                // This where clause of data rights, together with the grid's own conditions and
                // the range set built above, is merged by GetQueryWhereForMainDetailVoucher into
                // the dynamic select over the main table, all using TableAliaseName.
                String mainUserGeneralRightWhere = GetUserDataRightForMainVoucher(BusinessParameters.UserID, this.CurrForm.MenuID, TableAliaseName, this.VoucherMainTableDefine.TableID, this.CurrForm.MainBillTypeID);
                                                   
                String strMainGridWhere =          this.CurrFpSpreadStyle.GetQueryCondtion(TableAliaseName);
                String strMainVoucherSQL =         this.CurrFpSpreadStyle.DynamicSql( this.VoucherMainTableDefine, this.CurrForm.MainBillTypeID, TableAliaseName, GetQueryWhereForMainDetailVoucher(TableAliaseName, primaryKeyName, queryRangeSQL.ToString(), mainUserGeneralRightWhere, strMainGridWhere));
                // 清除数据集
                this.FPMainVoucher.ActiveSheet.RowCount = 0;

                DataTable dt =  SFBOFactory.GetSFBaseBO().FindDataBySQL(strMainVoucherSQL);

                // When nothing is found, the detail grid is cleared and the message lists the
                // likely causes; the main grid was already set to zero rows above.
                if (dt.Rows.Count == 0)
                {
                    this.CurrFpSpreadStyle.ClearActiveSheetRow(this.FPDetailVoucher);
                    this.ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");
                    return;
                }

                this.QueryAndShowVoucher(this.FPMainVoucher, dt);
                // 判断是否有单据信息
                if (this.FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    this.FPMainVoucher.Focus();
                    this.FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);
                    // 显示主表的第一条数据
                    int colNo = this.CurrFpSpreadStyle.GetFieldVColNo(1, "BILLID");

                    // A negative column number means BILLID is not in the grid layout, and the
                    // detail load is skipped.
                    if (colNo >= 0)
                    {
                        String billId = this.FPMainVoucher.ActiveSheet.Cells[this.FPMainVoucher.ActiveSheet.ActiveRowIndex, colNo].Text;
                        
                        // Blank BILLID text clears the detail grid; otherwise the text is parsed
                        // as an int for QueryDetail.
                        if (billId.Length > 0)
                        {
                            QueryDetail(Convert.ToInt32(billId));
                        }
                        else
                        {
                            this.CurrFpSpreadStyle.ClearActiveSheetRow(this.FPDetailVoucher);
                        }
                    }
                }
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        protected void getCurrFpSpreadStyle()
        {
            this.SetCurrSpreadPoint(this.CurrForm.fpMainVoucher, this.CurrForm.fpDetailVoucher, this.CurrForm.FpStyleMain);
        }
    }
}
