/*
 * Prints or previews one voucher print scheme. The constructor loads the scheme's field mappings
 * from t_pubvoucherprintcolumn, and SelectSentance turns them into a SELECT over the main table
 * with left joins for looked-up columns. The print and preview methods append a key filter and an
 * optional sort, run the query and store the rows in CachePrintData before calling the controller.
 * TicketService fetches or creates a print controller shared through the client cache, keyed by
 * the template file name, and rebinds its events to this object on every read. The controller's
 * per-page events then read the cached rows, one row per page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using DDTek.Oracle;

using HongXin.TMS.DevLibrary;

using LANDANEX.PT.CacheManager;

using System.Windows.Forms;

using System.IO;
using System.Data;
using LANDANEX.SF.BLL.SFRP;

namespace LANDANEX.SF.UI.BasicUIC
{
    /// <summary>
    /// 凭证打印方案，对应一份业务单据的一套打印方案
    /// </summary>
    public class VoucherPrint
    {
        /// <summary>
        /// Filled on the first read of TicketService. Because it comes from the client cache keyed
        /// by Para1, it can be the same instance that other VoucherPrint objects with the same
        /// template file hold.
        /// </summary>
        private ITicketService m_TicketService;
        private int mVoucherPrintID;
        private LANDANEX.VM.Model.VmVoucherDefine mVoucherDefine;
        private LANDANEX.DC.Model.Table.DicTable mVoucherMainTableDefine;
        private string mPrintTemplate;
        private string mPara1;
        private string mPara2;
        private Form mBussnessForm;
        /// <summary>
        /// Keyed by column code, as the constructor adds it. Each value becomes one column of
        /// SelectSentance.
        /// </summary>
        private Dictionary<string, PrintFieldMapping> mFieldMapping;
        /// <summary>
        /// Built on the first read of SelectSentance and then reused, so later changes to
        /// FieldMapping do not reach the SQL.
        /// </summary>
        private string selectSentance;
        private ISFPManageService mRPManageService;
        /// <summary>
        /// Replaced by every print or preview call and read by the per-page handlers. Row n
        /// supplies page n.
        /// </summary>
        private DataTable cachePrintData;

        #region 共有属性
        /// <summary>
        /// 打印方案控制对象
        /// </summary>
        public ITicketService TicketService
        {
            // On a cache miss, the controller is created and stored. Any failure, including the
            // cast of a cached object of another type, is rethrown as an ApplicationException that
            // keeps the original as its inner exception.
            get
            {
                //初始化打印控制器对象
                if (m_TicketService == null)
                {
                    // For example, Para1 "a.tic" gives the key "RP_Print_a.tic", so every scheme
                    // that uses the same template file shares one controller.
                    string cachekey = string.Format("RP_Print_{0}", this.Para1);
                    if (ClientCacheManager.ExistCacheObject(cachekey))
                    {
                        try
                        {
                            m_TicketService = (ITicketService)ClientCacheManager.GetCacheObject(cachekey);
                        }
                        catch (Exception ex)
                        {
                            throw new ApplicationException("从缓存中获取打印控制器时出现错误！错误信息："
                                + ex.Message, ex);
                        }
                    }
                    else
                    {
                        try
                        {
                            string keyPublic = "YOUR_TICKET_SERVICE_LICENSE_KEY";
                            // GetPrintFilename is reached only on a cache miss. A controller
                            // already in the cache keeps the template copy it was created with,
                            // even if the template file has since changed.
                            m_TicketService = HongXin.TMS.DevLibrary.TicketServiceFactory.GetTicketService(
                                BussnessForm,
                                GetPrintFilename(),
                                keyPublic);

                            ClientCacheManager.AddCacheObject(cachekey, this.m_TicketService);
                        }
                        catch (Exception ex)
                        {
                            throw new ApplicationException("初始化打印控制器时出现错误！错误信息："
                                + ex.Message, ex);
                        }
                    }
                }
                //清除先前对象注册的事件，避免重复触发
                // Each use hands the controller's events to this object: the handlers an earlier
                // object sharing the cached controller attached are released first.
                this.m_TicketService.ReleaseEventDelegate();
                //注册声明周期方法
                this.m_TicketService.BeforePrint += new HongXin.TMS.DevLibrary.BeforePrintEventHandle(mPrintManager_BeforePrint);
                // Every read of this property reaches here, including the ones made by CanPrint
                // and by the manager's setting methods. Each read therefore rebinds all five
                // handlers to whichever object read it last.
                this.m_TicketService.BeforePrintOnePage += new HongXin.TMS.DevLibrary.BeforePrintOnePageEventHandle(printManager_BeforePrintOnePage);
                this.m_TicketService.AfterPrintOnePage += new HongXin.TMS.DevLibrary.AfterPrintOnePageEventHandle(printManager_AfterPrintOnePage);
                this.m_TicketService.AfterPrint += new HongXin.TMS.DevLibrary.AfterPrintEventHandle(mPrintManager_AfterPrint);
                this.m_TicketService.PrintError += new HongXin.TMS.DevLibrary.PrintErrorEventHandle(printManager_PrintError);
                //重新设置当前窗体
                this.m_TicketService.RelateForm = BussnessForm;
                return this.m_TicketService;
            }
        }

        //每次打印前的文件名 避免在打印制作后，聚合体与实际模板不匹配引起打印错误
        public string GetPrintFilename()
        {
            // The template is looked up first under StartupPath\PrintTics and then directly under
            // StartupPath. The fallback path is not checked for existence.
            string filename = Path.Combine(Path.Combine(Application.StartupPath, "PrintTics"), Para1);
            if (!File.Exists(filename))
            {
                filename = Path.Combine(Application.StartupPath, Para1);
            }
            string runtimepath = Path.Combine(Application.StartupPath, "runtimetics");
            // If the file is missing, GetLastWriteTime returns a fixed default time instead of
            // throwing. The failure then surfaces in File.Copy as a missing-file exception.
            DateTime dt = File.GetLastWriteTime(filename);
            // The copy is named with the write time down to the minute, then "_", then Para1.
            // Saving the template again yields a new name and therefore a fresh copy.
            string newfile = Path.Combine(runtimepath, dt.ToString("yyyy_MM_dd_hh_mm") + "_" + Para1);
            // An existing copy with the same stamp is reused. Copies with older stamps are left in
            // runtimetics.
            if (!File.Exists(newfile))
            {
                // The directory is created on demand, so the first run needs no setup.
                if (!Directory.Exists(runtimepath))
                {
                    Directory.CreateDirectory(runtimepath);
                }
                File.Copy(filename, newfile);
            }
            return newfile;
        }

        /// <summary>
        /// 打印方案当前使用窗体
        /// </summary>
        private Form BussnessForm
        {
            get
            {
                return mBussnessForm;
            }
        }

        /// <summary>
        /// 打印方案ID
        /// </summary>
        public int VoucherPrintID
        {
            get
            {
                return mVoucherPrintID;
            }
        }

        /// <summary>
        /// 当前凭证的定义定义
        /// </summary>
        public LANDANEX.VM.Model.VmVoucherDefine VoucherDefine
        {
            get
            {
                return mVoucherDefine;
            }
        }

        /// <summary>
        /// 凭证主表的数据表定义
        /// </summary>
        private LANDANEX.DC.Model.Table.DicTable VoucherMainTableDefine
        {
            get
            {
                return mVoucherMainTableDefine;
            }
        }

        /// <summary>
        /// 打印模板ID
        /// </summary>
        public string PrintTemplate
        {
            get
            {
                return mPrintTemplate;
            }
        }

        /// <summary>
        ///  打印模板文件名
        /// </summary>
        public string Para1
        {
            get
            {
                return mPara1;
            }
        }

        /// <summary>
        ///  备用字段2，存放打印方案名称
        /// </summary>
        public string Para2
        {
            get
            {
                return mPara2;
            }
        }

        /// <summary>
        ///  缓存客户端计算机名称
        /// </summary>
        public string Memo
        {
            get
            {
                return mMemo;
            }
        }

        /// <summary>
        /// 打印模版聚合体字段与凭证业务字段设置对象
        /// </summary>
        public Dictionary<string, PrintFieldMapping> FieldMapping
        {
            get { return mFieldMapping; }
        }

        /// <summary>
        /// 当前打印机控制对象对应的打印机功能是否可用
        /// 当为false时，可以认为是无打印机控制状态，此时禁止点击“套打”按钮
        /// </summary>
        public bool CanPrint
        {
            get
            {
                // Reading TicketService here fetches or creates the controller and rebinds its
                // events. A failed creation surfaces as an ApplicationException from this getter
                // rather than as false.
                return !(this.TicketService == null);
            }
        }

        /// <summary>
        /// 获取凭证数据的SQL语句
        /// </summary>
        public string SelectSentance
        {
            get
            {
                if (string.IsNullOrEmpty(this.selectSentance))
                {
                    #region 生成取数的SQL语句

                    // The main table is aliased "t". Lookup tables get dc1, dc2 and so on, in the
                    // order their mappings are met.
                    string mT = "t";
                    StringBuilder selectBuffer = new StringBuilder("select  ");
                    StringBuilder joinBuffer = new StringBuilder();
                    //设置字典表编号
                    int dcNumber = 1;

                    LANDANEX.DC.IDCService ids = LANDANEX.DC.DCServiceFactory.GetDCService();
                    ids.GetTableColumns(this.VoucherDefine.VoucherMainTable);
                    LANDANEX.DC.Model.Table.DicTableColumn singleColumn;
                    // Each mapping adds one select item aliased to its TempCtrlName. The result
                    // columns therefore carry the template control names that later become
                    // ControlValues keys.
                    foreach (PrintFieldMapping fmv in this.FieldMapping.Values)
                    {
                        //取得字段定义值
                        singleColumn = ids.GetSingleTableColumn(fmv.ColumnId);

                        // A column with a SourceElement and a CodeFormat other than "####" is
                        // shown through its source table. All other columns are read straight from
                        // the main table.
                        if (!singleColumn.SourceElement.Equals("") && !singleColumn.CodeFormat.Equals("####"))
                        {
                            //如果未绑定字段定义，并且字段格式不是设置的辅助段的情况
                            selectBuffer.Append("dc");
                            selectBuffer.Append(dcNumber.ToString());
                            selectBuffer.Append(".");
                            selectBuffer.Append(fmv.DicColumnName);
                            selectBuffer.Append(" as ");
                            selectBuffer.Append(fmv.TempCtrlName);
                            selectBuffer.Append(",");

                            // For example, column "deptid" with source column "id" in table
                            // "dept", DicColumnName "name" and TempCtrlName "lblDept" gives
                            // "dc1.name as lblDept," and " left join <schema>dept dc1 on
                            // t.deptid=dc1.id ". With a left join, a main row without a match
                            // still prints, with a null value.
                            joinBuffer.Append(" left join ");
                            // The Schema text is placed directly before the table code, with
                            // nothing between them.
                            joinBuffer.Append(this.RPManageService.Schema);
                            joinBuffer.Append(ids.GetSingleTable(
                                ids.GetSingleTableColumn(
                                int.Parse(singleColumn.SourceColumnID.ToString()))
                                .TableID).TableCode);
                            joinBuffer.Append(" dc");
                            joinBuffer.Append(dcNumber.ToString());
                            joinBuffer.Append(" on ");
                            joinBuffer.Append(mT);
                            joinBuffer.Append(".");
                            joinBuffer.Append(singleColumn.ColumnCode);
                            joinBuffer.Append("=");
                            joinBuffer.Append("dc");
                            joinBuffer.Append(dcNumber.ToString());
                            joinBuffer.Append(".");
                            joinBuffer.Append(ids.GetSingleTableColumn(
                                int.Parse(singleColumn.SourceColumnID.ToString()))
                                .ColumnCode);
                            joinBuffer.Append(" ");

                            // The counter advances only in the join branch, so aliases stay
                            // consecutive however the mappings mix.
                            dcNumber++;
                        }
                        else
                        {
                            //如果绑定字段定义的情况
                            selectBuffer.Append(mT);
                            selectBuffer.Append(".");
                            selectBuffer.Append(singleColumn.ColumnCode);
                            selectBuffer.Append(" as ");
                            selectBuffer.Append(fmv.TempCtrlName);
                            selectBuffer.Append(",");
                        }
                    }
                    //移除语句最后多余的“，”
                    selectBuffer.Remove(selectBuffer.ToString().Length - 1, 1);
                    selectBuffer.Append(" from ");
                    selectBuffer.Append(RPManageService.Schema);
                    selectBuffer.Append(this.VoucherMainTableDefine.TableCode);
                    selectBuffer.Append(" ").Append(mT);
                    // No WHERE clause is added here. The print and preview methods append one for
                    // each call.
                    selectBuffer.Append(" ").Append(joinBuffer.ToString());
                    selectSentance = selectBuffer.ToString();

                    #endregion
                }
                return selectSentance;
            }
        }

        /// <summary>
        /// 缓存的打印数据
        /// </summary>
        private DataTable CachePrintData
        {
            get
            {
                return cachePrintData;
            }
            set
            {
                cachePrintData = value;
            }
        }

        internal ISFPManageService RPManageService
        {
            get
            {
                return this.mRPManageService;
            }
        }

        #endregion

        #region 事件声明
        /// <summary>
        /// 处理打印初始化之前的情况
        /// </summary>
        public event VoucherBeforePrintEventHandle VoucherBeforePrint;

        /// <summary>
        /// 处理“凭证数据打印之前”的情况
        /// </summary>
        public event VoucherBeforePrintOnePageEventHandle VoucherBeforePrintOnePage;
        /// <summary>
        /// 凭证数据打印之后
        /// </summary>
        public event VoucherAfterPrintOnePageEventHandle VoucherAfterPrintOnePage;
        /// <summary>
        /// 打印初始化完成之后
        /// </summary>
        public event VoucherAfterPrintEventHandle VoucherAfterPrint;
        /// <summary>
        /// 处理程序中抛出异常的问题
        /// </summary>
        public event VoucherPrintErrorEventHandle VoucherPrintError;

        #endregion

        /// <summary>
        /// 备注，缓存客户端使用的计算机名称
        /// </summary>
        private string mMemo = "";

        #region 构造方法
        /// <summary>
        /// 打印方案初始化
        /// </summary>
        /// <param name="voucherPrintID">打印方案ID</param>
        /// <param name="voucherDefine">凭证定义</param>
        /// <param name="voucherMainTable">凭证对应的表名</param>
        /// <param name="printTemplate">打印模板ID</param>
        /// <param name="para1">打印模板文件名</param>
        /// <param name="para2">备用字段2，存放打印方案名称</param>
        /// <param name="memo">备注，缓存客户端登陆计算机名称</param>
        internal VoucherPrint(Form bussnessForm, int voucherPrintID, LANDANEX.VM.Model.VmVoucherDefine voucherDefine, LANDANEX.DC.Model.Table.DicTable voucherMainTableDefine,
            string printTemplate, string para1, string para2, string memo, ISFPManageService rpManageService)
        {
            mBussnessForm = bussnessForm;
            mVoucherPrintID = voucherPrintID;
            mVoucherDefine = voucherDefine;
            mVoucherMainTableDefine = voucherMainTableDefine;
            mPrintTemplate = printTemplate;
            mPara1 = para1;
            mPara2 = para2;
            mRPManageService = rpManageService;

            // Query columns 0 to 3 (columnid, columncode, tempctrlname, diccolumncode) are read by
            // position below. Their order must match the PrintFieldMapping constructor arguments.
            string sqlQueryVoucherPrintColumn = string.Format("select c.columnid, c.columncode, c.tempctrlname, c.diccolumncode from {0}t_pubvoucherprintcolumn c where c.voucherprintid={1} order by c.vpcolid", RPManageService.Schema, Convert.ToInt32(voucherPrintID));

            DataTable dtVpc = RPManageService.FindDataBySQL(sqlQueryVoucherPrintColumn);

            //初始化打印字段对应信息
            mFieldMapping = new Dictionary<string, PrintFieldMapping>();
            for (int i = 0; i < dtVpc.Rows.Count; i++)
            {
                // Two rows with the same column code in one scheme make Add throw
                // ArgumentException, which aborts construction.
                FieldMapping.Add(dtVpc.Rows[i][1].ToString(), new PrintFieldMapping(
                    Convert.ToInt32(dtVpc.Rows[i][0]),
                    dtVpc.Rows[i][1].ToString(),
                    dtVpc.Rows[i][2].ToString(),
                    dtVpc.Rows[i][3].ToString()));
            }
        }


        #endregion

        #region 共有方法
        /// <summary>
        /// 打印凭证数据
        /// </summary>
        /// <param name="keyValues"></param>
        /// <param name="orderColumn"></param>
        public void PrintVoucherByKeyColumn(List<int> keyValues, string orderColumn)
        {
            try
            {
                // The CanPrint check builds the controller if needed. An empty key list returns
                // before any query runs, and a null list throws.
                if (!this.CanPrint)
                {
                    return;
                }
                if (keyValues.Count == 0)
                {
                    return;
                }
                StringBuilder sbKeys = new StringBuilder();
                //组织需要生成的单据的键值，将其绑定到SQL语句中
                for (int i = 0; i < keyValues.Count; i++)
                {
                    // For example, keys [3,7] with KeyColumn "id" give " WHERE id In (3,7)". The
                    // keys are ints, so this text holds only digits, minus signs and commas.
                    sbKeys.Append(keyValues[i]).Append(",");
                }
                sbKeys.Remove(sbKeys.Length - 1, 1).Insert(0, " WHERE " + VoucherMainTableDefine.KeyColumn + " In (").Append(")");
                //打印数据的SQL语句
                string selectAppendStr = string.Format("{0}{1}{2}", SelectSentance, sbKeys.ToString(),
                    string.IsNullOrEmpty(orderColumn) ? "" : " ORDER BY " + CheckOrderColumn(orderColumn));
                //缓存打印数据
                CachePrintData = RPManageService.FindDataBySQL(selectAppendStr);
                //打印
                this.TicketService.Print(this.VoucherDefine.VoucherCaption);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 预览凭证数据
        /// </summary>
        /// <param name="keyValues"></param>
        /// <param name="orderColumn"></param>
        public void PreviewVoucherByKeyColumn(List<int> keyValues, string orderColumn)
        {
            // Same steps as PrintVoucherByKeyColumn, except that it ends with Preview, which takes
            // no caption.
            try
            {
                if (!this.CanPrint)
                {
                    return;
                }
                if (keyValues.Count == 0)
                {
                    return;
                }
                StringBuilder sbKeys = new StringBuilder();
                //组织需要生成的单据的键值，将其绑定到SQL语句中
                for (int i = 0; i < keyValues.Count; i++)
                {
                    sbKeys.Append(keyValues[i]).Append(",");
                }
                sbKeys.Remove(sbKeys.Length - 1, 1).Insert(0, " WHERE " + VoucherMainTableDefine.KeyColumn + " In (").Append(")");
                //打印数据的SQL语句
                string selectAppendStr = string.Format("{0}{1}{2}", SelectSentance, sbKeys.ToString(),
                    string.IsNullOrEmpty(orderColumn) ? "" : " ORDER BY " + CheckOrderColumn(orderColumn));
                //缓存打印数据
                CachePrintData = RPManageService.FindDataBySQL(selectAppendStr);
                //打印
                this.TicketService.Preview();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 释放事件的注册
        /// 一般应用于需要在退出前释放客户端的缓存对象的处理
        /// </summary>
        public void ReleasePrintManagerEventRegist()
        {
            //清除委托引起的内存泄漏
            if (this.m_TicketService != null)
            {
                // Only the controller's event handlers are released, and only if it was created.
                // The controller stays in the client cache, and the next read of TicketService by
                // any sharing object attaches handlers again.
                this.m_TicketService.ReleaseEventDelegate();
            }
        }
        /// <summary>
        /// 重载顶层控件的显示内容
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Para2 holds the scheme name, so a list control showing these objects displays that
            // name. A database null arrives here as empty text, because the constructor takes
            // Para2 via ToString.
            return this.Para2;
        }
        #endregion

        /// <summary>
        /// 校验排序字段，只允许字段名、逗号、点号及空格
        /// </summary>
        /// <param name="orderColumn"></param>
        /// <returns></returns>
        private static string CheckOrderColumn(string orderColumn)
        {
            // Letters, digits, underscore, dot, comma and whitespace are allowed, so "t.code, t.id
            // desc" passes and "id)" throws. Null or empty text is returned unchanged.
            if (!string.IsNullOrEmpty(orderColumn)
                && !Regex.IsMatch(orderColumn, @"^[A-Za-z0-9_\.,\s]+$"))
            {
                throw new ArgumentException("排序字段包含非法字符！", "orderColumn");
            }
            return orderColumn;
        }

        #region RP打印代理事件的处理
        /// <summary>
        /// 仅调用一次，打印机控制对象初始化之前处理的事件
        /// </summary>
        /// <param name="e"></param>
        void mPrintManager_BeforePrint(HongXin.TMS.DevLibrary.BeforePrintArgs e)
        {
            // Each handler re-raises the controller event with this scheme as the sender. With no
            // subscribers, the event ends here.
            if (this.VoucherBeforePrint != null)
            {
                this.VoucherBeforePrint(e, this);
            }
        }

        /// <summary>
        /// 打印某一张之前设置控件值事件
        /// </summary>
        /// <param name="e"></param>
        void printManager_BeforePrintOnePage(HongXin.TMS.DevLibrary.BeforePrintOnePageArgs e)
        {
            if (this.VoucherBeforePrintOnePage != null)
            {
                // The cached rows travel with the event, so the subscriber can pick the row for
                // e.PrintPageSNO.
                this.VoucherBeforePrintOnePage(e, this, this.CachePrintData);
            }
        }
        /// <summary>
        /// 打印某一张之后方法
        /// </summary>
        /// <param name="e"></param>
        void printManager_AfterPrintOnePage(HongXin.TMS.DevLibrary.AfterPrintOnePageArgs e)
        {
            // Pages are counted from 1 and each page uses one row. With 3 rows, pages 1 and 2 set
            // HasMorePages true and page 3 sets it false.
            if (e.PrintPageSNO < this.CachePrintData.Rows.Count)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
            // Subscribers run after HasMorePages is set, so they can still change it.
            if (this.VoucherAfterPrintOnePage != null)
            {
                this.VoucherAfterPrintOnePage(e, this);
            }
        }
        /// <summary>
        /// 打印结束之后
        /// </summary>
        void mPrintManager_AfterPrint(HongXin.TMS.DevLibrary.AfterPrintArgs e)
        {
            if (this.VoucherAfterPrint != null)
            {
                this.VoucherAfterPrint(e, this);
            }
        }

        /// <summary>
        /// With no subscriber to VoucherPrintError, this handler does nothing with the error.
        /// </summary>
        void printManager_PrintError(HongXin.TMS.DevLibrary.PrintErrorArgs e)
        {
            if (this.VoucherPrintError != null)
            {
                this.VoucherPrintError(e, this);
            }
        }

        #endregion

        /// <summary>
        /// 初始化打印控制对象的方法
        /// </summary>
        private delegate void InitializePM();
    }
}
