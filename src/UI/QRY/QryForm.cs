/*
 * Queries the records of one voucher type and shows them in a spreadsheet grid, with export of
 * that grid to an Excel file. On load, Init fetches the voucher definition and its main table
 * definition through lazily created service objects, then builds the FpSpreadStyle that supplies
 * the query panel's conditions, the final SQL and the sum row. The query toolbar button joins the
 * style's condition with a per-user data-right clause, runs the SQL and copies the rows into
 * fpBillDetail. Init must succeed before Query is used, because Query reads CurrFpStyle and
 * VoucherMainTableDefine without checking them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LANDANEX.CA;
using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.Framework;
using LANDANEX.PT;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.SF.BLL;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.VM;
using LANDANEX.VM.Model;
using Infragistics.Win.UltraWinToolbars;
using FarPoint.Win.Spread;
using FarPoint.Excel;
using ApplicationContext = LANDANEX.Framework.ApplicationContext;
namespace LANDANEX.SF.UI.QRY
{
    /// <summary>
    /// The base form supplies pnlQueryStateType, gbDetailRange, panel1, panel3, ilToolbar and
    /// tlpQuery; the designer code below adds only the grid, the toolbar manager and its four dock
    /// areas.
    /// </summary>
    public class QryForm : LANDANEX.SF.UI.BasicForm.SFSingleVoucherForm
    {

           

        #region 变量定义及属性

        //当前视图样式与当前数据源
        private FpSpreadStyle currFpStyle = null;
        /// <summary>
        /// 当前视图样式与当前数据源
        /// </summary>
        public FpSpreadStyle CurrFpStyle
        {
            get { return currFpStyle; }
            set { currFpStyle = value; }
        }
        //定义参数数据控制业务访问类
        private ICAService caService = null;
        /// <summary>
        /// 参数数据控制业务访问类
        /// </summary>
        public ICAService CAService
        {
            get
            {
                if (caService == null)
                {
                    // Created on first read and then reused for the life of the form; the
                    // DCService and VMService properties follow the same pattern.
                    caService = CAServiceFactory.GetCAService();
                }
                return caService;
            }
        }
        //定义数据集控制业务访问类
        private IDCService dcService = null;
        /// <summary>
        /// 数据集控制业务访问类
        /// </summary>
        public IDCService DCService
        {
            get
            {
                if (dcService == null)
                {
                    dcService = DCServiceFactory.GetDCService();
                }
                return dcService;
            }
        }
        /// <summary>
        /// 核算控制业务访问类
        /// </summary>
        private IVMService vmService = null;
        /// <summary>
        /// 核算控制业务访问类
        /// </summary>
        public IVMService VMService
        {
            get
            {
                if (vmService == null)
                {
                    vmService = VMServiceFactory.GetVMService();
                }
                return vmService;
            }
        }

        //主表字段集定义
        private DicTable voucherMainTableDefine;
        /// <summary>
        /// 主表字段集定义
        /// </summary>
        public DicTable VoucherMainTableDefine
        {
            get { return voucherMainTableDefine; }
            set { voucherMainTableDefine = value; }
        }
        //业务单据类型定义
        private VmVoucherDefine voucherDefineInfo;
        /// <summary>
        /// 业务单据类型定义
        /// </summary>
        public VmVoucherDefine VoucherDefineInfo
        {
            get { return voucherDefineInfo; }
            set { voucherDefineInfo = value; }
        }


        public string TableAliaseName
        {
            // The same alias goes into the data-right clause, the query condition and DynamicSql,
            // so every column reference in the generated SQL names one table as "t"; Query also
            // relies on it when it strips "order by t.CCID".
            get { return "t"; }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public QryForm()
        {
            InitializeComponent();
        }

        #region 窗体事件

        /// <summary>
        /// 功能描述：窗体Load事件
        /// 创建日期：2012-07-13
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QryForm_Load(object sender, EventArgs e)
        {
            const string strErr = "查询窗体加载时出现错误！";
            try
            {
                // Collapses the inherited query-state panel so it takes no space.
                pnlQueryStateType.Height = 0;

                //初始化
                Init();


            }
            catch (Exception ex)
            {
                // Any failure inside Init lands here and is only shown, so fields Init had not yet
                // set stay null while the form remains open.
                ShowErrorMsg(strErr, ex);
            }
        }

        /// <summary>
        /// 功能描述：菜单按钮点击控制
        /// 创建日期：2012-07-13
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void utmMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Keys match the ButtonTool keys created in InitializeComponent; a click on any other
            // key does nothing.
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


        #region 业务函数

        /// <summary>
        /// 功能描述：初始化界面中需要显示的信息
        /// 创建日期：2012-07-13
        /// </summary>
        private void Init()
        {
            try
            {
                if (MainBillTypeID > 0)
                {
                    // VoucherDefineInfo is set only for a positive ID, yet the title line below
                    // reads its VoucherName.
                    VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(MainBillTypeID);
                }
                // Looks up the same voucher definition again to get its main table ID, then loads
                // that table's field definitions.
                VoucherMainTableDefine = DCService.GetSingleTable(VMService.GetSingleVoucherDefineByID(MainBillTypeID).VoucherMainTable);
                // Window title is the voucher name, a hyphen, then the name of the MENU element
                // item for MenuID.
                this.Text = VoucherDefineInfo.VoucherName + "-" + DCService.GetSingleElementItem("MENU", MenuID).ElemnetItemName;
                // Binds the style to the result grid and the query panel tlpQuery for this table,
                // voucher type and menu; the second argument is passed as null.
                CurrFpStyle = new FpSpreadStyle(fpBillDetail, null, tlpQuery, VoucherMainTableDefine.TableID, MainBillTypeID, MenuID);
            }
            catch (Exception ex)
            {
                // Rethrown so QryForm_Load shows the error message.
                throw ex;
            }
        }

        /// <summary>
        /// 功能描述：查询业务单据，并显示到表格控件中
        /// 创建日期：2012-07-13
        /// </summary>
        private void Query()
        {
            //根据用户组织机构   生成用户数据权限SQL
            string Sql = GetUserDataRightForMainVoucher(ApplicationContext.BusinessParameters.UserID, MenuID, TableAliaseName, VoucherMainTableDefine.TableID, MainBillTypeID);

            //查询条件
            string sWhere = CurrFpStyle.GetQueryCondtion(TableAliaseName);

            //SQL条件
            StringBuilder strBldSqlWhere = new StringBuilder();
            // The condition string equals exactly " where 1=1 " when no condition is set. Example:
            // with rights "A Is Null", a set condition C becomes "C AND (A Is Null)", no condition
            // becomes " where (A Is Null)", and with no rights either the clause is empty.
            if (sWhere != " where 1=1 ")
            {

                strBldSqlWhere.Append(sWhere);

                if (Sql.Length > 0)
                {
                    strBldSqlWhere.Append(" AND (");
                    strBldSqlWhere.Append(Sql);
                    strBldSqlWhere.Append(")");
                }


            }
            else
            {
                if (Sql.Length > 0)
                {
                    strBldSqlWhere.Append(" where (");
                    strBldSqlWhere.Append(Sql);
                    strBldSqlWhere.Append(")");

                }

            }
            // The style builds the full SELECT from the table definition, voucher type, alias and
            // the assembled where clause.
            string dynamicSql = CurrFpStyle.DynamicSql(voucherMainTableDefine, MainBillTypeID, TableAliaseName, strBldSqlWhere.ToString());

            // Cleared first so the grid is empty when the query returns no rows.
            fpBillDetail.ActiveSheet.RowCount = 0;
            // Removes the literal "order by t.CCID" text; String.Replace is case-sensitive, so
            // other spellings stay in the SQL.
            DataTable dtDatano = SFBOFactory.GetSFBaseBO().FindDataBySQL(dynamicSql.Replace("order by t.CCID", ""));
            // On an empty result the user gets a hint listing likely causes, and no sum row is
            // added.
            if (dtDatano.Rows.Count == 0)
            {
                ShowInformationMsg("没有查询到数据。" + "\r\n\r\n以下几种情况可能导致查询不到数据：\t\t"
                     + "\r\n  1、没有业务数据；"
                     + "\r\n  2、查询条件过于严格；"
                     + "\r\n  3、没有数据权限。");
                return;
            }


            QueryAndShowVoucher(fpBillDetail, dtDatano);
            // Added after the fill so the sum row follows the data rows.
            CurrFpStyle.AddSumRow(fpBillDetail);
        }

        /// <summary>
        /// 功能描述：在表格控件中显示数据
        /// 创建日期：2012-07-13
        /// </summary>
        /// <param name="dataGrid">表格控件</param>
        /// <param name="data">数据集</param>
        public void QueryAndShowVoucher(FpSpread dataGrid, DataTable data)
        {
            try
            {
                dataGrid.ActiveSheet.RowCount = 0;
                // Dropping all rows before resizing clears cells left over from the previous
                // query.
                dataGrid.ActiveSheet.RowCount = data.Rows.Count;
                string valueTemp = "";
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    for (int j = 0; j < data.Columns.Count; j++)
                    {
                        // A database null converts to an empty string here.
                        valueTemp = data.Rows[i][j].ToString();
                        // Cells whose value text is "[]" are left empty.
                        if (!valueTemp.Equals("[]"))
                        {
                            // Data column j goes to grid column j + 1, so data column 0 lands in
                            // grid column 1 and grid column 0 is not filled from the data.
                            dataGrid.ActiveSheet.Cells[i, j + 1].Text = valueTemp;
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
        /// 功能描述：获取权限字段
        /// 创建日期：2012-07-13
        /// </summary>
        /// <param name="userId">用户id</param>
        /// <param name="menuId">菜单项id</param>
        /// <param name="tableAliseName">数据集表的别名</param>
        /// <param name="tableId">数据集表的id属性</param>
        /// <param name="mainBillTypeId">单据类型属性</param>
        /// <returns></returns>
        public string GetUserDataRightForMainVoucher(int userId, int menuId, string tableAliseName, int tableId, int mainBillTypeId)
        {
            try
            {

                // Columns shown for the main voucher, used below to keep only right fields that
                // are displayed.
                List<VmVoucherMainShow> voucherMainShowInfoList = VMService.GetVoucherMainShow(mainBillTypeId);

                //取得一菜单项需要进行数据权限检查的字段
                List<string> allElementCodesOfDataRightField = CAService.FindAllElementCodesOfDataRightFieldInOneMenu(menuId);

                //检查用户在每个数据权限元素字段上的数据权限
                string elementValueRelation;

                //数据权限定义
                StringBuilder dataRightSql = new StringBuilder();

                bool menuIisJoinDataRight = false;

                //判断数据权限定义检查是否存在 改权限项
                List<ExistRefDataTip> tableElementExistRef = new List<ExistRefDataTip>();

                // One pass per element code that the menu checks for data rights.
                for (int i = 0; i < allElementCodesOfDataRightField.Count; i++)
                {

                    // The user's right expression for this element on this menu; it may be empty.
                    elementValueRelation = CAService.FindDataRight(userId, menuId, allElementCodesOfDataRightField[i]);
                    // Columns of the main table that reference this element; an element with no
                    // such column adds nothing.
                    tableElementExistRef = DCService.TableElementExistRef(tableId, allElementCodesOfDataRightField[i]);

                    for (int j = 0; j < tableElementExistRef.Count; j++)
                    {

                        // Reset for each column so a match on an earlier column does not carry
                        // over.
                        menuIisJoinDataRight = false;
                        for (int z = 0; z < voucherMainShowInfoList.Count; z++)
                        {
                            // Each comparison fetches the display column's definition from the
                            // service to read its ColumnCode.
                            if (tableElementExistRef[j].ColumnCode == DCService.GetSingleTableColumn(voucherMainShowInfoList[z].ColumnID).ColumnCode)
                            { menuIisJoinDataRight = true; break; }
                        }
                        if (menuIisJoinDataRight)
                        {
                            // A non-empty expression is turned into an aliased condition on this
                            // column by DealwithDataRightString.
                            if (!string.IsNullOrEmpty(elementValueRelation))
                            {
                                //must add alise name for  SQL is Join from two tables 
                                dataRightSql.Append(CAService.DealwithDataRightString(elementValueRelation, allElementCodesOfDataRightField[i], tableAliseName, tableElementExistRef[j].ColumnCode));
                                dataRightSql.Append(" AND ");
                            }
                            else
                            {
                                // With no right defined, only rows where this column is null pass;
                                // this clause has no alias prefix.
                                dataRightSql.Append(tableElementExistRef[j].ColumnCode);
                                dataRightSql.Append(" Is Null ");
                                dataRightSql.Append(" AND ");
                            }
                        }
                    }



                }

                // Every clause ends with " AND ", five characters, which are cut from the end.
                // Example: clauses for X and A give "X AND A Is Null  AND ", returned as "X AND A
                // Is Null ".
                if (dataRightSql.Length >= 5)
                {
                    return dataRightSql.ToString().Substring(0, dataRightSql.Length - 5);
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 功能描述：保存Excel文件。
        /// 创建日期：2012-9-18
        /// </summary>
        /// <param name="fp"></param>
        public void SaveExcelFile(FpSpread fp)
        {
            // 选择要保存为excel的文件名
            System.Windows.Forms.DialogResult dr;
            dr = this.sfdExportExcel.ShowDialog(this);
            if (dr != System.Windows.Forms.DialogResult.OK)
            {
                // Cancelling the dialog saves nothing.
                return;
            }
            string sFileName = this.sfdExportExcel.FileName;
            // SaveAsFiltered writes only the rows the grid's filter leaves visible.
            try
            {
                //保存到指定的目录
                fp.SaveExcel(sFileName, ExcelSaveFlags.SaveAsFiltered);

            }
            catch (Exception ex)
            {
                // Only the original message text is kept in the new exception.
                throw new Exception("另存为Excel文件出错！" + ex.Message.ToString());

            }

        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Result grid, docked to fill gbDetailRange and filled by QueryAndShowVoucher.
        /// </summary>
        private FarPoint.Win.Spread.FpSpread fpBillDetail;
        private FarPoint.Win.Spread.SheetView fpBillDetail_Sheet1;
        private UltraToolbarsManager utmMain;
        private UltraToolbarsDockArea _SFDetailForm_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _SFDetailForm_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _SFDetailForm_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _SFDetailForm_Toolbars_Dock_Area_Bottom;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Container components are disposed only on an explicit Dispose call, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QryForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("main");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("查询");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveExcel");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("查询");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.fpBillDetail = new FarPoint.Win.Spread.FpSpread();
            this.fpBillDetail_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.utmMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._SFDetailForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SFDetailForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SFDetailForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SFDetailForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).BeginInit();
            this.gbDetailRange.SuspendLayout();
            this.pnlQueryStateType.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpBillDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpBillDetail_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).BeginInit();
            this.SuspendLayout();
            // 
            // ilToolbar
            // 
            this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolbar.ImageStream")));
            this.ilToolbar.Images.SetKeyName(0, "ADD_16.ICO");
            this.ilToolbar.Images.SetKeyName(1, "CUT_16.ICO");
            this.ilToolbar.Images.SetKeyName(2, "EDIT_16.ICO");
            this.ilToolbar.Images.SetKeyName(3, "SAVE_16.ICO");
            this.ilToolbar.Images.SetKeyName(4, "cancel_16.ico");
            this.ilToolbar.Images.SetKeyName(5, "CLOSE_16.ICO");
            this.ilToolbar.Images.SetKeyName(6, "history_16.ico");
            this.ilToolbar.Images.SetKeyName(7, "search_16.ico");
            this.ilToolbar.Images.SetKeyName(8, "delete_16.ico");
            this.ilToolbar.Images.SetKeyName(9, "HELP_16.ICO");
            this.ilToolbar.Images.SetKeyName(10, "REDO_16.ICO");
            this.ilToolbar.Images.SetKeyName(11, "UNDO_16.ICO");
            this.ilToolbar.Images.SetKeyName(12, "PrintView_16.ICO");
            this.ilToolbar.Images.SetKeyName(13, "PRINT_16.ICO");
            this.ilToolbar.Images.SetKeyName(14, "arrow_back_16.ico");
            this.ilToolbar.Images.SetKeyName(15, "arrow_forward_16.ico");
            this.ilToolbar.Images.SetKeyName(16, "arrow_down_16.ico");
            this.ilToolbar.Images.SetKeyName(17, "arrow_up_16.ico");
            this.ilToolbar.Images.SetKeyName(18, "applications_16.ico");
            this.ilToolbar.Images.SetKeyName(19, "favorites_16.ico");
            this.ilToolbar.Images.SetKeyName(20, "ADMIN_16.ICO");
            this.ilToolbar.Images.SetKeyName(21, "zoom_out_16.ico");
            this.ilToolbar.Images.SetKeyName(22, "export_16.ico");
            this.ilToolbar.Images.SetKeyName(23, "calendar_16.ico");
            this.ilToolbar.Images.SetKeyName(24, "CHAT_16.ICO");
            this.ilToolbar.Images.SetKeyName(25, "computer_16.ico");
            this.ilToolbar.Images.SetKeyName(26, "confirm_16.ico");
            this.ilToolbar.Images.SetKeyName(27, "contacts_16.ico");
            this.ilToolbar.Images.SetKeyName(28, "control_forward_16.ico");
            this.ilToolbar.Images.SetKeyName(29, "control_pause_16.ico");
            this.ilToolbar.Images.SetKeyName(30, "control_play_16.ico");
            this.ilToolbar.Images.SetKeyName(31, "control_reverse_16.ico");
            this.ilToolbar.Images.SetKeyName(32, "control_skip_bw_16.ico");
            this.ilToolbar.Images.SetKeyName(33, "control_skip_fw_16.ico");
            this.ilToolbar.Images.SetKeyName(34, "control_stop_16.ico");
            this.ilToolbar.Images.SetKeyName(35, "COPY_16.ICO");
            this.ilToolbar.Images.SetKeyName(36, "disc_media_16.ico");
            this.ilToolbar.Images.SetKeyName(37, "documents_16.ico");
            this.ilToolbar.Images.SetKeyName(38, "favorites_add_16.ico");
            this.ilToolbar.Images.SetKeyName(39, "finance_16.ico");
            this.ilToolbar.Images.SetKeyName(40, "folder_closed_16.ico");
            this.ilToolbar.Images.SetKeyName(41, "folder_open_16.ico");
            this.ilToolbar.Images.SetKeyName(42, "GO_16.ICO");
            this.ilToolbar.Images.SetKeyName(43, "GROUP_16.ICO");
            this.ilToolbar.Images.SetKeyName(44, "hard_disk_16.ico");
            this.ilToolbar.Images.SetKeyName(45, "HOME_16.ICO");
            this.ilToolbar.Images.SetKeyName(46, "import_16.ico");
            this.ilToolbar.Images.SetKeyName(47, "INFO_16.ICO");
            this.ilToolbar.Images.SetKeyName(48, "MAIL_16.ICO");
            this.ilToolbar.Images.SetKeyName(49, "MOVIE_16.ICO");
            this.ilToolbar.Images.SetKeyName(50, "MUSIC_16.ICO");
            this.ilToolbar.Images.SetKeyName(51, "network_16.ico");
            this.ilToolbar.Images.SetKeyName(52, "NOTES_16.ICO");
            this.ilToolbar.Images.SetKeyName(53, "PASTE_16.ICO");
            this.ilToolbar.Images.SetKeyName(54, "pictures_16.ico");
            this.ilToolbar.Images.SetKeyName(55, "refresh_16.ico");
            this.ilToolbar.Images.SetKeyName(56, "report_16.ico");
            this.ilToolbar.Images.SetKeyName(57, "SaveAsExcel_16.ico");
            this.ilToolbar.Images.SetKeyName(58, "security_lock_16.ico");
            this.ilToolbar.Images.SetKeyName(59, "security_unlock_16.ico");
            this.ilToolbar.Images.SetKeyName(60, "shopping_cart_16.ico");
            this.ilToolbar.Images.SetKeyName(61, "STOP_16.ICO");
            this.ilToolbar.Images.SetKeyName(62, "TRASH_16.ICO");
            this.ilToolbar.Images.SetKeyName(63, "USER_16.ICO");
            this.ilToolbar.Images.SetKeyName(64, "WEB_16.ICO");
            this.ilToolbar.Images.SetKeyName(65, "zoom_in_16.ico");
            this.ilToolbar.Images.SetKeyName(66, "16_EdtFind.png");
            this.ilToolbar.Images.SetKeyName(67, "16_SysCloseWin.png");
            this.ilToolbar.Images.SetKeyName(68, "16_SysHelp.png");
            // 
            // gbDetailRange
            // 
            this.gbDetailRange.Controls.Add(this.fpBillDetail);
            this.gbDetailRange.Size = new System.Drawing.Size(592, 240);
            this.gbDetailRange.Controls.SetChildIndex(this.fpBillDetail, 0);
            // 
            // optDoneVoucher
            // 
            this.optDoneVoucher.FlatAppearance.CheckedBackColor = System.Drawing.Color.Red;
            // 
            // optUndoVoucher
            // 
            this.optUndoVoucher.FlatAppearance.CheckedBackColor = System.Drawing.Color.Red;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 46);
            this.panel1.Size = new System.Drawing.Size(592, 281);
            // 
            // panel3
            // 
            this.panel3.Size = new System.Drawing.Size(592, 281);
            // 
            // fpBillDetail
            // 
            this.fpBillDetail.AccessibleDescription = "";
            this.fpBillDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpBillDetail.Location = new System.Drawing.Point(2, 20);
            this.fpBillDetail.Name = "fpBillDetail";
            this.fpBillDetail.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpBillDetail_Sheet1});
            this.fpBillDetail.Size = new System.Drawing.Size(588, 218);
            this.fpBillDetail.TabIndex = 3;
            // 
            // fpBillDetail_Sheet1
            // 
            this.fpBillDetail_Sheet1.Reset();
            this.fpBillDetail_Sheet1.SheetName = "Sheet1";
            this.fpBillDetail_Sheet1.ColumnCount = 2;
            this.fpBillDetail_Sheet1.RowCount = 2;
            // 
            // utmMain
            // 
            this.utmMain.DesignerFlags = 1;
            this.utmMain.DockWithinContainer = this;
            this.utmMain.ImageListSmall = this.ilToolbar;
            this.utmMain.MdiMergeable = false;
            this.utmMain.ShowFullMenusDelay = 500;
            this.utmMain.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.None;
            ultraToolbar1.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ultraToolbar1.Text = "main";
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4});
            this.utmMain.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = 67;
            buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool5.SharedProps.Caption = "关闭";
            appearance2.Image = 57;
            buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool6.SharedProps.Caption = "另存";
            appearance3.Image = 68;
            buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool7.SharedProps.Caption = "帮助";
            appearance4.Image = 7;
            buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool8.SharedProps.Caption = "查询";
            this.utmMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8});
            this.utmMain.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utmMain_ToolClick);
            // 
            // _SFDetailForm_Toolbars_Dock_Area_Left
            // 
            this._SFDetailForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFDetailForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._SFDetailForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._SFDetailForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFDetailForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 46);
            this._SFDetailForm_Toolbars_Dock_Area_Left.Name = "_SFDetailForm_Toolbars_Dock_Area_Left";
            this._SFDetailForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 281);
            this._SFDetailForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmMain;
            // 
            // _SFDetailForm_Toolbars_Dock_Area_Right
            // 
            this._SFDetailForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFDetailForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._SFDetailForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._SFDetailForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFDetailForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(592, 46);
            this._SFDetailForm_Toolbars_Dock_Area_Right.Name = "_SFDetailForm_Toolbars_Dock_Area_Right";
            this._SFDetailForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 281);
            this._SFDetailForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmMain;
            // 
            // _SFDetailForm_Toolbars_Dock_Area_Top
            // 
            this._SFDetailForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFDetailForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._SFDetailForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._SFDetailForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFDetailForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._SFDetailForm_Toolbars_Dock_Area_Top.Name = "_SFDetailForm_Toolbars_Dock_Area_Top";
            this._SFDetailForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(592, 46);
            this._SFDetailForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmMain;
            // 
            // _SFDetailForm_Toolbars_Dock_Area_Bottom
            // 
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 327);
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.Name = "_SFDetailForm_Toolbars_Dock_Area_Bottom";
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(592, 0);
            this._SFDetailForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmMain;
            // 
            // QryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 327);
            this.Controls.Add(this._SFDetailForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._SFDetailForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._SFDetailForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._SFDetailForm_Toolbars_Dock_Area_Bottom);
            this.Name = "QryForm";
            this.Text = "QryForm";
            this.Load += new System.EventHandler(this.QryForm_Load);
            this.Controls.SetChildIndex(this._SFDetailForm_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._SFDetailForm_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._SFDetailForm_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._SFDetailForm_Toolbars_Dock_Area_Left, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).EndInit();
            this.gbDetailRange.ResumeLayout(false);
            this.pnlQueryStateType.ResumeLayout(false);
            this.pnlQueryStateType.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpBillDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpBillDetail_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
