/*
 * Drives a voucher form for balance records that has a main grid and a detail grid, and runs each
 * workflow action in three steps. A Pre...UI method checks the grid state and asks the user to
 * confirm. A ...BO method calls the balance service and returns the affected bill IDs. A ...UI
 * method then updates the grids. Most methods share state on the form: CurRow, the EditState held
 * by OutGoManaUIC, and the ListNewVoucherDTO and ListOldVoucherDTO lists that are refilled on each
 * save for workflow use. Column 0 of the main grid holds either a row's selection checkbox or the
 * ID of a pending action, and several steps take the detail grid's sum row out before they work on
 * the rows and put it back afterward.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.Framework.DAL;
using LANDANEX.DC;
using LANDANEX.VM;
using LANDANEX.VM.Model;
using LANDANEX.PT.UIControl;
using LANDANEX.DC.Model.Table;
using LANDANEX.PT.WFButtonCtrl;
using LANDANEX.PT.UI;
using LANDANEX.WF.Model;
using LANDANEX.SF.MODEL;
using LANDANEX.SF.MODEL.SFBill;
using LANDANEX.SF.BLL;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.SF.UI.BasicUIC;
using LANDANEX.Framework.DTO;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.Report.FastReportNet;

namespace LANDANEX.SF.UI.BILL
{
    #region 付款变更单
    /// <summary>
    /// Registers itself as the form's ActionUIC in its constructor, so the form routes its workflow
    /// buttons to the public Pre/BO/UI methods below.
    /// </summary>
    public class BillBalanceActionUIC : SFWFActionBaseUIC, ISFActionUIC
    {
        /// <summary>
        /// Holds the same form object that BussnessForm exposes; the code uses the two names
        /// interchangeably.
        /// </summary>
        BillBalanceForm currForm;

        #region 变化区

        #region 属性区
        LANDANEX.SF.BLL.ISFBalanceService SFBillBll;
        /// <summary>
        /// Creates the balance service through SFBOFactory on the first read and caches it in
        /// SFBillBll, so every later call in this class uses the same service instance.
        /// </summary>
        internal LANDANEX.SF.BLL.ISFBalanceService SFBillService
        {
            get
            {
                if (SFBillBll == null)
                {
                    SFBillBll = SFBOFactory.GetSFBalanceService();
                }
                return SFBillBll;
            }
        }


        public BillBalanceForm BussnessForm
        {
            get { return currForm; }
            set { currForm = value; }
        }
        List<int> editableColumnIndex;
        public List<int> EditableColumnIndex
        {
            get { return editableColumnIndex; }
            set { editableColumnIndex = value; }
        }

        /// <summary>
        /// Returns "t", the same alias that SaveBalanceInfoToFile passes to DynamicSqlDetail as the
        /// detail table prefix.
        /// </summary>
        public string TableAliaseName
        {
            get { return "t"; }
        }

        /// <summary>
        /// 当前类的名称
        /// </summary>
        string mClassName;
        protected string ClassName
        {
            get { return mClassName; }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// The main grid's bill ID column is found by this name in ResetCurRowValue, DelBussData,
        /// DelUI, SavePayInfoUI, PreModiUI and the print SQL builders.
        /// </summary>
        protected string primaryMainKeyName = "BILLID";
        /// <summary>
        /// The constructor overwrites this value with getPrimaryKeyName(), which returns the same
        /// constant.
        /// </summary>
        protected string primaryKeyName = "BALANCEID";
        /// <summary>
        /// Passes the form's main and detail spreads to the base class, then links the form back to
        /// this object. The main spread style must be set here before any method calls
        /// GetFieldVColNo, which every column lookup in this class depends on.
        /// </summary>
        public BillBalanceActionUIC(BillBalanceForm BillForm)
            : base(BillForm, BillForm.fpMainVoucher, BillForm.fpDetailVoucher)
        {
            this.BussnessForm = BillForm;
            this.BussnessForm.ActionUIC = this;
            this.CurrFpSpreadStyle = BussnessForm.FpStyleMain;
            primaryKeyName = getPrimaryKeyName();
        }
        #endregion

        #region 审核操作的公共方法
        /// <summary>
        /// Checks three things in order. With no main rows it shows INFO_10004. With no checked
        /// cell in column 0 it shows INFO_10005. Otherwise it asks for confirmation and returns
        /// true only on OK. Any exception is passed to AddExceptionData together with the voucher
        /// and action names and turned into false, so the caller cancels the action instead of
        /// failing.
        /// </summary>
        protected virtual bool UnivPreCheckUI(string voucherName,string actionName)
        {
            try
            {
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg(String.Format(Resource.INFO_10004, voucherName));
                    return false;
                }
                else if (!HaveCheckedCellsInOnColumn(FPMainVoucher, UtilityNumPub.Zero))
                {
                    ShowInformationMsg(String.Format(Resource.INFO_10005, actionName, voucherName));
                    return false;
                }
                if (ShowQuestionMsg(String.Format(Resource.INFO_10006, actionName, voucherName))
                    == DialogResult.OK)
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
        /// Collects one bill ID for each main row whose column 0 converts to true, from top to
        /// bottom. Convert.ToBoolean(null) is false, so empty cells count as unchecked. For
        /// example, with rows 0 and 2 checked out of 4, it returns the IDs of rows 0 and 2 in that
        /// order.
        /// </summary>
        protected virtual List<int> UnivCheckBO(FpSpreadStyle dataGridStyleUIC)
        {
            try
            {
                List<int> ListBillID = new List<int>();
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, UtilityNumPub.Zero].Value))
                    {
                        ListBillID.Add(this.GetCurrentBillId(i, dataGridStyleUIC)
                            );
                    }
                }
                return ListBillID;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Runs after a successful check. It removes every checked main row, then makes row 0 the
        /// current row, or sets CurRow to -1 when the grid is left empty.
        /// </summary>
        protected void UnivCheckUI(string actionName)
        {
            try
            {
                // Goes from the bottom up so that removing a row does not shift the indexes of
                // rows not yet visited. With 4 rows and rows 1 and 2 checked, row 2 is removed
                // first, then row 1, leaving the old rows 0 and 3.
                for (int i = FPMainVoucher.ActiveSheet.RowCount - 1; i >= UtilityNumPub.Zero; i--)
                {
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, UtilityNumPub.Zero].Value))
                    {
                        FPMainVoucher.ActiveSheet.RemoveRows(i, UtilityNumPub.One);
                    }
                }
                if (FPMainVoucher.ActiveSheet.RowCount > UtilityNumPub.Zero)
                {
                    int newCurRow = UtilityNumPub.Zero;
                    FPMainVoucher.ActiveSheet.ActiveRowIndex = newCurRow;
                    FPMainVoucher.Focus();
                    BussnessForm.CurRow = newCurRow;
                }
                else
                {
                    this.BaseBussnessForm.CurRow = UtilityNumPub.MinusOne;
                }
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "actionName", actionName);
                throw ex;
            }
        }
        #endregion

        #region 下达操作的公共方法
        /// <summary>
        /// Works like UnivPreCheckUI, but adds the SpecialCheckBeforeDown hook between the
        /// selection check and the confirmation, so an override can block the action before the
        /// user is asked.
        /// </summary>
        protected virtual bool UnivPreDownUI(string voucherName, string actionName)
        {
            try
            {
                if (FPMainVoucher.ActiveSheet.RowCount == UtilityNumPub.Zero)
                {
                    ShowInformationMsg(String.Format(Resource.INFO_10004, voucherName));
                    return false;
                }
                else if (!HaveCheckedCellsInOnColumn(FPMainVoucher, UtilityNumPub.Zero))
                {
                    ShowInformationMsg(String.Format(Resource.INFO_10005, actionName, voucherName));
                    return false;
                }
                if (!this.SpecialCheckBeforeDown(actionName))
                {
                    return false;
                }
                if (ShowQuestionMsg(String.Format(Resource.INFO_10006, actionName, voucherName))
                    == DialogResult.OK)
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
        /// A virtual veto point for the down actions. As written here it returns true in every
        /// case, so UnivPreDownUI goes on to the confirmation prompt; a subclass can override it
        /// and return false to stop the action.
        /// </summary>
        protected virtual bool SpecialCheckBeforeDown(string actionName)
        {
            int colCodeIndex = this.CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.One, "BILLNO");
            for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, UtilityNumPub.Zero].Value))
                {
                    string codeValue = this.FPMainVoucher.ActiveSheet.Cells[i, colCodeIndex].Text;

                }
            }
            return true;
        }
        /// <summary>
        /// Gathers the checked bill IDs the same way UnivCheckBO does. It then rebuilds the form's
        /// workflow lists: the old list is left empty, and the new list gets one stub
        /// SFBalanceModel per selected bill, holding only BILLID, the form's MainBillTypeID and
        /// ISMODIFIED 0.
        /// </summary>
        public List<int> UnivDownBO(FpSpreadStyle dataGridStyleUIC)
        {
            try
            {
                List<int> ListBillID = new List<int>();
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, UtilityNumPub.Zero].Value))
                    {
                        ListBillID.Add(this.GetCurrentBillId(i, dataGridStyleUIC)
                            );
                    }
                }
                currForm.ListNewVoucherDTO.Clear();
                currForm.ListOldVoucherDTO.Clear();
                currForm.ListNewVoucherDTO = new List<LANDANEX.Framework.DTO.VoucherDTO>();
                // Creates the stubs in the same order as ListBillID, so entry i of
                // ListNewVoucherDTO matches the i-th checked row.
                for (int i = 0; i < ListBillID.Count; i++)
                {
                    SFBalanceModel voucher = new SFBalanceModel();
                    voucher.ISMODIFIED = 0;
                    voucher.VCHTYPEID = currForm.MainBillTypeID;
                    voucher.BILLID = ListBillID[i];
                    currForm.ListNewVoucherDTO.Add(voucher);
                }

                return ListBillID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Removes checked rows the same way UnivCheckUI does, but first empties the detail grid,
        /// because it may still show the lines of a bill whose main row is about to be removed.
        /// </summary>
        protected void UnivDownUI(string actionName)
        {
            try
            {
                this.FPDetailVoucher.ActiveSheet.Rows.Count = 0;
                for (int i = FPMainVoucher.ActiveSheet.RowCount - 1; i >= UtilityNumPub.Zero; i--)
                {
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, UtilityNumPub.Zero].Value))
                    {
                        FPMainVoucher.ActiveSheet.RemoveRows(i, UtilityNumPub.One);
                    }
                }
                if (FPMainVoucher.ActiveSheet.RowCount > UtilityNumPub.Zero)
                {
                    int newCurRow = UtilityNumPub.Zero;
                    FPMainVoucher.ActiveSheet.ActiveRowIndex = newCurRow;
                    FPMainVoucher.Focus();
                    this.BaseBussnessForm.CurRow = newCurRow;
                }
                else
                {
                    this.BaseBussnessForm.CurRow = UtilityNumPub.MinusOne;
                }
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "actionName", actionName);
                throw ex;
            }
        }
        #endregion

        #region 设置LIST中的值从界面上获取
        /// <summary>
        /// Copies one main-grid row into dto, one column at a time through SetProperyOfDTO. Column
        /// 0 is skipped because it holds the checkbox or the pending action ID, not a data field.
        /// </summary>
        protected void GetCurrentDTOInfo(SFBaseDTO dto, Type dtoType, int curRow)
        {
            try
            {
                for (int iCol = UtilityNumPub.One; iCol < FPMainVoucher.ActiveSheet.Columns.Count; iCol++)
                {
                    SetProperyOfDTO(dto, dtoType, FPMainVoucher, curRow, iCol, UtilityNumPub.One);
                }
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "CurRow", curRow);
                throw ex;
            }
        }

        /// <summary>
        /// Finds the DTO property through the ColumnInfo stored in the tag of header row 0 of the
        /// column, reads the cell, and converts the value by the column's DataType and CodeFormat.
        /// Columns with no DicColumn or no matching property are left as they are.
        /// </summary>
        protected void SetProperyOfDTO(SFBaseDTO dto, Type voucherDTOType, FarPoint.Win.Spread.FpSpread gridCtrl
                                    , int curRow, int curCol, int mainOrDetailVoucher)
        {
            try
            {
                ColumnInfo columnInfo = (ColumnInfo)gridCtrl.ActiveSheet.ColumnHeader.Cells[UtilityNumPub.Zero, curCol].Tag;
                if (columnInfo.DicColumn == null)
                {
                    return;
                }
                //只要有属性，一定能写入
                PropertyInfo pInfo = GetPropertyInfo(voucherDTOType, columnInfo.DicColumn.ColumnCode);
                if (pInfo == null)
                {
                    return;
                }
                string cellValue = "";
                // Only main-grid reading (mainOrDetailVoucher == 1) fills cellValue. For any other
                // value it stays empty, so numeric properties get 0 and text properties get the
                // empty string.
                if (mainOrDetailVoucher == UtilityNumPub.One)
                {
                    cellValue = GetMainVoucherCellValue(columnInfo, gridCtrl, curRow, curCol);
                }
                if (columnInfo.DicColumn.DataType == "N")
                {
                    //空值
                    if (string.IsNullOrEmpty(cellValue))
                    {
                        // Empty numeric cells become 0 instead of null: an int for format "9", and
                        // 0 of the property's type for all other formats.
                        if (columnInfo.DicColumn.CodeFormat == "9")
                        {
                            pInfo.SetValue(dto, Convert.ToInt32(0), null);
                        }
                        else
                        {
                            pInfo.SetValue(dto, Convert.ChangeType(0, pInfo.PropertyType), null);
                        }
                    }
                    else//非空值
                    {
                        // Format "9" is stored as an int without scaling, so a cell showing "15"
                        // sets 15.
                        if (columnInfo.DicColumn.CodeFormat == "9")
                        {
                            pInfo.SetValue(dto, Convert.ToInt32(cellValue), null);
                        }
                        else if (columnInfo.DicColumn.CodeFormat == "15.2")
                        {
                            // Amounts in format 15.2 are multiplied by MoneyUnits before storing.
                            // With MoneyUnits 100, a typed 12.34 is stored as 1234, converted to
                            // the target property's type.
                            pInfo.SetValue(dto, Convert.ChangeType(Convert.ToDouble(cellValue) * Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits), pInfo.PropertyType), null);
                        }
                        else if (columnInfo.DicColumn.CodeFormat == "4.2")
                        {
                            // Format "4.2" works like 15.2 but parses as a single-precision float
                            // before scaling. With MoneyUnits 100, a typed 1.5 becomes 150 of the
                            // property's type.
                            pInfo.SetValue(dto, Convert.ChangeType(Convert.ToSingle(cellValue) * Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits), pInfo.PropertyType), null);
                        }
                        else
                        {
                            // Numeric columns with any other format are stored as a decimal with
                            // no MoneyUnits scaling, so the target property must accept a decimal.
                            pInfo.SetValue(dto, Convert.ToDecimal(cellValue), null);
                        }
                    }
                }
                else
                {
                    // Non-numeric columns receive the cell value as a string, unchanged.
                    pInfo.SetValue(dto, cellValue, null);
                }
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "mainOrDetailVoucher", mainOrDetailVoucher);
                throw ex;
            }
        }
        /// <summary>
        /// Picks what to read from a main-grid cell. For a column with a SourceElement, InputStyle
        /// 1 or 2, and a CodeFormat other than "####", it reads the cell Tag instead of the
        /// displayed text: an ElementItem tag yields its ElementItemID, so an item with ID 15 gives
        /// "15"; any other tag yields ToString(); a null or DBNull tag yields "0". Every other case
        /// returns the cell Text.
        /// </summary>
        private string GetMainVoucherCellValue(ColumnInfo columnInfo, FarPoint.Win.Spread.FpSpread gridCtrl
                                           , int curRow, int curCol)
        {
            string cellText = "";
            //列编码格式非####
            if (!string.IsNullOrEmpty(columnInfo.DicColumn.SourceElement))
            {
                if (columnInfo.VmMainShow.InputStyle == UtilityNumPub.One
                    || columnInfo.VmMainShow.InputStyle == UtilityNumPub.Two)
                {
                    if (columnInfo.DicColumn.CodeFormat != "####")
                    {
                        if (gridCtrl.ActiveSheet.Cells[curRow, curCol].Tag != null
                            && gridCtrl.ActiveSheet.Cells[curRow, curCol].Tag != DBNull.Value)
                        {
                            if (gridCtrl.ActiveSheet.Cells[curRow, curCol].Tag is ElementItem)
                            {
                                int elementItemId = ((ElementItem)gridCtrl.ActiveSheet.Cells[curRow, curCol].Tag).ElementItemID;
                                cellText = elementItemId.ToString();
                            }
                            else
                            {
                                cellText = gridCtrl.ActiveSheet.Cells[curRow, curCol].Tag.ToString();
                            }
                        }
                        else
                        {
                            cellText = "0";
                        }
                    }
                    else
                    {
                        cellText = gridCtrl.ActiveSheet.Cells[curRow, curCol].Text;
                    }
                }
                else
                {

                    cellText = gridCtrl.ActiveSheet.Cells[curRow, curCol].Text;
                }
            }
            else
            {
                cellText = gridCtrl.ActiveSheet.Cells[curRow, curCol].Text;
            }
            return cellText;
        }
        #endregion

        /// <summary>
        /// Writes the same bool into column 0 of every main row and skips the sum row, so only real
        /// bills become checked or unchecked.
        /// </summary>
        protected void SelectOrClearAllMainVoucher(bool select)
        {
            for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                //如果是合计行，则跳过此次循环
                if (CurrFpSpreadStyle.IsSumRow(FPMainVoucher, i))
                {
                    continue;
                }
                FPMainVoucher.ActiveSheet.Cells[i, 0].Value = select;
            }
        }
        #region 查询数据库
        #region SQL语句
        /// <summary>
        /// Builds a WHERE clause for the main/detail query. The exact string " where 1=1 " counts
        /// as no filter. billIds and dataRight are inserted as given, so callers must pass finished
        /// SQL fragments. With alias "t", key "BALANCEID", billIds "5,7", no filter and no data
        /// right, the result is " where  (t.BILLID IN (5,7)) AND t.BALANCEID IN ((SELECT
        /// MAX(BALANCEID) BALANCEID FROM &lt;schema&gt;&lt;table&gt; GROUP BY BILLID)) ".
        /// </summary>
        protected string GetQueryWhereForMainDetailVoucher(string tableAliaseName, string keyColumnName
                                                   , string billIds, string dataRight, string queryDomain)
        {
            try
            {
                StringBuilder strWhere = new StringBuilder();
                if (queryDomain != " where 1=1 ")
                {
                    // Only the leading word "where" is removed: a filter such as " where 1=1 and x=1"
                    // becomes " 1=1 and x=1", and the filter's column names stay whole.
                    strWhere.Append(System.Text.RegularExpressions.Regex.Replace(queryDomain, @"^\s*where\b", ""));
                }
                if (billIds.Length > 0)
                {
                    if (strWhere.Length > 0)
                    {
                        strWhere.Append(" AND ");
                    }
                    strWhere.Append(" (");
                    strWhere.Append(tableAliaseName);
                    strWhere.Append(".BILLID IN (").Append(billIds).Append("))");
                    if (strWhere.Length > 0 && dataRight.Length > 0)
                    {
                        strWhere.Append(" AND (");
                        strWhere.Append(dataRight);
                        strWhere.Append(")");
                    }
                    // The subquery keeps, for each BILLID in the main table, only the row with the
                    // largest key value, so every bill contributes at most one row.
                    if (strWhere.Length > 0)
                    {
                        strWhere.Append(" AND ").Append(tableAliaseName).Append(".").Append(keyColumnName);
                        strWhere.Append(" IN ");
                        strWhere.Append("((SELECT MAX(").Append(keyColumnName).Append(") ")
                                     .Append(keyColumnName).Append(" FROM ");
                        strWhere.Append(Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema)
                                .Append(this.VoucherMainTableDefine.TableCode)
                                .Append(" GROUP BY BILLID)) ");
                    }
                }
                /*增加前台的限制条件*/
                else if (strWhere.Length > 0)
                {
                    // With a filter but no bill IDs, "AND 1=0" is appended, so the query returns
                    // no rows. With neither, the clause becomes " where  1=0", which also returns
                    // nothing.
                    strWhere.Append(" AND 1=0");
                }
                else
                {
                    strWhere.Append(" 1=0");
                }
                if (strWhere.Length > 0)
                {
                    // The leading " where " is added only here, once all parts are joined, which
                    // is why the filter had its own "where" removed above.
                    strWhere.Insert(0, " where ");
                }


                return strWhere.ToString();
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "tableAliaseName", tableAliaseName);
                AddExceptionData(this, ex, "keyColumnName", keyColumnName);
                AddExceptionData(this, ex, "dataRight", dataRight);
                AddExceptionData(this, ex, "queryDomain", queryDomain);
                throw ex;
            }
        }
        #endregion
        #endregion

        #region 新增

        /// <summary>
        /// Fills a new main row: first the style's default values, then MAKEPER with the logged-in
        /// user's name, then it moves the active cell to the SFACCOUNT column. GetFieldVColNo
        /// returns -1 when a column is not configured, and those steps are then skipped.
        /// </summary>
        protected  void PreSetValueForAdd()
        { 
             string errorMessage = ClassName + ".PreSetValueForAdd()在 设置新增的主单行的默认值 时出现错误！";
             try
             {
                 //设置主单默认值
                 this.CurrFpSpreadStyle.SetDefaultValue(UtilityNumPub.One,currForm.CurRow);

                 //设置制单人默认值 并赋值给对应属性
                 int colIndex = this.CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.One, "MAKEPER");
                 if (colIndex != UtilityNumPub.MinusOne)
                 {
                     this.FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, colIndex].Text = LANDANEX.Framework.ApplicationContext.BusinessParameters.UserName;
                 }
                 //聚焦到第一个非只读列，在这里设置为付款账户
                 colIndex = this.CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.One, "SFACCOUNT");
                 if (colIndex != UtilityNumPub.MinusOne)
                 {
                     this.FPMainVoucher.ActiveSheet.SetActiveCell(currForm.CurRow, colIndex);
                 }
             }
             catch (Exception ex)
             {
                 AddExceptionData(this, ex, "错误信息", errorMessage);
                 throw ex;
             }
            
        }
        /// <summary>
        /// 选择来源数据
        /// </summary>
        protected void SelectSourceData()
        {
            string errorMessage = ClassName + ".SelectSourceData()在 显示选择来源数据窗口，选择来源数据 时出现错误！";
            try
            {
             
                    // BeginInvoke queues the call on the form's message loop, so the
                    // source-selection window opens only after PreAddUI has finished. Exceptions
                    // raised inside it are not caught by this try block. The false argument is
                    // passed as sourceQueryConditonReadonly.
                    this.BussnessForm.BeginInvoke(
                        new SelectSourceDataDelegate(
                            this.BussnessForm.OutGoManaUIC.SelectSourceVoucher), new object[] { false });
              
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "错误信息", errorMessage);
                throw ex;
            }
        }

        /// <summary>
        /// 选择来源数据
        /// </summary>
        public void SelectSourceVoucher()
        {
            string errorMessage = ClassName + ".SelectSourceData()在 显示选择来源数据窗口，选择来源数据 时出现错误！";
            try
            {

                // The same deferred call as in SelectSourceData, but it passes true for
                // sourceQueryConditonReadonly.
                this.BussnessForm.BeginInvoke(
                    new SelectSourceDataDelegate(
                        this.BussnessForm.OutGoManaUIC.SelectSourceVoucher), new object[] { true });

            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "错误信息", errorMessage);
                throw ex;
            }
        }
        /// <summary>
        /// 复制加行时选择源数据
        /// </summary>
        public void AddSourceVoucher()
        {
            string errorMessage = ClassName + ".AddSourceVoucher()在复制加行时出现错误！";
            try
            {

                    // Queues OutGoManaUIC.AddSourceVoucher without arguments through BeginInvoke,
                    // so it runs after the current event handler returns.
                    this.BussnessForm.BeginInvoke(
                        new AddSourceDataDelegate(
                            this.BussnessForm.OutGoManaUIC.AddSourceVoucher));
               
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "错误信息", errorMessage);
                throw ex;
            }
        }
        /// <summary>
        /// Ends cell editing on both grids, then validates before saving. A missing required field
        /// or an empty detail grid sets Success false with a message and returns -1. Otherwise the
        /// result of CreateSFData is returned: the new BILLID, or -1.
        /// </summary>
        protected int AddBussData(int curRow, BOInvokeResult boInvokeResult)
        {
            try
            {
                //设置控件不可编辑
                this.FPMainVoucher.EditMode = false;
                this.FPDetailVoucher.EditMode = false;

                //校验必填项
                int returnValue;
                string msg = "";
                bool checkMustInput = ValidateMustInputColumns(curRow, this.CurrFpSpreadStyle, ref msg);
                if (!checkMustInput)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = msg;
                    return -1;
                }
                //检查是否输入细单
                if (this.FPDetailVoucher.ActiveSheet.RowCount == 0)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = "请至少输入一条细单数据！";
                    return -1;
                }



                returnValue = CreateSFData(curRow, boInvokeResult);

              
                return returnValue;

            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "curRow", curRow);
                throw ex;
            }
        }
        /// <summary>
        /// Builds one SFBalanceModel per detail row. The model takes the main row's fields and that
        /// detail row's fields, its AMT is read again from the detail AMT text and scaled by
        /// MoneyUnits, and it is marked Added. All models are then sent to the service in a single
        /// Create call.
        /// </summary>
        private int CreateSFData(int curRow, BOInvokeResult boInvokeResult)
        {
            try
            {
                //设置主单和细单
                string errMsg = "";

                List<SFBalanceModel> listBalance = new List<SFBalanceModel>();

                Type sfType = Type.GetType("LANDANEX.SF.MODEL.SFBill.SFBalanceModel");

                for (int i = 0; i < this.FPDetailVoucher.ActiveSheet.Rows.Count; i++)
                {
                    listBalance.Add(new SFBalanceModel());

                    this.GetCurrentVoucherDTOInfo(listBalance[i], sfType, curRow, i);

                    //这里存要特殊的处理
                    listBalance[i].AMT = Convert.ToDecimal(this.FPDetailVoucher.ActiveSheet.Cells[i, this.CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.Two, "AMT")].Text);

                    //金额放大
                    listBalance[i].AMT *= Convert.ToDecimal(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits);

                    // AMT is set after GetCurrentVoucherDTOInfo so that this scaled value is the
                    // one stored. With MoneyUnits 100, a detail amount of "12.5" is saved as 1250.
                    listBalance[i].DataState = DetailRowState.Added;
                }
                // After a successful Create, every model is filled with workflow fields and added
                // to ListNewVoucherDTO, and the old list is left empty, which marks the action as
                // an add.
                boInvokeResult.Success = SFBillService.Create(listBalance, ref errMsg);
                if (boInvokeResult.Success)
                {
                    currForm.ListNewVoucherDTO.Clear();
                    currForm.ListOldVoucherDTO.Clear();

                    //记录增加的行，供工作流使用
                    for (int i = 0; i < listBalance.Count; i++)
                    {
                        listBalance[i].VCHTYPEID = currForm.MainBillTypeID;
                        listBalance[i].PHRASECODE = 70;
                        listBalance[i].ISMODIFIED = UtilityNumPub.One;
                        listBalance[i].ISFROM = true;
                        listBalance[i].ISTO = true;

                        // FROMCTRLID comes from the balance that MAService finds for the row's
                        // CCID, while TOCTRLID is set to 0.
                        LANDANEX.MA.Model.MABalanceDTO balance = this.MAService.FindBalance(UtilityNumPub.Sixty, listBalance[i].CCID);

                        listBalance[i].FROMCTRLID = balance.CtrlID;
                        listBalance[i].TOCTRLID = UtilityNumPub.Zero;

                        currForm.ListNewVoucherDTO.Add(listBalance[i]);
                    }
                    // The BILLID read here is whatever the first model holds after Create. It
                    // becomes CurrBillID, which ResetCurRowValue later writes into the grids.
                    currForm.CurrBillID = listBalance[UtilityNumPub.Zero].BILLID;
                    return listBalance[UtilityNumPub.Zero].BILLID;
                }
                else
                {
                    boInvokeResult.ErrMsg = errMsg;
                    return UtilityNumPub.MinusOne;
                }
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "curRow", curRow);
                throw ex;
            }
        }
        /// <summary>
        /// Loads the rows of one bill. voucherTypeId is accepted but not used; only primaryId
        /// reaches SFBillService.Find.
        /// </summary>
        protected DataTable getRowData(int primaryId, int voucherTypeId)
        {
            return SFBillService.Find(primaryId);
        }
        #endregion

        #region 修改

        /// <summary>
        /// Takes the detail sum row out so that the row loop in ModifySFData sees only data rows,
        /// and puts it back afterward. If ModifySFData throws, the AddSumRow call is skipped.
        /// </summary>
        protected int ModifyData(int currow, BOInvokeResult boInvokeResult)
        {
            CurrFpSpreadStyle.RemoveSumRow(FPDetailVoucher);
            int bill = ModifySFData(currow,  boInvokeResult);
            CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
            return bill;
        }
        /// <summary>
        /// Builds the edited models the same way CreateSFData does, saves a snapshot of the stored
        /// rows for the workflow, then calls Update. It returns the first model's BILLID whether or
        /// not the update succeeded; ModiBO uses that value only when Success is true.
        /// </summary>
        private int ModifySFData(int curRow, BOInvokeResult boInvokeResult)
        {
            try
            {
                //设置控件不可编辑
                this.FPMainVoucher.EditMode = false;
                this.FPDetailVoucher.EditMode = false;

                //校验必填项
                string msg = "";
                bool checkMustInput = ValidateMustInputColumns(curRow, this.CurrFpSpreadStyle, ref msg);
                if (!checkMustInput)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = msg;
                    return -1;
                }
               
                //组织修改后的数据
                //设置主单和细单
                List<SFBalanceModel> listBalance = new List<SFBalanceModel>();
                Type sfType = Type.GetType("LANDANEX.SF.MODEL.SFBill.SFBalanceModel");
                // Each model is stored in the tag of this detail column, and ModiUI reads it back
                // from there after the save.
                int objectorIndex = CurrFpSpreadStyle.GetFieldVColNo(2, "BALANCEID");
                for (int i = 0; i < this.FPDetailVoucher.ActiveSheet.Rows.Count; i++)
                {
                    listBalance.Add(new SFBalanceModel());
                    this.GetCurrentVoucherDTOInfo(listBalance[i], sfType, curRow, i);

                    //这里存要特殊的处理
                    listBalance[i].AMT = Convert.ToDecimal(this.FPDetailVoucher.ActiveSheet.Cells[i, this.CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.Two, "AMT")].Text);

                    //金额放大
                    listBalance[i].AMT *= Convert.ToDecimal(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits);
                    // This is a reference to the same model object, so the workflow fields set
                    // after Update also appear in the tag.
                    this.FPDetailVoucher.ActiveSheet.Cells[i, objectorIndex].Tag = listBalance[i];
                }

                /*记录修改前的DTO*/
                currForm.ListOldVoucherDTO.Clear();
                // Reads the stored rows before Update runs, so ListOldVoucherDTO reflects the bill
                // as it was, flagged ISMODIFIED 0 and ISFROM false.
                List<SFBalanceModel> listOldBalance = SFBillService.SelectAll(listBalance[0].BILLID);
                for (int i = 0; i < listOldBalance.Count; i++)
                {
                    SFBalanceModel oldBalance = listOldBalance[i];
                    oldBalance.VCHTYPEID = currForm.MainBillTypeID;
                    oldBalance.ISMODIFIED = UtilityNumPub.Zero;
                    oldBalance.ISFROM = false;
                    oldBalance.ISTO = true;
                    oldBalance.FROMCTRLID = UtilityNumPub.Zero;
                    oldBalance.TOCTRLID = UtilityNumPub.Zero;
                    currForm.ListOldVoucherDTO.Add(oldBalance);
                }

                boInvokeResult.Success = SFBillService.Update(listBalance, ref msg);
                //修改成功时
                if (boInvokeResult.Success)
                {
                    //记录增加的行，供工作流使用
                    currForm.ListNewVoucherDTO.Clear();
                    // Each model is added to the list before its fields are set. Because the list
                    // holds the same object, the entries still end up with VCHTYPEID, the flags
                    // and FROMCTRLID filled.
                    for (int i = 0; i < listBalance.Count; i++)
                    {
                        currForm.ListNewVoucherDTO.Add(listBalance[i]);
                        LANDANEX.MA.Model.MABalanceDTO balance = this.MAService.FindBalance(UtilityNumPub.Sixty, listBalance[i].CCID);
                        listBalance[i].VCHTYPEID = currForm.MainBillTypeID;
                        listBalance[i].PHRASECODE = 70;
                        listBalance[i].ISMODIFIED = UtilityNumPub.One;
                        listBalance[i].ISFROM = true;
                        listBalance[i].ISTO = true;

                        listBalance[i].FROMCTRLID = balance.CtrlID;
                        listBalance[i].TOCTRLID = UtilityNumPub.Zero;
                    }
                }

                return listBalance[UtilityNumPub.Zero].BILLID;
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "curRow", curRow);
                throw ex;
            }
        }
        /// <summary>
        /// Runs after an add has saved. It writes the saved IDs back into the grids: CurrBillID and
        /// the first new DTO's BILLNO into the current main row, and for each detail row the bill
        /// ID, BILLSEQ, BILLSEQNO and a freshly read CURBAL.
        /// </summary>
        protected void ResetCurRowValue()
        {
            try
            {
                int primaryKeyIndex = -1;
                primaryKeyIndex = CurrFpSpreadStyle.GetFieldVColNo(1, primaryMainKeyName);
                this.FPMainVoucher.ActiveSheet.Cells[currForm.CurRow, primaryKeyIndex].Text = currForm.CurrBillID.ToString();
                // ListNewVoucherDTO[0] is the first model that CreateSFData saved. Entry i matches
                // detail row i because CreateSFData built the list in detail-row order.
                string billno = ((SFBalanceModel)currForm.ListNewVoucherDTO[UtilityNumPub.Zero]).BILLNO;
                this.FPMainVoucher.ActiveSheet.Cells[currForm.CurRow, CurrFpSpreadStyle.GetFieldVColNo(1, "BILLNO")].Text = billno;
                primaryKeyIndex = CurrFpSpreadStyle.GetFieldVColNo(2, primaryMainKeyName);
                int colIndex = CurrFpSpreadStyle.GetFieldVColNo(2, "CURBAL");
                int colCCID = CurrFpSpreadStyle.GetFieldVColNo(2, "CCID");
                int balanceIdIndex;
                int seqIndex;
                //主单ID BALANCEID BILLSEQ BILLSEQNO
                for (int i = 0; i < this.FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    // Each column is written only when its index is above 0, so a column that
                    // GetFieldVColNo reports as -1 is skipped.
                    if (primaryKeyIndex > 0)
                    {
                        this.FPDetailVoucher.ActiveSheet.Cells[i, primaryKeyIndex].Text = currForm.CurrBillID.ToString();
                    }
                    balanceIdIndex = CurrFpSpreadStyle.GetFieldVColNo(2, "BALANCEID");
                    if (balanceIdIndex > 0)
                    {
                        // The BALANCEID cell receives the row's BILLSEQ, the same value written to
                        // the BILLSEQ column below.
                        this.FPDetailVoucher.ActiveSheet.Cells[i, balanceIdIndex].Text = currForm.ListNewVoucherDTO[i].BILLSEQ.ToString();
                    }

                    string billseqno = ((SFBalanceModel)currForm.ListNewVoucherDTO[i]).BILLSEQNO;
                    seqIndex = CurrFpSpreadStyle.GetFieldVColNo(2, "BILLSEQNO");
                    if (seqIndex > 0)
                    {
                        this.FPDetailVoucher.ActiveSheet.Cells[i, seqIndex].Text = billseqno;
                    }

                    seqIndex = CurrFpSpreadStyle.GetFieldVColNo(2, "BILLSEQ");
                    if (seqIndex > 0)
                    {
                        this.FPDetailVoucher.ActiveSheet.Cells[i, seqIndex].Text = ((SFBalanceModel)currForm.ListNewVoucherDTO[i]).BILLSEQ.ToString();
                    }

                    if (colIndex > 0)
                    {
                        // CURBAL is shown in display units. A stored balance of 123400 with
                        // MoneyUnits 100 appears as 1234. The CCID cell text must parse as an int.
                        LANDANEX.MA.Model.MABalanceDTO balance = this.MAService.FindBalance(UtilityNumPub.Sixty, Convert.ToInt32(this.FPDetailVoucher.ActiveSheet.Cells[i, colCCID].Text));
                        this.FPDetailVoucher.ActiveSheet.Cells[i, colIndex].Text = (balance.CurBal/ Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits)).ToString();
                    
                    }
                }
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "curRow", currForm.CurRow);
                throw ex;
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除主单
        /// </summary>
        /// <param name="curRow">主单行号</param>
        /// <param name="boInvokeResult">调用结果</param>
        /// <returns>删除的单据ID</returns>
        protected int DelBussData(int curRow, BOInvokeResult boInvokeResult)
        {
            try
            {
                int billId = this.GetCurrentBillId(primaryMainKeyName, curRow, CurrFpSpreadStyle);
                string errMsg = "";
                // Deletes the whole bill, using the BILLID read from the current main row. On
                // success, the new workflow list holds a single stub with BILLID and the bill
                // type, and the old list is left empty. On failure, the service message goes to
                // ErrMsg and -1 is returned.
                boInvokeResult.Success = SFBillService.Delete(billId, ref errMsg);
                if (!boInvokeResult.Success)
                {
                    boInvokeResult.ErrMsg = errMsg;
                    return UtilityNumPub.MinusOne;
                }
                currForm.ListOldVoucherDTO.Clear();
                currForm.ListNewVoucherDTO.Clear();
                SFBalanceModel voucher = new SFBalanceModel();
                voucher.BILLID = billId;
                voucher.VCHTYPEID = currForm.MainBillTypeID;
                currForm.ListNewVoucherDTO.Add(voucher);

                return billId;
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "curRow", curRow);
                throw ex;
            }
        }
        #endregion

        #region 增删改的流程操作
        /// <summary>
        /// Starts an add. It refuses unless the form is in Browser state. It then appends a main
        /// row, marks it new and Added, stores the action's ID in column 0 for SaveBill, empties
        /// the detail grid, sets Adding, fills defaults and queues the source-selection window.
        /// </summary>
        public virtual bool PreAddUI(WFActionDesc actionDesc)
        {
            CurrFpSpreadStyle.RemoveSumRow(FPDetailVoucher);
            if (BussnessForm.OutGoManaUIC.EditState != EditState.Browser)
            {
                ShowInformationMsg(Resource.INFO_41004);
                return false;
            }
            //主单数据
            int insertRow = FPMainVoucher.ActiveSheet.RowCount;
            // An empty grid has no row to insert after, so its count is raised to create row 0.
            // Otherwise Rows.Add inserts one row at index RowCount, which is the end of the grid.
            if (insertRow <= UtilityNumPub.Zero)
            {
                FPMainVoucher.ActiveSheet.Rows.Count++;
                insertRow = UtilityNumPub.Zero;
            }
            else
            {
                FPMainVoucher.ActiveSheet.Rows.Add(insertRow, UtilityNumPub.One);
            }
            FPMainVoucher.ActiveSheet.Rows[insertRow].VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;

            // Saves the row header's current text in its Tag before SetRowNewState changes the
            // row, so AddUI can put the original header back.
            FPMainVoucher.ActiveSheet.RowHeader.Cells[insertRow, UtilityNumPub.Zero].Tag =
                FPMainVoucher.ActiveSheet.RowHeader.Cells[insertRow, UtilityNumPub.Zero].Text;

            CurrFpSpreadStyle.SetRowNewState(UtilityNumPub.One, insertRow);

            currForm.CurRow = insertRow;
            FPMainVoucher.Focus();

            FPMainVoucher.ActiveSheet.SetActiveCell(insertRow, UtilityNumPub.Zero);
            //细单数据
            CurrFpSpreadStyle.ClearActiveSheetRow(FPDetailVoucher);

            FPMainVoucher.ActiveSheet.Rows[BussnessForm.CurRow].Tag = DetailRowState.Added;
            // Column 0 now holds the action description ID instead of a checkbox value. SaveBill
            // reads it to know which workflow action to raise.
            FPMainVoucher.ActiveSheet.Cells[insertRow, UtilityNumPub.Zero].Text = actionDesc.ActionDescID.ToString();

            BussnessForm.OutGoManaUIC.EditState = EditState.Adding;
            BussnessForm.sbState.Panels[UtilityNumPub.Zero].Text
                = "操作状态：" + actionDesc.Name;
            PreSetValueForAdd();
            SelectSourceData();
            CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);

            return true;
        }
        /// <summary>
        /// Wraps AddBussData for the workflow. It returns a list holding the new BILLID when
        /// Success is true, and an empty list otherwise.
        /// </summary>
        public List<int> AddBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                List<int> lstPrimaryId = new List<int>();
                int primaryId = AddBussData(BussnessForm.CurRow, boInvokeResult);
                if (boInvokeResult.Success)
                {
                    lstPrimaryId.Add(primaryId);
                }
                return lstPrimaryId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Runs after a successful add. It returns the form to Browser state, clears the action ID
        /// from column 0 so that a later SaveBill raises nothing, locks the row, restores the
        /// detail row headers marked "*" from their saved Tags, and writes the generated IDs back
        /// through ResetCurRowValue.
        /// </summary>
        public virtual void AddUI(WFActionDesc actionDesc)
        {
            try
            {
                BussnessForm.OutGoManaUIC.EditState = EditState.Browser;
                BussnessForm.sbState.Panels[UtilityNumPub.Zero].Text
                    = "操作状态：" + "浏览";
                this.ClearActionColumnAndSetCurrentRowReadonly(BussnessForm.CurRow);
                FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text = "";
                for (int i = 0; i < FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    this.FPDetailVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.Browser;
                    if (this.FPDetailVoucher.ActiveSheet.RowHeader.Cells[i, UtilityNumPub.Zero].Text.Equals("*"))
                        FPDetailVoucher.ActiveSheet.RowHeader.Cells[i, UtilityNumPub.Zero].Text = this.FPDetailVoucher.ActiveSheet.RowHeader.Cells[i, UtilityNumPub.Zero].Tag.ToString();
                }
                ResetCurRowValue();
                // The main row header Tag was set in PreAddUI, so it is expected to be non-null
                // here.
                FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Text = FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Tag.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Starts a modify. It requires Browser state, at least one main row and an active row. It
        /// then reloads the row's reference tags, unlocks the detail cells configured as editable,
        /// marks the rows new, and writes the action ID into column 0. Exceptions are shown to the
        /// user and produce false.
        /// </summary>
        public bool PreModiUI(WFActionDesc actionDesc)
        {
            try
            {
                /*移走合计行以防止修改数据*/
                this.CurrFpSpreadStyle.RemoveSumRow(FPDetailVoucher);
                VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.BussnessForm.MainBillTypeID);

                if (BussnessForm.OutGoManaUIC.EditState != EditState.Browser)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_41004, VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (FPMainVoucher.ActiveSheet.RowCount == UtilityNumPub.Zero)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_41005, VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (FPMainVoucher.ActiveSheet.ActiveRowIndex < UtilityNumPub.Zero)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_41006, VoucherDefineInfo.VoucherName));
                    return false;
                }
                BussnessForm.CurRow = FPMainVoucher.ActiveSheet.ActiveRowIndex;
                string oldActionDescID = FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, UtilityNumPub.Zero].Text;
                // Goes ahead unless column 0 already holds this action's ID. With column 0 "12"
                // and action 12 the modify is refused with INFO_41011; an empty cell or "9" lets
                // it proceed.
                if (string.IsNullOrEmpty(oldActionDescID)
                    || ( !string.IsNullOrEmpty(oldActionDescID) && !string.Equals(oldActionDescID, actionDesc.ActionDescID.ToString())))
                {
                    int primaryId = Convert.ToInt32(
                        FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, CurrFpSpreadStyle.GetFieldVColNo
                        (UtilityNumPub.One, primaryMainKeyName)].Text);
                    // Refreshes the element tags of the main row and the detail rows from the
                    // database. It returns false when the bill is gone or the detail row count no
                    // longer matches, and then the modify is dropped.
                    if (!ReQueryVoucherRow(primaryId, BussnessForm.CurRow, BussnessForm.MainBillTypeID, false))
                    {
                        return false;
                    }
                    // Unlocks only the detail cells whose column header carries a ColumnInfo with
                    // IsReadOnly 0; columns without that tag keep their current state.
                    ColumnInfo columnInfo = null;
                    for (int i = UtilityNumPub.Zero; i < FPDetailVoucher.ActiveSheet.RowCount; i++)
                    {
                        for (int j = UtilityNumPub.Zero; j < FPDetailVoucher.ActiveSheet.ColumnCount; j++)
                        {
                            if (FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[UtilityNumPub.Zero, j].Tag != null
                                && FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[UtilityNumPub.Zero, j].Tag is ColumnInfo)
                            {
                                columnInfo = (ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[UtilityNumPub.Zero, j].Tag;
                                if (columnInfo.VmDetailCfg.IsReadOnly == UtilityNumPub.Zero)
                                {
                                    CurrFpSpreadStyle.SetCellReadOnly(FPDetailVoucher, i, j, false);
                                }
                            }
                        }
                    }
                    // Saves the main and detail row headers in their Tags before SetRowNewState
                    // changes them, so ModiUI can restore them.
                    FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Tag = FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, UtilityNumPub.Zero].Text;
                    CurrFpSpreadStyle.SetRowNewState(UtilityNumPub.One, BussnessForm.CurRow);
                    for (int i = UtilityNumPub.Zero; i < this.FPDetailVoucher.ActiveSheet.RowCount; i++)
                    {
                        this.FPDetailVoucher.ActiveSheet.RowHeader.Cells[i, UtilityNumPub.Zero].Tag =
                            this.FPDetailVoucher.ActiveSheet.RowHeader.Cells[i, UtilityNumPub.Zero].Text;
                        this.CurrFpSpreadStyle.SetRowNewState(UtilityNumPub.Two, i);
                    }
                    FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text = actionDesc.ActionDescID.ToString();
                    FPDetailVoucher.Focus();
                    BussnessForm.OutGoManaUIC.EditState = EditState.Modifying;
                    BussnessForm.sbState.Panels[UtilityNumPub.Zero].Text
                        = "操作状态：" + actionDesc.Name;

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
        /// Ends editing on the main grid, then runs ModifyData for the current row. It returns the
        /// BILLID only when Success is true, and an empty list otherwise.
        /// </summary>
        public List<int> ModiBO(BOInvokeResult boInvokeResult)
        {
            List<int> lstPrimaryId = new List<int>();
            try
            {
                FPMainVoucher.EditMode = false;
                int primaryId = ModifyData(BussnessForm.CurRow, boInvokeResult);
                if (boInvokeResult.Success)
                {
                    lstPrimaryId.Add(primaryId);
                }
                return lstPrimaryId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Runs after a successful modify. It returns to Browser state, clears the pending action
        /// ID, and writes the saved values back into each detail row from the model that
        /// ModifySFData stored in the BALANCEID cell tag. Every non-sum detail row must carry that
        /// tag, because the cast result is used without a null check.
        /// </summary>
        public virtual void ModiUI(WFActionDesc actionDesc)
        {
            try
            {
                BussnessForm.OutGoManaUIC.EditState = EditState.Browser;
                this.BussnessForm.sbState.Panels[UtilityNumPub.Zero].Text
                    = "操作状态：" + "浏览";
                ClearActionColumnAndSetCurrentRowReadonly(BussnessForm.CurRow);
                FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Text =
                    FPMainVoucher.ActiveSheet.RowHeader.Cells[BussnessForm.CurRow, 0].Tag.ToString();
                FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text = "";
                //返回新的值
                int balanceCol = CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.Two, "BALANCEID");
                int billseqCol = CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.Two, "BILLSEQ");
                int billidCol = CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.Two, "BILLID");
                int colIndex = CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.Two, "CURBAL");
                int colCCID = CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.Two, "CCID");
                SFBalanceModel voucherDTO = null;
                // Skips the sum row, whose tag holds no model; the detail rows in between are
                // processed from the bottom up.
                for (int i = FPDetailVoucher.ActiveSheet.RowCount - 1; i >= UtilityNumPub.Zero; i--)
                {
                    if (CurrFpSpreadStyle.IsSumRow(FPDetailVoucher, i))
                    {
                        continue;
                    }
                    if (FPDetailVoucher.ActiveSheet.RowHeader.Cells[i, 0].Text.Equals("*"))
                        FPDetailVoucher.ActiveSheet.RowHeader.Cells[i, 0].Text = this.FPDetailVoucher.ActiveSheet.RowHeader.Cells[i, 0].Tag.ToString();
                    voucherDTO = (SFBalanceModel)FPDetailVoucher.ActiveSheet.Cells[i, balanceCol].Tag;

                    FPDetailVoucher.ActiveSheet.Cells[i, balanceCol].Text = voucherDTO.BILLSEQ.ToString();
                    FPDetailVoucher.ActiveSheet.Cells[i, billidCol].Text = voucherDTO.BILLID.ToString();
                    if (billseqCol > 0)
                    {
                        FPDetailVoucher.ActiveSheet.Cells[i, billseqCol].Text = voucherDTO.BILLSEQ.ToString();
                    }
                    // The main row's BILLID is rewritten once per detail row with the same bill's
                    // ID.
                    this.FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.One, "BILLID")].Text = voucherDTO.BILLID.ToString();
                    if (colIndex > 0)
                    {
                        LANDANEX.MA.Model.MABalanceDTO balance = this.MAService.FindBalance(UtilityNumPub.Sixty, Convert.ToInt32(this.FPDetailVoucher.ActiveSheet.Cells[i, colCCID].Text));
                        this.FPDetailVoucher.ActiveSheet.Cells[i, colIndex].Text = (balance.CurBal / Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits)).ToString();

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Starts a delete. It refuses while adding or modifying, requires at least one main row
        /// and an active row, and asks for confirmation with the bill's BILLNO. Exceptions are
        /// shown to the user and produce false.
        /// </summary>
        public bool PreDelUI(WFActionDesc actionDesc)
        {
            try
            {
                /*移走合计行以防止修改数据*/
                this.CurrFpSpreadStyle.RemoveSumRow(FPMainVoucher);
                VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.BussnessForm.MainBillTypeID);
                // Adding and Modifying each have their own message; every other state, Browser
                // included, falls to the default branch and may delete.
                switch (BussnessForm.OutGoManaUIC.EditState)
                {
                    case EditState.Adding:
                        ShowInformationMsg(string.Format(Resource.INFO_41007
                            , ((BaseUIC)BussnessForm.ActionUIC).VoucherDefineInfo.VoucherName));
                        return false;
                    case EditState.Modifying:
                        ShowInformationMsg(string.Format(Resource.INFO_41008
                            , ((BaseUIC)BussnessForm.ActionUIC).VoucherDefineInfo.VoucherName));
                        return false;
                    default:
                        if (FPMainVoucher.ActiveSheet.RowCount == UtilityNumPub.Zero)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41005
                                , ((BaseUIC)BussnessForm.ActionUIC).VoucherDefineInfo.VoucherName));
                            return false;
                        }
                        if (FPMainVoucher.ActiveSheet.ActiveRowIndex < UtilityNumPub.Zero)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41009
                                , ((BaseUIC)BussnessForm.ActionUIC).VoucherDefineInfo.VoucherName));
                            return false;
                        }
                        BussnessForm.CurRow = FPMainVoucher.ActiveSheet.ActiveRowIndex;
                        int colIndex = CurrFpSpreadStyle.GetFieldVColNo(1, "BILLNO");
                        string billno = FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRowIndex, colIndex].Text;
                        if (ShowQuestionMsg(String.Format(Resource.INFO_41010, "单号:" + billno))
                            == DialogResult.OK)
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
        /// Wraps DelBussData for the workflow. It returns the deleted BILLID only when Success is
        /// true.
        /// </summary>
        public List<int> DelBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                List<int> lstPrimaryId = new List<int>();
                int primaryId = DelBussData(BussnessForm.CurRow, boInvokeResult);
                if (boInvokeResult.Success)
                {
                    lstPrimaryId.Add(primaryId);
                }
                return lstPrimaryId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Runs after a delete. It clears the detail grid, removes the deleted main row, returns to
        /// Browser state, selects the row above, and loads that bill's detail.
        /// </summary>
        public void DelUI(WFActionDesc actionDesc)
        {
            try
            {
                CurrFpSpreadStyle.ClearActiveSheetRow(FPDetailVoucher);
                FPMainVoucher.ActiveSheet.RemoveRows(BussnessForm.CurRow, UtilityNumPub.One);
                this.BussnessForm.Focus();
                BussnessForm.OutGoManaUIC.EditState = EditState.Browser;

                this.BussnessForm.sbState.Panels[0].Text
                    = "操作状态：" + "浏览";
                if (FPMainVoucher.ActiveSheet.RowCount > UtilityNumPub.Zero)
                {
                    // Deleting row 3 of 5 makes row 2 active; deleting row 0 keeps row 0 active,
                    // which now holds the former row 1.
                    int newIndex = BussnessForm.CurRow - UtilityNumPub.One;
                    if (newIndex < UtilityNumPub.Zero)
                    {
                        newIndex = UtilityNumPub.Zero;
                    }
                    FPMainVoucher.ActiveSheet.ActiveRowIndex = newIndex;
                    FPMainVoucher.Focus();

                    int primaryIdIndex = CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.One, primaryMainKeyName);
                    int primaryId = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[newIndex, primaryIdIndex].Text);
                    QueryDetail(primaryId);
                }
                ShowInformationMsg(String.Format(Resource.INFO_40001, actionDesc.Name));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region 保存

        /// <summary>
        /// Saves the pending add or modify. In Browser state it only shows INFO_10003. Otherwise it
        /// hands the action ID stored in column 0 of the current row, together with the menu and
        /// user IDs, to the form's RaiseInvokeWorkflowAction.
        /// </summary>
        public void SaveBill()
        {
            try
            {
                /*移走合计行以防止修改数据*/
                this.CurrFpSpreadStyle.RemoveSumRow(FPDetailVoucher);
                if (BussnessForm.OutGoManaUIC.EditState == EditState.Browser)
                {
                    ShowInformationMsg(Resource.INFO_10003);
                    return;
                }
                // Column 0 is empty when no add or modify is pending; then nothing is raised, but
                // the sum row is still put back.
                string actionDescId = FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, 0].Text;
                if (!string.IsNullOrEmpty(actionDescId))
                {
                    BussnessForm.RaiseInvokeWorkflowAction(BussnessForm, BussnessForm.MenuID,
                                         LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID,
                                         Convert.ToInt32(actionDescId));
                }
                // An exception before this line skips the AddSumRow call; the error is shown to
                // the user and not rethrown.
                CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_41008, ex);
            }
        }

        #endregion

        #region 审核
        /// <summary>
        /// Refuses the action while the form's optDoneVoucher option is checked, naming that
        /// option, the voucher and the action in INFO_40002; otherwise it runs the shared checks.
        /// </summary>
        public bool PreCheckUI(WFActionDesc actionDesc)
        {
            try
            {
                VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.BussnessForm.MainBillTypeID);
                string voucherName = VoucherDefineInfo.VoucherName;
                if (BussnessForm.optDoneVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format(Resource.INFO_40002, BussnessForm.optDoneVoucher.Text
                        , voucherName, actionDesc.Name));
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
        /// Works like PreCheckUI, but blocks on optUndoVoucher instead.
        /// </summary>
        public bool PreUnCheckUI(WFActionDesc actionDesc)
        {
            try
            {
                VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.BussnessForm.MainBillTypeID);
                string voucherName = VoucherDefineInfo.VoucherName;
                if (BussnessForm.optUndoVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format(Resource.INFO_40002, BussnessForm.optUndoVoucher.Text
                        , voucherName, actionDesc.Name));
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
        /// <summary>
        /// Returns the IDs of the checked bills and makes no service call of its own.
        /// </summary>
        public List<int> CheckBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                return UnivCheckBO(CurrFpSpreadStyle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Removes the checked rows, then reports success with the action's name.
        /// </summary>
        public void CheckUI(WFActionDesc actionDesc)
        {
            try
            {
                UnivCheckUI(actionDesc.Name);
                ShowInformationMsg(string.Format(Resource.INFO_40001, actionDesc.Name));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 下达
        /// <summary>
        /// Reads the voucher name from the VoucherDefineInfo already loaded on this object and does
        /// not reload it, then applies the optDoneVoucher block and the shared down checks.
        /// </summary>
        public bool PreDownUI(WFActionDesc actionDesc)
        {
            try
            {
                string voucherName = ((BaseUIC)BussnessForm.ActionUIC).VoucherDefineInfo.VoucherName;
                if (BussnessForm.optDoneVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format(Resource.INFO_40002, BussnessForm.optDoneVoucher.Text
                        , voucherName, actionDesc.Name));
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
        public bool PreUnDownUI(WFActionDesc actionDesc)
        {
            try
            {
                string voucherName = ((BaseUIC)BussnessForm.ActionUIC).VoucherDefineInfo.VoucherName;
                if (BussnessForm.optUndoVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format(Resource.INFO_40002, BussnessForm.optUndoVoucher.Text
                        , voucherName, actionDesc.Name));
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
        /// ActionUIC is this object, so this passes this object's own spread style to UnivDownBO.
        /// </summary>
        public List<int> DownBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                return UnivDownBO(((BaseUIC)BussnessForm.ActionUIC).CurrFpSpreadStyle);
            }
            catch (Exception ex)
            {
                throw ex;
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
                throw ex;
            }
        }
        #endregion

        #region 支付信息
        /// <summary>
        /// Opens the payment information dialog for the current main row's bill. It does nothing
        /// when the grid is empty.
        /// </summary>
        public void SavePayInfoUI()
        {
            try
            {
                if (this.FPMainVoucher.ActiveSheet.RowCount == UtilityNumPub.Zero)
                {
                    return;
                }
                int primaryIdIndex = CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.One, primaryMainKeyName);
                // The BILLID text must parse as an int; the parsed value is turned back into a
                // string for the dialog's constructor.
                int primaryId = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[BussnessForm.CurRow, primaryIdIndex].Text);
                PayInfo.PayInfoForm uploadPayInfoForm = new PayInfo.PayInfoForm(primaryId.ToString());
                // The dialog's bill type comes from the voucher definition looked up by this fixed
                // code, not from the form's MainBillTypeID.
                uploadPayInfoForm.MainBillTypeID = this.VMService.GetSingleVoucherDefineByCode("070204").VoucherID;
                // The form names its menu in its title and reads its data rights by it.
                uploadPayInfoForm.MenuID = BussnessForm.MenuID;
                uploadPayInfoForm.ShowDialog(BussnessForm);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// Queries are run by OutGoManaUIC; this class only forwards the calls.
        /// </summary>
        public void QueryBill()
        {
            this.BussnessForm.OutGoManaUIC.QueryBill();
        }
        public void QueryDetail(int billid)
        {
            this.BussnessForm.OutGoManaUIC.QueryDetail(billid);
        }
        #endregion

        #region 删除行
        public void DeleteBudget()
        {
            BussnessForm.OutGoManaUIC.DelDetailRow();
        }
        #endregion

        #region 单据历史
        /// <summary>
        /// Opens the history dialog for the active bill. Nothing opens while a bill is being added,
        /// modified or imported, or when there is no row or no active row.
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
                switch (BussnessForm.OutGoManaUIC.EditState)
                {
                    case EditState.Adding:
                        ShowInformationMsg(string.Format(Resource.INFO_41007, this.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Modifying:
                        ShowInformationMsg(string.Format(Resource.INFO_41008, this.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Importing:
                        ShowInformationMsg(string.Format("请首先保存导入的{0}。", this.VoucherDefineInfo.VoucherName));
                        return;
                    default:
                        int activeRowIndex = FPMainVoucher.ActiveSheet.ActiveRowIndex;
                        if (activeRowIndex >= UtilityNumPub.Zero)
                        {
                            int activeBillID = GetCurrentBillId(activeRowIndex, CurrFpSpreadStyle);
                            // Finds the workflow ID from the form's menu and passes it with the
                            // active BILLID to HistoryForm.
                            int actionId = WFService.FindWFDescByMenu(BussnessForm.MenuID);
                            (new HistoryForm(actionId, activeBillID)).ShowDialog(BussnessForm);
                        }
                        else
                        {
                            ShowInformationMsg("没有选中的单据！");
                            return;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("查询单据历史时出现错误！", ex);
            }
        }
        #endregion

        #region 选择行
        /// <summary>
        /// Errors from selecting or clearing are shown to the user instead of being thrown.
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
        #endregion

        #region 退出
        public void CloseForm()
        {
            this.currForm.Close();
        }
        #endregion

        #region 取消

        /// <summary>
        /// Cancels the current edit after confirmation. Adding and Importing both go through
        /// CancelAddData, Modifying goes through CancelEditData, and Browser does nothing. In each
        /// case the sum row is taken out first and put back at the end.
        /// </summary>
        public void Cancel()
        {
            try
            {
                /*移走合计行以防止修改数据*/
                this.CurrFpSpreadStyle.RemoveSumRow(FPDetailVoucher);
                switch (BussnessForm.OutGoManaUIC.EditState)
                {
                    case EditState.Adding:
                        if (ShowQuestionMsg(Resource.INFO_41012) == DialogResult.OK)
                        {
                            CancelAddData();
                        }
                        break;
                    case EditState.Modifying:
                        if (ShowQuestionMsg(Resource.INFO_41013) == DialogResult.OK)
                        {
                            CancelEditData();
                        }
                        break;
                    case EditState.Importing:
                        if (ShowQuestionMsg("取消导入操作吗？") == DialogResult.OK)
                        {
                            CancelAddData();
                        }
                        break;
                    case EditState.Browser:
                        break;
                }
                CurrFpSpreadStyle.AddSumRow(FPDetailVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_41005, ex);
            }
        }
        public void CancelAddData()
        {
            BussnessForm.OutGoManaUIC.CancelAddData();
        }
        public void CancelEditData()
        {
            BussnessForm.OutGoManaUIC.CancelEditData();
        }
        #endregion

        /// <summary>
        /// 另存为Excel文件
        /// </summary>
        public void SaveExcelFile()
        {
            // Exports only the active bill's detail rows, not the grid as it is shown.
            this.SaveBalanceInfoToFile();
        }

        #region 另存为Excel
        /// <summary>
        /// Fills an off-screen spread with one sheet from a fresh detail query and saves it as an
        /// Excel file. If the file dialog is cancelled, the method returns before any query runs.
        /// </summary>
        public void SaveBalanceInfoToFile()
        {
            // 创建新的Spread，创建详细的SQL语句，使用Excel导出，保存到本地
            FarPoint.Win.Spread.FpSpread svDetail = new FarPoint.Win.Spread.FpSpread();
            // 增加一个sheet
            svDetail.Sheets.Count = UtilityNumPub.One;

            // 输出对话框
            DialogResult dr = this.BussnessForm.sfdExportExcel.ShowDialog(this.BussnessForm);
            // 如果不选择
            if (dr != DialogResult.OK)
            {
                return;
            }
            string targetFile = this.BussnessForm.sfdExportExcel.FileName;
            try
            {
                //得到BillID
                int BillIDIndex = CurrFpSpreadStyle.GetFieldVColNo(1, "BILLID");
                // When the main grid has no BILLID column, no query runs and an empty sheet is
                // saved.
                if(BillIDIndex>=UtilityNumPub.Zero)
                {
                    // ToSqlBillId turns this text into an integer string before it is put into the
                    // WHERE clause; non-numeric text becomes -1.
                    string strBillID = FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRowIndex, BillIDIndex].Text;
                    //构造sql语句
                    string sql = DynamicSqlDetail(BussnessForm.OutGoManaUIC.VoucherDefineInfo.VoucherID, "t", " where BILLID=" + ToSqlBillId(strBillID));
                    //从数据库中查询
                    System.Data.DataTable dtDetail = LANDANEX.SF.BLL.SFBOFactory.GetSFBaseBO().FindDataBySQL(sql);

                    //将数据放入对象集中
                    svDetail.DataSource = dtDetail;
                }
                //保存细单数据
                svDetail.SaveExcel(targetFile, FarPoint.Excel.ExcelSaveFlags.SaveAsFiltered);
            }
            catch (Exception ex)
            {
                // Only the original exception's message is carried into the new exception.
                throw new Exception("另存为Excel文件出错！" + ex.Message.ToString());
            }
        }
        #endregion

        #region 联合查询

        /// <summary>
        /// Builds a detail SELECT from the voucher's configuration. It first lists the main-show
        /// columns and then the detail columns, leaving out BALANCEID and BILLID. Reference columns
        /// become code and name pairs read through LEFT JOINs, 15.2 numeric columns are divided by
        /// MoneyUnits, and the rows are ordered by the detail table's key column.
        /// </summary>
        public string DynamicSqlDetail(int voucherid, string prefix, string strwhere)
        {
            IVMService vmService = LANDANEX.VM.VMServiceFactory.GetVMService();
            DicTable dicTable = DCService.GetSingleTable(vmService.GetSingleVoucherDefineByID(voucherid).VoucherDetailTable);
            // An empty or blank prefix falls back to "pm" for both the column list and the joins.
            if (prefix.Trim().Length == 0)
            {
                prefix = "pm";
            }
            string s = "";
            StringBuilder sbDetail = new StringBuilder();
            StringBuilder sbJoinDetail = new StringBuilder();
            sbDetail.Append("select  ");
            //得到细单的配置信息
            List<VmVoucherDetailCfg> voucherDetailCfgs = vmService.GetVoucherDetailConfig(voucherid);
            //创建详细的SQL语句，查询细单的值
            //合并细单显示列和细单必填列
            List<VmVoucherMainShow> voucherMainShows = vmService.GetVoucherMainShow(voucherid);

            // Each main-show column is wrapped in a temporary detail config that holds only
            // ColumnID, so both kinds of column go through the same loop.
            List<VmVoucherDetailCfg> voucherDetailCfgTemp = new List<VmVoucherDetailCfg>();
            foreach (var item in voucherMainShows)
            {
                DicTableColumn column = DCService.GetSingleTableColumn(item.ColumnID);
                //去掉细单ID
                if (column.ColumnCode == "BALANCEID" || column.ColumnCode == "BILLID")
                    continue;
                VmVoucherDetailCfg voucherDetailCfg = new VmVoucherDetailCfg();
                voucherDetailCfg.ColumnID = item.ColumnID;
                voucherDetailCfgTemp.Add(voucherDetailCfg);
            }
            voucherDetailCfgTemp.AddRange(voucherDetailCfgs);

            int i = 1;
            foreach (var item in voucherDetailCfgTemp)
            {
                DicTableColumn column = DCService.GetSingleTableColumn(item.ColumnID);
                // Entries with ColumnID -1 and the two ID columns are left out of the output.
                if (item.ColumnID == UtilityNumPub.MinusOne || column.ColumnCode == "BALANCEID" || column.ColumnCode == "BILLID")
                {
                    continue;
                }
                //源列是参照列时返回编码和名称
                if (!column.SourceElement.Equals("") && !column.CodeFormat.Equals("####"))
                {
                    //查询参照列的编码和名称
                    sbDetail.Append("dc" + i); sbDetail.Append("."); sbDetail.Append(DCService.GetSingleTable(DCService.GetSingleTableColumn(int.Parse(column.SourceColumnID.ToString())).TableID).CodeColumn);
                    // A reference column CCID named "Cost" gives "dc1.<code> as Cost编码, dc1.<name>
                    // as Cost名称" plus " left join <schema><table> dc1 on t.CCID=dc1.<source
                    // column> ".
                    sbDetail.Append(" as " + column.ColumnName + "编码"); sbDetail.Append(",");

                    sbDetail.Append("dc" + i); sbDetail.Append("."); sbDetail.Append(DCService.GetSingleTable(DCService.GetSingleTableColumn(int.Parse(column.SourceColumnID.ToString())).TableID).NameColumn);
                    sbDetail.Append(" as " + column.ColumnName + "名称"); sbDetail.Append(",");
                    sbJoinDetail.Append(" left join ");
                    sbJoinDetail.Append(Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema);
                    sbJoinDetail.Append(DCService.GetSingleTable(DCService.GetSingleTableColumn(int.Parse(column.SourceColumnID.ToString())).TableID).TableCode);
                    sbJoinDetail.Append(" dc" + i); sbJoinDetail.Append(" on ");
                    sbJoinDetail.Append(prefix); sbJoinDetail.Append("."); sbJoinDetail.Append(column.ColumnCode);
                    sbJoinDetail.Append("="); sbJoinDetail.Append("dc" + i); sbJoinDetail.Append("."); sbJoinDetail.Append(DCService.GetSingleTableColumn(int.Parse(column.SourceColumnID.ToString())).ColumnCode);
                    sbJoinDetail.Append(" ");
                    // The counter grows only for reference columns, so every join gets its own
                    // alias: dc1, dc2 and so on.
                    i++;
                }
                else if (column.DataType.Equals("N") && column.CodeFormat.Equals("15.2"))
                {
                    // With MoneyUnits 100, a 15.2 column AMT named "Amount" becomes "t.AMT / 100
                    // as Amount", showing stored amounts in display units.
                    sbDetail.Append(prefix);
                    sbDetail.Append(".");
                    sbDetail.Append(column.ColumnCode);
                    sbDetail.Append(" / ");
                    sbDetail.Append(Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits).ToString());
                    sbDetail.Append(" as " + column.ColumnName);
                    sbDetail.Append(",");
                }
                else
                {
                    sbDetail.Append(prefix);
                    sbDetail.Append(".");
                    sbDetail.Append(column.ColumnCode);
                    sbDetail.Append(" as " + column.ColumnName);
                    sbDetail.Append(",");
                }
            }
            // Removes the comma left after the last column.
            sbDetail.Remove(sbDetail.ToString().Length - 1, 1);
            sbDetail.Append(" from ");
            sbDetail.Append(Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema);
            sbDetail.Append(dicTable.TableCode); sbDetail.Append(" "); sbDetail.Append(prefix);
            sbDetail.Append(" ");
            sbDetail.Append(sbJoinDetail.ToString());
            // strwhere is appended as given, so it must already include its own "where".
            sbDetail.Append(strwhere);
            sbDetail.Append(" order by "); sbDetail.Append(prefix); sbDetail.Append("."); sbDetail.Append(dicTable.KeyColumn);
            s = sbDetail.ToString();
            return s;
        }

        #endregion

        #region 预览
        /// <summary>
        /// Previews the active or checked bills. It checks this object's own EditState, blocks
        /// while adding or modifying, needs at least one row and an active row, and stops quietly
        /// when no template is chosen.
        /// </summary>
        public void Preview()
        {
            try
            {
                VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.BussnessForm.MainBillTypeID);
                switch (this.EditState)
                {
                    case EditState.Adding:
                        ShowInformationMsg(string.Format(Resource.INFO_41007
                            , VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Modifying:
                        ShowInformationMsg(string.Format(Resource.INFO_41008
                            , VoucherDefineInfo.VoucherName));
                        return;
                    default:
                        if (FPMainVoucher.ActiveSheet.RowCount == UtilityNumPub.Zero)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41005
                                , VoucherDefineInfo.VoucherName));
                            return;
                        }
                        if (FPMainVoucher.ActiveSheet.ActiveRowIndex < UtilityNumPub.Zero)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41018
                                , VoucherDefineInfo.VoucherName));
                            return;
                        }
                        string templateCode = this.GetTemplateCodeForPrint();
                        if (templateCode.Length == 0)
                        {
                            return;
                        }
                        // The main and detail clauses come from the same grid state, so both parts
                        // of the report cover the same bills.
                        string mainSql = this.GetMainSqlForPrint();
                        string detailSql = this.GetDetailSqlForPrint();
                        string title = "1";
                        // Passes the template, both WHERE clauses, the title "1" and the menu ID
                        // to BasePrint.
                        BasePrint print = new BasePrint(templateCode, mainSql, detailSql, title, BussnessForm.MenuID);
                        print.Prview();
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("预览单据时出现错误！", ex);
            }
        }
        #endregion

        #region 打印

        /// <summary>
        /// Follows the same checks as Preview, but passes an empty main clause, prints directly,
        /// and rethrows errors wrapped with a message instead of showing them.
        /// </summary>
        public void Print()
        {
            try
            {
                VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.BussnessForm.MainBillTypeID);
                switch (this.EditState)
                {
                    case EditState.Adding:
                        ShowInformationMsg(string.Format(Resource.INFO_41007
                            , VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Modifying:
                        ShowInformationMsg(string.Format(Resource.INFO_41008
                            , VoucherDefineInfo.VoucherName));
                        return;
                    default:
                        if (FPMainVoucher.ActiveSheet.RowCount == UtilityNumPub.Zero)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41005
                                , VoucherDefineInfo.VoucherName));
                            return;
                        }
                        if (FPMainVoucher.ActiveSheet.ActiveRowIndex < UtilityNumPub.Zero)
                        {
                            ShowInformationMsg(string.Format(Resource.INFO_41018
                                , VoucherDefineInfo.VoucherName));
                            return;
                        }
                        string templateCode = this.GetTemplateCodeForPrint();
                        if (templateCode.Length == 0)
                        {
                            return;
                        }
                        string mainSql = "";
                        string detailSql = this.GetDetailSqlForPrint();
                        string title = "1";
                        BasePrint print = new BasePrint(templateCode, mainSql, detailSql, title, BussnessForm.MenuID);
                        print.Print();
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("打印文件时出错！" + ex.Message.ToString());
            }
        }
        #endregion
        /// <summary>
        /// 得到PrimaryKey名称
        /// </summary>
        /// <returns></returns>
        private string getPrimaryKeyName()
        {
            // Returns the same name as the primaryKeyName field's initial value.
            return "BALANCEID";
        }

        /// <summary>
        /// Returns the index of every column, from 1 on, whose header ColumnInfo has
        /// VmDetailCfg.IsReadOnly 0. Each of those columns must carry a ColumnInfo with a
        /// VmDetailCfg, because both are read without a null check.
        /// </summary>
        public List<int> getEditableColumnIndex(FarPoint.Win.Spread.FpSpread fpSpread)
        {
            ColumnInfo vCol = null;
            List<int> keyList = new List<int>();
            for (int i = 1; i < fpSpread.ActiveSheet.ColumnCount; i++)
            {
                vCol = (ColumnInfo)fpSpread.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                if (vCol.VmDetailCfg.IsReadOnly == 0)
                {
                    keyList.Add(i);
                }
            }
            return keyList;
        }
        /// <summary>
        /// Switches the main grid, detail grid and style that every other method in this class
        /// works on.
        /// </summary>
        protected void SetCurrSpreadPoint(FarPoint.Win.Spread.FpSpread spreadMain,
            FarPoint.Win.Spread.FpSpread spreadDetail, FpSpreadStyle currStyle)
        {
            FPMainVoucher = spreadMain;
            FPDetailVoucher = spreadDetail;
            CurrFpSpreadStyle = currStyle;
        }

        #region 其他方法
        /// <summary>
        /// These signatures match the OutGoManaUIC methods that SelectSourceData,
        /// SelectSourceVoucher and AddSourceVoucher queue through BeginInvoke.
        /// </summary>
        delegate void SelectSourceDataDelegate(bool sourceQueryConditonReadonly);
        delegate void AddSourceDataDelegate();

        /// <summary>
        /// 重新查询界面选中行的数据
        /// </summary>
        /// <param name="primaryId">主ID</param>
        /// <param name="rowIndex">行索引</param>
        /// <param name="voucherTypeId">单据类型ID</param>
        private bool ReQueryVoucherRow(int primaryId, int rowIndex, int voucherTypeId, bool onlyMainVoucher)
        {
            try
            {
                // Reloads the bill before editing. If no row comes back, the bill no longer
                // exists; the method warns the user and returns false.
                DataTable dataTable = getRowData(primaryId, voucherTypeId);
                if (dataTable.Rows.Count == UtilityNumPub.Zero)
                {
                    ShowWarningMsg(Resource.INFO_40003);
                    return false;
                }
                // For each main column that reads from a source element, it looks up the stored
                // item and puts it in the main cell's Tag, which GetMainVoucherCellValue later
                // turns back into an ID.
                List<VmVoucherMainShow> mainShow = VMService.GetVoucherMainShow(voucherTypeId);
                int curCol = -1;
                int elementItemId = UtilityNumPub.Zero;
                string elementItemName = "";
                DicTableColumn column;
                ElementItem vElementInfo;
                //从数据库中获取该行的数据信息，并更新到界面上的显示上
                foreach (VmVoucherMainShow vmVoucherMainShow in mainShow)
                {
                    if (vmVoucherMainShow.ColumnID == -1)
                    {
                        continue;
                    }
                    column = DCService.GetSingleTableColumn(vmVoucherMainShow.ColumnID);
                    if (string.IsNullOrEmpty(column.SourceElement))
                    {
                        continue;
                    }
                    if (column.DataType == "N")
                    {
                        elementItemId = Convert.ToInt32(dataTable.Rows[UtilityNumPub.Zero][column.ColumnCode]);
                        // InputStyle 3 columns and an item ID of 0 are skipped, so their cells
                        // keep the tag they already had. String columns use the same rule with an
                        // empty name.
                        if (vmVoucherMainShow.InputStyle != UtilityNumPub.Three && elementItemId != UtilityNumPub.Zero)
                        {
                            vElementInfo = DCService.GetSingleElementItem(column.SourceElement, elementItemId);

                            curCol = CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.One, column.ColumnCode);
                            if (curCol != UtilityNumPub.MinusOne)
                            {
                                FPMainVoucher.ActiveSheet.Cells[rowIndex, curCol].Tag = vElementInfo
                                    ;
                            }
                        }
                    }
                    else if (column.DataType == "S")
                    {
                        elementItemName = dataTable.Rows[UtilityNumPub.Zero][column.ColumnCode].ToString();
                        if (vmVoucherMainShow.InputStyle != UtilityNumPub.Three
                            && !string.IsNullOrEmpty(elementItemName))
                        {
                            vElementInfo = DCService.GetSingleElementItem(column.SourceElement, elementItemName);
                            curCol = CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.One, column.ColumnCode);
                            if (curCol != UtilityNumPub.MinusOne)
                            {
                                FPMainVoucher.ActiveSheet.Cells[rowIndex, curCol].Tag = vElementInfo
                                    ;
                            }
                        }
                    }
                }

                //查询细单
                if (onlyMainVoucher)
                {
                    return true;
                }
                // Reloads the bill's detail rows by the BILLID taken from the row just read.
                int billid = Convert.ToInt32(dataTable.Rows[UtilityNumPub.Zero]["BILLID"]);
                dataTable = SFBillService.Find(billid);
                // A different row count means the grid is out of date, so the modify is stopped
                // with a warning instead of mixing stale and fresh values.
                if (dataTable.Rows.Count != FPDetailVoucher.ActiveSheet.RowCount)
                {
                    ShowWarningMsg(string.Format(Resource.INFO_40003, VoucherDefineInfo.VoucherName));
                    return false;
                }
                List<VmVoucherDetailCfg> detailConfig = VMService.GetVoucherDetailConfig(voucherTypeId);
                int result = UtilityNumPub.MinusOne;
                for (int i = 0; i < FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    result = Convert.ToInt32(FPDetailVoucher.ActiveSheet.Cells[i, CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.Two, "BILLID")].Text);
                    // Selects the reloaded rows whose BILLID equals the value in this detail row's
                    // BILLID cell.
                    DataRow[] drArray = dataTable.Select(string.Format("BILLID={0}", result));
                    if (drArray.Length > 0)
                    {
                        foreach (VmVoucherDetailCfg detailCfg in detailConfig)
                        {
                            if (detailCfg.ColumnID == UtilityNumPub.MinusOne)
                            {
                                continue;
                            }
                            column = DCService.GetSingleTableColumn(detailCfg.ColumnID);
                            if (string.IsNullOrEmpty(column.SourceElement))
                            {
                                continue;
                            }
                            curCol = CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.Two, column.ColumnCode);
                            // Only InputStyle 1 and 2 columns get refreshed tags: the
                            // ElementItemID for coded columns, or the raw stored string for "####"
                            // columns. A DBNull value is looked up as item 0.
                            if (detailCfg.InputStyle == UtilityNumPub.One || detailCfg.InputStyle == UtilityNumPub.Two)
                            {
                                if (column.CodeFormat != "####")
                                {
                                    if (drArray[i][column.ColumnCode] == DBNull.Value)
                                    {
                                        elementItemId = UtilityNumPub.Zero;
                                    }
                                    else
                                    {
                                        elementItemId = Convert.ToInt32(drArray[i][column.ColumnCode]);
                                    }
                                    vElementInfo = DCService.GetSingleElementItem(column.SourceElement, elementItemId);
                                    if (curCol != UtilityNumPub.MinusOne)
                                    {
                                        FPDetailVoucher.ActiveSheet.Cells[i, curCol].Tag = vElementInfo.ElementItemID;
                                    }
                                }
                                else if (curCol != UtilityNumPub.MinusOne)
                                {
                                    FPDetailVoucher.ActiveSheet.Cells[i, curCol
                                        ].Tag = drArray[i][column.ColumnCode].ToString();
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
                throw ex;
            }

        }

        #region 打印预览

        /// <summary>
        /// With exactly one template, it returns that template's default code without showing a
        /// dialog. Otherwise the user chooses one, and cancelling returns "", which Preview and
        /// Print take as a signal to stop.
        /// </summary>
        internal string GetTemplateCodeForPrint()
        {
            ChooseTemplate chooseTemplateForm = new ChooseTemplate(VoucherDefineInfo.VoucherID);
            if (chooseTemplateForm.TemplateCount == UtilityNumPub.One)
            {
                return chooseTemplateForm.DefaultTemplateCode;
            }

            if (chooseTemplateForm.ShowDialog(currForm) == DialogResult.OK)
            {
                return chooseTemplateForm.SelectTemplateCode;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// When column 0 is a checkbox column, the clause covers every checked bill; with bills 5
        /// and 9 checked it returns " WHERE pm.BILLID IN (5,9) order by BILLID". Otherwise it
        /// covers only the active row's bill.
        /// </summary>
        internal string GetMainSqlForPrint()
        {
            int primaryKeyIndex = CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.One, primaryMainKeyName);
            // With nothing checked, IN (-1) is used instead of an empty IN list.
            if (this.FPMainVoucher.ActiveSheet.Columns[UtilityNumPub.Zero].CellType is FarPoint.Win.Spread.CellType.CheckBoxCellType)
            {
                string primaryKeys = GetSelectedBillIDs(primaryKeyIndex);
                if (primaryKeys.Length == 0)
                {
                    primaryKeys = "-1";
                }
                return String.Format(" WHERE pm.BILLID IN ({0}) order by BILLID", primaryKeys);
            }
            return String.Format(" WHERE pm.BILLID = {0}", ToSqlBillId(this.FPMainVoucher.ActiveSheet.Cells[this.FPMainVoucher.ActiveSheet.ActiveRow.Index, primaryKeyIndex].Text));

        }

        /// <summary>
        /// Builds the same clause as GetMainSqlForPrint and is used for the detail part of the
        /// report.
        /// </summary>
        internal string GetDetailSqlForPrint()
        {
            int primaryKeyIndex = CurrFpSpreadStyle.GetFieldVColNo(UtilityNumPub.One, primaryMainKeyName);
            if (this.FPMainVoucher.ActiveSheet.Columns[UtilityNumPub.Zero].CellType is FarPoint.Win.Spread.CellType.CheckBoxCellType)
            {
                string primaryKeys = GetSelectedBillIDs(primaryKeyIndex);
                if (primaryKeys.Length == 0)
                {
                    primaryKeys = "-1";
                }
                return String.Format(" WHERE pm.BILLID IN ({0}) order by BILLID", primaryKeys);
            }
            return String.Format(" WHERE pm.BILLID = {0}", ToSqlBillId(this.FPMainVoucher.ActiveSheet.Cells[this.FPMainVoucher.ActiveSheet.ActiveRow.Index, primaryKeyIndex].Text));
        }

        /// <summary>
        /// Joins the checked rows' IDs with commas, each passed through ToSqlBillId. Texts "5", "x"
        /// and "9" give "5,-1,9". With no checked rows it returns "".
        /// </summary>
        internal string GetSelectedBillIDs(int billIDColIndex)
        {
            StringBuilder sbPrimaryKeys = new StringBuilder();
            for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, UtilityNumPub.Zero].Value))
                {
                    sbPrimaryKeys.Append(ToSqlBillId(this.FPMainVoucher.ActiveSheet.Cells[i, billIDColIndex].Text)).Append(",");
                }
            }
            if (sbPrimaryKeys.Length > UtilityNumPub.Zero)
            {
                // Removes the trailing comma.
                return sbPrimaryKeys.Remove(sbPrimaryKeys.Length - 1, 1).ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 将单据ID文本转换为可安全拼入SQL的整数文本
        /// </summary>
        private static string ToSqlBillId(string text)
        {
            int billId;
            // int.TryParse with default settings accepts surrounding whitespace and a sign, so "
            // 42 " gives "42".
            if (int.TryParse(text, out billId))
            {
                return billId.ToString();
            }
            // Empty, non-numeric or out-of-range text such as "12a" or "99999999999" gives "-1".
            return "-1";
        }
        #endregion

        #endregion
        #endregion
    }
    #endregion
}
