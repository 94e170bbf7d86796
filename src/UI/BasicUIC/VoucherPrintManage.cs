/*
 * Holds all print schemes for one voucher and routes print, preview and setting requests to them
 * by scheme ID. The constructor reads t_pubvoucherprint for the voucher, builds a VoucherPrint for
 * each row that shares the form, the definitions and one service instance, subscribes to its
 * per-page event, and stores it in a SortedList keyed by scheme ID. Before each page, the handler
 * turns the current cached row into a column-name-to-value dictionary on the event args. It then
 * raises SetSpecialValues so the form can adjust the printed values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using LANDANEX.PT.CacheManager;
using LANDANEX.VM.Model;
using LANDANEX.VM;

using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.BC;


namespace LANDANEX.SF.UI.BasicUIC
{
    /// <summary>
    /// 凭证打印方案管理类
    /// </summary>
    public class VoucherPrintManage
    {
        /// <summary>
        /// 打印方案当前使用窗体
        /// </summary>
        private System.Windows.Forms.Form bussnessForm;

        /// <summary>
        /// 打印方案类别集合
        /// </summary>
        private SortedList<int, VoucherPrint> mVoucherPrintList;

        #region 共有属性
        /// <summary>
        /// 打印方案当前使用窗体
        /// </summary>
        public System.Windows.Forms.Form BussnessForm
        {
            get { return bussnessForm; }
        }

        /// <summary>
        /// 凭证定义
        /// </summary>
        private LANDANEX.VM.Model.VmVoucherDefine voucherDefine;

        /// <summary>
        /// 凭证定义
        /// 也可以通过<see cref="VoucherPrint.VoucherDefine"/>进行访问
        /// </summary>
        public LANDANEX.VM.Model.VmVoucherDefine VoucherDefine
        {
            get { return voucherDefine; }
            set { voucherDefine = value; }
        }

        /// <summary>
        /// 凭证定义表存储的表定义
        /// </summary>
        private LANDANEX.DC.Model.Table.DicTable voucherTableDefine;

        /// <summary>
        /// 凭证主表定义
        /// </summary>
        public LANDANEX.DC.Model.Table.DicTable VoucherTableDefine
        {
            get { return voucherTableDefine; }
            set { voucherTableDefine = value; }
        }

        /// <summary>
        /// 打印方案类别集合
        /// </summary>
        public SortedList<int, VoucherPrint> VoucherPrintList
        {
            get { return mVoucherPrintList; }
        }
        #endregion

        #region 事件声明
        /// <summary>
        ///  设置打印某一明细项特殊值的情况
        /// </summary>
        public event SetSpecialValuesEventHandle SetSpecialValues;
        #endregion

        #region 构造方法
        /// <summary>
        /// 打印管理类构造器
        /// </summary>
        /// <param name="bussnessForm"></param>
        /// <param name="voucherDefine"></param>
        /// <param name="voucherTableDefine"></param>
        public VoucherPrintManage(
            System.Windows.Forms.Form bussnessForm,
            LANDANEX.VM.Model.VmVoucherDefine voucherDefine,
            LANDANEX.DC.Model.Table.DicTable voucherTableDefine)
        {
            try
            {
                this.bussnessForm = bussnessForm;
                this.voucherDefine = voucherDefine;
                this.voucherTableDefine = voucherTableDefine;

                // One service instance is passed to every scheme, so they all use the same Schema
                // and data access.
                LANDANEX.SF.BLL.SFRP.ISFPManageService rpManageService = LANDANEX.SF.BLL.SFBOFactory.GetSFPManageService();

                // Row columns are read by position below: 0 is the scheme ID, 2 to 5 are
                // printtemplate, para1, para2 and memo. voucherid in column 1 is not passed on.
                string voucherPrintSql = string.Format("select v.voucherprintid, v.voucherid, v.printtemplate, v.para1, v.para2, v.memo from {0}t_pubvoucherprint v where v.voucherid={1}", 
rpManageService.Schema, VoucherDefine.VoucherID, rpManageService);

                DataTable dtVoucherPrint = rpManageService.FindDataBySQL(voucherPrintSql);

                VoucherPrint vp = null;

                mVoucherPrintList = new SortedList<int, VoucherPrint>();

                // Each VoucherPrint constructor runs its own mapping query, so construction costs
                // one query plus one query per scheme. With no rows, the list stays empty.
                for (int i = 0; i < dtVoucherPrint.Rows.Count; i++)
                {
                    vp = new VoucherPrint(bussnessForm, Convert.ToInt32(dtVoucherPrint.Rows[i][0]),
                        voucherDefine, voucherTableDefine, dtVoucherPrint.Rows[i][2].ToString(),
                        dtVoucherPrint.Rows[i][3].ToString(),
                        dtVoucherPrint.Rows[i][4].ToString(),
                        dtVoucherPrint.Rows[i][5].ToString(), rpManageService);

                    //追加挂接套打事件
                    vp.VoucherBeforePrintOnePage
                          += new VoucherBeforePrintOnePageEventHandle(
                              vp_VoucherBeforePrintOnePage);

                    // A duplicate scheme ID makes Add throw ArgumentException. SortedList keeps
                    // the IDs in ascending order.
                    VoucherPrintList.Add(vp.VoucherPrintID, vp);
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 共有方法
        /// <summary>
        /// 以标准套打方式打印数据
        /// </summary>
        /// <param name="voucherPrintID">打印方案ID</param>
        /// <param name="keyValues">要打印的数据源键值</param>
        /// <param name="orderColumn">排序字段</param>
        public void PrintVoucherByKeyColumn(int voucherPrintID, List<int> keyValues, string orderColumn)
        {
            try
            {
                // An unknown ID makes the indexer throw KeyNotFoundException, which is rethrown.
                // The scheme method checks CanPrint again, so the controller's events are rebound
                // twice per call.
                if (!VoucherPrintList[voucherPrintID].CanPrint)
                {
                    return;
                }
                VoucherPrintList[voucherPrintID].PrintVoucherByKeyColumn(keyValues, orderColumn);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 以标准套打方式预览数据
        /// </summary>
        /// <param name="voucherPrintID">打印方案ID</param>
        /// <param name="keyValues">要预览的数据源键值</param>
        /// <param name="orderColumn">排序字段</param>
        public void PreviewVoucherByKeyColumn(int voucherPrintID, List<int> keyValues, string orderColumn)
        {
            try
            {
                if (!VoucherPrintList[voucherPrintID].CanPrint)
                {
                    return;
                }
                VoucherPrintList[voucherPrintID].PreviewVoucherByKeyColumn(keyValues, orderColumn);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The print settings are changed and then saved on one controller. That controller may be
        /// shared through the client cache with other schemes that use the same template file.
        /// </summary>
        public void PrintSet(int voucherPrintID)
        {
            try
            {
                if (!VoucherPrintList[voucherPrintID].CanPrint)
                {
                    return;
                }
                VoucherPrintList[voucherPrintID].TicketService.ChangePrintSetting();
                VoucherPrintList[voucherPrintID].TicketService.SavePrintSetting();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same pattern as PrintSet, but for the print offset: change first, then save.
        /// </summary>
        public void PrintOffsetSet(int voucherPrintID)
        {
            try
            {
                if (!VoucherPrintList[voucherPrintID].CanPrint)
                {
                    return;
                }
                VoucherPrintList[voucherPrintID].TicketService.ChangeOffset();
                VoucherPrintList[voucherPrintID].TicketService.SaveOffset();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens the template designer of this scheme's controller after the same CanPrint gate.
        /// </summary>
        public void DesignTemplate(int voucherPrintID)
        {
            try
            {
                if (!VoucherPrintList[voucherPrintID].CanPrint)
                {
                    return;
                }
                VoucherPrintList[voucherPrintID].TicketService.DesignTemplate();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 当前打印方案对象是否可以打印
        /// </summary>
        /// <param name="voucherPrintID">打印方案ID</param>
        /// <returns></returns>
        public bool CanPrintVoucher(int voucherPrintID)
        {
            // Unlike the other public methods, this has no try block, but an unknown ID still
            // throws KeyNotFoundException.
            return VoucherPrintList[voucherPrintID].CanPrint;
        }

        /// <summary>
        /// 页面关闭时，释放客户端缓存使用
        /// </summary>
        public void ReleaseEventRegist()
        {
            // Only the controller events are released. This manager's subscription to each
            // scheme's VoucherBeforePrintOnePage stays in place.
            foreach (VoucherPrint vp in VoucherPrintList.Values)
            {
                vp.ReleasePrintManagerEventRegist();
            }
        }
        #endregion

        #region 打印方法
        /// <summary>
        /// Keys are the result column names, which are the TempCtrlName aliases from
        /// SelectSentance. A null row, a row without a table or a table without columns gives an
        /// empty dictionary, and database nulls are copied as DBNull.Value.
        /// </summary>
        private Dictionary<string, object> ConvertDataRowToControlValue(DataRow dataRow)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            if (dataRow !=null
                && dataRow.Table !=null
                && dataRow.Table.Columns.Count!=0)
            {
                for (int i = 0; i < dataRow.Table.Columns.Count; i++)
                {
                    values.Add(dataRow.Table.Columns[i].ColumnName, dataRow[i]);
                }
            }
            return values;
        }

        /// <summary>
        /// 打印某一张之前设置控件值事件
        /// </summary>
        /// <param name="e"></param>
        void vp_VoucherBeforePrintOnePage(HongXin.TMS.DevLibrary.BeforePrintOnePageArgs e, VoucherPrint vp, System.Data.DataTable cachedPrintData)
        {
            //将数据实际存储在参数中，然后待打印方法调用本系统的声明事件，在本段程序控制之后挂接特殊值
            e.ControlValues = this.ConvertDataRowToControlValue(cachedPrintData.Rows[e.PrintPageSNO - 1]);
            // PrintPageSNO starts at 1, so page n reads row n-1. The dictionary just stored in
            // ControlValues is handed to SetSpecialValuesArgs with the page number.
            SetSpecialValuesArgs e1 = new SetSpecialValuesArgs((Dictionary<string, object>)(e.ControlValues), e.PrintPageSNO);
            if (this.SetSpecialValues!=null)
            {
                // The scheme is passed as the sender, so a form handling several schemes can tell
                // which one is printing.
                this.SetSpecialValues(e1, vp);
            }
        }

        #endregion

    }
}
