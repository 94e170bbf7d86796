/*
 * Runs the bill balance query for a workflow form and shows the results in a main grid and a
 * detail grid. QueryBill builds a SQL set expression from workflow-service fragments joined with
 * INTERSECT. It then adds the user's data-right clause and the grid's query condition, executes
 * the final SQL, fills the main grid, selects the first row and loads that row's details. The
 * constructor wires the form's spreads and style before any query runs, because QueryBill depends
 * on CurrFpSpreadStyle and FPMainVoucher.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread;
using LANDANEX.SF.Model;
using LANDANEX.WF;
using LANDANEX.Framework;
using LANDANEX.SF.BLL;
  
namespace LANDANEX.SF.UI.BILL
{
    public class BillBalanceQueryUIC : BillBalanceActionUIC
    {
        private BillBalanceForm currForm;
        public BillBalanceForm CurrForm
        {
            get 
            {
                return currForm;
            }
            set
            {
                currForm = value;
            }
        }

        public BillBalanceQueryUIC(BillBalanceForm infoForm)
            : base(infoForm)
        {
            
            // CurrForm must be assigned before getCurrFpSpreadStyle, because that method reads the
            // form's spreads through CurrForm.
            this.CurrForm = infoForm;
            this.getCurrFpSpreadStyle();
           
        }


        /// <summary>
        /// 查询票据
        /// </summary>
        public void QueryBill()
        {
            try
            {
                // 获取当前工作流
                int wfID = WFService.FindWFDescByMenu(this.CurrForm.MenuID);

                // The expression is built in three parts: a base set chosen by status, then
                // INTERSECT with the date range, then optionally INTERSECT with a user filter. The
                // date range's end date is moved forward one day, so records on the end day itself
                // fall inside the range.
                StringBuilder sb = new StringBuilder();
                
                // 根据工作流上的环节查询票据
                if (Convert.ToInt32(this.CurrForm.txtStatus.Tag) == 0)
                {
                    // A status Tag of 0 selects every bill on the workflow. A nonzero Tag is
                    // treated as an action ID whose vouchers are filtered by the done or undone
                    // option.
                    sb.Append(this.WFService.FindBillListByWFDescSQL(wfID));
                }
                else
                {
                    // 已办文件
                    if (this.CurrForm.optDoneVoucher.Checked)
                    {
                        // With the done option, the completed vouchers for the action are used;
                        // with the undone option, the pending vouchers are used.
                        sb.Append(this.WFService.FindCompleteVoucherByActionSQL(Convert.ToInt32(this.CurrForm.txtStatus.Tag)));
                    }
                    // 未办文件
                    if (this.CurrForm.optUndoVoucher.Checked)
                    {
                        sb.Append(this.WFService.FindVoucherByActionSQL(Convert.ToInt32(this.CurrForm.txtStatus.Tag)));
                    }
                }
                // 根据日期查询票据
                sb.Append(" INTERSECT " + WFService.FindBillListByDateSQL(wfID, CurrForm.startdateText.DateTime.ToString("yyyy-MM-dd"), CurrForm.enddateText.DateTime.AddDays(1).ToString("yyyy-MM-dd")));
                
                // 根据用户查询票据
                if (this.CurrForm.txtUser.Text != "所有人" && this.CurrForm.txtUser.Text != "")
                {
                    // 未办
                    if (this.CurrForm.optUndoVoucher.Checked)
                    {
                        // The user filter is skipped when the user text is "所有人" or empty.
                        // Otherwise, the undone option matches bills by caller and any other
                        // choice matches bills by owner, using the user ID held in txtUser.Tag.
                        sb.Append(" INTERSECT " + this.WFService.FindBillListByCallerSQL(wfID, Convert.ToInt32(this.CurrForm.txtUser.Tag)));
                    }
                    else
                    {
                        sb.Append(" INTERSECT " + this.WFService.FindBillListByOwnerSQL(wfID, Convert.ToInt32(this.CurrForm.txtUser.Tag)));
                    }
                }
                
                // The voucher definition for the main bill type supplies the main table name. The
                // table's TableID is then needed for the data-right lookup.
                this.VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.CurrForm.MainBillTypeID);
                this.VoucherMainTableDefine = this.DCService.GetSingleTable(this.VoucherDefineInfo.VoucherMainTable);
                // This produces the WHERE fragment that limits rows to what the current user may
                // see for this menu and bill type.
                string GetWhereSQLFromDataRight = GetUserDataRightForMainVoucher(
                    LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID,
                    this.CurrForm.MenuID, this.TableAliaseName, 
                    this.VoucherMainTableDefine.TableID, 
                    this.CurrForm.MainBillTypeID);

                // The grid's own filter condition is combined with the set expression and the
                // data-right clause into one WHERE, keyed on primaryKeyName.
                string queryCondition = CurrFpSpreadStyle.GetQueryCondtion(this.TableAliaseName);
                string sql = CurrFpSpreadStyle.DynamicSql(
                    this.VoucherMainTableDefine, 
                    this.CurrForm.MainBillTypeID, 
                    this.TableAliaseName, 
                    GetQueryWhereForMainDetailVoucher(
                    this.TableAliaseName,
                    this.primaryKeyName, sb.ToString(),
                    GetWhereSQLFromDataRight,
                    queryCondition));

                // 清除内容
                this.FPMainVoucher.ActiveSheet.RowCount = 0;
                // The main grid was emptied just before this call, so stale rows are cleared even
                // when the query returns nothing.
                DataTable mainDt = SFBOFactory.GetSFBaseBO().FindDataBySQL(sql);
                // An empty result also clears the detail grid and explains the likely causes (no
                // data, strict conditions, or no data rights) before returning.
                if (mainDt.Rows.Count == 0)
                {
                    this.CurrFpSpreadStyle.ClearActiveSheetRow(this.FPDetailVoucher);

                    ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");
                    return;
                }

                // 查询数据并显示
                this.QueryAndShowVoucher(this.FPMainVoucher, mainDt);

                // Only when rows were shown is the first cell activated, so its voucher details
                // can be loaded.
                if (this.FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    this.FPMainVoucher.Focus();
                    this.FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);

                    // 获取第一张凭证的ID信息
                    int voucherIDColNo = this.CurrFpSpreadStyle.GetFieldVColNo(1, "BILLID");
                    // A negative column number means no BILLID column was found, and the detail
                    // grid is left as it was.
                    if (voucherIDColNo >= 0)
                    {
                        string voucherID = this.FPMainVoucher.ActiveSheet.Cells[this.FPMainVoucher.ActiveSheet.ActiveRowIndex, voucherIDColNo].Text;
                        // An empty ID clears the detail grid instead of being passed to
                        // Convert.ToInt32.
                        if (voucherID.Length > 0)
                        {
                            this.QueryDetail(Convert.ToInt32(voucherID));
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

        /// <summary>
        /// Binds the form's main spread, detail spread and style so that later queries write to
        /// those controls.
        /// </summary>
        protected void getCurrFpSpreadStyle()
        {
            this.SetCurrSpreadPoint(CurrForm.fpMainVoucher, CurrForm.fpDetailVoucher, CurrForm.FpStyleMain);
           
        }

       
        


    }
}
