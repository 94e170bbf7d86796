/*
 * Loads an Excel workbook through a modal dialog and copies selected rows of it into the main
 * voucher grid of a revenue bill form. When the dialog loads, SetSelectField builds a mapping
 * grid. In it, each editable voucher field gets a locked label cell, with the field's column
 * metadata in its Tag, and a number cell next to it holding the 1-based Excel column to read. The
 * import button opens the chosen file into a new fpSource and closes the dialog with OK.
 * ImpRevenueExcelFileData then appends one voucher row for each source row in the chosen range,
 * sets fixed defaults and copies each mapped cell, resolving element codes and business dates
 * along the way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.PT.UIControl;
using LANDANEX.VM.Model;
using LANDANEX.PT.FpSpeadControl;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace LANDANEX.SF.UI.BILL
{
    /// <summary>
    /// 从Excel导入收入数据
    /// </summary>
    public class BillImpExcelFileUIC : BaseUIC
    {
        /// <summary>
        /// The dialog this controller attaches its handlers to; every method reaches the form's
        /// controls through CurrForm.
        /// </summary>
        private BillImpExcelFileForm currForm;

        /// <summary>
        /// Style helper created in the Load handler over the fpSource present at that moment; it
        /// stays null until the form has loaded.
        /// </summary>
        private FpSpreadStyle mGridUIC;

        /// <summary>
        /// 当前窗口
        /// </summary>
        public BillImpExcelFileForm CurrForm
        {
            get { return currForm; }
            set { currForm = value; }
        }

        /// <summary>
        /// FPSPREAD的模版样式
        /// </summary>
        private FpSpreadStyle GridUIC { get { return mGridUIC; } }

        /// <summary>
        /// 收入凭证定义的内核对象
        /// </summary>
        private VmVoucherDefine voucherDefineInfo;
        /// <summary>
        /// 收入凭证定义的数据库表对象
        /// </summary>
        private DicTable voucherMainTableDefine;
        /// <summary>
        /// 数据权限
        /// </summary>
        private string dataRight;

        private string DataRight
        {
            get { return dataRight; }
            set { dataRight = value; }
        }

        internal string TableAliaseName { get { return "t"; } }
        /// <summary>
        /// Fixed definition ID passed to GetSingleVoucherDefineByID in the constructor.
        /// </summary>
        private readonly int SourceVoucherID = 737;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="infoForm">主窗口</param>
        public BillImpExcelFileUIC(BillImpExcelFileForm infoForm) :  base (infoForm)
        {
            // The form is assigned before the handlers are wired, because every handler reads its
            // controls through CurrForm.
            CurrForm = infoForm;
            CurrForm.Load += new EventHandler(BillRevenueImpExcelForm_Load);
            CurrForm.btnClose.Click += new EventHandler(btnClose_Click);
            CurrForm.btnImport.Click += new EventHandler(btnImport_Click);
            CurrForm.txtPath.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(txtPath_EditorButtonClick);

            // If no definition exists for SourceVoucherID, voucherMainTableDefine is simply left
            // null and the constructor does not throw.
            voucherDefineInfo = VMService.GetSingleVoucherDefineByID(SourceVoucherID);
            if (voucherDefineInfo != null)
            {
                voucherMainTableDefine = DCService.GetSingleTable(voucherDefineInfo.VoucherMainTable);
            }
        }

        #region 获得Excel文件数据
        /// <summary>
        /// 从Excel文件数据导入主VOUCHER
        /// </summary>
        /// <param name="busnessForm">当前窗口</param>
        /// <param name="actionDesc">收入凭证操作描述对象</param>
        /// <param name="dialogResult">返回DailogResult类型值</param>
        public void ImpRevenueExcelFileData(BillRevenueForm busnessForm, LANDANEX.WF.Model.WFActionDesc actionDesc, out DialogResult dialogResult)
        {
            string msg = "导入Excel数据时出现错误！";
            try
            {
                // MenuID is copied before ShowDialog because the Load handler runs during
                // ShowDialog and passes CurrForm.MenuID to FpSpreadStyle and SetSelectField.
                CurrForm.MenuID = busnessForm.MenuID;
                // Blocks until the dialog closes. btnImport_Click closes it with OK after loading
                // the file, and btnClose_Click closes it with No, which reaches the else branch
                // and is reported as Cancel.
                dialogResult = CurrForm.ShowDialog(busnessForm);
                if (dialogResult == DialogResult.OK)
                {
                    // fpSource here is the instance that btnImport_Click created and filled from
                    // the workbook.
                    if (CurrForm.fpSource.ActiveSheet.RowCount > 0)
                    {
                        // Start and end numbers are 1-based and inclusive. With start 2 and end 4,
                        // zero-based source rows 1, 2 and 3 (read as i - 1) each become one
                        // voucher row, and an end below the start imports nothing.
                        for (int i = Convert.ToInt32(CurrForm.numStartRow.Value); i <= Convert.ToInt32(CurrForm.numEndRow.Value); i++)
                        {
                            // The summary row is removed before the row count is read, so the
                            // count reflects the grid without it.
                            busnessForm.RevenueManaUIC.RemoveSumRow();

                            // Captured before AddMainRow. Every mapped value below is written at
                            // this index, the position just past the rows present before the
                            // append.
                            Int32 rowIndex = busnessForm.RevenueManaUIC.FPMainVoucher.ActiveSheet.RowCount;

                            // If a row cannot be added, the whole import stops at that point. Rows
                            // already added stay, and dialogResult remains OK.
                            if (!busnessForm.RevenueManaUIC.AddMainRow(actionDesc))
                            {
                                return;
                            }

                            // The radio button chooses which of two fixed codes is written to
                            // ELEMENT10 for every imported row.
                            if (CurrForm.rbImpJY.Checked)
                            {
                                busnessForm.FpStyleMain.SetMainVoucherDefaultValue(busnessForm.CurRow, "E10", "ELEMENT10", "0205");
                            }
                            else
                            {
                                busnessForm.FpStyleMain.SetMainVoucherDefaultValue(busnessForm.CurRow, "E10", "ELEMENT10", "0206");
                            }
                            // BILLGENTYPE is excluded from the mapping grid by SetSelectField, so
                            // these constant defaults are the only values it receives here.
                            busnessForm.FpStyleMain.SetMainVoucherDefaultValue(busnessForm.CurRow, "BILLGENTYPE", "BILLGENTYPE", "1");
                            busnessForm.FpStyleMain.SetMainVoucherDefaultValue(busnessForm.CurRow, "ISMERGE", "ISMERGE", "0");

                            // The mapping grid is laid out in pairs: even columns hold label cells
                            // whose Tag is a ColumnInfo, and the odd column after each holds the
                            // Excel column number for that field.
                            if (CurrForm.grdMainVoucher.ActiveSheet.RowCount > 0)
                            {
                                for (int k = 0; k < CurrForm.grdMainVoucher.ActiveSheet.RowCount; k++)
                                {
                                    for (int j = 0; j < CurrForm.grdMainVoucher.ActiveSheet.ColumnCount; j++)
                                    {
                                        // True for j = 0, 2, 4 and so on, so only label cells
                                        // start a step; the paired value at j + 1 is read in the
                                        // same step.
                                        if ((j + 1) % 2 == 1)
                                        {
                                            // An exception on one field drops only that field and
                                            // the loop carries on. Examples are a label cell
                                            // without a Tag in a partly filled last row, or a null
                                            // element lookup result.
                                            try
                                            {
                                                ColumnInfo cInf = (ColumnInfo)CurrForm.grdMainVoucher.ActiveSheet.Cells[k, j].Tag;
                                                // Excel column numbers are 1-based, so a value of 3
                                                // reads zero-based column 2 of the current source
                                                // row.
                                                Int32 colNum = Convert.ToInt32(CurrForm.grdMainVoucher.ActiveSheet.Cells[k, j + 1].Value);
                                                Object obj = CurrForm.fpSource.ActiveSheet.Cells[i - 1, colNum - 1].Value;
                                                // The target column is found by column code, so the
                                                // order of the mapping grid does not need to match
                                                // the voucher grid.
                                                Int32 tarColNum = busnessForm.FpStyleMain.GetFieldVColNo(1, cInf.DicColumn.ColumnCode);

                                                // Element-backed fields store the item found by code
                                                // both as text and as Tag. When no item matches
                                                // (ElementItemID is 0), the target cell is left
                                                // untouched.
                                                if (cInf.DicColumn.SourceElement != null && cInf.DicColumn.SourceElement != "")
                                                {
                                                    ElementItem ei = DCService.GetSingleElementItem(cInf.DicColumn.SourceElement, obj.ToString());
                                                    if (ei.ElementItemID != 0)
                                                    {
                                                        busnessForm.RevenueManaUIC.FPMainVoucher.ActiveSheet.Cells[rowIndex, tarColNum].Value = ei.ToString();
                                                        busnessForm.RevenueManaUIC.FPMainVoucher.ActiveSheet.Cells[rowIndex, tarColNum].Tag = ei;
                                                    }
                                                }
                                                else if (cInf.DicColumn.ColumnCode == "BUSSIDATE")
                                                {
                                                    DateTime t=new DateTime();
                                                    // Any text that DateTime.TryParse accepts is written
                                                    // as yyyy-MM-dd. Unparsable or empty text falls back
                                                    // to the user's login time in short date-and-time
                                                    // form.
                                                    if (DateTime.TryParse(obj.ToString(), out t))
                                                    {
                                                        busnessForm.RevenueManaUIC.FPMainVoucher.ActiveSheet.Cells[rowIndex, tarColNum].Value = t.ToString("yyyy-MM-dd");
                                                    }
                                                    else
                                                    {
                                                        busnessForm.RevenueManaUIC.FPMainVoucher.ActiveSheet.Cells[rowIndex, tarColNum].Value = LANDANEX.Framework.ApplicationContext.BusinessParameters.UserLoginTime.ToString(Raltetec.Tools.Controls.DateTimeEx.DateTimeTypes.ShortDateAndTime);
                                                    }
                                                }
                                                else
                                                {
                                                    // All other fields receive the raw cell object read
                                                    // from Excel, with no conversion.
                                                    busnessForm.RevenueManaUIC.FPMainVoucher.ActiveSheet.Cells[rowIndex, tarColNum].Value = obj;
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                    }
                                }

                            }
                        }

                    }

                }
                else
                {
                    // Any close other than OK, including the No set by btnClose_Click, is reported
                    // to the caller as Cancel.
                    dialogResult = DialogResult.Cancel;
                }

            }
            catch (Exception ex)
            {
                ShowErrorMsg(msg, ex);
                // No tells the caller that an error occurred, as opposed to a user cancel.
                dialogResult = DialogResult.No;
            }
        }
        #endregion 获得Excel文件数据

        private void btnImport_Click(object sender, EventArgs e)
        {
            string msg = "导入文件时出现错误！";
            try
            {
                // The path is checked before the spreadsheet is touched, so an empty or missing
                // path leaves the dialog open for another choice.
                if (CurrForm.txtPath.Text == null || CurrForm.txtPath.Text == "")
                {
                    ShowInformationMsg("请选择要导入的收入文件！");
                    return;
                }

                if (!File.Exists(CurrForm.txtPath.Text))
                {
                    ShowInformationMsg("导入文件不存在！请重新选择导入文件");
                    return;
                }

                // A new FpSpread replaces the form's fpSource and OpenExcel fills it.
                // ImpRevenueExcelFileData reads this instance after the dialog returns, and this
                // code does not place it on the form.
                CurrForm.fpSource = new FarPoint.Win.Spread.FpSpread();
                CurrForm.fpSource.OpenExcel(CurrForm.txtPath.Text);
                // Setting OK before Close makes ShowDialog return OK. If OpenExcel throws instead,
                // the dialog stays open and an error is shown.
                CurrForm.DialogResult = DialogResult.OK;
                CurrForm.Close();

            }
            catch (Exception ex)
            {
                ShowErrorMsg(msg, ex);
            }
        }

        /// <summary>
        /// 关闭窗口事件
        /// </summary>
        /// <param name="sender">当前窗口</param>
        /// <param name="e">事件参数</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // ImpRevenueExcelFileData turns this No into Cancel.
            CurrForm.DialogResult = DialogResult.No;
            CurrForm.Close();
        }

        private void txtPath_EditorButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The path text changes only when a file is actually chosen; cancelling the file
                // dialog keeps the earlier path.
                if (this.CurrForm.ofdPath.ShowDialog(CurrForm) == DialogResult.OK)
                {
                    CurrForm.txtPath.Text = this.CurrForm.ofdPath.FileName;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("选择数据文件时出现错误！", ex);
                return;
            }
        }


        /// <summary>
        /// 窗口的LOAD事件
        /// </summary>
        /// <param name="sender">当前窗口</param>
        /// <param name="e">事件参数</param>
        private void BillRevenueImpExcelForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Both the style helper and the mapping grid use MainBillTypeID, not
                // SourceVoucherID. A missing definition ends in the catch below with the mapping
                // grid not built.
                VmVoucherDefine voucherDefine = VMService.GetSingleVoucherDefineByID(CurrForm.MainBillTypeID);

                mGridUIC = new FpSpreadStyle(this.CurrForm.fpSource, null, null, voucherDefine.VoucherMainTable, CurrForm.MainBillTypeID, CurrForm.MenuID);
                // A groupCount of 2 lays out two label/number pairs per row, which makes the grid
                // four columns wide.
                this.SetSelectField(CurrForm.MainBillTypeID, CurrForm.grdMainVoucher, 2, false, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, CurrForm.MenuID);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("加载窗口出现错误！错误信息：" + ex.Message, ex);
                return;
            }

        }

        /// <summary>
        /// 将表的主VOUCHER显示字段设置为FPSPREAD的字段。
        /// </summary>
        /// <param name="voucherID">收入凭证ID</param>
        /// <param name="targetDatagrid">FPSPREAD</param>
        /// <param name="groupCount">分组的数量</param>
        /// <param name="setDefaultValue">是否设置默认值</param>
        /// <param name="userID">用户ID</param>
        /// <param name="menuID">菜单ID</param>
        public void SetSelectField(int voucherID, FpSpread targetDatagrid, int groupCount, bool setDefaultValue, int userID, int menuID)
        {
            try
            {
                // A null or empty show list returns without resizing or filling the grid.
                List<VmVoucherMainShow> mainShowList = VMService.GetVoucherMainShow(voucherID);

                if (mainShowList == null || mainShowList.Count == 0)
                {
                    return;
                }

                List<ColumnInfo> colInfoList = new List<ColumnInfo>();
                VmVoucherMainShow mainShow = null;

                ColumnInfo colInfo = null;
                for (int i = 0; i < mainShowList.Count; i++)
                {
                    // Each entry is fetched again on its own and its table column is looked up, to
                    // build the metadata pair that ends up in the label cell's Tag.
                    mainShow = VMService.GetSingleVoucherMainShow(voucherID, mainShowList[i].ColumnID);
                    colInfo = new ColumnInfo(DCService.GetSingleTableColumn(mainShowList[i].ColumnID), mainShow);
                    // Only visible, editable fields qualify, and the listed column codes are never
                    // offered for mapping.
                    if (mainShow.ShowWidth > 0 && mainShow.IsReadOnly == 0 && colInfo.DicColumn.ColumnCode != "BILLSEQNO"
                        && colInfo.DicColumn.ColumnCode != "BILLID"
                        && colInfo.DicColumn.ColumnCode != "BILLNO"
                        && colInfo.DicColumn.ColumnCode != "CCID"
                        && colInfo.DicColumn.ColumnCode != "BILLGENTYPE"
                        && colInfo.DicColumn.ColumnCode != "SOURCEBILLCODE"
                        )
                    {
                        colInfoList.Add(colInfo);
                    }
                }

                // The grid is reset to one locked row and sized before any cell is filled; more
                // rows are added as the layout wraps.
                SetGroupCtrlStyle(targetDatagrid,
                    groupCount, colInfoList.Count);

                FarPoint.Win.BevelBorder borderIn = new FarPoint.Win.BevelBorder(FarPoint.Win.BevelBorderType.Lowered);
                FarPoint.Win.BevelBorder borderOut = new FarPoint.Win.BevelBorder(FarPoint.Win.BevelBorderType.Raised);
                FarPoint.Win.CompoundBorder compoundBorder1 = new FarPoint.Win.CompoundBorder(borderIn, borderOut);

                // cRowIndex and cColumnIndex mark where the next label goes, and count is the
                // 1-based slot the next field takes in the current row.
                int cRowIndex = 0;
                int cColumnIndex = 0;
                int count = 1;

                // The default Excel column proposed for the next field, starting at 3.
                int cellNum = 3;
                for (int i = 0; i < colInfoList.Count; i++)
                {
                    if (colInfoList[i].VmMainShow.ShowWidth >= 0)
                    {
                        // Trace with groupCount 2: field 1 goes to row 0 column 0 and field 2 to
                        // row 0 column 2. Field 3 wraps to row 1 column 0 with count reset to 2,
                        // and field 4 goes to row 1 column 2.
                        if (count <= groupCount)
                        {
                            if (count == 1)
                            {
                                cColumnIndex = 0;
                            }
                            else
                            {
                                cColumnIndex += 2;
                            }
                            count++;
                        }
                        else
                        {
                            cRowIndex++;
                            // Rows grow one at a time, and each is locked before its cells are
                            // set.
                            targetDatagrid.ActiveSheet.Rows.Count = cRowIndex + 1;
                            SetRowReadOnly(targetDatagrid, cRowIndex);
                            cColumnIndex = 0;
                            count = 2;
                        }

                        SetGroupCell(colInfoList[i],
                            targetDatagrid, cRowIndex, cColumnIndex,
                            groupCount, compoundBorder1);

                        // The value cell receives the default Excel column number, which the user
                        // can edit before importing.
                        targetDatagrid.ActiveSheet.Cells[cRowIndex, cColumnIndex + 1].Text = cellNum.ToString();
                        // An element-backed field moves the default on by two, so plain A,
                        // element-backed B and plain C get 3, 4 and 6. A null SourceElement also
                        // counts as not equal to "" here.
                        if (colInfoList[i].DicColumn.SourceElement != "")
                        {
                            cellNum++;
                        }
                        cellNum++;
                    }
                }

            }
            catch (Exception ex)
            {
                // groupCount is attached to the exception data under a fixed key before the
                // exception goes on to the caller.
                ex.Data.Add("LANDANEX.PT.FpSpeadControl.FpSpreadStyle.SetMainVoucherDataGrid:groupCount", groupCount);
                throw ex;
            }
        }

        /// <summary>
        /// 设置带分组控件的显示样式
        /// </summary>
        /// <param name="targetDatagrid">显示的表格</param>
        /// <param name="groupCount">分组的数量</param>
        /// <param name="columnCount">字段的数量</param>
        private void SetGroupCtrlStyle(FpSpread targetDatagrid, int groupCount, int columnCount)
        {
            try
            {

                // Resetting to one row drops the rows of any earlier layout.
                targetDatagrid.ActiveSheet.Rows.Count = 1;
                SetRowReadOnly(targetDatagrid, 0);
                // Two columns per field, capped at groupCount pairs: 5 fields with groupCount 2
                // give 4 columns, and 1 field gives 2.
                if (columnCount <= groupCount)
                {
                    targetDatagrid.ActiveSheet.Columns.Count = columnCount * 2;
                }
                else
                {
                    targetDatagrid.ActiveSheet.Columns.Count = groupCount * 2;
                }

                // Headers are hidden and grid lines tinted so the sheet reads as a form of
                // label/value pairs.
                targetDatagrid.ActiveSheet.ColumnHeader.Visible = false;
                targetDatagrid.ActiveSheet.RowHeader.Visible = false;
                targetDatagrid.ActiveSheet.HorizontalGridLine = new GridLine(GridLineType.Flat, System.Drawing.Color.LightBlue);
                targetDatagrid.ActiveSheet.VerticalGridLine = new GridLine(GridLineType.Flat, System.Drawing.Color.LightBlue);
                targetDatagrid.VerticalScrollBarPolicy = ScrollBarPolicy.AsNeeded;
                targetDatagrid.HorizontalScrollBarPolicy = ScrollBarPolicy.AsNeeded;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 设定行只读属性
        /// </summary>
        /// <param name="grid">所控制的表格</param>
        /// <param name="rowIndex">行号</param>
        public void SetRowReadOnly(FpSpread grid, int rowIndex)
        {
            // Locks the whole row; SetGroupCell afterwards sets the value cell's own Locked flag
            // separately.
            grid.ActiveSheet.Rows[rowIndex].Locked = true;
        }

        /// <summary>
        /// 给分组控件的单元格赋值
        /// </summary>
        /// <param name="colInfo">列的扩充信息</param>
        /// <param name="targetDatagrid">FPSPREAD的表格</param>
        /// <param name="rowIndex">行位置</param>
        /// <param name="columnIndex">列位置</param>
        /// <param name="groupCount">分组控件的数量</param>

        private void SetGroupCell(ColumnInfo colInfo, FpSpread targetDatagrid, int rowIndex, int columnIndex, int groupCount, FarPoint.Win.CompoundBorder compoundBorder1)
        {
            try
            {
                targetDatagrid.ActiveSheet.Cells[rowIndex, columnIndex].HorizontalAlignment = CellHorizontalAlignment.Center;
                targetDatagrid.ActiveSheet.Cells[rowIndex, columnIndex].VerticalAlignment = CellVerticalAlignment.Center;
                targetDatagrid.ActiveSheet.Cells[rowIndex, columnIndex].BackColor = System.Drawing.SystemColors.Control;
                targetDatagrid.ActiveSheet.Cells[rowIndex, columnIndex].Border = compoundBorder1;
                targetDatagrid.ActiveSheet.Cells[rowIndex, columnIndex].Text = colInfo.DicColumn.ColumnName;
                // Stores a clone of the metadata, which ImpRevenueExcelFileData casts back to
                // ColumnInfo to find the source element and the target column.
                targetDatagrid.ActiveSheet.Cells[rowIndex, columnIndex].Tag = colInfo.Clone();

                int targetWidth = 0;
                // Names of up to 6 characters get a width of 100; longer names get 15 per
                // character, so an 8-character name gets 120.
                if (colInfo.DicColumn.ColumnName.Length <= 6)
                {
                    targetWidth = 100;
                }
                else
                {
                    targetWidth = colInfo.DicColumn.ColumnName.Length * 15;
                }

                // Widths only grow, so a label column shared by several rows fits its longest
                // label. The value column is set to 100 only when its label column grows.
                if (targetDatagrid.ActiveSheet.Columns[columnIndex].Width < targetWidth)
                {
                    targetDatagrid.ActiveSheet.Columns[columnIndex].Width = targetWidth;
                    targetDatagrid.ActiveSheet.Columns[columnIndex + 1].Width = 100;
                }
                // False for every field SetSelectField passes in, since all of them have
                // IsReadOnly 0.
                targetDatagrid.ActiveSheet.Cells[rowIndex, columnIndex + 1].Locked = colInfo.VmMainShow.IsReadOnly == 1;
                targetDatagrid.ActiveSheet.Cells[rowIndex, columnIndex + 1].VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
                targetDatagrid.ActiveSheet.Cells[rowIndex, columnIndex + 1].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
                // The whole value column becomes an integer editor limited to 0 through 1000,
                // holding the 1-based Excel column numbers.
                NumberCellType txtInt = new NumberCellType();
                txtInt.FixedPoint = false;
                txtInt.MaximumValue = 1000;
                txtInt.MinimumValue = 0;
                txtInt.DecimalPlaces = 0;
                targetDatagrid.ActiveSheet.Columns.Get(columnIndex + 1).CellType = txtInt;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected delegate void SetCellText(string text, object tag);

    }
}
