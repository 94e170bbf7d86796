/*
 * Runs the modal dialog where the user picks a source-document summarising method and the voucher
 * purpose (YTLY) option, then hands the aggregated result back to the caller. The constructor
 * wires the form, toolbar, grid and option events. On form Load the grids are emptied and one
 * radio button is built per entry of a '@'-separated configuration string plus a manual option,
 * and the first one is checked. Checking a radio button creates or reuses a summary controller
 * through reflection, cached by type name. After the toolbar OK closes the dialog,
 * SelectSourceVoucher asks the current controller to fill the caller's ref parameters. Each YTLY
 * change is written to PVManageUIC.PVVoucherSetting and saved.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using LANDANEX.SF.UI.BasicUIC;
using LANDANEX.SF.UI.PV.Forms;
using LANDANEX.SF.BLL.SFRP;
using LANDANEX.PT.FpSpeadControl;

using System.Runtime.Serialization.Formatters.Binary;

using System.IO;

using LANDANEX.PT;
using Infragistics.Win.UltraWinToolbars;

namespace LANDANEX.SF.UI.PV.UIC
{
    /// <summary>
    /// Keeps one active summary controller, plus a cache of every controller created so far.
    /// Switching radio buttons therefore reuses an existing instance and its state instead of
    /// building a new one.
    /// </summary>
    internal class PVSelectSourceVoucherUIC : RPSelectSourceVoucherBaseUIC
    {
        #region 成员变量
        //与窗体相关的变量
        private PVSelectSourceVoucherForm pvSelectSourceVoucherForm;

        //UIC类引用和使用的服务 
        private PVManageUIC pvManageUIC;
        private ISFPManageService pvManageService;

        //付款制单的方式
        private PVSourceSumUIC.PVSourceSumBaseUIC pvSourceSumBaseUIC;

        //汇总控制器缓存
        private Dictionary<string, PVSourceSumUIC.PVSourceSumBaseUIC> pvSourceSumUICCache;

        /// <summary>
        /// Set by SelectSourceVoucher before the dialog opens. It is passed to a controller's
        /// constructor only when that controller is first created, so a cached controller keeps the
        /// reference it was given at that point.
        /// </summary>
        private Dictionary<string, string> mElementDataRight;

        #endregion

        #region 属性
        //选择来源单据对话框
        public PVSelectSourceVoucherForm PVSelectSourceVoucherForm
        {
            get { return pvSelectSourceVoucherForm; }
        }

        //收付管理UIC引用
        PVManageUIC PVManageUIC
        {
            get { return pvManageUIC; }
        }

        /// <summary>
        /// Holds the active controller. It stays null until a radio button built by
        /// SetSumSourceTypeOptionalControl is checked. The toolbar, edit-mode and OK paths
        /// dereference it without a null test, so Load must have selected an option first.
        /// </summary>
        internal PVSourceSumUIC.PVSourceSumBaseUIC PVSourceSumBaseUIC
        {
            get { return pvSourceSumBaseUIC; }
            set { pvSourceSumBaseUIC = value; }
        }

        /// <summary>
        /// Keyed by the controller's full type name, as read from configuration or as the fixed
        /// manual type name.
        /// </summary>
        private Dictionary<string, PVSourceSumUIC.PVSourceSumBaseUIC> PVSourceSumUICCache
        {
            get { return pvSourceSumUICCache; }
            set { pvSourceSumUICCache = value; }
        }

        /// <summary>
        /// Read-only view of the rights dictionary supplied by the last SelectSourceVoucher call;
        /// it is passed into new controllers.
        /// </summary>
        private Dictionary<string, string> ElementDataRight
        {
            get { return mElementDataRight; }

        }

        #endregion

        #region 构造函数
        //构造函数
        internal PVSelectSourceVoucherUIC(PVManageForm ownerForm, PVSelectSourceVoucherForm selectSourceVoucherForm, PVManageUIC pvManageUIC)
            : base(ownerForm, selectSourceVoucherForm, pvManageUIC.TableAliaseName, selectSourceVoucherForm.grdSourceVoucherMain, selectSourceVoucherForm.grdSourceVoucherDetail)
        {
            //业务参数设置
            pvSelectSourceVoucherForm = selectSourceVoucherForm;
            this.pvManageUIC = pvManageUIC;
            this.pvManageService = pvManageUIC.PVManageService;

            // The cache belongs to this UIC instance, so controllers created in one dialog session
            // are still held when the same UIC shows the dialog again.
            pvSourceSumUICCache = new Dictionary<string, PVSourceSumUIC.PVSourceSumBaseUIC>();
            //窗体附加
            this.PVSelectSourceVoucherForm.Load += new System.EventHandler(this.selectSourceVoucherForm_Load);
            // Toolbar clicks are dispatched on the tool key in utmToolBar_ToolClick, and most
            // cases forward to the active controller.
            this.PVSelectSourceVoucherForm.utmToolBar.ToolClick += new ToolClickEventHandler(utmToolBar_ToolClick);
            // Fires when a cell of the detail grid enters edit mode, so the receiving-account
            // columns can be handled by the controller.
            this.FPDetailVoucher.EditModeOn += new EventHandler(FPDetailVoucher_EditModeOn);
            //用途来源变化事件
            PVSelectSourceVoucherForm.optYTLY_XMMC.CheckedChanged += new EventHandler(YTLX_InfoChanged);
            // All four YTLY controls share one handler. That handler reads the state of every
            // option rather than the sender, so any of these events re-evaluates the whole
            // setting.
            PVSelectSourceVoucherForm.optYTLY_Custom.CheckedChanged += new EventHandler(YTLX_InfoChanged);
            PVSelectSourceVoucherForm.optYTLY_GS.CheckedChanged += new EventHandler(YTLX_InfoChanged);
            PVSelectSourceVoucherForm.txtYTLY_Custom.TextChanged += new EventHandler(YTLX_InfoChanged);
            //用途公式编辑时使用
            PVSelectSourceVoucherForm.txtAbst.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(txtAbst_EditorButtonClick);
        }
        #endregion

        /// <summary>
        /// Stores the rights dictionary, then blocks on the modal dialog. Only when the dialog ends
        /// with OK does the active controller's SumSourceVoucherData fill sumData, the detail SQL
        /// and the column infos. On Cancel the ref arguments come back exactly as passed, and the
        /// dialog result is returned in both cases.
        /// </summary>
        public DialogResult SelectSourceVoucher(Dictionary<string, string> elementDataRight, ref DataTable sumData, ref string bussnessVoucherdetailDataSQL, ref SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos)
        {
            try
            {
                mElementDataRight = elementDataRight;
                DialogResult reslut;
                // ShowDialog returns once the toolbar handler sets DialogResult and closes the
                // form.
                reslut = this.PVSelectSourceVoucherForm.ShowDialog(this.OwnerForm);

                if (reslut == DialogResult.OK)
                {
                    // PVSourceSumBaseUIC was set when Load checked the first option, or later when
                    // the user switched options.
                    PVSourceSumBaseUIC.SumSourceVoucherData(ref sumData, ref bussnessVoucherdetailDataSQL, ref bussnessMainVoucherSumColumnInfos);
                }
                return reslut;
            }
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

        #region 窗体控件事件处理函数
        private void selectSourceVoucherForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Both grids are cleared and their row counts set to zero, so data from an earlier
                // session is not shown before the controller queries again.
                this.FPMainVoucher.ActiveSheet.ClearRange(0, 0, this.FPMainVoucher.ActiveSheet.RowCount, this.FPMainVoucher.ActiveSheet.ColumnCount, false);
                this.FPMainVoucher.ActiveSheet.Rows.Count = 0;
                this.FPDetailVoucher.ActiveSheet.ClearRange(0, 0, this.FPDetailVoucher.ActiveSheet.RowCount, this.FPDetailVoucher.ActiveSheet.ColumnCount, false);
                this.FPDetailVoucher.ActiveSheet.Rows.Count = 0;
                //提供按明细汇总的功能
                PVSelectSourceVoucherForm.SumDetailCheckbox.AutoSize = true;
                PVSelectSourceVoucherForm.SumDetailCheckbox.Name = "chkSumDetail";
                PVSelectSourceVoucherForm.SumDetailCheckbox.Size = new System.Drawing.Size(72, 16);
                PVSelectSourceVoucherForm.SumDetailCheckbox.TabIndex = 0;
                PVSelectSourceVoucherForm.SumDetailCheckbox.Text = "来源明细";
                PVSelectSourceVoucherForm.toolTip.SetToolTip(PVSelectSourceVoucherForm.SumDetailCheckbox, "按来源单的明细记录汇总，一条明细记录生成一张凭证");
                PVSelectSourceVoucherForm.SumDetailCheckbox.UseVisualStyleBackColor = true;
                PVSelectSourceVoucherForm.SumDetailCheckbox.CheckedChanged += new EventHandler(chkSumDetail_CheckedChanged);
                PVSelectSourceVoucherForm.SumDetailCheckbox.Checked = false;

                // Builds the option buttons and checks the first one. That check creates the
                // initial controller and calls its InitializeUI before the voucher setting is
                // restored below.
                SetSumSourceTypeOptionalControl();

                // Restoring the YTLY option checks a radio button. This raises YTLX_InfoChanged,
                // which writes the setting back and saves it.
                LoadPVVoucherSetting();
            }
            catch (Exception exp)
            {
                // Errors during Load are reported to the user rather than propagated, so the
                // dialog can still open with whatever part was built.
                this.ShowErrorMsg(Resource.ERROR_PV_61007, exp);
            }
        }

        //选择汇总方式变化
        private void SumSourceTypeChanged(object sender, EventArgs e)
        {
            try
            {
                // Each switch raises CheckedChanged twice: once for the button being unchecked and
                // once for the button being checked. The Checked test keeps only the new
                // selection, so EndUI and InitializeUI run once per switch.
                RadioButton opt = (RadioButton)sender;
                if (opt.Checked)
                {
                    // The controller is null on the very first selection, so there is no previous
                    // UI to end.
                    if (this.PVSourceSumBaseUIC != null)
                        this.PVSourceSumBaseUIC.EndUI();

                    string sourceSumUIC = "";   //汇总控制器
                    int sourceVoucherID = -1;   //原单据类型
                    List<int> preWFDescIDs = null;  //前流程定义
                    string billGenType = "";    //单据制单类型:来源制单或合并制单

                    //设置界面
                    if (opt.Name == "optMenual")
                    {
                        // The manual option uses a fixed controller type with no source voucher
                        // (-1), no prior workflows and bill generation type "0". The template
                        // tools are enabled only for this option and disabled for every configured
                        // one.
                        sourceSumUIC = "LANDANEX.SF.UI.PV.UIC.PVSourceSumUIC.PVMenualSourceSumUIC";
                        sourceVoucherID = -1;
                        preWFDescIDs = null;
                        billGenType = "0";
                        //9月26日会议，用户要求增加保存保存模板功能
                        ((ButtonTool)(this.PVSelectSourceVoucherForm.utmToolBar.Toolbars[0].Tools["SaveTemplate"])).SharedProps.Enabled = true;
                        ((ButtonTool)(this.PVSelectSourceVoucherForm.utmToolBar.Toolbars[0].Tools["LoadTemplate"])).SharedProps.Enabled = true;
                    }
                    else
                    {
                        // The Tag holds the configuration entry parsed in
                        // SetSumSourceTypeOptionalControl. The manual button's empty-string Tag is
                        // never cast, because that branch is chosen by Name.
                        WFDescToVoucherDesc wFDescToVoucherDesc = (WFDescToVoucherDesc)opt.Tag;
                        sourceSumUIC = wFDescToVoucherDesc.SourceSumUIC;
                        sourceVoucherID = wFDescToVoucherDesc.VoucherDefine.VoucherID;
                        preWFDescIDs = wFDescToVoucherDesc.PreWFDescList;
                        billGenType = wFDescToVoucherDesc.BillGenType;

                        //9月26日会议，用户要求增加保存保存模板功能
                        ((ButtonTool)(this.PVSelectSourceVoucherForm.utmToolBar.Toolbars[0].Tools["SaveTemplate"])).SharedProps.Enabled = false;
                        ((ButtonTool)(this.PVSelectSourceVoucherForm.utmToolBar.Toolbars[0].Tools["LoadTemplate"])).SharedProps.Enabled = false;
                    }

                    //创建UIC
                    if (!PVSourceSumUICCache.ContainsKey(sourceSumUIC))
                    {
                        // Type.GetType with a name that is not assembly-qualified looks only in
                        // the calling assembly and mscorlib. If the type is not found it returns
                        // null, and GetAssembly then throws.
                        System.Reflection.Assembly assembly = System.Reflection.Assembly.GetAssembly(Type.GetType(sourceSumUIC));
                        // The case-insensitive, public-instance lookup must find a constructor
                        // that takes these six arguments in this order: form, manage UIC, rights
                        // dictionary, prior workflow IDs, source voucher ID and bill generation
                        // type.
                        Object instance = assembly.CreateInstance(sourceSumUIC,
                                                                  true,
                                                                  System.Reflection.BindingFlags.Instance |
                                                                  System.Reflection.BindingFlags.Public,
                                                                  null,
                                                                  new object[]
                                                                      {
                                                                          this.PVSelectSourceVoucherForm,this.PVManageUIC, this.ElementDataRight,
                                                                          preWFDescIDs,sourceVoucherID,billGenType
                                                                      },
                                                                  null, new object[0]);
                        // The cache key is only the type name. Two configured options naming the
                        // same controller type share the instance built for whichever was selected
                        // first, including that option's workflow IDs, voucher ID and bill
                        // generation type.
                        PVSourceSumUICCache.Add(sourceSumUIC, (PVSourceSumUIC.PVSourceSumBaseUIC)instance);
                        this.PVSourceSumBaseUIC = (PVSourceSumUIC.PVSourceSumBaseUIC)instance;
                    }
                    else
                    {
                        this.PVSourceSumBaseUIC = PVSourceSumUICCache[sourceSumUIC];
                    }
                    // InitializeUI runs on every selection, whether the controller is new or came
                    // from the cache.
                    this.PVSourceSumBaseUIC.InitializeUI();
                }
            }
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

        private void utmToolBar_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                switch (e.Tool.Key)
                {
                    case "Query":
                        {
                            this.PVSourceSumBaseUIC.QuerySourceVoucher();
                            break;
                        }
                    case "OK":
                        {
                            // OK is refused while the controller reports nothing to summarise.
                            // Breaking out of the switch leaves the dialog open.
                            if (!this.PVSourceSumBaseUIC.ValidateHaveSumData())
                            {
                                ShowExclamationMsg("没有要汇总的数据！");
                                break;
                            }
                            // When the formula option (GS) is selected, a formula must be chosen:
                            // txtAbst needs both an ID in Tag and non-blank text.
                            if (this.PVSelectSourceVoucherForm.optYTLY_GS.Checked)
                            {
                                if (PVSelectSourceVoucherForm.txtAbst.Tag == null || PVSelectSourceVoucherForm.txtAbst.Text.Trim().Length == 0)
                                {
                                    ShowExclamationMsg("未指定用途公式！");
                                    break;
                                }
                            }
                            // DialogResult is set before Close so that ShowDialog in
                            // SelectSourceVoucher returns OK.
                            this.PVSelectSourceVoucherForm.DialogResult = DialogResult.OK;
                            this.PVSelectSourceVoucherForm.Close();
                        }
                        break;
                    case "Cancel":
                        {
                            // Cancel returns Cancel, so SelectSourceVoucher skips the summary
                            // step.
                            this.PVSelectSourceVoucherForm.DialogResult = DialogResult.Cancel;
                            this.PVSelectSourceVoucherForm.Close();
                        }
                        break;
                    case "btnSelAll":
                        {
                            // Selection across the main grid is handled by the active controller.
                            this.PVSourceSumBaseUIC.FPMainVoucher_SelectAll();
                        }
                        break;
                    case "btnClearAll":
                        {
                            this.PVSourceSumBaseUIC.FPMainVoucher_ClearAll();
                        }
                        break;
                }
            }
            catch (Exception exp)
            {
                // Any exception from a toolbar action is shown to the user, and the dialog stays
                // open.
                this.ShowErrorMsg(Resource.ERROR_PV_61008, exp);
            }
        }

        /// <summary>
        /// Walks every control in pnlSumElement except the sender, casting each one to CheckBox and
        /// reading a ColumnInfo from its Tag. Any other control placed in that panel would make
        /// this handler throw.
        /// </summary>
        private void chkSumDetail_CheckedChanged(object sender, EventArgs e)
        {
            if (PVSelectSourceVoucherForm.SumDetailCheckbox.Checked)
            {
                // Summarising by source detail creates one voucher per detail record. The other
                // grouping fields are therefore cleared and locked.
                foreach (System.Windows.Forms.Control ctrl in PVSelectSourceVoucherForm.pnlSumElement.Controls)
                {
                    if (ctrl.Equals(sender))
                    {
                        continue;
                    }
                    else
                    {
                        //按明细汇总时去掉其他的字段
                        ((CheckBox)ctrl).Checked = false;
                        ((CheckBox)ctrl).Enabled = false;
                    }
                }
            }
            else
            {
                // Leaving detail mode resets the grouping fields. RECIACCOUNT is forced on and
                // locked, and every other field is unchecked and editable. For example, with
                // fields RECIACCOUNT and DEPT, RECIACCOUNT ends checked and disabled, while DEPT
                // ends unchecked and enabled.
                foreach (System.Windows.Forms.Control ctrl in PVSelectSourceVoucherForm.pnlSumElement.Controls)
                {
                    if (ctrl.Equals(sender))
                    {
                        continue;
                    }
                    else
                    {
                        //不在按明细汇总时取消。
                        if (((ColumnInfo)ctrl.Tag).DicColumn.ColumnCode == "RECIACCOUNT")
                        {
                            ((CheckBox)ctrl).Checked = true;
                            ((CheckBox)ctrl).Enabled = false;
                          
                        }
                        else
                        {
                            ((CheckBox)ctrl).Checked = false;
                            ((CheckBox)ctrl).Enabled = true;
                        }
                    }
                }
            }
        }

        void FPDetailVoucher_EditModeOn(object sender, EventArgs e)
        {
            try
            {
                // The ColumnInfo is read from header row 0 of the active column. A column whose
                // header carries no Tag is ignored.
                if (this.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, this.FPDetailVoucher.ActiveSheet.ActiveColumnIndex].Tag == null)
                    return;

                ColumnInfo colInfo = (ColumnInfo)this.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, this.FPDetailVoucher.ActiveSheet.ActiveColumnIndex].Tag;

                // The column code is compared in upper case, so "reciname" and "RECINAME" both
                // route to the controller's receiving-account editor.
                if (colInfo.VmDetailCfg.FColCode.ToUpper() == "RECINAME" || colInfo.VmDetailCfg.FColCode.ToUpper() == "RECIACCOUNT")
                {
                    this.PVSourceSumBaseUIC.EditReciAccount();
                }
            }
            catch (System.Exception exp)
            {
                ShowErrorMsg("修改收款账户时出现错误！", exp);
            }
        }

        private void YTLX_InfoChanged(object sender, EventArgs e)
        {
            // Radio buttons take priority in the order XMMC, Custom, GS. Changing the custom text
            // while another option is selected still saves, with that option's values.
            if (PVSelectSourceVoucherForm.optYTLY_XMMC.Checked)
            {
                // Purpose taken from Zy. The custom text and any chosen formula are discarded so
                // that stale values are not carried over.
                this.PVManageUIC.PVVoucherSetting.YTLY = YTLY.Zy;
                this.PVManageUIC.PVVoucherSetting.CustomYT = "";
                //摘要来源变化
                PVSelectSourceVoucherForm.txtAbst.Tag = null;
                PVSelectSourceVoucherForm.txtAbst.Text = "";
            }
            else if (PVSelectSourceVoucherForm.optYTLY_Custom.Checked)
            {
                // The custom purpose is copied from the textbox each time it changes, because
                // TextChanged is wired to this same handler.
                this.PVManageUIC.PVVoucherSetting.YTLY = YTLY.Custom;
                this.PVManageUIC.PVVoucherSetting.CustomYT = PVSelectSourceVoucherForm.txtYTLY_Custom.Text;
                //摘要来源变化
                PVSelectSourceVoucherForm.txtAbst.Tag = null;
                PVSelectSourceVoucherForm.txtAbst.Text = "";
            }
            else if (PVSelectSourceVoucherForm.optYTLY_GS.Checked)
            {
                // The formula option clears the custom text. The formula picker is opened only
                // when no formula is held yet and the ACCTABST element has at least one item.
                this.PVManageUIC.PVVoucherSetting.YTLY = YTLY.GS;
                this.PVManageUIC.PVVoucherSetting.CustomYT = "";
                this.PVSelectSourceVoucherForm.txtYTLY_Custom.Text = "";
                //摘要来源变化
                if (PVSelectSourceVoucherForm.txtAbst.Tag == null || PVSelectSourceVoucherForm.txtAbst.Text.Trim().Length == 0)
                {
                    if (this.DCService.GetElementItemsByCode("ACCTABST").Count > 0)
                    {
                        SelectYTGS();
                        // YTGSID is updated only when the picker left an ID in the Tag; otherwise
                        // the previous ID is kept.
                        if (PVSelectSourceVoucherForm.txtAbst.Tag != null)
                        {
                            this.PVManageUIC.PVVoucherSetting.YTGSID = Convert.ToInt32(PVSelectSourceVoucherForm.txtAbst.Tag);
                        }
                    }
                }
            }
            // The setting is saved on every call, including calls where no branch matched.
            this.PVManageUIC.PVVoucherSetting.SaveVoucherSetting();
        }

        /// <summary>
        /// Re-picks the formula from the editor button. Only the in-memory setting changes here;
        /// saving happens in YTLX_InfoChanged.
        /// </summary>
        private void txtAbst_EditorButtonClick(object sender, EventArgs e)
        {
            SelectYTGS();
            //摘要来源变化
            if (PVSelectSourceVoucherForm.txtAbst.Tag != null)
            {
                this.PVManageUIC.PVVoucherSetting.YTGSID = Convert.ToInt32(PVSelectSourceVoucherForm.txtAbst.Tag);
            }
        }
        #endregion

        #region 私有函数
        /// <summary>
        /// Parses Para2 into option entries and builds one radio button per entry. Entries are
        /// separated by '@', and the fields inside an entry by '*': [0] '_'-joined prior workflow
        /// IDs, [1] voucher define ID, [2] bill generation type, [3] controller type name, [4]
        /// display name. For example, "3_4*20*1*Ns.SumUIC*TypeA@" yields workflows [3,4], voucher
        /// 20, type "1", controller "Ns.SumUIC" and caption "TypeA". The empty piece after the
        /// trailing '@' is skipped.
        /// </summary>
        private void SetSumSourceTypeOptionalControl()
        {
            //本模块定义并使用了一个下拉列表框供用户和程序沟通需要怎么选择条件进行到来源汇总出付款凭证的方式信息。
            //选择的依据来源于后端程序设置的控制数组（数组包含来源单据-付款凭证定义标识-业务单据(申请单)前流程数组-汇总控制器-类型名称以及相关的说明信息）
            //此下列表框默认成手工输入信息。 当控制数组作了相应的维护后，下拉列表框会默认其第一个类型信息进行查询。

            //创建业务单据对来源单据-付款凭证定义标识-业务单据(申请单)前流程的数组的集合关系的集合（集合）
            try
            {
                string[] wFDesc2VoucherDefines = PVManageUIC.pvManageForm.Para2.Split('@');

                string[] tempStrarry;
                int wfDescId = -1, voucherDefineId = -1;
                WFDescToVoucherDesc wFDescToVoucherDescItem = null;
                List<WFDescToVoucherDesc> wFDescToVoucherDescs = new List<WFDescToVoucherDesc>();
                List<int> thisWFDescIDs = new List<int>();
                // Collects the prior workflow IDs defined for the business document, and each
                // configured workflow ID must be among them. PreWFDescID is nullable, and .Value
                // throws when it has no value.
                for (int j = 0; j < PreWFDesc.Count; j++)
                {
                    thisWFDescIDs.Add(PreWFDesc[j].PreWFDescID.Value);
                }
                for (int i = 0; i < wFDesc2VoucherDefines.Length; i++)
                {
                    if (wFDesc2VoucherDefines[i].Length != 0)
                    {
                        wFDescToVoucherDescItem = new WFDescToVoucherDesc();
                        // An entry with fewer than five '*' fields fails on the index access. A
                        // non-numeric ID fails in Convert.ToInt32, which includes an empty field
                        // [0].
                        tempStrarry = wFDesc2VoucherDefines[i].Split('*');
                        string[] wfDescs = tempStrarry[0].Split('_');
                        if (wfDescs.Length == 0)
                        {
                            throw new System.Exception("系统配置错误：前流程与来源单据关系 中的 流程定义 没有找到！");
                        }
                        for (int j = 0; j < wfDescs.Length; j++)
                        {
                            wfDescId = Convert.ToInt32(wfDescs[j]);
                            // Any configured workflow ID missing from the business document's list
                            // aborts the whole load with a configuration error.
                            if (thisWFDescIDs.Contains(wfDescId))
                            {
                                wFDescToVoucherDescItem.PreWFDescList.Add(wfDescId);
                            }
                            else
                            {
                                throw new System.Exception("系统配置错误：前流程与来源单据关系 中的 前流程，没有包含在业务单据的 前流程定义 中！");
                            }
                        }
                        voucherDefineId = Convert.ToInt32(tempStrarry[1]);
                        if (tempStrarry[4].Length > 0)
                        {
                            wFDescToVoucherDescItem.TypeName = tempStrarry[4];
                        }
                        else
                        {
                            throw new System.Exception("系统配置错误：前流程与来源单据关系 中的 类型名称 没有找到！");
                        }
                        // The voucher definition is looked up by ID, and a null result is reported
                        // as a configuration error.
                        wFDescToVoucherDescItem.VoucherDefine = this.VMService.GetSingleVoucherDefineByID(voucherDefineId);
                        if (wFDescToVoucherDescItem.VoucherDefine == null)
                        {
                            throw new System.Exception("系统配置错误：前流程与来源单据关系 中的 单据定义 没有找到！");
                        }
                        wFDescToVoucherDescItem.BillGenType = tempStrarry[2];
                        wFDescToVoucherDescItem.SourceSumUIC = tempStrarry[3];
                        if (string.IsNullOrEmpty(wFDescToVoucherDescItem.SourceSumUIC))
                        {
                            throw new System.Exception("系统配置错误：前流程与来源单据关系 中的 来源单据汇总控制器 的定义没有找到！");
                        }
                        wFDescToVoucherDescs.Add(wFDescToVoucherDescItem);
                    }
                }
                //在业务界面界面上添加相关的控制按钮
                RadioButton optSumSourceType = null;
                RadioButton lastOptSourceType = null;

                //必须先删除原来创建的控件
                this.PVSelectSourceVoucherForm.pnlSumSourceType.Controls.Clear();
                for (int i = 0; i < wFDescToVoucherDescs.Count; i++)
                {
                    optSumSourceType = new RadioButton();

                    optSumSourceType.Tag = wFDescToVoucherDescs[i];
                    optSumSourceType.AutoSize = true;
                    optSumSourceType.Text = wFDescToVoucherDescs[i].TypeName;
                    optSumSourceType.Name = string.Format("opt{0}", i);
                    if (i == 0)
                    {
                        // Buttons are laid out in one row at y=5, starting at x=20. Each next
                        // button starts 10 pixels past the previous one's right edge: a first
                        // button 80 wide puts the second at x=110.
                        optSumSourceType.Location = new System.Drawing.Point(20, 5);
                    }
                    else
                    {
                        optSumSourceType.Location = new System.Drawing.Point(lastOptSourceType.Left + lastOptSourceType.Size.Width + 10, 5);
                    }
                    optSumSourceType.TabIndex = i;
                    optSumSourceType.UseVisualStyleBackColor = true;
                    optSumSourceType.Checked = false;
                    optSumSourceType.Enabled = true;

                    optSumSourceType.CheckedChanged += new EventHandler(SumSourceTypeChanged);
                    this.PVSelectSourceVoucherForm.pnlSumSourceType.Controls.Add(optSumSourceType);
                    lastOptSourceType = optSumSourceType;
                }
                // The manual option is always appended after the configured ones, with TabIndex
                // equal to the number of configured options.
                optSumSourceType = new RadioButton() ;
                optSumSourceType.Tag = "";
                optSumSourceType.AutoSize = true;
                optSumSourceType.Text = "手工输入";
                optSumSourceType.Name = "optMenual";
                if (lastOptSourceType == null)
                {
                    optSumSourceType.Location = new System.Drawing.Point(20, 5);
                }
                else
                {
                    optSumSourceType.Location = new System.Drawing.Point(lastOptSourceType.Left + lastOptSourceType.Size.Width + 10, 5);
                }
                optSumSourceType.TabIndex = wFDescToVoucherDescs.Count;
                optSumSourceType.UseVisualStyleBackColor = true;
                optSumSourceType.Checked = false;
                optSumSourceType.Enabled = true;

                optSumSourceType.CheckedChanged += new EventHandler(SumSourceTypeChanged);
                this.PVSelectSourceVoucherForm.pnlSumSourceType.Controls.Add(optSumSourceType);

                //设置第一个选项为默认值
                ((RadioButton)(PVSelectSourceVoucherForm.pnlSumSourceType.Controls[0])).Checked = true;
            }
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

        private void SaveNewTemplate()
        {
        }

        /// <summary>
        /// Collects one record per filled group in each row of the group grid and serializes the
        /// list with BinaryFormatter. Group g keeps its ColumnInfo in the Tag of column 2g, and its
        /// value text and tag in column 2g+1.
        /// </summary>
        private byte[] GetTemplateContentBytes()
        {
            string strText;
            ColumnInfo columnInfo = null;
            //保存模板
            List<RPSelectSourceCellData> columnInfoDatas = new List<RPSelectSourceCellData>();
            for (int rowIndex = 0; rowIndex < PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.RowCount; rowIndex++)
            {
                for (int groupIndex = 0; groupIndex < PVSourceSumBaseUIC.GroupCount; groupIndex++)
                {
                    strText = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, groupIndex * 2 + 1].Text;
                    columnInfo = (ColumnInfo)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, groupIndex * 2].Tag;
                    RPSelectSourceCellData cell_Data = new RPSelectSourceCellData();
                    cell_Data.FieldText = strText;
                    cell_Data.FieldTag = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, groupIndex * 2 + 1].Tag;
                    // A group without ColumnInfo ends scanning of that row only; later rows are
                    // still read. With GroupCount 3 and column 4 untagged, groups 0 and 1 are
                    // saved for that row.
                    if (columnInfo == null)
                    {
                        break;
                    }
                    else
                    {
                        cell_Data.Fieldname = columnInfo.DicColumn.ColumnCode;
                        columnInfoDatas.Add(cell_Data);
                    }
                }
            }
            MemoryStream stream = new MemoryStream();
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // BinaryFormatter needs RPSelectSourceCellData and every object held in FieldTag to be
            // serializable, or Serialize throws.
            binaryFormatter.Serialize(stream, columnInfoDatas);
            // The bytes are copied out with ToArray before the stream is closed.
            byte[] streamBytes = stream.ToArray();
            stream.Close();
            return streamBytes;
        }

        private void ImportTemplateInfo()
        {
        }

        /// <summary>
        /// Restores the YTLY option from the saved setting. Each Checked = true raises
        /// YTLX_InfoChanged, which writes the values back and saves them again.
        /// </summary>
        private void LoadPVVoucherSetting()
        {
            switch (this.PVManageUIC.PVVoucherSetting.YTLY)
            {
                case YTLY.Zy:
                    PVSelectSourceVoucherForm.txtYTLY_Custom.Text = "";
                    PVSelectSourceVoucherForm.optYTLY_XMMC.Checked = true;
                    break;
                case YTLY.Custom:
                    // The text is filled before the option is checked, so the handler triggered by
                    // Checked reads the restored text into CustomYT.
                    PVSelectSourceVoucherForm.txtYTLY_Custom.Text = this.PVManageUIC.PVVoucherSetting.CustomYT;

                    PVSelectSourceVoucherForm.optYTLY_Custom.Checked = true;
                    break;
                case YTLY.GS:
                    // The result is dereferenced without a null test. An item with ID -1 or an
                    // empty name is treated as no formula.
                    LANDANEX.DC.ElementItem elementItem = this.DCService.GetSingleElementItem("ACCTABST", this.PVManageUIC.PVVoucherSetting.YTGSID);
                    if (elementItem.ElementItemID == -1 || elementItem.ElemnetItemName == null || elementItem.ElemnetItemName.Length == 0)
                    {
                        PVSelectSourceVoucherForm.txtAbst.Text = "";
                        PVSelectSourceVoucherForm.txtAbst.Tag = null;
                    }
                    else
                    {
                        PVSelectSourceVoucherForm.txtAbst.Text = elementItem.ElemnetItemName;
                        PVSelectSourceVoucherForm.txtAbst.Tag = this.PVManageUIC.PVVoucherSetting.YTGSID;
                    }
                    // With GS checked and no formula in txtAbst, the handler may open the picker
                    // straight away when ACCTABST has items.
                    PVSelectSourceVoucherForm.optYTLY_GS.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Requests an ACCTABST item for the current AcctID through PTElement. A result whose
        /// ElementItemCode is null counts as no selection and leaves txtAbst unchanged; otherwise
        /// the item's ID goes into the Tag and its name into the text.
        /// </summary>
        void SelectYTGS()
        {
            DC.ElementItem elementItem = new DC.ElementItem();
            elementItem = PT.DC.PTElement.GetSingleElementItemByForm("ACCTABST", -1, -1, Framework.ApplicationContext.BusinessParameters.AcctID);
            if (elementItem.ElementItemCode != null)
            {
                PVSelectSourceVoucherForm.txtAbst.Tag = elementItem.ElementItemID;
                PVSelectSourceVoucherForm.txtAbst.Text = elementItem.ElemnetItemName;
            }
        }
        #endregion
    }
}
#pragma warning restore 1591
