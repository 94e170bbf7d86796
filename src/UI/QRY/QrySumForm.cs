/*
 * Runs a summary query for the voucher type given by MainBillTypeID and shows the result in the
 * fpBillDetail grid, with Excel export, help and close on the toolbar. On load, Init resolves the
 * voucher definition and main table, sets the caption, and builds the FpSpreadStyle that owns the
 * grid layout and the query panel tlpQuery. When the query tool is clicked, Query joins the user's
 * filter from that style with the data-right condition from GetUserDataRightForMainVoucher. It
 * asks the style for the full SQL, swaps the bill view for a grouped subquery, and fills the grid
 * through QueryAndShowVoucher. The three services are created lazily and cached in fields, and
 * Query relies on Init having run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using LANDANEX.PT.FpSpeadControl;
using Infragistics.Win.UltraWinToolbars;
using FarPoint.Win.Spread;
using LANDANEX.CA;
using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.Framework;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.VM;
using LANDANEX.VM.Model;
using Raltetec.Tools.UtilityLib;
using LANDANEX.SF.BLL;
using FarPoint.Excel;

namespace LANDANEX.SF.UI.QRY
{
    public partial class QrySumForm : SFSingleVoucherForm
    {
        /// <summary>
        /// 当前页面使用的FarPoint样式
        /// </summary>
        FpSpreadStyle currFpStyle;
        /// <summary>
        /// 当前页面使用的FarPoint
        /// </summary>
        public FpSpreadStyle CurrFpStyle
        {
            get { return currFpStyle; }
            set { currFpStyle = value; }
        }
        /// <summary>
        /// CA业务层服务类实例对象
        /// </summary>
        LANDANEX.CA.ICAService caService;
        /// <summary>
        /// CA业务层服务类实例对象
        /// </summary>
        public LANDANEX.CA.ICAService CAService
        {
            get
            {
                // The factory is called only on the first read; later reads return the cached
                // instance. The DC and VM properties below follow the same pattern.
                if (caService == null)
                {
                    caService = LANDANEX.CA.CAServiceFactory.GetCAService();
                }
                return caService;
            }
        }
        /// <summary>
        /// DC业务层服务类实例对象
        /// </summary>
        LANDANEX.DC.IDCService dcService;
        /// <summary>
        /// DC业务层服务类
        /// </summary>
        public LANDANEX.DC.IDCService DCService
        {
            get
            {
                if (dcService == null)
                {
                    dcService = LANDANEX.DC.DCServiceFactory.GetDCService();
                }
                return dcService;
            }
        }

        /// <summary>
        /// VM业务层服务类实例对象
        /// </summary>
        LANDANEX.VM.IVMService vmService;
        /// <summary>
        /// VM业务层服务类
        /// </summary>
        public LANDANEX.VM.IVMService VMService
        {
            get
            {
                if (vmService == null)
                {
                    vmService =  LANDANEX.VM.VMServiceFactory.GetVMService();
                }
                return vmService;
            }
        }

        //定制当前单据主表的表名
        LANDANEX.DC.Model.Table.DicTable voucherMainTableDefine;
        /// <summary>
        /// 定制当前单据主表的表名
        /// </summary>
        public LANDANEX.DC.Model.Table.DicTable VoucherMainTableDefine
        {
            get { return voucherMainTableDefine; }
            set { voucherMainTableDefine = value; }
        }

        //当前单据的定义，包括如何控制状态、如何控制明细数据是否可以编辑等
        VmVoucherDefine voucherDefineInfo;
        /// <summary>
        /// 当前单据的定义，包括如何控制状态、如何控制明细数据是否可以编辑等
        /// </summary>
        public VmVoucherDefine VoucherDefineInfo
        {
            get { return voucherDefineInfo; }
            set { voucherDefineInfo = value; }
        }

        /// <summary>
        /// 定制当前单据的别名
        /// </summary>
        public string TableAliaseName
        {
            // This alias is passed both to the condition builders and to DynamicSql, and the
            // literal "order by t.CCID" removed in Query also uses it, so any change must be made
            // in all of those places together.
            get { return "t"; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public QrySumForm()
        {
            InitializeComponent();
        }


        #region 控件事件
        /// <summary>
        /// 窗体Load事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QryForm_Load(object sender, EventArgs e)
        {
            string errorMsg = "查询窗体加载时出现错误！";
            try
            {
                // A height of zero collapses the state-type panel so it takes no space on this
                // form.
                this.pnlQueryStateType.Height = 0;
                // Any exception from Init reaches the catch below and is shown as a message, so
                // the form still opens, but CurrFpStyle may then be null and Query would fail.
                Init();
            }
            catch (Exception ex)
            {
                ShowErrorMsg(errorMsg, ex);
            }
        }

        /// <summary>
        /// ToolBar的工具单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void utmMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Keys match the tool keys registered in InitializeComponent; a click on a tool with
            // any other key does nothing.
            switch (e.Tool.Key)
            {
                case "关闭":
                    this.Close();
                    break;
                case "SaveExcel":
                    SaveExcelFile(fpBillDetail);
                    break;
                case "帮助":
                    this.ShowHelp();
                    break;
                case "查询":
                    Query();
                    break;
            }
        }
        #endregion

        #region 底层方法
        /// <summary>
        /// 窗体加载初始化
        /// </summary>
        private void Init()
        {
            try
            {
                // VoucherDefineInfo is assigned only for a positive type ID, but the caption line
                // below reads it unconditionally. The main table must be resolved before the
                // FpSpreadStyle is built because its TableID is passed to that constructor.
                if (this.MainBillTypeID > 0)
                {
                    this.VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(this.MainBillTypeID);
                }
                //定制当前单据主表的表名
                this.VoucherMainTableDefine = DCService.GetSingleTable(VMService.GetSingleVoucherDefineByID(this.MainBillTypeID).VoucherMainTable);
                //Title文字、标头
                this.Text = VoucherDefineInfo.VoucherName + "-" + DCService.GetSingleElementItem("MENU", this.MenuID).ElemnetItemName;

                //实例化一个FarPoint，在构造函数内根据传入的参数实例化了内容

                CurrFpStyle = new FpSpreadStyle(this.fpBillDetail, null, this.tlpQuery, VoucherMainTableDefine.TableID, this.MainBillTypeID,this.MenuID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void Query()
        {
            // Returns an empty string when no data-right clause applies, or clauses joined with
            // AND and without a leading where.
            String dataRight = GetUserDataRightForMainVoucher(LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, this.MenuID, this.TableAliaseName, this.VoucherMainTableDefine.TableID, this.MainBillTypeID); //获得当前用户的数据权
            // An exact result of " where 1=1 " means the user set no filter; the comparison below
            // depends on that exact text, spaces included.
            string conditionString = CurrFpStyle.GetQueryCondtion(TableAliaseName);       //获得查询条件

            StringBuilder queryString = new StringBuilder();
            // Example: a condition " where 1=1 and t.X='1' " with data right "t.D in (1)" becomes
            // " where 1=1 and t.X='1'  AND (t.D in (1))".
            if (conditionString != " where 1=1 ")//如果有数据限制条件
            {
                queryString.Append(conditionString);
                // The data right is wrapped in parentheses so any OR inside it stays bound to
                // itself.
                if (dataRight.Length > 0)//如果数据权限不为空
                {
                    queryString.Append(" AND (");
                    queryString.Append(dataRight);
                    queryString.Append(")");
                }
            }
            else
            {
                // With no user filter, the data right alone starts the where clause; if both are
                // empty, DynamicSql gets an empty string.
                if (dataRight.Length > 0)//如果数据权限不为空
                {
                    queryString.Append(" where (");
                    queryString.Append(dataRight);
                    queryString.Append(")");
                }
            }


            //组成动态查询语句
            string billFormatSql = CurrFpStyle.DynamicSql(voucherMainTableDefine, this.MainBillTypeID, TableAliaseName, queryString.ToString());
            // The subquery adds up every amount column per E09, SFACCOUNT and SFITEMTYPE, so each
            // grid row is a total for one such combination rather than a single bill.
            string sql = string.Format(@"(select  E09,SFACCOUNT,SFITEMTYPE,
                                                    sum(INAMT) INAMT,sum(IN0101AMT) IN0101AMT,sum(IN0102AMT) IN0102AMT,sum(IN0103AMT) IN0103AMT,
                                                    sum(IN0104AMT) IN0104AMT,sum(IN0105AMT) IN0105AMT,sum( OUTAMT) OUTAMT,
                                                    sum(OUT0201AMT) OUT0201AMT, sum(OUT0202AMT) OUT0202AMT, sum(OUT0203AMT) OUT0203AMT, 
                                                    sum(OUT0204AMT) OUT0204AMT, sum(OUT0205AMT) OUT0205AMT, sum(USAMT) USAMT,
                                                    sum(JYAMT)  JYAMT
                                                 from {0}v_sfbill 
                                                 group by E09,SFACCOUNT,SFITEMTYPE)",Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema);
            // string.Replace is case-sensitive and runs in one pass, so only the schema-prefixed
            // upper-case "V_SFBILL" text produced by DynamicSql is swapped for the grouped
            // subquery. The lower-case name inside that subquery is not touched again.
            billFormatSql = billFormatSql.Replace(Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema + "V_SFBILL", sql);
            // The grid is cleared before the fetch, so when the result is empty the old rows are
            // gone while the message below is shown.
            this.fpBillDetail.ActiveSheet.RowCount = 0;
            //去掉排序
            DataTable billData = SFBOFactory.GetSFBaseBO().FindDataBySQL(billFormatSql.Replace("order by t.CCID", ""));


            // A query that returns no rows shows a hint listing possible causes: no business data,
            // filters that are too strict, or no data rights.
            if (billData.Rows.Count == 0)
            {
                ShowInformationMsg("没有查询到数据。\r\n\r\n"
                    + "以下几种情况可能导致查询不到数据：\t\t\r\n"
                    + "  1、没有业务数据；\r\n"
                    + "  2、查询条件过于严格；\r\n"
                    + "  3、没有数据权限。");
            }
            else
            {
                // show data
                this.QueryAndShowVoucher(this.fpBillDetail, billData);
                // The sum row is added only after the data rows are filled in, so it follows them.
                CurrFpStyle.AddSumRow(fpBillDetail);
            }
        }

        /// <summary>
        /// 根据传进来的数据，显示在传进来的FarPoint中。
        /// </summary>
        /// <param name="dataGrid">准备展示数据的控件，一般为FarPoint</param>
        /// <param name="data">DataTable，数据</param>
        public void QueryAndShowVoucher(FpSpread dataGrid, DataTable data)
        {
            try{
                // Setting the count to zero first discards all old cells, so no values from an
                // earlier query remain in the new rows.
                dataGrid.ActiveSheet.RowCount = 0;
                dataGrid.ActiveSheet.RowCount = data.Rows.Count;

                string tempValue = "";
                for (int row = 0; row < data.Rows.Count; row++)
                {
                    for (int column = 0; column < data.Columns.Count; column++)
                    {
                        
                        // DBNull becomes an empty string through ToString, so null fields give
                        // blank cells.
                        tempValue = data.Rows[row][column].ToString();
                        // Cells whose text is exactly "[]" are left unset and stay empty.
                        if (!tempValue.Equals("[]"))
                        {
                            // Data column c goes to grid column c+1, so grid column 0 is never
                            // filled here. Example: a table with 3 columns fills grid columns 1 to
                            // 3.
                            dataGrid.ActiveSheet.Cells[row, column + 1].Text = tempValue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 得到数据权限对应的SQL条件语句,不包括where关键字
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="menuId">功能ID</param>
        /// <param name="tableAliseName">表别名</param>
        /// <param name="tableId">表ID</param>
        /// <param name="mainBillTypeId">单据类型ID</param>
        /// <returns>数据权限对应的SQL条件语句</returns>
        public string GetUserDataRightForMainVoucher(int userId, int menuId, string tableAliseName, int tableId, int mainBillTypeId)
        {
            try
            {
                //找出所有和该单据主表显示外键列相关的功能字段（数据权限维度）对应的功能操作
                List<VmVoucherMainShow> mainShows = VMService.GetVoucherMainShow(mainBillTypeId);
                // Only the element codes tied to data-right fields of this menu are considered; an
                // empty list makes the method return "".
                List<string> elementCodes = CAService.FindAllElementCodesOfDataRightFieldInOneMenu(menuId);
                // Clauses are collected here, each followed by " AND ", and the final separator is
                // cut off at the end.
                StringBuilder condition = new StringBuilder();
                string dataRight = "";
                bool isShow = false;
                List<ExistRefDataTip> existRefDatas = new List<ExistRefDataTip>();
                // For each element code, the user's data-right text is read once and then applied
                // to every referencing column of the table.
                for (int i = 0; i < elementCodes.Count; i++)
                {
                    //等到主体的数据权限条件
                    dataRight = CAService.FindDataRight(userId, menuId, elementCodes[i]);
                    //找到和功能数据维度字段相关的外键实例
                    existRefDatas = DCService.TableElementExistRef(tableId, elementCodes[i]);

                    //条件满足：1.在当前单据中相关的外键列要显示  2.存储了数据权限的实例  ;条件不满足：已经提前设置为空值
                    for (int j = 0; j < existRefDatas.Count; j++)
                    {
                        // isShow is reset for each referencing column, so a match found for an
                        // earlier column does not carry over.
                        isShow = false;
                        //判断和功能数据维度字段相关的外键实例是否在主界面显示
                        for (int k = 0; k < mainShows.Count; k++)
                        {
                            // Each comparison calls GetSingleTableColumn again, so the number of
                            // service calls grows with referencing columns times main-show
                            // columns.
                            if (existRefDatas[j].ColumnCode == DCService.GetSingleTableColumn(mainShows[k].ColumnID).ColumnCode)
                            {
                                isShow = true;
                                break;
                            }
                        }

                        // Referencing columns that are not shown on the main voucher add no clause
                        // at all.
                        if (isShow)
                        {
                            // A non-empty data right is turned into a clause for this alias and
                            // column by DealwithDataRightString.
                            if (!string.IsNullOrEmpty(dataRight))
                            {
                                condition.Append(CAService.DealwithDataRightString(dataRight, elementCodes[i], tableAliseName, existRefDatas[j].ColumnCode));
                                condition.Append(" AND ");
                            }
                            else    //如果是因为单据要显示外键变量，但是该变量下面都没有存储数据权限实例的情况则设置为空
                            {
                                // When a shown column has no stored data right, the clause limits
                                // results to rows where that column is null. The column code is
                                // written without the table alias here.
                                condition.Append(existRefDatas[j].ColumnCode);
                                condition.Append(" Is Null ");
                                condition.Append(" AND ");
                            }
                        }
                    }
                }

                // " AND " has five characters, so this removes exactly the last separator.
                // Example: "A AND B AND " becomes "A AND B".
                if (condition.Length >= 5)
                {
                    return condition.ToString().Substring(0, condition.Length - 5);
                }
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 另存EXCEL
        /// </summary>
        /// <param name="fp">FarPoint控件</param>
        public void SaveExcelFile(FpSpread fp)
        {
            // The save dialog is modal to this form; anything other than OK leaves the method
            // without writing a file.
            DialogResult dr = sfdExportExcel.ShowDialog(this);
            if (dr != DialogResult.OK)
                return;

            string fileName = sfdExportExcel.FileName;
            try
            {
                // The workbook is saved with the grid's custom column headers.
                fp.SaveExcel(fileName, ExcelSaveFlags.SaveCustomColumnHeaders);
            }
            catch (Exception ex)
            {
                // Any save error is thrown again as a plain Exception whose message starts with a
                // fixed prefix followed by the original message.
                throw new Exception("另存为Excel文件出错！" + ex.Message.ToString());
            }
        }
        #endregion

    }
}
