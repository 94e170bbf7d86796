/*
 * Drives a form for recording detail payment lines against expenditure rows. The upper grid,
 * fpMainVoucher, lists expenditure records returned by a dynamic query. The lower grid,
 * fpDetailVoucher, holds the t_sfrealpaycred lines for the outgoid of the active upper row. The
 * load handler creates the data access object, Init loads the voucher and table definitions and
 * the display style, and Query builds a where clause from user data rights, the radio buttons and
 * the checkbox before QueryDetailInfo fills the lower grid. Edits stay in the grid, with removed
 * saved ids queued in DeletedIDCache, until Savepaycred writes them in one DAO transaction.
 * SaveModelFile writes Excel templates whose sheet names carry outgoid and ccid, and Import parses
 * those names back to insert rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.SF.BLL;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.Framework.DAL;
using LANDANEX.DC;
using LANDANEX.VM;
using LANDANEX.VM.Model;
using LANDANEX.CA;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using LANDANEX.Common;
using FarPoint.Win.Spread.Model;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.DC.Model.Table;
using LANDANEX.SF.DAL.TargetPayInfo;
using LANDANEX.Framework;
using ApplicationContext = LANDANEX.Framework.ApplicationContext;

namespace LANDANEX.SF.UI.PayInfo
{
    public partial class PayInfoForm : SFDetailRootForm
    {
        #region 属性
        #region 与插件相关的属性

        /// <summary>
        /// Display-style helper bound to fpMainVoucher. Init creates it. Query, GetoutgoidWithRight
        /// and the column lookups all read it, so it is null until Init has run.
        /// </summary>
        private FpSpreadStyle currFpStyle;
        public FpSpreadStyle CurrFpStyle
        {
            get { return currFpStyle; }
            set { currFpStyle = value; }
        }

        /// <summary>
        /// Backing field for CAService. The getter creates it from the factory on first read and
        /// reuses it for the life of this form.
        /// </summary>
        private CA.ICAService caService;
        public LANDANEX.CA.ICAService CAService
        {
            get
            {
                if (caService == null)
                {
                    caService = LANDANEX.CA.CAServiceFactory.GetCAService();
                }
                return caService;
            }
        }

        /// <summary>
        /// Backing field for DCService. It is created lazily on first read and cached, like the CA
        /// service above.
        /// </summary>
        private IDCService dcService;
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
        /// Backing field for VMService. It is created on first access and then shared by Init and
        /// GetUserDataRightForMainVoucher.
        /// </summary>
        private IVMService vmService;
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

        /// <summary>
        /// Table definition of the voucher main table. Init sets it, and Query, GetoutgoidWithRight
        /// and the SQL builder read it, so none of them can run before Init.
        /// </summary>
        private DicTable voucherMainTableDefine;
        public DicTable VoucherMainTableDefine
        {
            get { return voucherMainTableDefine; }
            set { voucherMainTableDefine = value; }
        }

        /// <summary>
        /// Voucher definition used for the window title. Init assigns it only when MainBillTypeID
        /// is greater than zero.
        /// </summary>
        private VmVoucherDefine voucherDefineInfo;
        public VmVoucherDefine VoucherDefineInfo
        {
            get
            {
                return voucherDefineInfo;
            }
            set
            {
                voucherDefineInfo = value;
            }
        }


        /// <summary>
        /// When m_billid is non-empty, the form shows that one bill. The load handler hides the
        /// query controls and runs Query at once. Query and GetoutgoidWithRight then replace the
        /// whole where clause with a billid filter.
        /// </summary>
        string m_billid = "";//支出单ID
        /// <summary>
        /// Narrows the single-bill view further to one outgoid. When it is set, the load handler
        /// hides the main voucher panel, and the where clause gains an outgoid filter.
        /// </summary>
        string m_outgoid = "";//支出明细帐ID
        /// <summary>
        /// Alias handed to the data-right builder, the filter builder and DynamicSql. The
        /// conditions they produce refer to the main table through it.
        /// </summary>
        public string TableAliaseName//主表的别名
        {
            get { return "t"; }
        }

        //数据访问层
        SFTargetPayInfoDAL m_TargetPayInfoDAO = null;
        /// <summary>
        /// The DAO is created in the load handler. Every insert, update, delete, date lookup and
        /// transaction call goes through this one instance, so a transaction begun in Savepaycred
        /// or Import spans all of its calls.
        /// </summary>
        public SFTargetPayInfoDAL TargetPayInfoDAO
        {
            get { return m_TargetPayInfoDAO; }
            set { m_TargetPayInfoDAO = value; }
        }

        /// <summary>
        /// Item ids of saved detail rows that DeleteRow has removed from the grid but not yet from
        /// the database. QueryDetailInfo creates or clears the list, and Savepaycred deletes the
        /// ids and empties it.
        /// </summary>
        List<int> mDeletedIDList = null;

        #endregion

        #region 列号定义

        /// <summary>
        /// Column of CCID in fpMainVoucher. Init looks it up through the display style, and it
        /// stays -1 until then.
        /// </summary>
        int CCIDColIndex = -1;        //分账户信息列号
        /// <summary>
        /// Column of OUTGOID in fpMainVoucher. Init looks it up. Query, Savepaycred and
        /// SaveModelFile read the outgoid of the active row from it.
        /// </summary>
        int OUTGOColindex = -1;       //支出单列号
        int RECIACCOUNTColindex = -1; //收款人账号列号
        int RECINAMEColindex = -1;    //收款人姓名列号
        /// <summary>
        /// Column of BILLNO in fpMainVoucher, set by Init. SaveModelFile uses it to name the
        /// template file and its sheet.
        /// </summary>
        int BILLNOColindex = -1;      //支出单编号列号
        int DIGESTColindex = -1;     //用途列号
        int AMTColindex = -1;     //金额列号
        /// <summary>
        /// Fixed column positions in fpDetailVoucher. They match the 11 designer columns and the
        /// select order in QueryDetailInfo: amt, digest, reciname, reciaccount, recibankname,
        /// settletype, payperson, paydate, createuser, insertdate, itemid. Columns 0 to 7 are also
        /// the template layout that Import reads, so reordering any of these breaks loading, saving
        /// and import together.
        /// </summary>
        readonly int ColIndex_Amt = 0;
        readonly int ColIndex_Digest = 1;
        readonly int ColIndex_ReciName = 2;
        readonly int ColIndex_ReciAccount = 3;
        readonly int ColIndex_ReciBankName = 4;
        readonly int ColIndex_SettleType = 5;
        readonly int ColIndex_PayPerson = 6;
        readonly int ColIndex_PayDate = 7;
        readonly int ColIndex_CreateUser = 8;
        /// <summary>
        /// Holds the insertion date that AddRow stamps on a new row. Savepaycred passes it to
        /// Insert, and updates never resend it.
        /// </summary>
        readonly int ColIndex_InsertDate = 9;
        /// <summary>
        /// An empty ItemId cell marks a row as not yet saved. Savepaycred inserts such a row and
        /// writes the new id back here, while a filled cell means update.
        /// </summary>
        readonly int ColIndex_ItemId = 10;
        #endregion

        #region 线程相关
        /// <summary>
        /// 关闭窗口的委托
        /// </summary>
        private delegate void CloseFormDelegate();
        #endregion

        #region 数据相关

        /// <summary>
        /// Wraps mDeletedIDList. It stays null until QueryDetailInfo has run once, which DeleteRow
        /// and Savepaycred rely on when they call Add or read Count.
        /// </summary>
        private List<int> DeletedIDCache
        {
            get
            {
                return mDeletedIDList;
            }
            set
            {
                mDeletedIDList = value;
            }
        }
        #endregion
        #endregion

        #region 构造函数

        /// <summary>
        /// Opens the form in full query mode. Both ids stay empty, so the query panels are shown
        /// and nothing loads until a query is run.
        /// </summary>
        public PayInfoForm()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// Opens straight onto one bill and one outgoid. The load handler hides the query panels
        /// and the main panel, then runs Query.
        /// </summary>
        public PayInfoForm(string billid, string outgoid)
        {
            InitializeComponent();
            m_billid = billid;
            m_outgoid = outgoid;
        }
        /// <summary>
        /// Opens straight onto one bill. The main panel stays visible and lists only that bill's
        /// rows.
        /// </summary>
        public PayInfoForm(string billid)
        {
            InitializeComponent();
            m_billid = billid;
            m_outgoid = "";
        }
        #endregion

        #region 窗体事件处理

        /// <summary>
        /// Runs on Load. The DAO is created first, then panels are hidden according to the ids
        /// passed in. Init must finish before Query because Query needs the table definition, the
        /// display style and the column indexes that Init sets. Any failure is shown as a message
        /// instead of propagating.
        /// </summary>
        private void QryForm_Load(object sender, EventArgs e)
        {
            string strErrHead = "查询窗体加载时出现错误！";
            try
            {
                m_TargetPayInfoDAO = new SFTargetPayInfoDAL();

                // A bill id makes the filter and state controls irrelevant, because Query discards
                // their conditions in that mode.
                if (m_billid != "")
                {
                    gbFunction.Visible = false;
                    pnlQueryStateType.Visible = false;
                }

                if (m_outgoid != "")
                {
                    pnlMainVoucherRange.Visible = false;
                }

                Init();

                //传入支出单号时直接显示该单
                if (m_billid != "")
                {
                    Query();
                }


            }
            catch (Exception ex)
            {

                ShowErrorMsg(strErrHead, ex);
            }
        }

        /// <summary>
        /// Routes main toolbar clicks by the tool Key set in the designer. Keys that match no case
        /// are ignored.
        /// </summary>
        private void utmMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "关闭":
                    {
                        this.Close();
                        break;
                    }
                case "模板":
                    {
                        SaveModelFile();
                        break;
                    }
                case "导入":
                    {
                        Import();
                        break;
                    }
                case "帮助":
                    {
                        ShowHelp();
                        break;
                    }
                case "查询":
                    {
                        Query();
                        break;
                    }
            }
        }

        /// <summary>
        /// 导入
        /// </summary>
        private void Import()
        {
            // Both grids are cleared before the file dialog opens, so cancelling still leaves them
            // empty.
            fpMainVoucher.ActiveSheet.RowCount = 0;
            fpDetailVoucher.ActiveSheet.RowCount = 0;

            OpenFileDialog OpenFileDialog = new OpenFileDialog();
            OpenFileDialog.Multiselect = false;
            OpenFileDialog.DefaultExt = "xls";
            OpenFileDialog.Filter = "Excel文件|*.xls";

            if (OpenFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Builds the list of outgoids the user may reach under the current filter and data
                // rights. Each imported sheet is checked against this list.
                List<int> outgoids = GetoutgoidWithRight();

                FpSpread fp = new FpSpread();
                try
                {
                    // Loads the workbook into a separate, unshown FpSpread. Any open failure, such
                    // as a locked file or a bad format, ends the import with a message and leaves
                    // the database untouched.
                    fp.OpenExcel(OpenFileDialog.FileName, FarPoint.Excel.ExcelOpenFlags.DataAndFormulasOnly);
                }
                catch
                {
                    ShowExclamationMsg("读取文件时出现错误！请确认文件格式正确且处于未打开状态。");
                    return;
                }

                List<int> itemids = new List<int>();
                string[] nameArray = null;
                int ccid = -1;
                int outgoid = -1;
                decimal amt = 0;
                string digest = "";
                string reciName = "";
                string reciAccount = "";
                string reciBankName = "";
                string settleType = "";
                string payPerson = "";
                string payDate = "";
                // One server date is taken for the whole import, so every row inserted by this run
                // shares the same insertion date.
                string InsertDate = TargetPayInfoDAO.GetCurDateEx();
                int userId = ApplicationContext.BusinessParameters.UserID;
                //检查
                for (int sheetIndex = 0; sheetIndex < fp.Sheets.Count; sheetIndex++)
                {
                    // The template writes sheet names as outgoid-ccid-billNo. Splitting on '-'
                    // must give at least three parts with the first two numeric, so "123-45-<A>1"
                    // passes, while "123-x-1" or "123-45" stops the import before any write.
                    nameArray = fp.Sheets[sheetIndex].SheetName.Split('-');
                    if (nameArray.Length < 3 || !Microsoft.VisualBasic.Information.IsNumeric(nameArray[0]) || !Microsoft.VisualBasic.Information.IsNumeric(nameArray[1]))
                    {
                        ShowExclamationMsg("导入文件中，工作表 " + fp.Sheets[sheetIndex].SheetName + " 的名称格式错误！");
                        return;
                    }
                    outgoid = Convert.ToInt32(nameArray[0]);
                    if (!outgoids.Contains(outgoid))
                    {
                        ShowExclamationMsg("导入文件中，包括支出细单明细 " + fp.Sheets[sheetIndex].SheetName + " 的支出数据，但您不具备该支出单的访问权限。");
                        return;
                    }
                    #region 检查本模块列号的值
                    // This pass reads rows up to the first empty amount cell, the same way the
                    // write pass does. A non-numeric amount makes Convert.ToDecimal throw here,
                    // before the transaction is opened, so a bad file fails with no rows written.
                    for (int row = 0; row < fp.Sheets[sheetIndex].RowCount; row++)
                    {
                        if (string.IsNullOrEmpty(GetCellText(fp.Sheets[sheetIndex], row, ColIndex_Amt)))
                        {
                            break;
                        }
                        amt = Convert.ToDecimal(GetCellText(fp.Sheets[sheetIndex], row, ColIndex_Amt));
                        digest = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_Digest);
                        reciName = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_ReciName);
                        reciAccount = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_ReciAccount);
                        reciBankName = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_ReciBankName);
                        settleType = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_SettleType);
                        payPerson = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_PayPerson);
                        payDate = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_PayDate);
                    }
                    #endregion
                }

                // All sheets are inserted in one transaction. A failure on any row rolls back
                // every earlier insert from the same file.
                TargetPayInfoDAO.BeginTransaction();
                try
                {
                    for (int sheetIndex = 0; sheetIndex < fp.Sheets.Count; sheetIndex++)
                    {
                        nameArray = fp.Sheets[sheetIndex].SheetName.Split('-');
                        outgoid = Convert.ToInt32(nameArray[0]);
                        ccid = Convert.ToInt32(nameArray[1]);

                        // Rows are read in order, and the first row whose amount cell is empty
                        // ends that sheet. Rows below a blank amount are never imported.
                        for (int row = 0; row < fp.Sheets[sheetIndex].RowCount; row++)
                        {
                            if (string.IsNullOrEmpty(GetCellText(fp.Sheets[sheetIndex], row, ColIndex_Amt)))
                            {
                                break;
                            }

                            amt = Convert.ToDecimal(GetCellText(fp.Sheets[sheetIndex], row, ColIndex_Amt));
                            digest = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_Digest);
                            reciName = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_ReciName);
                            reciAccount = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_ReciAccount);
                            reciBankName = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_ReciBankName);
                            settleType = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_SettleType);
                            payPerson = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_PayPerson);
                            payDate = GetCellText(fp.Sheets[sheetIndex], row, ColIndex_PayDate);
                            // The amount entered in the file is scaled by MoneyUnits before it is
                            // stored. With MoneyUnits 10000 and a file amount of 5, the database
                            // gets 50000, and QueryDetailInfo divides it back to 5 for display.
                            TargetPayInfoDAO.Insert(outgoid, ccid, amt * Convert.ToDecimal(ApplicationContext.BusinessParameters.MoneyUnits), digest, reciName, reciAccount, reciBankName, settleType, payPerson, payDate, userId, InsertDate);

                        }
                    }
                    TargetPayInfoDAO.CommitTranction();
                    // Checking the recorded-state radio fires its CheckedChanged handler, which
                    // clears the grids. If the user then answers yes, Query fills them again with
                    // the recorded view that contains the imported rows.
                    optYLR.Checked = true;
                    if (ShowQuestionMsg("数据导入成功！\r\n是否查看已导入数据？", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        Query();
                    }
                }
                catch (Exception exc)
                {
                    // The rollback undoes the partial import. The exception is then rethrown to
                    // the toolbar handler, which has no catch of its own.
                    TargetPayInfoDAO.RollbackTranction();
                    throw exc;
                }
            }
        }

        /// <summary>
        /// 得到登录用户拥有数据权限的支出单列表
        /// </summary>
        /// <returns></returns>
        private List<int> GetoutgoidWithRight()
        {
            // Applies the same filter and data-right composition as Query, but without the
            // radio-button and special-fund clauses. It returns the OUTGOID column of every
            // matching row.
            List<int> outgoids = new List<int>();

            try
            {
                ISFBaseBO voucherBo = SFBOFactory.GetSFBaseBO();

                string strDataRight = GetUserDataRightForMainVoucher(ApplicationContext.BusinessParameters.UserID, MenuID, TableAliaseName, VoucherMainTableDefine.TableID, MainBillTypeID);//得到用户有权限访问的数据条件

                string where = CurrFpStyle.GetQueryCondtion(TableAliaseName);
                StringBuilder wherePlus = new StringBuilder();
                // The display style returns exactly " where 1=1 " when no filter is set. In that
                // case the data-right condition must start its own where clause; otherwise it is
                // appended with AND.
                if (where != " where 1=1 ")
                {
                    wherePlus.Append(where);
                    if (strDataRight.Length > 0)
                    {
                        wherePlus.Append(" AND (");
                        wherePlus.Append(strDataRight);
                        wherePlus.Append(")");
                    }
                }
                else
                {
                    if (strDataRight.Length > 0)
                    {
                        wherePlus.Append(" where (");
                        wherePlus.Append(strDataRight);
                        wherePlus.Append(")");
                    }
                }

                // In single-bill mode, the filter and data-right text are discarded and replaced
                // by a billid filter, plus an outgoid filter when one was given.
                if (m_billid != "")
                {
                    wherePlus.Length = 0;
                    wherePlus.AppendFormat(" where billid={0}", Convert.ToInt64(m_billid));
                    if (m_outgoid != "")
                    {
                        wherePlus.AppendFormat(" and outgoid={0}", Convert.ToInt64(m_outgoid));
                    }
                }


                string sqlstr = CurrFpStyle.DynamicSql(voucherMainTableDefine, MainBillTypeID, TableAliaseName, wherePlus.ToString());

                //绑定数据
                DataTable result = voucherBo.FindDataBySQL(sqlstr.Replace("order by t.CCID", ""));
                for (int i = 0; i < result.Rows.Count; i++)
                {
                    outgoids.Add(Convert.ToInt32(result.Rows[i]["OUTGOID"].ToString()));
                }

                return outgoids;

            }
            catch (Exception e)
            {
                // Wraps any failure with a fixed message and keeps the original as the inner
                // exception.
                throw new Exception("得到支出单列表时发生异常！", e);
            }
        }

        /// <summary>
        /// 保存模板文件
        /// </summary>
        private void SaveModelFile()
        {
            try
            {
                // Without listed expenditure rows there is nothing to build a template from, so
                // the method returns silently.
                if (fpMainVoucher.ActiveSheet.RowCount == 0)
                {
                    return;
                }

                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.Description = "选择导出目录";
                folderBrowserDialog.ShowNewFolderButton = true;

                string pathAndName = "";//路径和文件名
                string sheetName = "";//工作表名称

                // The template is built for the active row of the main grid only. Its bill number,
                // ccid and outgoid come from that row.
                int selectedIndex = fpMainVoucher.ActiveSheet.ActiveRowIndex;
                DialogResult resDia = folderBrowserDialog.ShowDialog(this);
                if (resDia == DialogResult.OK)
                {
                    FpSpread fp = new FpSpread();
                    SheetView sheet1 = null;
                    TextCellType textCellType = new TextCellType();
                    NumberCellType numberCellType = new NumberCellType();

                    string billNo = fpMainVoucher.ActiveSheet.Cells[selectedIndex, BILLNOColindex].Text;
                    string ccid = fpMainVoucher.ActiveSheet.Cells[selectedIndex, CCIDColIndex].Text;
                    string outgoid = fpMainVoucher.ActiveSheet.Cells[selectedIndex, OUTGOColindex].Text;

                    // The file is named billNo-outgoid.xls in the chosen folder. An existing file
                    // of that name is passed straight to SaveExcel.
                    pathAndName = System.IO.Path.Combine(folderBrowserDialog.SelectedPath, string.Format("{0}.xls", (billNo + "-" + outgoid)));
                    // This sheet name is what Import parses. Square brackets in the bill number
                    // become angle brackets, so bill "[A]1" with outgoid 123 and ccid 45 gives the
                    // sheet name "123-45-<A>1".
                    sheetName = string.Format("{0}-{1}-{2}", outgoid, ccid, billNo.Replace("[", "<").Replace("]", ">"));

                    fp.Sheets.Clear();
                    sheet1 = new SheetView();
                    //Reset”方法除了将所有的属性和设置都恢复到原始状态
                    sheet1.Reset();
                    sheet1.SheetName = sheetName;
                    // Formulas and custom names must be loaded with R1C1 reference style
                    sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
                    // Eight columns, in the same order as ColIndex_Amt through ColIndex_PayDate.
                    // Import reads the file back using those same indexes, so this layout must
                    // stay in step with them.
                    sheet1.ColumnCount = 8;
                    int rowCount = 4 + 1;//多加一个是因为优化用户操作（自动添加下一行）预留空间
                    sheet1.RowCount = rowCount;
                    // The row settings below index rows 0 to 4, so they depend on the row count
                    // set above being 5.
                    sheet1.AlternatingRows[1].BackColor = Color.FromArgb(255, 255, 192);
                    sheet1.ColumnHeader.Cells[0, 0].Value = "金额";
                    sheet1.ColumnHeader.Cells[0, 1].Value = "用途";
                    sheet1.ColumnHeader.Cells[0, 2].Value = "收款人";
                    sheet1.ColumnHeader.Cells[0, 3].Value = "收款账号";
                    sheet1.ColumnHeader.Cells[0, 4].Value = "收款银行";
                    sheet1.ColumnHeader.Cells[0, 5].Value = "结算方式";
                    sheet1.ColumnHeader.Cells[0, 6].Value = "拨款人";
                    sheet1.ColumnHeader.Cells[0, 7].Value = "拨款日期";
                    sheet1.Columns[0].CellType = numberCellType;
                    sheet1.Columns[0].Label = "金额";
                    sheet1.Columns[0].Width = 97F;
                    sheet1.Columns[1].CellType = textCellType;
                    sheet1.Columns[1].Label = "用途";
                    sheet1.Columns[1].Width = 175F;

                    sheet1.Columns[2].CellType = textCellType;
                    sheet1.Columns[2].HorizontalAlignment = CellHorizontalAlignment.Left;
                    sheet1.Columns[2].Label = "收款人";
                    sheet1.Columns[2].VerticalAlignment = CellVerticalAlignment.Center;
                    sheet1.Columns[2].Width = 159F;
                    sheet1.Columns[3].CellType = textCellType;
                    sheet1.Columns[3].HorizontalAlignment = CellHorizontalAlignment.Left;
                    sheet1.Columns[3].Label = "收款账号";
                    sheet1.Columns[3].VerticalAlignment = CellVerticalAlignment.Center;
                    sheet1.Columns[3].Width = 141F;
                    sheet1.Columns[4].CellType = textCellType;
                    sheet1.Columns[4].HorizontalAlignment = CellHorizontalAlignment.Left;
                    sheet1.Columns[4].Label = "收款银行";
                    sheet1.Columns[4].VerticalAlignment = CellVerticalAlignment.Center;
                    sheet1.Columns[4].Width = 106F;
                    sheet1.Columns[5].CellType = textCellType;
                    sheet1.Columns[5].Label = "结算方式";
                    sheet1.Columns[5].Width = 80F;
                    sheet1.Columns[6].CellType = textCellType;
                    sheet1.Columns[6].Label = "拨款人";
                    sheet1.Columns[6].Width = 91F;
                    sheet1.Columns[7].CellType = textCellType;
                    sheet1.Columns[7].Label = "拨款日期";
                    sheet1.Columns[7].Width = 102F;
                    sheet1.OperationMode = OperationMode.RowMode;
                    sheet1.RowHeader.Columns.Default.Resizable = false;
                    sheet1.Rows[0].VerticalAlignment = CellVerticalAlignment.Center;
                    sheet1.Rows[1].VerticalAlignment = CellVerticalAlignment.Center;
                    sheet1.Rows[2].VerticalAlignment = CellVerticalAlignment.Center;
                    sheet1.Rows[3].VerticalAlignment = CellVerticalAlignment.Center;
                    sheet1.Rows[4].VerticalAlignment = CellVerticalAlignment.Center;
                    // Reference style goes back to A1 after setup, mirroring how the designer
                    // configures the detail sheet.
                    sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
                    fp.Sheets.Add(sheet1);

                    // Only data is saved, so the file carries headers and column settings but no
                    // formulas.
                    fp.SaveExcel(pathAndName, FarPoint.Excel.ExcelSaveFlags.DataOnly);
                }
                else
                {
                    return;
                }

                if (this.ShowQuestionMsg("导出操作已成功完成。是否打开导出目录？", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    ProcessStartInfo info = new ProcessStartInfo();
                    // Passing /select to explorer opens the folder with the new file highlighted.
                    info.Arguments = string.Format("/select,\"{0}\"", pathAndName);
                    info.FileName = "explorer.exe";
                    info.WindowStyle = ProcessWindowStyle.Normal;
                    Process.Start(info);
                }
                else
                {
                    return;
                }
            }
            catch (Exception exc)
            {
                // Any failure from the dialog, the file save or starting explorer is reported here
                // instead of propagating.
                ShowErrorMsg("保存模板文件时", exc);
            }
        }

        /// <summary>
        /// Routes detail toolbar clicks by tool Key. Add, delete and delete-all change only the
        /// grid or the database directly, while save writes the whole detail grid.
        /// </summary>
        private void ulDetail_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "加行":
                    {
                        AddRow();
                        break;
                    }
                case "删行":
                    {
                        DeleteRow();
                        break;
                    }
                case "全部删除":
                    {
                        DeleteAll();
                        break;
                    }
                case "保存":
                    {
                        Savepaycred();
                        break;
                    }
                case "导出":
                    {
                        OutPutExcel();
                        break;
                    }
            }
        }


        /// <summary>
        /// 已登记/未登记/全部选择项改变后进行显示切换  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optWLR_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the hint label for this state. QueryStateChanged then clears both grids if this
            // button is now the checked one.
            lblOptInfo.Text = "查询未补充支出信息";
            QueryStateChanged(sender);
        }

        private void optYLR_CheckedChanged(object sender, EventArgs e)
        {
            // Both the button gaining the check and the one losing it raise CheckedChanged. Only
            // the one that is now checked clears the grids.
            lblOptInfo.Text = "查询已补充支出信息";
            QueryStateChanged(sender);
        }

        private void optQB_CheckedChanged(object sender, EventArgs e)
        {
            // In this state Query adds no registration clause, so outgoids with and without detail
            // lines both appear.
            lblOptInfo.Text = "查询全部支出信息";
            QueryStateChanged(sender);
        }
        #endregion

        #region 插件初始化
        //初始化
        private void Init()
        {
            try
            {
                // The voucher definition is fetched only for a positive bill type. The title line
                // below reads it in every case.
                if (MainBillTypeID > 0)
                {
                    VoucherDefineInfo = VMService.GetSingleVoucherDefineByID(MainBillTypeID);
                }

                // Gets the voucher main table from the bill type definition. Data-right checks and
                // SQL generation depend on this table.
                VoucherMainTableDefine = DCService.GetSingleTable(VMService.GetSingleVoucherDefineByID(MainBillTypeID).VoucherMainTable);//得到数据源的表定义

                this.Text = VoucherDefineInfo.VoucherName + "-" + DCService.GetSingleElementItem("MENU", MenuID).ElemnetItemName;

                // Binds the display style to fpMainVoucher with the query layout panel for filter
                // boxes. This must happen before the column lookups below.
                CurrFpStyle = new LANDANEX.PT.FpSpeadControl.FpSpreadStyle(fpMainVoucher, null, tlpQuery, VoucherMainTableDefine.TableID, MainBillTypeID, MenuID);//初始化显示风格，添加过滤框

                // Starts the form in the unregistered state. Its handler clears both grids, so the
                // form opens empty until a query runs.
                optWLR.Checked = true;
                // The three main-grid column positions come from the display style's field map,
                // and every later read of ccid, outgoid or bill number uses them.
                CCIDColIndex = currFpStyle.GetFieldVColNo(1,"CCID");
                OUTGOColindex = currFpStyle.GetFieldVColNo(1,"OUTGOID");
                BILLNOColindex = currFpStyle.GetFieldVColNo(1, "BILLNO");
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        #endregion

        #region 查询

        /// <summary>
        /// 查询支出单及支出明细信息
        /// </summary>
        private void Query()
        {
            // Builds the where clause in layers: the filter condition and data rights first, then
            // the radio-button clause, then the special-fund clause. Single-bill mode then
            // replaces all of it. For example, with no filter and a data right r, the text becomes
            // " where (r)"; choosing the unregistered state then appends " and outgoid not in
            // (...)".
            ISFBaseBO voucherBo = SFBOFactory.GetSFBaseBO();

            string strDataRight = GetUserDataRightForMainVoucher(ApplicationContext.BusinessParameters.UserID, MenuID, TableAliaseName, VoucherMainTableDefine.TableID, MainBillTypeID);//得到用户有权限访问的数据条件

            string where = CurrFpStyle.GetQueryCondtion(TableAliaseName);
            StringBuilder wherePlus = new StringBuilder();
            if (where != " where 1=1 ")
            {
                wherePlus.Append(where);
                if (strDataRight.Length > 0)
                {
                    wherePlus.Append(" AND (");
                    wherePlus.Append(strDataRight);
                    wherePlus.Append(")");
                }
            }
            else
            {
                if (strDataRight.Length > 0)
                {
                    wherePlus.Append(" where (");
                    wherePlus.Append(strDataRight);
                    wherePlus.Append(")");
                }
            }

            // The registration clauses need an existing where. When neither a filter nor a data
            // right produced one, " where 1=1 " is seeded first so the AND has something to attach
            // to.
            if (optWLR.Checked)
            {
                if (wherePlus.Length == 0)
                {
                    wherePlus.Append(" where 1=1 ");
                }
                wherePlus.AppendFormat(" and outgoid not in (select outgoid from  t_sfrealpaycred)");
            }
            //查询已登记的支出信息
            if (optYLR.Checked)
            {
                if (wherePlus.Length == 0)
                {
                    wherePlus.Append(" where 1=1 ");
                }
                wherePlus.AppendFormat(" and outgoid  in (select outgoid from  t_sfrealpaycred)");
            }

            // When the checkbox is ticked, results are limited to ccids whose path contains
            // another unit ccid with fund source item code 04. The path match relies on ccids
            // being written in brackets inside the path text.
            if (this.cbSpecialFund.Checked)
            {
                if (wherePlus.Length == 0)
                {
                    wherePlus.Append(" where 1=1 ");
                }
                wherePlus.AppendFormat(" and ccid  in (" +
                                                    "select distinct c.ccid " +
                                                    " from t_mcpathofccid  c," +
                                                    "t_btunitfund  u\r\n" +
                                                    "                                                    where c.ccid<>u.ccid and c.path like  '%['||u.ccid||']%'\r\n" +
                                                    "                                                          and u.fundsource=(select itemid from t_dicenumitem where elementcode='FUNDSOURCE' and itemcode='04'))");
            }

            // This runs last, so in single-bill mode it overrides every clause built above,
            // including the radio and checkbox clauses.
            if (m_billid != "")
            {
                wherePlus.Length = 0;
                wherePlus.AppendFormat(" where billid={0}", Convert.ToInt64(m_billid));
                if (m_outgoid != "")
                {
                    wherePlus.AppendFormat(" and outgoid={0}", Convert.ToInt64(m_outgoid));
                }
            }

            // The generated SQL has its "order by t.CCID" text removed before running, so matching
            // rows come back in whatever order the database returns.
            string sqlstr = CurrFpStyle.DynamicSql(voucherMainTableDefine, MainBillTypeID, TableAliaseName, wherePlus.ToString());
            //清空表格
            fpMainVoucher.ActiveSheet.RowCount = 0;
            fpDetailVoucher.ActiveSheet.RowCount = 0;
            //绑定数据
            DataTable resultModel = voucherBo.FindDataBySQL(sqlstr.Replace("order by t.CCID", ""));
            // Both grids were already cleared above, so an empty result leaves the form blank
            // after the message.
            if (resultModel.Rows.Count == 0)
            {
                ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");
                return;
            }


            QueryAndShowVoucher(fpMainVoucher, resultModel);
            // The display style adds its sum row only after the data rows have been written.
            CurrFpStyle.AddSumRow(fpMainVoucher);

            if (fpMainVoucher.ActiveSheet.RowCount > 0)
            {
                // The detail grid follows the active main row. After a fresh fill this is whatever
                // row the sheet reports as active.
                int outgoid = Convert.ToInt32(GetCellText(fpMainVoucher.ActiveSheet, fpMainVoucher.ActiveSheet.ActiveRowIndex, OUTGOColindex));
                //显示明细信息
                QueryDetailInfo(outgoid);


                decimal amtSum = 0;
                for (int j = 0; j < fpDetailVoucher.ActiveSheet.RowCount; j++)
                {
                    // Only numeric amount texts are summed, so blank or non-numeric cells are
                    // skipped. Rows of 5, blank and 2.5 give a total of 7.5.
                    if (Microsoft.VisualBasic.Information.IsNumeric(fpDetailVoucher.ActiveSheet.Cells[j,ColIndex_Amt].Text))
                    {
                        amtSum = amtSum + Convert.ToDecimal(fpDetailVoucher.ActiveSheet.Cells[j, ColIndex_Amt].Text);
                    }
                }
                // The total was summed but never shown: it goes on the detail toolbar's label.
                ulDetail.Toolbars[0].Tools["payAmtSum"].SharedProps.Caption = "支出明细金额合计：" + amtSum.ToString();
            }
        }

        #region 用户权限相关
        /// <summary>
        /// Copies a DataTable into the grid cell by cell. Data column j goes to grid column j+1, so
        /// grid column 0 gets no data, and the column positions Init reads from the display style
        /// must agree with that offset.
        /// </summary>
        public void QueryAndShowVoucher(FpSpread dataGrid, DataTable data)
        {
            try
            {
                // Setting the count to 0 before resizing drops old rows, so values from an earlier
                // query cannot remain in cells the new data does not overwrite.
                dataGrid.ActiveSheet.RowCount = 0;
                dataGrid.ActiveSheet.RowCount = data.Rows.Count;
                string singleValue = "";
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    for (int j = 0; j < data.Columns.Count; j++)
                    {
                        singleValue = data.Rows[i][j].ToString();
                        // A value of exactly "[]" is not written, which leaves that cell blank.
                        if (!singleValue.Equals("[]"))
                        {
                            dataGrid.ActiveSheet.Cells[i, j + 1].Text = singleValue;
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
        /// 显示支出细单明细
        /// </summary>
        private void QueryDetailInfo(int outgoid)
        {
            // Loads the detail lines of one outgoid, dividing amounts by MoneyUnits. The select
            // order must match the ColIndex_ constants, because columns are copied by position.
            // The creator's user id is replaced by the user name through a left join, so a line
            // with no matching user still appears.
            string strErrHead = this.ClassName + ".QueryDetailInfo()在 查询指定支出的补充支出明细 时出现错误！";
            try
            {
                //由于使用dynamicsql分页查询会影响执行计划导致很慢，所以这里直接写sql
                string sqlstr = string.Format(@"
select t.amt / {2}, t.digest, t.reciname, t.reciaccount, t.recibankname, t.settletype, t.payperson, t.paydate, u.name as createuser,t.insertdate, t.itemid
from {0}t_sfrealpaycred t
left join {0}t_causer u on t.createuser=u.userid
where t.outgoid={1}
order by t.itemid", TargetPayInfoDAO.Schema, outgoid, Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits));

                DataTable dt = TargetPayInfoDAO.SelectDataBySQL(sqlstr);

                int mColumnCount = dt.Columns.Count;
                // All rows are removed before resizing, so no line from the previous outgoid
                // survives in cells the new result leaves empty.
                fpDetailVoucher.ActiveSheet.Rows.Remove(0, fpDetailVoucher.ActiveSheet.RowCount);

                fpDetailVoucher.ActiveSheet.RowCount = dt.Rows.Count;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 0; j < mColumnCount; j++)
                    {
                        // Unlike the main grid, no column offset is applied here. Result column j
                        // lands in grid column j.
                        fpDetailVoucher.ActiveSheet.Cells[i, j].Text = dt.Rows[i][j].ToString();
                    }
                }

                fpDetailVoucher.Refresh();

                //删除记录清空
                if (DeletedIDCache == null)
                {
                    // Pending deletions are dropped whenever the detail grid is reloaded. This way
                    // ids removed under one outgoid can never be deleted later while another
                    // outgoid is shown.
                    DeletedIDCache = new List<int>();
                }
                else
                {
                    DeletedIDCache.Clear();
                }
            }
            catch (Exception exp)
            {
                // Attaches context to the exception through the base form, then rethrows it so the
                // calling operation also fails.
                this.AddExceptionData(this, exp, "错误信息", strErrHead);
                throw exp;
            }
        }

        /// <summary>
        /// 由当前用户的数据权限得到可查询的主表记录的数据访问条件字串(本主表中符合数据权限控制的字段)
        /// </summary>
        /// <param name="userId">当前登录用户ID</param>
        /// <param name="menuId">菜单ID</param>
        /// <param name="tableAliseName">与之关联表的别名</param>
        /// <returns>本插件中主表的数据访问条件字串</returns>
        public string GetUserDataRightForMainVoucher(int userId, int menuId, string tableAliseName, int tableId, int mainBillTypeId)
        {
            // Returns an AND-joined condition over main table columns that carry a data-right
            // element and are also shown in the voucher main display. Columns outside that display
            // add nothing.
            try
            {

                //从数据库中得到当前模块的凭证主表数据列表
                List<VmVoucherMainShow> voucherMainShows = VMService.GetVoucherMainShow(mainBillTypeId);

                //根据当前模块从权限系统中查出可能需要进行数据权限控制的字段
                List<string> elementCodes = CAService.FindAllElementCodesOfDataRightFieldInOneMenu(menuId);

                StringBuilder sbRight = new StringBuilder();
                string StreTmp = "";//某个字段的访问数据条件字符（用分号分隔）

                bool bIsMainShowField = false;
                List<ExistRefDataTip> existRefDataTipList = new List<ExistRefDataTip>();
                for (int k = 0; k < elementCodes.Count; k++)
                {
                    StreTmp = CAService.FindDataRight(userId, menuId, elementCodes[k]);
                    existRefDataTipList = DCService.TableElementExistRef(tableId, elementCodes[k]);
                    for (int m = 0; m < existRefDataTipList.Count; m++)
                    {
                        bIsMainShowField = false;
                        for (int n = 0; n < voucherMainShows.Count; n++)
                        {
                            // The shown-column check looks up each display column's table column
                            // by id inside the inner loop, once per display column for every
                            // referenced column.
                            if (existRefDataTipList[m].ColumnCode == DCService.GetSingleTableColumn(voucherMainShows[n].ColumnID).ColumnCode)
                            {
                                bIsMainShowField = true;
                                break;
                            }
                        }

                        if (bIsMainShowField)
                        {
                            // A non-empty right string is turned into a condition by the CA
                            // service. An element with no right string adds "column Is Null",
                            // which limits results to rows where that column is empty.
                            if (StreTmp != null && StreTmp != "")
                            {
                                sbRight.Append(CAService.DealwithDataRightString(StreTmp, elementCodes[k], tableAliseName, existRefDataTipList[m].ColumnCode));
                                sbRight.Append(" AND ");
                            }
                            else
                            {//当有属性，但没具体访问条件时，需要将这种条件做为null来添加进去。

                                sbRight.Append(existRefDataTipList[m].ColumnCode);
                                sbRight.Append(" Is Null ");
                                sbRight.Append(" AND ");
                            }
                        }
                    }
                }

                // Every condition is followed by " AND ", which is five characters, so the last
                // five are cut. "A AND B AND " becomes "A AND B", and with no conditions the
                // result is an empty string.
                if (sbRight.Length >= 5)
                {
                    return sbRight.ToString().Substring(0, sbRight.Length - 5);
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Saves any given spread as data only to the path chosen in the dialog. Cancelling does
        /// nothing. A save error is rethrown as a new exception that carries only the original
        /// message text.
        /// </summary>
        public void SaveExcelFile(FpSpread fp)
        {
            DialogResult dr = sfdExportExcel.ShowDialog(this);
            if (dr != DialogResult.OK)
            {
                return;
            }

            string strPath = sfdExportExcel.FileName;
            try
            {
                fp.SaveExcel(strPath, FarPoint.Excel.ExcelSaveFlags.DataOnly);
            }
            catch (Exception exc)
            {
                throw new Exception("另存为Excel文件出错！" + exc.Message.ToString());
            }
        }
        #endregion

        #endregion

        #region 插件独有功能

        /// <summary>
        /// 导出Excel文件
        /// </summary>
        private void OutPutExcel()
        {
            // Exports the detail grid as shown, with amounts already divided by MoneyUnits. Errors
            // are reported in a message and not rethrown.
            try
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.AddExtension = true;
                dialog.CheckPathExists = true;
                dialog.DefaultExt = "xls";
                dialog.Filter = "Excel文件|*.xls";
                dialog.Title = "导出";

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    fpDetailVoucher.SaveExcel(dialog.FileName, FarPoint.Excel.ExcelSaveFlags.DataOnly);
                    if (this.ShowQuestionMsg("导出操作已成功完成。是否打开导出目录？", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        ProcessStartInfo info = new ProcessStartInfo();
                        info.Arguments = string.Format("/select,\"{0}\"", dialog.FileName);
                        info.FileName = "explorer.exe";
                        info.WindowStyle = ProcessWindowStyle.Normal;
                        Process.Start(info);
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                ShowErrorMsg("导出Excel文件时出现错误！错误信息：" + e.Message);
            }
        }

        /// <summary>
        /// 保存当前支出的补充支出明细信息（新增、修改及删除）
        /// </summary>
        private void Savepaycred()
        {
            // The checks run in order: a listed main row, an active main row, then either detail
            // rows or pending deletions. Saving only deletions is allowed when the grid is empty.
            if (fpMainVoucher.ActiveSheet.RowCount == 0)
            {
                ShowInformationMsg("请查询支出信息。");
                return;
            }
            if (fpMainVoucher.ActiveSheet.ActiveRowIndex == -1)
            {
                ShowInformationMsg("请选择支出信息。");
                return;
            }
            if (fpDetailVoucher.ActiveSheet.RowCount == 0 && DeletedIDCache.Count == 0)
            {
                ShowInformationMsg("没有支出明细记录。");
                return;
            }
            int rowIndex = fpMainVoucher.ActiveSheet.ActiveRowIndex;
            if (rowIndex == -1)
            {
                return;
            }

            // ccid and outgoid come from the active main row. They are written on every inserted
            // and updated line, and ccid is also passed to each delete.
            int ccid = Convert.ToInt32(fpMainVoucher.ActiveSheet.Cells[fpMainVoucher.ActiveSheet.ActiveRowIndex, this.CCIDColIndex].Text);

            int outgoid = Convert.ToInt32(fpMainVoucher.ActiveSheet.Cells[fpMainVoucher.ActiveSheet.ActiveRowIndex, this.OUTGOColindex].Text);

            //检查支出明细信息的金额是否都已经填写
            for (int i = 0; i < fpDetailVoucher.ActiveSheet.RowCount; i++)
            {
                // A blank or zero amount stops the save before any write, naming the 1-based row.
                // Text that is not a number makes Convert.ToDecimal throw at this point, also
                // before the transaction.
                if (string.IsNullOrEmpty(fpDetailVoucher.ActiveSheet.Cells[i, ColIndex_Amt].Text)
                    || Convert.ToDecimal(fpDetailVoucher.ActiveSheet.Cells[i, ColIndex_Amt].Text) == 0)
                {
                    ShowInformationMsg("第[" + (i + 1).ToString() + "]行支出明细的金额尚未填写。");
                    return;
                }
            }

            // Snapshot of each row's ItemId before saving. If the save fails, ids that the inserts
            // wrote into the grid are reset, so a retry inserts those rows again instead of
            // updating rows the rollback removed.
            Dictionary<int, string> itemIds = new Dictionary<int, string>();
            //记录保存前的明细编号，保存失败时还原
            for (int row = 0; row < fpDetailVoucher.ActiveSheet.RowCount; row++)
            {
                itemIds.Add(row, fpDetailVoucher.ActiveSheet.Cells[row, ColIndex_ItemId].Text);
            }

            TargetPayInfoDAO.BeginTransaction();
            try
            {
                for (int row = 0; row < fpDetailVoucher.ActiveSheet.RowCount; row++)
                {
                    // A row without an ItemId has never been saved, so it is inserted and given
                    // the returned id. A row with an id is updated in place, and the update does
                    // not change its insertion date.
                    if (string.IsNullOrEmpty(fpDetailVoucher.ActiveSheet.Cells[row, ColIndex_ItemId].Text))
                    {
                        //INSERT

                        int itemId = TargetPayInfoDAO.Insert(outgoid, ccid, Convert.ToDecimal(GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_Amt)) * Convert.ToDecimal(ApplicationContext.BusinessParameters.MoneyUnits), GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_Digest),
                             GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_ReciName), GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_ReciAccount), GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_ReciBankName),
                              GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_SettleType), GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_PayPerson), GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_PayDate),
                                ApplicationContext.BusinessParameters.UserID, GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_InsertDate));
                        fpDetailVoucher.ActiveSheet.Cells[row, ColIndex_ItemId].Text = itemId.ToString();
                    }
                    else
                    {//UPDATE
                        int itemId = Convert.ToInt32(fpDetailVoucher.ActiveSheet.Cells[row, ColIndex_ItemId].Text);
                        TargetPayInfoDAO.Update(itemId, outgoid, ccid, Convert.ToDecimal(GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_Amt)) * Convert.ToDecimal(ApplicationContext.BusinessParameters.MoneyUnits), GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_Digest),
                            GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_ReciName), GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_ReciAccount), GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_ReciBankName),
                            GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_SettleType), GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_PayPerson), GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_PayDate),
                            ApplicationContext.BusinessParameters.UserID);
                    }
                }
                //删除被删除的数据
                for (int i = 0; i < DeletedIDCache.Count; i++)
                {
                    // Queued deletions run inside the same transaction as the inserts and updates,
                    // so a later failure brings the deleted rows back.
                    TargetPayInfoDAO.Delete(DeletedIDCache[i], ccid);
                }
                // The cache is emptied before the commit. If the commit throws, the ids are
                // already gone from the cache even though the rollback keeps the rows in the
                // database.
                DeletedIDCache.Clear();

                TargetPayInfoDAO.CommitTranction();
                ShowInformationMsg("数据保存成功！");
                // After saving, the grids are reloaded only in the recorded and unrecorded states.
                // In the all state the grid keeps the just-written ids without a reload.
                if (optWLR.Checked)
                {
                    Query();
                }
                else if (optYLR.Checked)
                {
                    Query();
                }
            }
            catch (Exception e)
            {
                //还原生成的补充支出明细信息编号
                foreach (int i in itemIds.Keys)
                {
                    // Returns each ItemId cell to its value before the save, so rows inserted
                    // during the failed attempt read as new again.
                    fpDetailVoucher.ActiveSheet.Cells[i, ColIndex_ItemId].Text = itemIds[i];
                }

                TargetPayInfoDAO.RollbackTranction();
                throw e;
            }
        }

        #region 对excel的操作

        /// <summary>
        /// 删除全部补充支出明细
        /// </summary>
        private void DeleteAll()
        {
            // This applies in the recorded view, or in the "all" view when detail rows are shown.
            // The delete of the shown rows goes straight to the database, outside any transaction and
            // outside the save path, and rows queued in DeletedIDCache are left as they are.
            if (optYLR.Checked || (optQB.Checked && fpDetailVoucher.ActiveSheet.RowCount > 0))
            {
                if (ShowQuestionMsg("是否将当前补充的支出明细信息全部删除？", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    try
                    {
                        // The ccid of the active main row is passed to each delete.
                        int ccid = Convert.ToInt32(fpMainVoucher.ActiveSheet.Cells[fpMainVoucher.ActiveSheet.ActiveRowIndex, this.CCIDColIndex].Text);
                        for (int row = 0; row < fpDetailVoucher.ActiveSheet.RowCount; row++)
                        {
                            // Only rows with an ItemId exist in the database. Unsaved rows are
                            // simply discarded when the grid is cleared below.
                            if (!string.IsNullOrEmpty(GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_ItemId)))
                            {
                                m_TargetPayInfoDAO.Delete(Convert.ToInt32(GetCellText(fpDetailVoucher.ActiveSheet, row, ColIndex_ItemId)), ccid);
                            }
                        }
                        // Clearing happens only after every delete succeeds. If one throws, rows
                        // already deleted in the database still appear in the grid until the next
                        // query.
                        fpDetailVoucher.ActiveSheet.RowCount = 0;
                    }
                    catch (Exception exc)
                    {
                        ShowErrorMsg("删除信息时发生异常！", exc);
                    }
                }
            }
        }

        /// <summary>
        /// 删除行
        /// </summary>
        private void DeleteRow()
        {
            // An empty main grid ends the method silently, while the other guards below show a
            // message.
            if (fpMainVoucher.ActiveSheet.RowCount == 0)
            {
                return;
            }

            if (fpMainVoucher.ActiveSheet.ActiveRowIndex == -1)
            {
                ShowInformationMsg("请选择支出信息后再删除补充支出明细行。");
                return;
            }


            if (fpDetailVoucher.ActiveSheet.RowCount == 0)
            {
                ShowInformationMsg("没有补充支出明细记录。");
                return;
            }

            int rowIndex = fpDetailVoucher.ActiveSheet.ActiveRowIndex;
            if (rowIndex == -1)
            {
                ShowInformationMsg("请选择要删除的补充支出明细行。");
                return;
            }

            //删除的数据放入删除数据缓冲区
            if (!string.IsNullOrEmpty(fpDetailVoucher.ActiveSheet.Cells[rowIndex, ColIndex_ItemId].Text))
            {
                // A saved row's id is queued for deletion at the next save. An unsaved row has no
                // id and only disappears from the grid.
                DeletedIDCache.Add(Convert.ToInt32(fpDetailVoucher.ActiveSheet.Cells[rowIndex, ColIndex_ItemId].Text));
            }

            fpDetailVoucher.ActiveSheet.RemoveRows(rowIndex, 1);

        }

        /// <summary>
        /// 添加行
        /// </summary>
        private void AddRow()
        {
            try
            {
                if (fpMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("请查询支出信息后再添加补充支出明细行。");
                    return;
                }

                if (fpMainVoucher.ActiveSheet.ActiveRowIndex == -1)
                {
                    ShowInformationMsg("请选择支出信息后再添加补充支出明细行。");
                    return;
                }

                // Appends one empty row at the end and puts the cursor on its amount cell, ready
                // for input.
                fpDetailVoucher.ActiveSheet.RowCount = fpDetailVoucher.ActiveSheet.RowCount + 1;
                fpDetailVoucher.ActiveSheet.SetActiveCell(fpDetailVoucher.ActiveSheet.RowCount - 1, ColIndex_Amt);

                //记录插入时间
                fpDetailVoucher.ActiveSheet.Cells[fpDetailVoucher.ActiveSheet.RowCount - 1, ColIndex_InsertDate].Text = TargetPayInfoDAO.GetCurDateEx();

                // Moves focus to the detail grid so typing goes straight into the new amount cell.
                fpDetailVoucher.Select();
            }
            catch (Exception e)
            {
                ShowErrorMsg("加行时发生异常！", e);
            }

        }


        /// <summary>
        /// 查询状态改变后进行界面切换
        /// </summary>
        /// <param name="sender"></param>
        private void QueryStateChanged(object sender)
        {
            try
            {
                // A null sender is ignored. A non-null sender must be a RadioButton, because it is
                // cast without a check.
                if (sender != null)
                {
                    RadioButton rdoButton = (RadioButton)sender;
                    // Only the button that became checked clears the grids, so results from the
                    // previous state never sit under the new state's label. A new query has to be
                    // run to fill them.
                    if (rdoButton.Checked)
                    {
                        fpMainVoucher.ActiveSheet.RowCount = 0;
                        fpDetailVoucher.ActiveSheet.RowCount = 0;
                    }
                }
            }
            catch (Exception e)
            {
                ShowErrorMsg("切换状态时发生异常！", e);
            }
        }

        #endregion

        #endregion

        #region FpSpread方法群
        /// <summary>
        /// 根据sheet，行列号获取字符串
        /// </summary>
        /// <param name="sheet">sheet</param>
        /// <param name="row">行号</param>
        /// <param name="col">列号</param>
        /// <returns></returns>
        private string GetCellText(SheetView sheet, int row, int col)
        {
            // Every cell read in this form goes through this call: import, save, delete-all and
            // the amount checks.
            return sheet.Cells[row, col].Text;
        }
        #endregion
    }
}
