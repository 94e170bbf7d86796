/*
 * Adds voucher printing, preview, print setup, offset tuning and template design to the RPBaseUIC
 * grid handling. The constructor builds a VoucherPrintManage from the base voucher definition,
 * hooks its SetSpecialValues event to a virtual handler, and releases that manager's events when
 * the owning form closes. Print and Preview collect the keys of rows whose column-0 cell is
 * checked. They let the user pick a template in RPSelectPrintManagerForm and record its print
 * date. Then they either use that template for all keys, or, when EcdemicUnitChecked is set, query
 * each bill's unit flag and send it to a standard or a wire-transfer template. Subclasses must
 * override KeyColIndex and PrintOrderColumn, which throw otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.SF.BLL;
using LANDANEX.SF.BLL.SFRP;
using LANDANEX.PT.UIControl;

namespace LANDANEX.SF.UI.BasicUIC
{
    public class RPManageBaseUIC : RPBaseUIC
    {
        /// <summary>
        /// 凭证打印管理
        /// </summary>
        private VoucherPrintManage mVoucherPrintManage;

        /// <summary>
        /// 凭证打印日期
        /// </summary>
        private DateTime mPrintDatetime;

        /// <summary>
        /// *.M_SFPMANAGE查询服务对象
        /// </summary>
        private ISFPManageService rpmanageService;
        /// <summary>
        /// *.M_SFPMANAGE查询服务对象
        /// </summary>
        internal ISFPManageService RPmanageService
        {
            set { rpmanageService = value; }
            get { return rpmanageService; }
        }

        /// <summary>
        /// 凭证打印管理
        /// </summary>
        protected VoucherPrintManage VoucherPrintManage
        {
            get { return mVoucherPrintManage; }
            set { mVoucherPrintManage = value; }
        }

        /// <summary>
        /// 凭证打印日期
        /// </summary>
        protected DateTime PrintDatetime
        {
            get { return mPrintDatetime;}
            set { mPrintDatetime = value; }
        }

        /// <summary>
        /// 主界面关键字段所在列的序号
        /// </summary>
        protected virtual int? KeyColIndex
        {
            // Print and Preview read KeyColIndex.Value, so an override must return a non-null
            // column index or those calls fail with an exception caught by their own handlers.
            get { throw new NotImplementedException("子类必须重写属性 KeyColIndex ！"); }
        }

        /// <summary>
        /// 单据打印排序字段名
        /// </summary>
        protected virtual string PrintOrderColumn
        {
            // Read only when keys are handed to the print or preview calls, after the dialog has
            // been accepted.
            get { 
                throw new NotImplementedException("子类必须重写属性 PrintOrderColumn ！"); }
        }

        public RPManageBaseUIC(RPRootForm bussnessForm, FpSpread fpMainVoucher, FpSpread fpDetailVoucher)
            : base(bussnessForm, fpMainVoucher, fpDetailVoucher)
        {
            // The base constructor has already run, so VoucherDefineInfo and
            // VoucherMainTableDefine from BaseUIC are available here.
            this.VoucherPrintManage = new VoucherPrintManage(BussnessForm, base.VoucherDefineInfo, base.VoucherMainTableDefine);
            // Routes the manager's special-value requests to the virtual
            // VoucherPrintManage_SetSpecialValues so subclasses can supply them.
            this.VoucherPrintManage.SetSpecialValues += new SetSpecialValuesEventHandle(VoucherPrintManage_SetSpecialValues);
            this.RPmanageService = SFBOFactory.GetSFPManageService();

            // Pairs with BussnessForm_FormClosed, which releases the manager's event registrations
            // when the form closes.
            BussnessForm.FormClosed += new FormClosedEventHandler(BussnessForm_FormClosed);
        }

        /// <summary>
        /// 打印
        /// </summary>
        public virtual void Print(bool ecdemic)
        {
            try
            {
                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    this.ShowInformationMsg("没有业务数据。");
                    return;
                }

                // Only a saved grid in Normal state may be printed; Add or edit state stops here
                // with a message.
                if (this.EditState != EditState.Normal)
                {
                    this.ShowInformationMsg("单据尚未保存不能打印！");
                    return;
                }

                List<int> billKeys = new List<int>();
                for (int i=0; i<this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    // Convert.ToBoolean turns a null cell value into false, so unchecked and empty
                    // cells are skipped. A key cell whose text is not an integer throws, and the
                    // error is reported by the catch at the end.
                    if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i,0].Value))
                    {
                        billKeys.Add(Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[i, this.KeyColIndex.Value].Text));
                    }
                }

                if (billKeys.Count > 0)
                {
                    // The ecdemic argument is passed into the dialog, which exposes the user's
                    // choice as EcdemicUnitChecked.
                    LANDANEX.SF.UI.BasicForm.RPSelectPrintManagerForm frm = new RPSelectPrintManagerForm(this.VoucherPrintManage.VoucherDefine.VoucherID, this.mVoucherPrintManage.VoucherPrintList, ecdemic);
                    DialogResult dialog = frm.ShowDialog(this.BussnessForm);
                    if (dialog == DialogResult.OK)
                    {
                        this.mPrintDatetime = frm.PrintDate;
                        VoucherPrint vp = frm.SelectedVoucherPrint;
                        // Only a message is shown here; the code below still runs.
                        if (!this.mVoucherPrintManage.CanPrintVoucher(vp.VoucherPrintID))
                        {
                            ShowInformationMsg("打印管理器正在初始化，请稍候再执行打印。\r\n\r\n如果打印管理器初始化时间过长，请检查以下说明检查打印机设置：\r\n1、本计算机是否安装了打印机；\r\n2、本计算机如果安装了网络打印机，请确定该网络打印机在线或被设置为非默认打印机。");
                        }
                        
                        if (frm.EcdemicUnitChecked)
                        {
                            //如果是电汇打印，则检查是否选择了电汇凭证进行打印。如果是，则需要替换成电汇模板的打印定义编码。
                            int index = -1;
                            int index_dh = -1;
                            // Templates are identified by their Para1 file name compared in upper
                            // case. If several entries match the same name, the last one in the
                            // list is used.
                            foreach (VoucherPrint v in this.mVoucherPrintManage.VoucherPrintList.Values)
                            {
                                if (v.Para1.ToUpper() == "YSBKPZ.TIC")
                                {
                                    index = v.VoucherPrintID;
                                }
                                else if (v.Para1.ToUpper() == "YSBKPZ_DH.TIC")
                                {
                                    index_dh = v.VoucherPrintID;
                                }
                            }

                            // Both the standard and the wire-transfer template must be configured,
                            // otherwise nothing is printed at all, even for bills that need only
                            // one of them.
                            if (index == -1)
                            {
                                this.ShowInformationMsg("无法标准格式的打印定义流水号（VoucherPrintID）！\r\n请检查凭证打印配置中，是否对标准格式的预算拨款凭证进行了配置。");
                                return;
                            }

                            if (index_dh == -1)
                            {
                                this.ShowInformationMsg("无法电汇格式的打印定义流水号（VoucherPrintID）！\r\n请检查凭证打印配置中，是否对电汇格式的预算拨款凭证进行了配置。");
                                return;
                            }

                            List<int> list=new List<int>();
                            string sql = "";
                            int bdgagency;
                            // Each bill is printed on its own through a one-item list that is
                            // cleared and reused on every pass. For keys [5, 8] this makes two
                            // PrintVoucherByKeyColumn calls.
                            for (int z = 0; z < billKeys.Count; z++)
                            {
                                list.Clear();
                                list.Add(billKeys[z]);
                                // Looks up isecdemic of the unit whose itemid equals the bdgagency
                                // of voucher sfpayid = key, prefixed with the configured schema.
                                sql = string.Format("select u.isecdemic from {0}t_dicbaseunit u where u.itemid=(select t.bdgagency from {0}T_SFPAYVOUCHER t where t.sfpayid={1})", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, billKeys[z]);
                                try
                                {
                                    bdgagency = Raltetec.Tools.DAC.DBAccess.GetInteger(sql);
                                }
                                catch 
                                {
                                    // Any failure of the lookup counts as 0, so that bill falls
                                    // back to the standard template.
                                    bdgagency = 0;
                                }
                                if (bdgagency == 0)
                                {
                                    this.mVoucherPrintManage.PrintVoucherByKeyColumn(index, list, this.PrintOrderColumn);
                                }
                                else
                                {
                                    this.mVoucherPrintManage.PrintVoucherByKeyColumn(index_dh, list, this.PrintOrderColumn);
                                }
                            }
                        }
                        else
                        {
                            // Without the EcdemicUnitChecked option all selected keys go to the
                            // chosen template in one call.
                            this.mVoucherPrintManage.PrintVoucherByKeyColumn(vp.VoucherPrintID, billKeys, this.PrintOrderColumn);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    ShowInformationMsg("请选择要打印的数据。");
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("打印时出现错误！", ex);
            }
        }
        /// <summary>
        /// 打印预览
        /// </summary>
        public virtual void Preview(bool ecdemic)
        {
            try
            {
                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    this.ShowInformationMsg("没有业务数据。");
                    return;
                }

                if (this.EditState != EditState.Normal)
                {
                    this.ShowInformationMsg("单据尚未保存不能打印预览！");
                    return;
                }

                List<int> billKeys = new List<int>();
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {
                        billKeys.Add(Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[i, this.KeyColIndex.Value].Text));
                    }
                }
                if (billKeys.Count > 0)
                {
                    LANDANEX.SF.UI.BasicForm.RPSelectPrintManagerForm frm = new RPSelectPrintManagerForm(this.mVoucherPrintManage.VoucherDefine.VoucherID, this.mVoucherPrintManage.VoucherPrintList, ecdemic);
                    DialogResult dialog = frm.ShowDialog(this.BussnessForm);
                    
                    if (dialog == DialogResult.OK)
                    {
                        this.mPrintDatetime = frm.PrintDate;
                        VoucherPrint vp = frm.SelectedVoucherPrint;
                        if (!this.mVoucherPrintManage.CanPrintVoucher(vp.VoucherPrintID))
                        {
                            ShowInformationMsg("打印管理器正在初始化，请稍候再执行预览。\r\n\r\n如果打印管理器初始化时间过长，请检查以下说明检查打印机设置：\r\n1、本计算机是否安装了打印机；\r\n2、本计算机如果安装了网络打印机，请确定该网络打印机在线或被设置为非默认打印机。");
                        }
                        if (frm.EcdemicUnitChecked)
                        {
                            //如果是电汇打印，则检查是否选择了电汇凭证进行打印。如果是，则需要替换成电汇模板的打印定义编码。
                            int index = -1;
                            int index_dh = -1;
                            foreach (VoucherPrint v in this.mVoucherPrintManage.VoucherPrintList.Values)
                            {
                                if (v.Para1.ToUpper() == "YSBKPZ.TIC")
                                {
                                    index = v.VoucherPrintID;
                                }
                                else if (v.Para1.ToUpper() == "YSBKPZ_DH.TIC")
                                {
                                    index_dh = v.VoucherPrintID;
                                }
                            }

                            if (index == -1)
                            {
                                this.ShowInformationMsg("无法标准格式的打印定义流水号（VoucherPrintID）！\r\n请检查凭证打印配置中，是否对标准格式的预算拨款凭证进行了配置。");
                                return;
                            }

                            if (index_dh == -1)
                            {
                                this.ShowInformationMsg("无法电汇格式的打印定义流水号（VoucherPrintID）！\r\n请检查凭证打印配置中，是否对电汇格式的预算拨款凭证进行了配置。");
                                return;
                            }

                            // Unlike Print, bills are grouped, so at most two preview calls are
                            // made. Keys [5, 8, 9] with flags 0, 1, 0 give the standard preview
                            // [5, 9] and the wire-transfer preview [8].
                            List<int> billKeys_pxz = new List<int>();//标准格式
                            List<int> billKeys_dh = new List<int>();//电汇格式
                            string sql = "";
                            int bdgagency;
                            for (int z = 0; z < billKeys.Count; z++)
                            {
                                sql = string.Format("select u.isecdemic from {0}t_dicbaseunit u where u.itemid=(select t.bdgagency from {0}t_sfpayvoucher t where t.sfpayid={1})", 
                                    Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, billKeys[z]);
                                try
                                {
                                    bdgagency = Raltetec.Tools.DAC.DBAccess.GetInteger(sql);
                                    if (bdgagency == 0)
                                    {
                                        billKeys_pxz.Add(billKeys[z]);
                                    }
                                    else
                                    {
                                        billKeys_dh.Add(billKeys[z]);
                                    }
                                }
                                catch
                                {
                                    bdgagency = 0;
                                    billKeys_pxz.Add(billKeys[z]);
                                }                                
                            }

                            // Empty groups are skipped, so no empty preview is opened for a format
                            // with no bills.
                            if (billKeys_pxz.Count>0)
                            {
                                this.mVoucherPrintManage.PreviewVoucherByKeyColumn(index, billKeys_pxz, this.PrintOrderColumn);
                            }
                            if (billKeys_dh.Count > 0)
                            {
                                this.mVoucherPrintManage.PreviewVoucherByKeyColumn(index_dh, billKeys_dh, this.PrintOrderColumn);
                            }                            
                        }
                        else
                        {
                            this.mVoucherPrintManage.PreviewVoucherByKeyColumn(vp.VoucherPrintID, billKeys, this.PrintOrderColumn);
                        }                        
                    }
                }
                else
                {
                    ShowInformationMsg("请选择要预览的数据。");
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("预览时出现错误！", ex);
            }
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        public virtual void PrintSet()
        {
            try
            {
                // The ecdemic flag is always false here. There are no row or edit-state checks, so
                // settings can be changed even with an empty grid.
                RPSelectPrintManagerForm frm = new RPSelectPrintManagerForm(this.VoucherPrintManage.VoucherDefine.VoucherID, this.VoucherPrintManage.VoucherPrintList,false);
                DialogResult dialog = frm.ShowDialog(this.BussnessForm);
                if (dialog == DialogResult.OK)
                {
                    VoucherPrint vp = frm.SelectedVoucherPrint;
                    if (!this.VoucherPrintManage.CanPrintVoucher(vp.VoucherPrintID))
                    {
                        ShowInformationMsg("打印管理器正在初始化，请稍候再执行设置。\r\n\r\n如果打印管理器初始化时间过长，请检查以下说明检查打印机设置：\r\n1、本计算机是否安装了打印机；\r\n2、本计算机如果安装了网络打印机，请确定该网络打印机在线或被设置为非默认打印机。");
                    }
                    this.VoucherPrintManage.PrintSet(vp.VoucherPrintID);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("修改打印设置时出现错误！", ex);
            }
        }

        /// <summary>
        /// 微调打印设置
        /// </summary>
        public virtual void PrintOffsetSet()
        {
            try
            {
                RPSelectPrintManagerForm frm = new RPSelectPrintManagerForm(this.VoucherPrintManage.VoucherDefine.VoucherID, this.mVoucherPrintManage.VoucherPrintList, false);
                DialogResult dialog = frm.ShowDialog(this.BussnessForm);
                if (dialog == DialogResult.OK)
                {
                    VoucherPrint vp = frm.SelectedVoucherPrint;
                    if (!this.mVoucherPrintManage.CanPrintVoucher(vp.VoucherPrintID))
                    {
                        ShowInformationMsg("打印管理器正在初始化，请稍候再执行设置。\r\n\r\n如果打印管理器初始化时间过长，请检查以下说明检查打印机设置：\r\n1、本计算机是否安装了打印机；\r\n2、本计算机如果安装了网络打印机，请确定该网络打印机在线或被设置为非默认打印机。");
                    }
                    // Forwards the chosen template ID; the offset adjustment itself is handled
                    // inside VoucherPrintManage.
                    this.mVoucherPrintManage.PrintOffsetSet(vp.VoucherPrintID);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("修改打印微调设置时出现错误！", ex);
            }
        }

        /// <summary>
        /// 修改模板
        /// </summary>
        public virtual void DesignTemplate()
        {
            try
            {
                RPSelectPrintManagerForm frm = new RPSelectPrintManagerForm(this.VoucherPrintManage.VoucherDefine.VoucherID, this.mVoucherPrintManage.VoucherPrintList, false);
                DialogResult dialog = frm.ShowDialog(this.BussnessForm);
                if (dialog == DialogResult.OK)
                {
                    VoucherPrint vp = frm.SelectedVoucherPrint;
                    if (!this.mVoucherPrintManage.CanPrintVoucher(vp.VoucherPrintID))
                    {
                        ShowInformationMsg("打印管理器正在初始化，请稍候再执行设置。\r\n\r\n如果打印管理器初始化时间过长，请检查以下说明检查打印机设置：\r\n1、本计算机是否安装了打印机；\r\n2、本计算机如果安装了网络打印机，请确定该网络打印机在线或被设置为非默认打印机。");
                    }
                    
                    // The template file is copied before the designer opens. Cancelling the folder
                    // dialog skips both the copy and the design step.
                    ShowInformationMsg("修改模板前需要将模板进行备份。请指定备份路径。");

                    FolderBrowserDialog fb = new FolderBrowserDialog();
                    fb.Description = "指定另存模板的目录";
                    fb.ShowNewFolderButton = true;
                    if (fb.ShowDialog(BussnessForm) == DialogResult.OK)
                    {
                        // The time part uses hyphens because colons are not allowed in Windows
                        // file names. Para1 "a.tic" becomes "a yyyy-MM-dd HH-mm-ss.tic" with the
                        // current time filled in.
                        string filename = System.IO.Path.GetFileNameWithoutExtension(vp.Para1) + " " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".tic";
                        filename = System.IO.Path.Combine(fb.SelectedPath, filename);
                        // File.Copy without overwrite throws if the target already exists; the
                        // designer then does not open and the catch shows the error.
                        System.IO.File.Copy(vp.GetPrintFilename(), filename);
                        this.mVoucherPrintManage.DesignTemplate(vp.VoucherPrintID);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("修改打印微调设置时出现错误！", ex);
            }
        }

        private void BussnessForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Undoes the manager's event registrations so they do not outlive the form; a
                // failure only shows a message asking for a restart.
                this.VoucherPrintManage.ReleaseEventRegist();
            }
            catch (Exception ex)
            {
                ShowErrorMsg("释放打印管理器的（与打印处理）相关的事件时出现错误！\r\n请重新启动应用程序，以确保打印功能正常使用。", ex);
            }
        }

        /// <summary>
        /// Empty by default; subclasses override it to supply values when the print manager raises
        /// SetSpecialValues for template vp.
        /// </summary>
        protected virtual void VoucherPrintManage_SetSpecialValues(SetSpecialValuesArgs e, VoucherPrint vp)
        {
        }
    }
}
