// Stand-in for the platform's LANDANEX.PT.FpSpeadControl.FpSpreadStyle: lays out a voucher's grids
// from its VM definition (main grid: column 0 the action/tick column, then one column per
// VmVoucherMainShow row; detail grid: column 0 the row column, then one per VmVoucherDetailCfg row),
// each header cell's Tag a ColumnInfo over the DC column; builds the query panel from the voucher's
// selection columns, and the SELECTs of the voucher's tables (alias, filter, data right as the
// callers concatenate them); sum rows, read-only cells, default values, element pickers, and the
// query panels ("group grids": label and value cell pairs, groupCount pairs a row) of the
// select-source dialogs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.PT.DC;
using LANDANEX.PT.UIControl;
using LANDANEX.VM;
using LANDANEX.VM.Model;
using BusinessParameters = LANDANEX.Framework.ApplicationContext.BusinessParameters;

namespace LANDANEX.PT.FpSpeadControl
{
    public class FpSpreadStyle
    {
        private const string SumRowText = "合计";
        private static readonly object SumRowMark = new object();

        private readonly FpSpread mainVoucher;
        private readonly FpSpread detailVoucher;
        private readonly TableLayoutPanel queryPanel;
        private readonly int tableId;
        private readonly int voucherId;
        private readonly int menuId;
        private readonly IDCService dc = DCServiceFactory.GetDCService();
        private readonly IVMService vm = VMServiceFactory.GetVMService();
        private readonly List<ColumnInfo> queryFields = new List<ColumnInfo>();
        private readonly List<Control> queryInputs = new List<Control>();

        public event SetElementItemListEventHanler SetElementItemList;

        public FpSpreadStyle(FpSpread mainVoucher, FpSpread detailVoucher, TableLayoutPanel queryPanel, int tableId, int voucherId, int menuId)
        {
            this.mainVoucher = mainVoucher;
            this.detailVoucher = detailVoucher;
            this.queryPanel = queryPanel;
            this.tableId = tableId;
            this.voucherId = voucherId;
            this.menuId = menuId;
            if (mainVoucher != null)
                BuildMainGrid();
            if (detailVoucher != null)
                BuildDetailGrid();
            if (queryPanel != null)
                BuildQueryPanel();
        }

        /// <summary>A style over the definitions only, without grids (main and detail table and voucher ids, menu).</summary>
        public FpSpreadStyle(int mainTableId, int detailTableId, int mainVoucherId, int detailVoucherId, int menuId)
        {
            tableId = mainTableId;
            voucherId = mainVoucherId;
            this.menuId = menuId;
        }

        public FpSpread MainVoucherCtrl
        {
            get { return mainVoucher; }
        }

        public FpSpread DetailVoucherCtrl
        {
            get { return detailVoucher; }
        }

        /// <summary>The form the grids sit on.</summary>
        public BaseForm BussnessBaseForm
        {
            get
            {
                FpSpread grid = mainVoucher ?? detailVoucher;
                return grid == null ? null : grid.FindForm() as BaseForm;
            }
        }

        #region building the grids and the query panel

        private void BuildMainGrid()
        {
            List<VmVoucherMainShow> shows = vm.GetVoucherMainShow(voucherId);
            SheetView sheet = mainVoucher.ActiveSheet;
            sheet.RowCount = 0;
            sheet.ColumnCount = shows.Count + 1;
            SetActionColumn(sheet);
            for (int i = 0; i < shows.Count; i++)
            {
                DicTableColumn column = shows[i].ColumnID > 0 ? dc.GetSingleTableColumn(shows[i].ColumnID) : null;
                ColumnInfo info = new ColumnInfo(column, shows[i]);
                SetColumn(sheet, i + 1, info, column == null ? "" : column.ColumnName, shows[i].ShowWidth);
            }
        }

        private void BuildDetailGrid()
        {
            VmVoucherDefine define = vm.GetSingleVoucherDefineByID(voucherId);
            List<VmVoucherDetailCfg> cfgs = vm.GetVoucherDetailConfig(voucherId);
            SheetView sheet = detailVoucher.ActiveSheet;
            sheet.RowCount = 0;
            sheet.ColumnCount = cfgs.Count + 1;
            SetActionColumn(sheet);
            for (int i = 0; i < cfgs.Count; i++)
            {
                DicTableColumn column = cfgs[i].ColumnID > 0 ? dc.GetSingleTableColumn(cfgs[i].ColumnID) : null;
                ColumnInfo info = new ColumnInfo(column, cfgs[i]);
                SetColumn(sheet, i + 1, info, column == null ? cfgs[i].FColCode : column.ColumnName, 80);
            }
        }

        private static void SetActionColumn(SheetView sheet)
        {
            sheet.ColumnHeader.Cells[0, 0].Text = "";
            sheet.Columns[0].Width = 24;
        }

        private static void SetColumn(SheetView sheet, int col, ColumnInfo info, string caption, int width)
        {
            sheet.ColumnHeader.Cells[0, col].Text = caption;
            sheet.ColumnHeader.Cells[0, col].Tag = info;
            sheet.Columns[col].Label = caption;
            sheet.Columns[col].Width = width;
            sheet.Columns[col].Visible = width > 0;
            sheet.Columns[col].Locked = info.IsReadOnly;
            if (info.DicColumn != null && info.DicColumn.DataType == "N" && string.IsNullOrEmpty(info.DicColumn.SourceElement))
            {
                NumberCellType number = new NumberCellType();
                number.DecimalPlaces = info.DicColumn.CodeFormat == "9" ? 0 : 2;
                sheet.Columns[col].CellType = number;
            }
            else if (info.DicColumn != null && info.DicColumn.CodeFormat == "####-##-##")
            {
                sheet.Columns[col].CellType = new DateTimeCellType { UserDefinedFormat = "yyyy-MM-dd" };
            }
            else if (info.DicColumn != null && info.DicColumn.DataType == "S")
            {
                sheet.Columns[col].CellType = new TextCellType();
            }
        }

        /// <summary>The query panel: a label and an input for each selection column of the voucher (its element and date columns when it names none).</summary>
        private void BuildQueryPanel()
        {
            List<int> columnIds = new List<int>();
            foreach (VmVoucherMainSelect select in vm.GetVmVoucherMainSelect(voucherId))
                columnIds.Add(select.ColumnID);
            List<VmVoucherMainShow> shows = vm.GetVoucherMainShow(voucherId);
            if (columnIds.Count == 0)
            {
                foreach (VmVoucherMainShow show in shows)
                {
                    if (show.InputStyle >= 1 && show.InputStyle <= 3)
                        columnIds.Add(show.ColumnID);
                }
            }
            queryPanel.SuspendLayout();
            queryPanel.Controls.Clear();
            queryPanel.ColumnCount = 4;
            queryPanel.RowCount = (columnIds.Count + 1) / 2;
            int index = 0;
            foreach (int columnId in columnIds)
            {
                DicTableColumn column = dc.GetSingleTableColumn(columnId);
                if (column == null)
                    continue;
                VmVoucherMainShow show = shows.Find(s => s.ColumnID == columnId) ?? new VmVoucherMainShow { ColumnID = columnId, ShowStyle = 3 };
                ColumnInfo info = new ColumnInfo(column, show);
                Label label = new Label();
                label.Text = column.ColumnName;
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Right;
                Control input = CreateQueryInput(info);
                queryPanel.Controls.Add(label, (index % 2) * 2, index / 2);
                queryPanel.Controls.Add(input, (index % 2) * 2 + 1, index / 2);
                queryFields.Add(info);
                queryInputs.Add(input);
                index++;
            }
            queryPanel.ResumeLayout();
        }

        private Control CreateQueryInput(ColumnInfo info)
        {
            if (info.DicColumn.CodeFormat == "####-##-##")
            {
                DateTimePicker date = new DateTimePicker();
                date.Format = DateTimePickerFormat.Custom;
                date.CustomFormat = "yyyy-MM-dd";
                date.ShowCheckBox = true;
                date.Checked = false;
                date.Width = 140;
                return date;
            }
            TextBox text = new TextBox();
            text.Width = 160;
            if (!string.IsNullOrEmpty(info.DicColumn.SourceElement))
            {
                text.ReadOnly = true;
                text.BackColor = SystemColors.Window;
                text.Cursor = Cursors.Hand;
                text.Click += delegate
                {
                    ElementItem item = PTElement.GetSingleElementItemByForm(info.DicColumn.SourceElement, BusinessParameters.UserID, menuId, -1);
                    bool picked = item != null && (item.ElementItemID != 0 || item.ElementItemCode != null);
                    text.Tag = picked ? item : null;
                    text.Text = picked ? ItemText(info, item) : "";
                };
            }
            return text;
        }

        /// <summary>
        /// The query panel's conditions on the alias: " where 1=1 " when nothing is entered, else
        /// " where 1=1" and " AND alias.COLUMN ..." per field (an element's item, a date, a text part).
        /// </summary>
        public string GetQueryCondtion(string tableAliaseName)
        {
            StringBuilder where = new StringBuilder();
            for (int i = 0; i < queryFields.Count; i++)
            {
                string column = tableAliaseName + "." + queryFields[i].DicColumn.ColumnCode;
                DateTimePicker date = queryInputs[i] as DateTimePicker;
                if (date != null)
                {
                    if (date.Checked)
                        where.Append(" AND ").Append(column).Append(" = '").Append(date.Value.ToString("yyyy-MM-dd")).Append("'");
                    continue;
                }
                ElementItem item = queryInputs[i].Tag as ElementItem;
                if (item != null)
                {
                    if (queryFields[i].DicColumn.CodeFormat == "####")
                        where.Append(" AND ").Append(column).Append(" = '").Append((item.ElementItemCode ?? "").Replace("'", "''")).Append("'");
                    else
                        where.Append(" AND ").Append(column).Append(" = ").Append(item.ElementItemID);
                    continue;
                }
                string text = queryInputs[i].Text.Trim();
                if (text.Length > 0 && string.IsNullOrEmpty(queryFields[i].DicColumn.SourceElement))
                    where.Append(" AND ").Append(column).Append(" LIKE '%").Append(text.Replace("'", "''")).Append("%'");
            }
            return where.Length == 0 ? " where 1=1 " : " where 1=1" + where;
        }

        #endregion

        #region columns

        /// <summary>The column of the field in the main (1) or detail (2) grid; -1 when it has none.</summary>
        public int GetFieldVColNo(int level, string columnCode)
        {
            return FindColumn(level == 2 ? detailVoucher : mainVoucher, columnCode);
        }

        internal int FindColumn(FpSpread grid, string columnCode)
        {
            if (grid == null || columnCode == null)
                return -1;
            SheetView sheet = grid.ActiveSheet;
            for (int col = 0; col < sheet.ColumnCount; col++)
            {
                ColumnInfo info = sheet.ColumnHeader.Cells[0, col].Tag as ColumnInfo;
                if (info == null)
                    continue;
                if (info.DicColumn != null && string.Equals(info.DicColumn.ColumnCode, columnCode, StringComparison.OrdinalIgnoreCase))
                    return col;
                if (info.DicColumn == null && info.VmDetailCfg != null && string.Equals(info.VmDetailCfg.FColCode, columnCode, StringComparison.OrdinalIgnoreCase))
                    return col;
            }
            return -1;
        }

        /// <summary>The value cell of the field in a query panel grid (row and column -1 when it is not there).</summary>
        public void GetFieldVColNo(FpSpread groupGrid, string columnCode, int groupCount, out int row, out int col)
        {
            row = -1;
            col = -1;
            SheetView sheet = groupGrid.ActiveSheet;
            for (int r = 0; r < sheet.RowCount; r++)
            {
                for (int c = 0; c + 1 < sheet.ColumnCount; c += 2)
                {
                    ColumnInfo info = sheet.Cells[r, c].Tag as ColumnInfo;
                    if (info != null && info.DicColumn != null && string.Equals(info.DicColumn.ColumnCode, columnCode, StringComparison.OrdinalIgnoreCase))
                    {
                        row = r;
                        col = c + 1;
                        return;
                    }
                }
            }
        }

        public void ClearActiveSheetRow(FpSpread grid)
        {
            if (grid != null)
                grid.ActiveSheet.RowCount = 0;
        }

        public void SetSingleSelect()
        {
            if (mainVoucher != null)
                mainVoucher.ActiveSheet.OperationMode = OperationMode.SingleSelect;
        }

        /// <summary>Makes column 0 (or the column given) the tick-box column.</summary>
        public void SetCheckCellType(FpSpread grid)
        {
            SetCheckCellType(grid, 0);
        }

        public void SetCheckCellType(FpSpread grid, int col)
        {
            grid.ActiveSheet.Columns[col].CellType = new CheckBoxCellType();
            grid.ActiveSheet.Columns[col].Locked = false;
            grid.ActiveSheet.Columns[col].Visible = true;
        }

        public void SetCellReadOnly(FpSpread grid, int row, int col, bool readOnly)
        {
            grid.ActiveSheet.Cells[row, col].Locked = readOnly;
        }

        public void SetColReadOnly(FpSpread grid, int col)
        {
            if (col >= 0)
                grid.ActiveSheet.Columns[col].Locked = true;
        }

        public void SetRowReadOnly(FpSpread grid, int row)
        {
            grid.ActiveSheet.Rows[row].Locked = true;
            for (int col = 0; col < grid.ActiveSheet.ColumnCount; col++)
                grid.ActiveSheet.Cells[row, col].Locked = true;
        }

        /// <summary>
        /// Opens a new row of the main (1) or detail (2) grid for input: its columns editable unless
        /// the VM makes them read-only, its row header "*" (the mark of a row being edited).
        /// </summary>
        public void SetRowNewState(int level, int row)
        {
            FpSpread grid = level == 2 ? detailVoucher : mainVoucher;
            SheetView sheet = grid.ActiveSheet;
            sheet.Rows[row].Locked = false;
            sheet.RowHeader.Cells[row, 0].Text = "*";
            for (int col = 1; col < sheet.ColumnCount; col++)
            {
                ColumnInfo info = sheet.ColumnHeader.Cells[0, col].Tag as ColumnInfo;
                sheet.Cells[row, col].Locked = info == null || info.IsReadOnly || info.ForbidModify;
            }
            if (level == 2)
                sheet.Rows[row].Tag = DetailRowState.Added;
        }

        /// <summary>
        /// Fills a new row (main 1, detail 2): a main row first takes the values filled in the query
        /// panel laid out by SetGroupVoucherDataGrid; then its must-input element columns still
        /// empty get the first item the user may use, and its empty must-input date columns the
        /// login date.
        /// </summary>
        public void SetDefaultValue(int level, int row)
        {
            FpSpread grid = level == 2 ? detailVoucher : mainVoucher;
            SheetView sheet = grid.ActiveSheet;
            if (level != 2 && panelFields != null)
            {
                int index = 0;
                foreach (KeyValuePair<int, ColumnInfo> field in panelFields)
                {
                    Cell value = panelGrid.ActiveSheet.Cells[index / panelGroupCount, (index % panelGroupCount) * 2 + 1];
                    index++;
                    if (value.Text == "")
                        continue;
                    sheet.Cells[row, field.Key].Text = value.Text;
                    sheet.Cells[row, field.Key].Tag = value.Tag;
                }
            }
            for (int col = 1; col < sheet.ColumnCount; col++)
            {
                ColumnInfo info = sheet.ColumnHeader.Cells[0, col].Tag as ColumnInfo;
                if (info == null || info.DicColumn == null || info.VmMainShow == null)
                    continue;
                if (info.VmMainShow.COMPUTETYPE != 0 || info.VmMainShow.IsMustInput != 1 || sheet.Cells[row, col].Tag != null)
                    continue;
                if (info.DicColumn.CodeFormat == "####-##-##" && sheet.Cells[row, col].Text.Length == 0)
                    sheet.Cells[row, col].Text = BusinessParameters.UserLoginTime.ToString("yyyy-MM-dd");
                if (string.IsNullOrEmpty(info.DicColumn.SourceElement))
                    continue;
                List<ElementItem> items = PTElement.GetElementItemsByLevel(info.DicColumn.SourceElement, info.DicColumn.UseLevel, BusinessParameters.UserID, menuId);
                if (items.Count > 0)
                    SetItem(grid, row, col, info, items[0]);
            }
        }

        /// <summary>Puts the element's item with that code into the main grid row's column.</summary>
        public void SetMainVoucherDefaultValue(int row, string columnCode, string elementCode, string itemCode)
        {
            int col = GetFieldVColNo(1, columnCode);
            if (col < 0)
                return;
            ElementItem item = dc.GetSingleElementItem(elementCode, itemCode);
            if (item.ElementItemID != -1)
                SetItem(mainVoucher, row, col, (ColumnInfo)mainVoucher.ActiveSheet.ColumnHeader.Cells[0, col].Tag, item);
        }

        /// <summary>Copies the main grid's (1) or detail grid's (2) row into another row, text and tags.</summary>
        public void CopyValuesFromOneRow(int level, int fromRow, int toRow)
        {
            SheetView sheet = (level == 2 ? detailVoucher : mainVoucher).ActiveSheet;
            for (int col = 1; col < sheet.ColumnCount; col++)
            {
                sheet.Cells[toRow, col].Text = sheet.Cells[fromRow, col].Text;
                sheet.Cells[toRow, col].Tag = sheet.Cells[fromRow, col].Tag;
            }
        }

        /// <summary>The must-input columns of the row are filled; else errMsg names the first empty one.</summary>
        public bool ValidateMustInputColumn(int level, int row, out string errMsg)
        {
            errMsg = "";
            FpSpread grid = level == 2 ? detailVoucher : mainVoucher;
            SheetView sheet = grid.ActiveSheet;
            for (int col = 1; col < sheet.ColumnCount; col++)
            {
                ColumnInfo info = sheet.ColumnHeader.Cells[0, col].Tag as ColumnInfo;
                if (info == null || !info.IsMustInput || info.DicColumn == null)
                    continue;
                string value = CellValue(grid, row, col);
                if (string.IsNullOrEmpty(value) || (!string.IsNullOrEmpty(info.DicColumn.SourceElement) && value == "0"))
                {
                    errMsg = "第" + (row + 1) + "行的“" + info.DicColumn.ColumnName + "”必须输入。";
                    return false;
                }
            }
            return true;
        }

        /// <summary>The CCID in the row's CCID column of the grid (0 when it has none or it is empty).</summary>
        public CCIDValue GetCCID(FpSpread grid, int row, int level)
        {
            int col = FindColumn(grid, "CCID");
            string text = col < 0 ? "" : grid.ActiveSheet.Cells[row, col].Text;
            decimal value;
            return new CCIDValue(decimal.TryParse(text, out value) ? (int)value : 0);
        }

        #endregion

        #region sum rows

        public bool IsSumRow(FpSpread grid, int row)
        {
            return IsSumRow(grid.ActiveSheet, row);
        }

        private static bool IsSumRow(SheetView sheet, int row)
        {
            return row >= 0 && row < sheet.RowCount && sheet.RowHeader.Cells[row, 0].Tag == SumRowMark;
        }

        /// <summary>
        /// Adds a last row with the totals of the grid's amount columns (once); when the grid already
        /// ends in it, computes its totals again. The totals follow later changes of the amounts.
        /// </summary>
        public void AddSumRow(FpSpread grid)
        {
            SheetView sheet = grid.ActiveSheet;
            if (sheet.RowCount == 0)
                return;
            int sumRow = sheet.RowCount;
            if (IsSumRow(grid, sumRow - 1))
                sumRow--;
            else
                sheet.RowCount = sumRow + 1;
            sheet.RowHeader.Cells[sumRow, 0].Text = SumRowText;
            sheet.RowHeader.Cells[sumRow, 0].Tag = SumRowMark;
            for (int col = 1; col < sheet.ColumnCount; col++)
            {
                if (IsSummed(sheet, col))
                    SumColumn(sheet, sumRow, col);
            }
            sheet.Rows[sumRow].Locked = true;
            sheet.CellChanged -= SumRowFollowsAmounts;
            sheet.CellChanged += SumRowFollowsAmounts;
        }

        private static bool IsSummed(SheetView sheet, int col)
        {
            ColumnInfo info = sheet.ColumnHeader.Cells[0, col].Tag as ColumnInfo;
            return info != null && info.DicColumn != null && info.DicColumn.DataType == "N" && info.DicColumn.CodeFormat != "9"
                && string.IsNullOrEmpty(info.DicColumn.SourceElement);
        }

        private static void SumColumn(SheetView sheet, int sumRow, int col)
        {
            decimal sum = 0;
            for (int row = 0; row < sumRow; row++)
            {
                decimal value;
                if (decimal.TryParse(sheet.Cells[row, col].Text, out value))
                    sum += value;
            }
            sheet.Cells[sumRow, col].Text = sum.ToString("0.00");
        }

        /// <summary>An amount changed above the grid's sum row: its column's total is computed again.</summary>
        private static void SumRowFollowsAmounts(object sender, SheetViewEventArgs e)
        {
            SheetView sheet = (SheetView)sender;
            int sumRow = sheet.RowCount - 1;
            if (e.Row < sumRow && IsSumRow(sheet, sumRow) && IsSummed(sheet, e.Column))
                SumColumn(sheet, sumRow, e.Column);
        }

        public void RemoveSumRow(FpSpread grid)
        {
            for (int row = grid.ActiveSheet.RowCount - 1; row >= 0; row--)
            {
                if (IsSumRow(grid, row))
                    grid.ActiveSheet.RemoveRows(row, 1);
            }
        }

        #endregion

        #region element items

        /// <summary>Lets the user pick the item of the column's element (or of the element named) for the cell.</summary>
        public DialogResult SelElementItemByForm(FpSpread grid, int row, int col, ColumnInfo columnInfo)
        {
            return SelElementItemByForm(grid, row, col, columnInfo, null);
        }

        public DialogResult SelElementItemByForm(FpSpread grid, int row, int col, ColumnInfo columnInfo, string elementCode)
        {
            if (columnInfo == null || columnInfo.DicColumn == null || columnInfo.ForbidModify)
                return DialogResult.Cancel;
            string element = string.IsNullOrEmpty(elementCode) ? columnInfo.DicColumn.SourceElement : elementCode;
            if (string.IsNullOrEmpty(element))
                return DialogResult.Cancel;
            List<ElementItem> items = PTElement.GetElementItemsByLevel(element, columnInfo.DicColumn.UseLevel, BusinessParameters.UserID, menuId);
            if (SetElementItemList != null)
            {
                SetElementItemListEventArgs args = new SetElementItemListEventArgs(columnInfo, row, items);
                SetElementItemList(args);
                items = args.Items ?? items;
            }
            ElementItem item = PTElement.GetSingleElementItemByFormWithList(items);
            if (item == null || (item.ElementItemID == 0 && item.ElementItemCode == null))
                return DialogResult.Cancel;
            SetItem(grid, row, col, columnInfo, item);
            return DialogResult.OK;
        }

        private static void SetItem(FpSpread grid, int row, int col, ColumnInfo info, ElementItem item)
        {
            grid.ActiveSheet.Cells[row, col].Text = ItemText(info, item);
            grid.ActiveSheet.Cells[row, col].Tag = item;
        }

        /// <summary>An item as the column shows it: 1 its code, 2 its name, otherwise "[code]name".</summary>
        internal static string ItemText(ColumnInfo info, ElementItem item)
        {
            switch (info == null ? 3 : info.ShowStyle)
            {
                case 1:
                    return item.ElementItemCode;
                case 2:
                    return item.ElemnetItemName;
                default:
                    return "[" + item.ElementItemCode + "]" + item.ElemnetItemName;
            }
        }

        /// <summary>The item a cell's text shows, by the column's show style; null when there is none.</summary>
        internal static ElementItem FindItemByText(IDCService dc, ColumnInfo info, string text)
        {
            string element = info.DicColumn.SourceElement;
            string key = text;
            if (text.StartsWith("[") && text.IndexOf(']') > 0)
                key = text.Substring(1, text.IndexOf(']') - 1);
            ElementItem item = dc.GetSingleElementItem(element, key);
            return item.ElementItemID == -1 ? null : item;
        }

        /// <summary>
        /// The value a cell stands for: the id of the element item in its Tag (the code for a
        /// "####" column, the Tag itself when it is not an item), otherwise its text.
        /// </summary>
        internal static string CellValue(FpSpread grid, int row, int col)
        {
            object tag = grid.ActiveSheet.Cells[row, col].Tag;
            ColumnInfo info = grid.ActiveSheet.ColumnHeader.Cells[0, col].Tag as ColumnInfo;
            if (info == null && col > 0)
                info = grid.ActiveSheet.Cells[row, col - 1].Tag as ColumnInfo;
            ElementItem item = tag as ElementItem;
            // A text column that a picked item filled (a receiving account's number or name) holds its text.
            if (item != null && info != null && info.DicColumn != null && string.IsNullOrEmpty(info.DicColumn.SourceElement) && info.DicColumn.DataType != "N")
                return grid.ActiveSheet.Cells[row, col].Text;
            if (item != null)
                return info != null && info.DicColumn != null && info.DicColumn.CodeFormat == "####" ? item.ElementItemCode : item.ElementItemID.ToString();
            if (tag != null && tag != DBNull.Value && info != null && info.DicColumn != null && !string.IsNullOrEmpty(info.DicColumn.SourceElement))
                return tag.ToString();
            return grid.ActiveSheet.Cells[row, col].Text;
        }

        #endregion

        #region query panels of the select-source dialogs

        /// <summary>
        /// Lays out the fields (main-grid column index → definition) in the panel grid, groupCount
        /// label/value pairs a row; with copyValues the values come from the main grid's row.
        /// </summary>
        public void SetGroupVoucherDataGrid(FpSpread mainGrid, FpSpread groupGrid, int groupCount, bool copyValues, int curRow, SortedList<int, ColumnInfo> fields)
        {
            LayOutGroupGrid(groupGrid, groupCount, new List<ColumnInfo>(fields.Values));
            panelGrid = groupGrid;
            panelGroupCount = Math.Max(groupCount, 1);
            panelFields = fields;
            if (!copyValues || curRow < 0)
                return;
            int index = 0;
            foreach (KeyValuePair<int, ColumnInfo> field in fields)
            {
                int r = index / groupCount, c = (index % groupCount) * 2 + 1;
                groupGrid.ActiveSheet.Cells[r, c].Text = mainGrid.ActiveSheet.Cells[curRow, field.Key].Text;
                groupGrid.ActiveSheet.Cells[r, c].Tag = mainGrid.ActiveSheet.Cells[curRow, field.Key].Tag;
                index++;
            }
        }

        // The query panel SetGroupVoucherDataGrid laid out last, whose values new main rows take.
        private FpSpread panelGrid;
        private int panelGroupCount;
        private SortedList<int, ColumnInfo> panelFields;
        /// <summary>
        /// Lays out the fields (main-grid column index → definition) in the panel grid, groupCount
        /// label/value pairs a row, empty, for the user to fill in; with readOnly every value cell is locked.
        /// </summary>
        public void SetGroupVoucherDataGrid(FpSpread mainGrid, FpSpread groupGrid, int groupCount, bool readOnly, int userId, int menuId, SortedList<int, ColumnInfo> fields)
        {
            LayOutGroupGrid(groupGrid, groupCount, new List<ColumnInfo>(fields.Values));
            if (!readOnly)
                return;
            for (int r = 0; r < groupGrid.ActiveSheet.RowCount; r++)
                for (int c = 1; c < groupGrid.ActiveSheet.ColumnCount; c += 2)
                    groupGrid.ActiveSheet.Cells[r, c].Locked = true;
        }

        /// <summary>Lays out the selection columns of the voucher (VM main-select) in the panel grid, for the user to fill in.</summary>
        public void SetGroupVoucherDataGridForQueryDomain(int sourceVoucherId, FpSpread groupGrid, int groupCount, bool readOnly, int userId, int menuId)
        {
            List<VmVoucherMainShow> shows = vm.GetVoucherMainShow(sourceVoucherId);
            List<ColumnInfo> fields = new List<ColumnInfo>();
            foreach (VmVoucherMainSelect select in vm.GetVmVoucherMainSelect(sourceVoucherId))
            {
                DicTableColumn column = dc.GetSingleTableColumn(select.ColumnID);
                if (column == null)
                    continue;
                VmVoucherMainShow show = shows.Find(s => s.ColumnID == select.ColumnID) ?? new VmVoucherMainShow { ColumnID = select.ColumnID, ShowStyle = 3, InputStyle = 1 };
                ColumnInfo info = new ColumnInfo(column, show);
                info.ForbidModify = readOnly;
                fields.Add(info);
            }
            LayOutGroupGrid(groupGrid, groupCount, fields);
        }

        private static void LayOutGroupGrid(FpSpread groupGrid, int groupCount, List<ColumnInfo> fields)
        {
            if (groupCount < 1)
                groupCount = 1;
            SheetView sheet = groupGrid.ActiveSheet;
            sheet.RowCount = 0;
            sheet.ColumnCount = groupCount * 2;
            sheet.RowCount = (fields.Count + groupCount - 1) / groupCount;
            for (int i = 0; i < fields.Count; i++)
            {
                int r = i / groupCount, c = (i % groupCount) * 2;
                sheet.Cells[r, c].Text = fields[i].DicColumn.ColumnName;
                sheet.Cells[r, c].Tag = fields[i];
                sheet.Cells[r, c].Locked = true;
                sheet.Cells[r, c + 1].Locked = fields[i].ForbidModify;
            }
        }

        #endregion

        #region SQL

        /// <summary>
        /// SELECT of the voucher's main table with alias: one column per main-grid column in grid
        /// order, named by its code (an element column shows its item as the column does, an amount
        /// in MoneyUnits), then the filter, ordered by CCID (the key when the table has none).
        /// </summary>
        public string DynamicSql(DicTable table, int voucherId, string tableAliaseName, string where)
        {
            List<DicTableColumn> columns = new List<DicTableColumn>();
            List<int> showStyles = new List<int>();
            foreach (VmVoucherMainShow show in vm.GetVoucherMainShow(voucherId))
            {
                columns.Add(show.ColumnID > 0 ? dc.GetSingleTableColumn(show.ColumnID) : null);
                showStyles.Add(show.ShowStyle);
            }
            return Select(table, tableAliaseName, columns, showStyles, null, false, where, OrderColumn(table, tableAliaseName));
        }

        /// <summary>As DynamicSql for the picking dialogs: an element column comes as CODE_1 (its text) and CODE_2 (its id); no order.</summary>
        public string DynamicSqlA(DicTable table, int voucherId, string tableAliaseName, string where)
        {
            List<DicTableColumn> columns = new List<DicTableColumn>();
            List<int> showStyles = new List<int>();
            foreach (VmVoucherMainShow show in vm.GetVoucherMainShow(voucherId))
            {
                columns.Add(show.ColumnID > 0 ? dc.GetSingleTableColumn(show.ColumnID) : null);
                showStyles.Add(show.ShowStyle);
            }
            return Select(table, tableAliaseName, columns, showStyles, null, true, where, "");
        }

        /// <summary>SELECT of the voucher's detail table, one column per detail-grid column, ordered by its key.</summary>
        public string DynamicSqlDetail(int voucherId, string tableAliaseName, string where)
        {
            DicTable table = DetailTable(voucherId);
            List<DicTableColumn> columns = new List<DicTableColumn>();
            List<int> showStyles = new List<int>();
            List<string> names = new List<string>();
            foreach (VmVoucherDetailCfg cfg in vm.GetVoucherDetailConfig(voucherId))
            {
                columns.Add(cfg.ColumnID > 0 ? dc.GetSingleTableColumn(cfg.ColumnID) : null);
                showStyles.Add(cfg.ShowStyle);
                names.Add(cfg.FColCode);
            }
            return Select(table, tableAliaseName, columns, showStyles, names, false, where, " order by " + tableAliaseName + "." + table.KeyColumn);
        }

        /// <summary>As DynamicSqlDetail for the picking dialogs (CODE_1/CODE_2), with the joins given put after the table.</summary>
        public string DynamicSqlDetailA(int voucherId, string tableAliaseName, string where, string leftJoin)
        {
            DicTable table = DetailTable(voucherId);
            List<DicTableColumn> columns = new List<DicTableColumn>();
            List<int> showStyles = new List<int>();
            List<string> names = new List<string>();
            foreach (VmVoucherDetailCfg cfg in vm.GetVoucherDetailConfig(voucherId))
            {
                columns.Add(cfg.ColumnID > 0 ? dc.GetSingleTableColumn(cfg.ColumnID) : null);
                showStyles.Add(cfg.ShowStyle);
                names.Add(cfg.FColCode);
            }
            return Select(table, tableAliaseName, columns, showStyles, names, true, (leftJoin ?? "") + " " + where, "");
        }

        private DicTable DetailTable(int voucherId)
        {
            VmVoucherDefine define = vm.GetSingleVoucherDefineByID(voucherId);
            return dc.GetSingleTable(define.VoucherDetailTable);
        }

        private string OrderColumn(DicTable table, string alias)
        {
            foreach (DicTableColumn column in dc.GetTableColumns(table.TableID))
            {
                if (string.Equals(column.ColumnCode, "CCID", StringComparison.OrdinalIgnoreCase))
                    return " order by " + alias + ".CCID";
            }
            return " order by " + alias + "." + table.KeyColumn;
        }

        private string Select(DicTable table, string alias, List<DicTableColumn> columns, List<int> showStyles, List<string> placeholderNames,
            bool withIds, string where, string orderBy)
        {
            string schema = Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema;
            StringBuilder select = new StringBuilder("select ");
            StringBuilder joins = new StringBuilder();
            int join = 0;
            for (int i = 0; i < columns.Count; i++)
            {
                if (i > 0)
                    select.Append(", ");
                DicTableColumn column = columns[i];
                if (column == null)
                {
                    select.Append("NULL as ").Append(placeholderNames != null && !string.IsNullOrEmpty(placeholderNames[i]) ? placeholderNames[i] : "COL" + i);
                    continue;
                }
                string field = alias + "." + column.ColumnCode;
                if (!string.IsNullOrEmpty(column.SourceElement) && column.CodeFormat != "####" && column.SourceColumnID.HasValue)
                {
                    DicTableColumn source = dc.GetSingleTableColumn(column.SourceColumnID.Value);
                    DicTable items = dc.GetSingleTable(source.TableID);
                    join++;
                    string dcAlias = "dc" + join;
                    joins.Append(" left join ").Append(schema).Append(items.TableCode).Append(" ").Append(dcAlias)
                        .Append(" on ").Append(field).Append(" = ").Append(dcAlias).Append(".").Append(source.ColumnCode);
                    string code = dcAlias + "." + items.CodeColumn, name = dcAlias + "." + items.NameColumn;
                    string text = showStyles[i] == 1 ? code : showStyles[i] == 2 ? name : "'[' || " + code + " || ']' || " + name;
                    if (withIds)
                        select.Append(text).Append(" as ").Append(column.ColumnCode).Append("_1, ").Append(field).Append(" as ").Append(column.ColumnCode).Append("_2");
                    else
                        select.Append(text).Append(" as ").Append(column.ColumnCode);
                }
                else if (column.DataType == "N" && column.CodeFormat == "15.2")
                {
                    select.Append(field).Append(" / ").Append(Convert.ToInt32(BusinessParameters.MoneyUnits)).Append(" as ").Append(column.ColumnCode);
                }
                else
                {
                    select.Append(field).Append(" as ").Append(column.ColumnCode);
                }
            }
            if (columns.Count == 0)
                select.Append(alias).Append(".*");
            select.Append(" from ").Append(schema).Append(table.TableCode).Append(" ").Append(alias)
                .Append(joins).Append(" ").Append(where).Append(orderBy);
            return select.ToString();
        }

        #endregion
    }
}
