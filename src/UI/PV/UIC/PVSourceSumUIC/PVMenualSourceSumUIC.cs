/*
 * Drives manual entry on the source voucher selection form by building an editable grid from the
 * main voucher's columns, with two columns per field, where the user types or picks values.
 * InitializeUI lays out the grid and prefills the date, user and amount. It then calls the
 * cell-changed handler directly, and that handler's finally block attaches the grid's
 * cell-changed, key-press and edit-mode handlers; EndUI detaches them again. Lazily cached row and
 * column positions of the payer and receiver fields let the handlers find those cells. Picking a
 * payer or receiver item starts a database lookup by item id, which fills the related bank name,
 * bank number and account cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LANDANEX.PT.FpSpeadControl;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread;
using LANDANEX.DC;
using System.Collections;
using LANDANEX.SF.UI.PV.Forms;
using System.Data;
using Raltetec.Tools.UtilityLib;
using LANDANEX.Framework;

namespace LANDANEX.SF.UI.PV.UIC.PVSourceSumUIC
{
    /// <summary>
    /// 客户端汇总
    /// </summary>
    internal class PVMenualSourceSumUIC : PVSourceSumBaseUIC
    {
        //声明一个执行方法，以方便反复调用
        private delegate void SetCellText(FpSpread fsdata,int row,int col,string text, object tag);
        
        /// <summary>
        /// Cached grid column of the PAYNAME value cell; null means it has not been looked up yet.
        /// This field and the other position fields below are filled on first read and kept for the
        /// life of the object, so they rely on the grid layout set in InitializeUI staying the same
        /// afterwards.
        /// </summary>
        private int? mPayNameColIndex = null;
        /// <summary>
        /// 付款人名称,所在列编号
        /// </summary>
        public int? PayNameColIndex
        {
            get
            {
                if (!mPayNameColIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    // Asks the style helper where the field coded PAYNAME sits in a grid laid out
                    // with GroupCount field pairs per row. Only the column is kept here; the row
                    // is cached separately by PayNameRowIndex through its own lookup.
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYNAME", GroupCount, out beginRow, out beginCol);
                    mPayNameColIndex = beginCol;
                }
                return mPayNameColIndex;
            }
        }

        /// <summary>
        /// Same lazy lookup as PayNameColIndex, for the payer bank name field PAYBANKNAME.
        /// </summary>
        private int? mPayBankNameColIndex = null;
        /// <summary>
        ///付款行名称 ,所在列编号
        /// </summary>
        public int? PayBankNameColIndex
        {
            get
            {
                if (!mPayBankNameColIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYBANKNAME", GroupCount, out beginRow, out beginCol);
                    mPayBankNameColIndex = beginCol;
                }
                return mPayBankNameColIndex;
            }
        }

        /// <summary>
        /// Same lazy lookup, for the payer bank number field PAYBANKNO.
        /// </summary>
        private int? mPayBankNOColIndex = null;
        /// <summary>
        /// 付款行号,所在列编号
        /// </summary>
        public int? PayBankNOColIndex
        {
            get
            {
                if (!mPayBankNOColIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYBANKNO", GroupCount, out beginRow, out beginCol);
                    mPayBankNOColIndex = beginCol;
                }
                return mPayBankNOColIndex;
            }
        }

        /// <summary>
        /// Same lazy lookup, for the payer account field PAYACCOUNT.
        /// </summary>
        private int? mPayAccountColIndex = null;
        /// <summary>
        /// 付款账号,所在列编号
        /// </summary>
        public int? PayAccountColIndex
        {
            get
            {
                if (!mPayAccountColIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYACCOUNT", GroupCount, out beginRow, out beginCol);
                    mPayAccountColIndex = beginCol;
                }
                return mPayAccountColIndex;
            }
        }

        /// <summary>
        /// Same lazy lookup, for the receiver name field RECINAME.
        /// </summary>
        private int? mReciNameColIndex = null;
        /// <summary>
        /// 收款人名称,所在列编号
        /// </summary>
        public int? ReciNameColIndex
        {
            get
            {
                if (!mReciNameColIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECINAME", GroupCount, out beginRow, out beginCol);
                    mReciNameColIndex = beginCol;
                }
                return mReciNameColIndex;
            }
        }

        /// <summary>
        /// Same lazy lookup, for the receiver bank name field RECIBANKNAME;
        /// grdMainVoucher_EditModeOn writes the looked-up bank name here.
        /// </summary>
        private int? mReciBankNameColIndex = null;
        /// <summary>
        /// 收款行名称,所在列编号
        /// </summary>
        public int? ReciBankNameColIndex
        {
            get
            {
                if (!mReciBankNameColIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIBANKNAME", GroupCount, out beginRow, out beginCol);
                    mReciBankNameColIndex = beginCol;
                }
                return mReciBankNameColIndex;
            }
        }

        /// <summary>
        /// Same lazy lookup, for the receiver bank number field RECIBANKNO.
        /// </summary>
        private int? mReciBankNOColIndex = null;
        /// <summary>
        /// 收款行号,所在列编号
        /// </summary>
        public int? ReciBankNOColIndex
        {
            get
            {
                if (!mReciBankNOColIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIBANKNO", GroupCount, out beginRow, out beginCol);
                    mReciBankNOColIndex = beginCol;
                }
                return mReciBankNOColIndex;
            }
        }

        /// <summary>
        /// Same lazy lookup, for the receiver account field RECIACCOUNT.
        /// </summary>
        private int? mReciAccountColIndex = null;
        /// <summary>
        /// 收款账号,所在列编号
        /// </summary>
        public int? ReciAccountColIndex
        {
            get
            {
                if (!mReciAccountColIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIACCOUNT", GroupCount, out beginRow, out beginCol);
                    mReciAccountColIndex = beginCol;
                }
                return mReciAccountColIndex;
            }
        }

        /// <summary>
        /// Row of the PAYNAME value cell, found by the same lookup as PayNameColIndex but keeping
        /// the row output. Together the two give the one cell that ActiveSheet_CellChanged reacts
        /// to.
        /// </summary>
        private int? mPayNameRowIndex = null;
        /// <summary>
        /// 付款人名称,所在行编号
        /// </summary>
        public int? PayNameRowIndex
        {
            get
            {
                if (!mPayNameRowIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYNAME", GroupCount, out beginRow, out beginCol);
                    mPayNameRowIndex = beginRow;
                }
                return mPayNameRowIndex;
            }
        }

        /// <summary>
        /// Row counterpart of PayBankNameColIndex; both are needed to address the payer bank name
        /// cell.
        /// </summary>
        private int? mPayBankNameRowIndex = null;
        /// <summary>
        /// 付款行名称,所在行编号
        /// </summary>
        public int? PayBankNameRowIndex
        {
            get
            {
                if (!mPayBankNameRowIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYBANKNAME", GroupCount, out beginRow, out beginCol);
                    mPayBankNameRowIndex = beginRow;
                }
                return mPayBankNameRowIndex;
            }
        }

        /// <summary>
        /// Row counterpart of PayBankNOColIndex.
        /// </summary>
        private int? mPayBankNORowIndex = null;
        /// <summary>
        /// 付款行号,所在行编号
        /// </summary>
        public int? PayBankNORowIndex
        {
            get
            {
                if (!mPayBankNORowIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYBANKNO", GroupCount, out beginRow, out beginCol);
                    mPayBankNORowIndex = beginRow;
                }
                return mPayBankNORowIndex;
            }
        }

        /// <summary>
        /// Row counterpart of PayAccountColIndex.
        /// </summary>
        private int? mPayAccountRowIndex = null;
        /// <summary>
        /// 付款账号,所在行编号
        /// </summary>
        public int? PayAccountRowIndex
        {
            get
            {
                if (!mPayAccountRowIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYACCOUNT", GroupCount, out beginRow, out beginCol);
                    mPayAccountRowIndex = beginRow;
                }
                return mPayAccountRowIndex;
            }
        }

        /// <summary>
        /// Row counterpart of ReciNameColIndex.
        /// </summary>
        private int? mReciNameRowIndex = null;
        /// <summary>
        /// 收款人名称,所在行编号
        /// </summary>
        public int? ReciNameRowIndex
        {
            get
            {
                if (!mReciNameRowIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECINAME", GroupCount, out beginRow, out beginCol);
                    mReciNameRowIndex = beginRow;
                }
                return mReciNameRowIndex;
            }
        }

        /// <summary>
        /// Row counterpart of ReciBankNameColIndex.
        /// </summary>
        private int? mReciBankNameRowIndex = null;
        /// <summary>
        /// 收款行名称,所在行编号
        /// </summary>
        public int? ReciBankNameRowIndex
        {
            get
            {
                if (!mReciBankNameRowIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIBANKNAME", GroupCount, out beginRow, out beginCol);
                    mReciBankNameRowIndex = beginRow;
                }
                return mReciBankNameRowIndex;
            }
        }

        /// <summary>
        /// Row counterpart of ReciBankNOColIndex.
        /// </summary>
        private int? mReciBankNORowIndex = null;
        /// <summary>
        /// 收款行号,所在行编号
        /// </summary>
        public int? ReciBankNORowIndex
        {
            get
            {
                if (!mReciBankNORowIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIBANKNO", GroupCount, out beginRow, out beginCol);
                    mReciBankNORowIndex = beginRow;
                }
                return mReciBankNORowIndex;
            }
        }

        /// <summary>
        /// Row counterpart of ReciAccountColIndex.
        /// </summary>
        private int? mReciAccountRowIndex = null;
        /// <summary>
        /// 收款账号,所在行编号
        /// </summary>
        public int? ReciAccountRowIndex
        {
            get
            {
                if (!mReciAccountRowIndex.HasValue)
                {
                    int beginRow = 0;
                    int beginCol = 0;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIACCOUNT", GroupCount, out beginRow, out beginCol);
                    mReciAccountRowIndex = beginRow;
                }
                return mReciAccountRowIndex;
            }
        }

        /// <summary>
        /// Cached code of the entity table behind the LIQUBANK element; payer details are queried
        /// from it by item id. A length of zero marks it as not yet resolved.
        /// </summary>
        private string mPayNameElementTableName = "";
        /// <summary>
        /// 付款人名称所对应的实体表名称
        /// </summary>
        public string PayNameElementTableName
        {
            get
            {
                if (mPayNameElementTableName.Length == 0)
                {
                    // Resolved through the data-dictionary service on first read and reused on
                    // later reads.
                    mPayNameElementTableName = DCService.GetSingleTableByElement("LIQUBANK").TableCode;
                }
                return mPayNameElementTableName;
            }
        }

        /// <summary>
        /// Table queried for receiver account details after a receiver is picked in
        /// grdMainVoucher_EditModeOn. Unlike the payer table, its name is fixed rather than
        /// resolved from an element.
        /// </summary>
        private string mReciNameElementTableName;
        /// <summary>
        /// 收款人账号所对应的实体表名称
        /// </summary>
        public string ReciNameElementTableName
        {
            get 
            {
                if (string.IsNullOrEmpty(mReciNameElementTableName))
                {
                    mReciNameElementTableName = "t_dicbankaccount";
                }
                return mReciNameElementTableName;
            }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public PVMenualSourceSumUIC(PVSelectSourceVoucherForm selectSourceVoucherForm, PVManageUIC pvManageUIC
            , Dictionary<string, string> elementDataRight,List<int> preWFDescList, int sourceVoucherId, String billGenType)
            : base(selectSourceVoucherForm, pvManageUIC, elementDataRight, preWFDescList, sourceVoucherId, billGenType)
        {
        }

        /// <summary>
        /// 初始化界面显示
        /// </summary>
        internal override void InitializeUI()
        {
            try
            {
                // Hides the summary-element group, the source-bill grid panel and the voucher
                // settings panel and disables the splitter, which leaves the group voucher grid as
                // the working area.
                PVSelectSourceVoucherForm.grpSumElement.Visible = false;
                PVSelectSourceVoucherForm.pnlSourceVoucherDataGrid.Visible = false;
                PVSelectSourceVoucherForm.pnlVoucherSetting.Visible = false;
                PVSelectSourceVoucherForm.splMid.Enabled = false;
                //构造用于客户端汇总的表格
                SortedList<int, ColumnInfo> icolumnInfoToUsableColOrder = new SortedList<int, ColumnInfo>();
                // Keys are the main voucher's column indexes, so the SortedList hands the column
                // infos to the layout routine in their original left-to-right order.
                string columnCode = "";
                // Column 0 is skipped. Bill-source columns are kept out of the manual grid;
                // the payer fields are located later by code, so the layout routine must
                // place them.
                for (int col = 1; col < PVManageUIC.FPMainVoucher.ActiveSheet.ColumnCount; col++)
                {
                    // Each header cell in row 0 of the main voucher carries its ColumnInfo in Tag,
                    // and the cast expects every header from column 1 onward to have one.
                    columnCode = ((ColumnInfo)PVManageUIC.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, col].Tag).DicColumn.ColumnCode;
                    if (columnCode != "SFPAYNO" && columnCode != "BILLGENTYPE"  &&
                        columnCode != "PAYACCOUNTID")
                    {
                        icolumnInfoToUsableColOrder.Add(col, (ColumnInfo)PVManageUIC.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, col].Tag);
                    }
                }
                // Lays out the group grid from the chosen column infos with GroupCount fields per
                // row, passing the current user and menu along. Every later position lookup in
                // this class depends on this layout.
                PVManageUIC.RPDataGridStyleUIC.SetGroupVoucherDataGrid(PVManageUIC.FPMainVoucher, PVSelectSourceVoucherForm.groupVoucherDataGrid, GroupCount,
                    true, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, MenuId, icolumnInfoToUsableColOrder);
                int beginCol = 1;
                //初始化表格设置为可编辑
                for (int i = 0; i < PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.RowCount; i++)
                {
                    // Value cells sit at odd columns, and the label cell holding each one's
                    // ColumnInfo sits just to its left. With GroupCount 3, the loop visits value
                    // columns 1, 3 and 5, whose labels are 0, 2 and 4.
                    beginCol = 1;
                    for (; beginCol < GroupCount * 2; beginCol += 2)
                    {
                        // A label cell without a ColumnInfo is skipped when clearing the read-only
                        // flag, but its value cell is still unlocked.
                        if (PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, beginCol - 1].Tag != null)
                        {
                            ((ColumnInfo)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, beginCol - 1].Tag).VmMainShow.IsReadOnly = 0;
                        }
                        PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, beginCol].Locked = false;
                    }
                }
                int beginRow = 0;
                // Prefills the fill date with today's date as yyyy-MM-dd, the fill person with the
                // logged-in user name and the amount with 0. beginRow and beginCol are reused as
                // out targets for each lookup.
                this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "FILLDATE", GroupCount, out beginRow, out beginCol);
                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[beginRow, beginCol].Text = DateTime.Now.ToString("yyyy-MM-dd");
                this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "FILLPERSON", GroupCount, out beginRow, out beginCol);
                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[beginRow, beginCol].Text = LANDANEX.Framework.ApplicationContext.BusinessParameters.UserName;
                this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "AMT", GroupCount, out beginRow, out beginCol);
                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[beginRow, beginCol].Value = 0;
                // Calling the handler directly fills the payer bank details if the payer cell
                // already carries an item. Its finally block is also what first attaches the
                // grid's three event handlers, so this call has to stay last.
                ActiveSheet_CellChanged(PVSelectSourceVoucherForm.groupVoucherDataGrid, new SheetViewEventArgs(PayNameRowIndex.Value, PayNameColIndex.Value));
            }
            catch (Exception error)
            {
                // Any failure during setup is passed on to the caller.
                throw error;
            }
        }

        /// <summary>
        /// 结束汇总显示
        /// </summary>
        internal override void EndUI()
        {
            // Detaches the three handlers that ActiveSheet_CellChanged attaches, so the grid stops
            // reacting once this mode ends.
            PVSelectSourceVoucherForm.groupVoucherDataGrid.KeyPress -= new KeyPressEventHandler(groupVoucherDataGrid_KeyPress);
            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.CellChanged -= new SheetViewEventHandler(ActiveSheet_CellChanged);
            PVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn -= new EventHandler(grdMainVoucher_EditModeOn);
        }

        /// <summary>
        /// 汇总源凭证数据
        /// </summary>
        internal override void SumSourceVoucherData(ref System.Data.DataTable sumData, ref string bussnessVoucherdetailDataSQL, ref SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos)
        {
           
        }

        /// <summary>
        /// 是否有汇总数据
        /// </summary>
        internal override bool ValidateHaveSumData()
        {
            // Always reports that there is data, whatever the grid holds.
            return true;
        }

        /// <summary>
        /// 查询源单据数据
        /// </summary>
        internal override void QuerySourceVoucher()
        { 
        }
        #region 事件
       
        /// <summary>
        /// Runs when a grid cell enters edit mode and reads the ColumnInfo from the label cell to
        /// the left of the active cell. For pickable fields it opens a selection dialog in place of
        /// typing. The picked text and tag are written through BeginInvoke, so the write happens
        /// after the current edit has been cancelled.
        /// </summary>
        void grdMainVoucher_EditModeOn(object sender, EventArgs e)
        {
            try
            {
                FpSpread fsMainVoucherFpShow = PVSelectSourceVoucherForm.groupVoucherDataGrid;

                object objColumnInfo = fsMainVoucherFpShow.ActiveSheet.Cells[fsMainVoucherFpShow.ActiveSheet.ActiveCell.Row.Index,
                    fsMainVoucherFpShow.ActiveSheet.ActiveCell.Column.Index - 1].Tag;

                // A null tag means there is no field info for this position, so normal editing
                // goes ahead.
                if (objColumnInfo == null)
                {
                    return;
                }
                ColumnInfo mainVoucherColumInfo = (ColumnInfo)objColumnInfo;
                // Fields marked ForbidModify get no dialog and keep normal editing.
                if (mainVoucherColumInfo.ForbidModify)
                {
                    return;
                }
                int curActiveRow = fsMainVoucherFpShow.ActiveSheet.ActiveCell.Row.Index;
                int curActiveCol = fsMainVoucherFpShow.ActiveSheet.ActiveCell.Column.Index;

                //判断是否选择元素
                if (mainVoucherColumInfo.VmMainShow.InputStyle == (int)emVoucherInputStyleType.InputStyle.emSelectElement &&
                    mainVoucherColumInfo.VmMainShow.IsReadOnly == 0)
                {
                    string text = "";
                    object tag = null;
                    // For editable element-select fields, the selection dialog fills the active
                    // cell itself. Its text and tag are read back and re-applied once edit mode
                    // has been cancelled.
                    if (this.PVManageUIC.RPDataGridStyleUIC.SelElementItemByForm(fsMainVoucherFpShow, curActiveRow, curActiveCol, mainVoucherColumInfo)
                        == DialogResult.OK)
                    {
                        text = fsMainVoucherFpShow.ActiveSheet.Cells[curActiveRow, curActiveCol].Text;
                        tag = fsMainVoucherFpShow.ActiveSheet.Cells[curActiveRow, curActiveCol].Tag;
                        fsMainVoucherFpShow.ActiveSheet.Columns[curActiveCol].ResetWidth();
                        fsMainVoucherFpShow.CancelCellEditing();
                        SetCellText cellText = new SetCellText(SetCellTextAndTag);
                        PVSelectSourceVoucherForm.BeginInvoke(cellText, fsMainVoucherFpShow, curActiveRow, curActiveCol, text, tag);
                    }else
                    {
                        // If the dialog is not confirmed, both the cell's text and its tag are
                        // cleared rather than left as they were.
                        text = "";
                        tag = null;
                        fsMainVoucherFpShow.CancelCellEditing();
                        SetCellText cellText = new SetCellText(SetCellTextAndTag);
                        PVSelectSourceVoucherForm.BeginInvoke(cellText, fsMainVoucherFpShow, curActiveRow, curActiveCol, text, tag);
                    }
                }
                else
                {
                    //对收款账户,摘要进行特殊处理
                    if (mainVoucherColumInfo.DicColumn.ColumnCode.ToUpper() == "RECINAME" && fsMainVoucherFpShow.ActiveSheet.ActiveCell.Text.Length == 0)
                    {
                        // An empty receiver name cell opens a pick list for the SFRECEIVEACCOUNT
                        // element. CodeType is set to 1 on the shared ColumnInfo before the dialog
                        // opens, and that value stays on the object afterwards.
                        string text = "";
                        object tag = null;
                        mainVoucherColumInfo.DicColumn.CodeType = 1;
                        if (this.PVManageUIC.RPDataGridStyleUIC.SelElementItemByForm(fsMainVoucherFpShow, curActiveRow, curActiveCol, mainVoucherColumInfo,"SFRECEIVEACCOUNT")
                           == DialogResult.OK)
                        {
                            text = fsMainVoucherFpShow.ActiveSheet.Cells[curActiveRow, curActiveCol].Text;
                            tag = fsMainVoucherFpShow.ActiveSheet.Cells[curActiveRow, curActiveCol].Tag;
                        }
                        fsMainVoucherFpShow.CancelCellEditing();
                        SetCellText cellText = new SetCellText(SetCellTextAndTag);
                        // The delegate is queued even when the dialog is cancelled, and in that
                        // case it clears the cell because text and tag are still empty and null.
                        fsMainVoucherFpShow.BeginInvoke(cellText, fsMainVoucherFpShow, curActiveRow, curActiveCol, text, tag);
                        if (tag != null)
                        {
                            // The picked tag is an ElementItem, and its ElementItemID is matched
                            // against the ITEMID column of the receiver account table.
                            ElementItem reciCurItem = (ElementItem)tag;
                            string sql = string.Format("SELECT * FROM {0}{1} WHERE ITEMID={2}",
                                Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, ReciNameElementTableName, reciCurItem.ElementItemID);
                            DataTable dataTable = PVManageUIC.PVManageService.FindDataBySQL(sql);
                            float fitWidth = 0;
                            // Only the first matching row is used; if no row matches, the bank
                            // cells are left unchanged.
                            if (dataTable.Rows.Count > 0)
                            { 
                                //设置银行行号
                                curActiveRow = ReciBankNORowIndex.Value;
                                curActiveCol = ReciBankNOColIndex.Value;
                                text = dataTable.Rows[0]["BANKNO"].ToString();
                                // The bank number, bank name and account are each written through
                                // the same queued delegate, which refits the column after writing.
                                // The width set right after each queue call is computed before
                                // that queued write runs.
                                fsMainVoucherFpShow.BeginInvoke(cellText, fsMainVoucherFpShow, curActiveRow, curActiveCol, text, null);
                                fitWidth = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[curActiveCol].GetPreferredWidth();
                                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[curActiveCol].Width = fitWidth;

                                //设置银行名称
                                curActiveRow = ReciBankNameRowIndex.Value;
                                curActiveCol = ReciBankNameColIndex.Value;
                                text = dataTable.Rows[0]["BANKNAME"].ToString();
                                fsMainVoucherFpShow.BeginInvoke(cellText, fsMainVoucherFpShow, curActiveRow, curActiveCol, text, null);
                                fitWidth = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[curActiveCol].GetPreferredWidth();
                                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[curActiveCol].Width = fitWidth;

                                //设置银行账号
                                curActiveRow = ReciAccountRowIndex.Value;
                                curActiveCol = ReciAccountColIndex.Value;
                                text = dataTable.Rows[0]["ACCOUNTCODE"].ToString();
                                fsMainVoucherFpShow.BeginInvoke(cellText, fsMainVoucherFpShow, curActiveRow, curActiveCol, text, null);
                                fitWidth = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[curActiveCol].GetPreferredWidth();
                                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[curActiveCol].Width = fitWidth;
                            }
                        }
                        fsMainVoucherFpShow.CancelCellEditing();
                    }
                    else if (mainVoucherColumInfo.DicColumn.ColumnCode.ToUpper() == "DIGEST" && fsMainVoucherFpShow.ActiveSheet.ActiveCell.Text.Length == 0)
                    {
                        // An empty digest cell opens a pick list for the PURPOSEOFFUND element in
                        // the same way, with no follow-up lookup.
                        string text = "";
                        object tag = null;
                        mainVoucherColumInfo.DicColumn.CodeType = 1;
                        if (this.PVManageUIC.RPDataGridStyleUIC.SelElementItemByForm(fsMainVoucherFpShow, curActiveRow, curActiveCol, mainVoucherColumInfo, "PURPOSEOFFUND")
                           == DialogResult.OK)
                        {
                            text = fsMainVoucherFpShow.ActiveSheet.Cells[curActiveRow, curActiveCol].Text;
                            tag = fsMainVoucherFpShow.ActiveSheet.Cells[curActiveRow, curActiveCol].Tag;
                        }
                        fsMainVoucherFpShow.CancelCellEditing();
                        SetCellText cellText = new SetCellText(SetCellTextAndTag);
                        fsMainVoucherFpShow.BeginInvoke(cellText, fsMainVoucherFpShow, curActiveRow, curActiveCol, text, tag);
                        fsMainVoucherFpShow.CancelCellEditing();
                    }
                }
            }
            catch (Exception error)
            {
                // Errors are shown to the user through the message resource instead of being
                // passed up.
                ShowErrorMsg(Resource.ERROR_PV_61013,error);
            }
        }

        /// <summary>
        /// Reacts to a changed cell, but only the payer name cell with an ElementItem tag leads to
        /// any work. The item id is looked up in the LIQUBANK entity table, and the first row fills
        /// the payer display name, bank name, bank code and account, refitting each column to its
        /// text.
        /// </summary>
        void ActiveSheet_CellChanged(object sender, SheetViewEventArgs e)
        {
            try
            {
                // All three handlers are detached first, so the cell writes below run without
                // them. The finally block re-adds them, and removing before adding keeps each
                // handler attached exactly once however often this runs.
                this.PVSelectSourceVoucherForm.groupVoucherDataGrid.KeyPress -= new KeyPressEventHandler(groupVoucherDataGrid_KeyPress);
                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.CellChanged -= new SheetViewEventHandler(ActiveSheet_CellChanged);
                PVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn -= new EventHandler(grdMainVoucher_EditModeOn);
                if (e.Row == PayNameRowIndex.Value)
                {
                    if (e.Column == PayNameColIndex.Value)
                    {
                        // A payer cell typed by hand has no tag, so no lookup happens.
                        if (PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[e.Row, e.Column].Tag != null)
                        {
                            ElementItem curItem = (ElementItem)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[e.Row, e.Column].Tag;
                            string sql = string.Format("SELECT * FROM {0}{1} WHERE ITEMID={2}",
                                Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, PayNameElementTableName, curItem.ElementItemID);
                            DataTable dataTable = PVManageUIC.PVManageService.FindDataBySQL(sql);
                            float fitWidth = 0;
                            if (dataTable.Rows.Count > 0)
                            {
                                //设置付款人名称
                                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[e.Row, e.Column].Text = dataTable.Rows[0]["LIQUDISPNAME"].ToString();
                                fitWidth = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[e.Column].GetPreferredWidth();
                                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[e.Column].Width = fitWidth;
                                //设置付款行名称
                                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[PayBankNameRowIndex.Value, PayBankNameColIndex.Value].Text = dataTable.Rows[0]["LIQUBANKNAME"].ToString();
                                fitWidth = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[PayBankNameColIndex.Value].GetPreferredWidth();
                                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[PayBankNameColIndex.Value].Width = fitWidth;
                                //设置付款行号
                                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[PayBankNORowIndex.Value, PayBankNOColIndex.Value].Text = dataTable.Rows[0]["LIQUBANKCODE"].ToString();
                                fitWidth = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[PayBankNOColIndex.Value].GetPreferredWidth();
                                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[PayBankNOColIndex.Value].Width = fitWidth;
                                //设置付款账号
                                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[PayAccountRowIndex.Value, PayAccountColIndex.Value].Text = dataTable.Rows[0]["LIQUACCOUNT"].ToString();   
                                fitWidth = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[PayAccountColIndex.Value].GetPreferredWidth();
                                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[PayAccountColIndex.Value].Width = fitWidth;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs even after an error, which the empty catch drops, so the handlers are put
                // back in every case.
                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.CellChanged += new SheetViewEventHandler(ActiveSheet_CellChanged);
                this.PVSelectSourceVoucherForm.groupVoucherDataGrid.KeyPress += new KeyPressEventHandler(groupVoucherDataGrid_KeyPress);
                PVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn += new EventHandler(grdMainVoucher_EditModeOn);
            }
        }

        /// <summary>
        /// In a non-empty grid, Enter moves to the next value cell; other keys are left to the
        /// grid.
        /// </summary>
        void groupVoucherDataGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.RowCount == 0)
            {
                return;
            }
            int curRow = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveRowIndex;
            int curCol = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumnIndex;
            if (e.KeyChar == '\r')
            {
                MoveNextCell(curCol, curRow);
            }
        }

        /// <summary>
        /// 设置指定行列的文本
        /// 调用此方法是为了先退出编辑模式设置
        /// </summary>
        private void SetCellTextAndTag(FpSpread fsdata, int row, int col, string text, object tag)
        {
            fsdata.ActiveSheet.Cells[row, col].Text = text;
            fsdata.ActiveSheet.Cells[row, col].Tag = tag;
            // The column is refitted to its preferred width for the new text, so a longer value
            // widens it.
            float fitWidth = fsdata.ActiveSheet.Columns[col].GetPreferredWidth();
            fsdata.ActiveSheet.Columns[col].Width = fitWidth;
        }
        /// <summary>
        /// 移动到下一单元格
        /// </summary>
        /// <param name="curColumn">指定的列</param>
        /// <param name="curRow">指定的行</param>
        private void MoveNextCell(int curColumn, int curRow)
        {
            // Only value cells, which sit at odd columns, have a next cell; from a label column
            // Enter does nothing. With GroupCount 3 the value columns are 1, 3 and 5. From 1 or 3
            // the move is two columns to the right; from 5, since 5 + 1 == 6, it wraps to column 1
            // of the next row.
            if (curColumn % 2 == 1)
            {
                if (curColumn + 1 == GroupCount * 2)
                {
                    PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveRowIndex = curRow + 1;
                    PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumnIndex = 1;
                }
                else
                {
                    PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumnIndex = curColumn + 2;
                }
            }
        }
        #endregion
    }
    
}
