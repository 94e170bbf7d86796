// Stand-in for the FarPoint Spread grid: a sheet. It keeps its rows, columns, cells (Value and
// Text in step), tags, cell types, locks, colours, headers and active cell, and raises
// CellChanged whenever a cell's value or text changes, by code or by the user.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public class SheetView : ISupportInitialize
    {
        internal const float DefaultColumnWidth = 60F;

        internal readonly List<RowData> RowList = new List<RowData>();
        internal readonly Dictionary<long, CellData> ColumnHeaderCells = new Dictionary<long, CellData>();
        private int columnCount;
        /// <summary>The columns of a new sheet (A to Z), as a designer that sets no ColumnCount relies on.</summary>
        private const int DefaultColumnCount = 26;

        private int columnHeaderRowCount;
        private int rowHeaderColumnCount;
        private int activeRow;
        private int activeColumn;
        private string sheetName;

        private readonly Cells cells;
        private readonly Columns columns;
        private readonly Rows rows;
        private readonly ColumnHeader columnHeader;
        private readonly RowHeader rowHeader;
        private AlternatingRows alternatingRows;

        /// <summary>The grid showing this sheet, when it belongs to one.</summary>
        internal FpSpread Owner;

        public event SheetViewEventHandler CellChanged;

        public SheetView()
        {
            cells = new Cells(this, CellArea.Data);
            columns = new Columns(this, false);
            rows = new Rows(this);
            columnHeader = new ColumnHeader(this);
            rowHeader = new RowHeader(this);
            SetDefaults();
        }

        private void SetDefaults()
        {
            RowList.Clear();
            ColumnHeaderCells.Clear();
            columns.Clear();
            rowHeader.Columns.Clear();
            columnCount = DefaultColumnCount;
            columnHeaderRowCount = 1;
            rowHeaderColumnCount = 1;
            columnHeader.VisibleValue = true;
            rowHeader.VisibleValue = true;
            activeRow = 0;
            activeColumn = 0;
            sheetName = null;
            alternatingRows = new AlternatingRows(this);
            ReferenceStyle = ReferenceStyle.A1;
            OperationMode = OperationMode.Normal;
            FrozenColumnCount = 0;
            HorizontalGridLine = null;
            VerticalGridLine = null;
        }

        /// <summary>Puts every setting and all data back to a new sheet's state.</summary>
        public void Reset()
        {
            SetDefaults();
            LayoutChanged();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            LayoutChanged();
        }

        public Cells Cells { get { return cells; } }
        public Columns Columns { get { return columns; } }
        public Rows Rows { get { return rows; } }
        public ColumnHeader ColumnHeader { get { return columnHeader; } }
        public RowHeader RowHeader { get { return rowHeader; } }
        public AlternatingRows AlternatingRows { get { return alternatingRows; } }

        /// <summary>The sheet's name; a sheet never named is called "Sheet" and its 1-based place.</summary>
        public string SheetName
        {
            get
            {
                if (!string.IsNullOrEmpty(sheetName))
                {
                    return sheetName;
                }
                int index = Owner == null ? -1 : Owner.Sheets.IndexOf(this);
                return "Sheet" + (index < 0 ? 1 : index + 1).ToString();
            }
            set { sheetName = value; }
        }

        public ReferenceStyle ReferenceStyle { get; set; }

        private OperationMode operationMode;

        public OperationMode OperationMode
        {
            get { return operationMode; }
            set
            {
                operationMode = value;
                LayoutChanged();
            }
        }

        private int frozenColumnCount;

        public int FrozenColumnCount
        {
            get { return frozenColumnCount; }
            set
            {
                frozenColumnCount = Math.Max(0, value);
                LayoutChanged();
            }
        }

        private GridLine horizontalGridLine;
        private GridLine verticalGridLine;

        public GridLine HorizontalGridLine
        {
            get { return horizontalGridLine; }
            set { horizontalGridLine = value; LayoutChanged(); }
        }

        public GridLine VerticalGridLine
        {
            get { return verticalGridLine; }
            set { verticalGridLine = value; LayoutChanged(); }
        }

        #region rows and columns

        /// <summary>Number of rows. Setting it adds blank rows at the end or drops the last rows;
        /// 0 clears the sheet.</summary>
        public int RowCount
        {
            get { return RowList.Count; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                int old = RowList.Count;
                if (value == old)
                {
                    return;
                }
                if (value > old)
                {
                    for (int i = old; i < value; i++)
                    {
                        RowList.Add(new RowData());
                    }
                }
                else
                {
                    RowList.RemoveRange(value, old - value);
                    KeepActiveCellInRange();
                }
                if (Owner != null)
                {
                    Owner.SheetRowCountChanged(this, old);
                }
            }
        }

        /// <summary>Number of columns. Dropping columns drops their cells, headers and settings.</summary>
        public int ColumnCount
        {
            get { return columnCount; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                if (value == columnCount)
                {
                    return;
                }
                if (value < columnCount)
                {
                    foreach (RowData row in RowList)
                    {
                        RemoveKeysFrom(row.Cells, value);
                    }
                    List<long> headerKeys = new List<long>();
                    foreach (long key in ColumnHeaderCells.Keys)
                    {
                        if (HeaderKeyColumn(key) >= value)
                        {
                            headerKeys.Add(key);
                        }
                    }
                    foreach (long key in headerKeys)
                    {
                        ColumnHeaderCells.Remove(key);
                    }
                    columns.Truncate(value);
                }
                columnCount = value;
                KeepActiveCellInRange();
                LayoutChanged();
            }
        }

        private static void RemoveKeysFrom(Dictionary<int, CellData> map, int first)
        {
            if (map.Count == 0)
            {
                return;
            }
            List<int> keys = new List<int>();
            foreach (int key in map.Keys)
            {
                if (key >= first)
                {
                    keys.Add(key);
                }
            }
            foreach (int key in keys)
            {
                map.Remove(key);
            }
        }

        /// <summary>Inserts count blank rows at index; the rows from index down move with
        /// everything they hold.</summary>
        internal void InsertRows(int index, int count)
        {
            if (index < 0 || index > RowList.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            if (count <= 0)
            {
                return;
            }
            RowData[] added = new RowData[count];
            for (int i = 0; i < count; i++)
            {
                added[i] = new RowData();
            }
            RowList.InsertRange(index, added);
            if (Owner != null)
            {
                Owner.SheetRowsInserted(this, index, count);
            }
        }

        /// <summary>Removes count rows from index; the rows below move up with everything they hold.</summary>
        public void RemoveRows(int row, int count)
        {
            // Removing no rows is nothing to do, also at row 0 of an empty sheet.
            if (count <= 0)
            {
                return;
            }
            if (row < 0 || row >= RowList.Count)
            {
                throw new ArgumentOutOfRangeException("row");
            }
            count = Math.Min(count, RowList.Count - row);
            RowList.RemoveRange(row, count);
            KeepActiveCellInRange();
            if (Owner != null)
            {
                Owner.SheetRowsRemoved(this, row, count);
            }
        }

        internal int ColumnHeaderRowCount
        {
            get { return columnHeaderRowCount; }
            set
            {
                columnHeaderRowCount = Math.Max(0, value);
                LayoutChanged();
            }
        }

        internal int RowHeaderColumnCount
        {
            get { return rowHeaderColumnCount; }
            set
            {
                rowHeaderColumnCount = Math.Max(0, value);
                LayoutChanged();
            }
        }

        internal static long HeaderKey(int row, int column)
        {
            return ((long)row << 32) | (uint)column;
        }

        private static int HeaderKeyColumn(long key)
        {
            return (int)(key & 0xFFFFFFFF);
        }

        #endregion

        #region active cell

        public int ActiveRowIndex
        {
            get { return activeRow; }
            set { SetActiveCell(value, activeColumn); }
        }

        public int ActiveColumnIndex
        {
            get { return activeColumn; }
            set { SetActiveCell(activeRow, value); }
        }

        public Cell ActiveCell { get { return cells[activeRow, activeColumn]; } }
        public Row ActiveRow { get { return rows[activeRow]; } }
        public Column ActiveColumn { get { return columns[activeColumn]; } }

        /// <summary>Makes a cell the active one (code only: no selection event is raised).</summary>
        public void SetActiveCell(int row, int column)
        {
            activeRow = Math.Max(0, row);
            activeColumn = Math.Max(0, column);
            if (Owner != null)
            {
                Owner.SheetActiveCellChanged(this);
            }
        }

        /// <summary>Active cell moved by the user in the view.</summary>
        internal void SetActiveCellFromView(int row, int column)
        {
            activeRow = Math.Max(0, row);
            activeColumn = Math.Max(0, column);
        }

        private void KeepActiveCellInRange()
        {
            if (activeRow >= RowList.Count)
            {
                activeRow = Math.Max(0, RowList.Count - 1);
            }
            if (activeColumn >= columnCount)
            {
                activeColumn = Math.Max(0, columnCount - 1);
            }
        }

        #endregion

        #region cell data

        internal RowData GetRow(int row)
        {
            return row >= 0 && row < RowList.Count ? RowList[row] : null;
        }

        /// <summary>The stored state of a cell, or null when nothing is stored.</summary>
        internal CellData FindCell(CellArea area, int row, int column)
        {
            CellData data;
            if (area == CellArea.ColumnHeader)
            {
                if (row < 0 || column < 0)
                {
                    return null;
                }
                return ColumnHeaderCells.TryGetValue(HeaderKey(row, column), out data) ? data : null;
            }
            RowData r = GetRow(row);
            if (r == null || column < 0)
            {
                return null;
            }
            Dictionary<int, CellData> map = area == CellArea.Data ? r.Cells : r.HeaderCells;
            return map.TryGetValue(column, out data) ? data : null;
        }

        /// <summary>The stored state of a cell, created when missing. A data or row-header cell
        /// exists only inside the rows of the sheet.</summary>
        internal CellData EnsureCell(CellArea area, int row, int column)
        {
            if (row < 0 || column < 0)
            {
                throw new ArgumentOutOfRangeException(row < 0 ? "row" : "column");
            }
            CellData data;
            if (area == CellArea.ColumnHeader)
            {
                long key = HeaderKey(row, column);
                if (!ColumnHeaderCells.TryGetValue(key, out data))
                {
                    data = new CellData();
                    ColumnHeaderCells[key] = data;
                }
                return data;
            }
            RowData r = GetRow(row);
            if (r == null)
            {
                throw new ArgumentOutOfRangeException("row", "Row " + row + " is outside the sheet's " + RowList.Count + " rows.");
            }
            Dictionary<int, CellData> map = area == CellArea.Data ? r.Cells : r.HeaderCells;
            if (!map.TryGetValue(column, out data))
            {
                data = new CellData();
                map[column] = data;
            }
            return data;
        }

        /// <summary>The cell type that applies to a data cell: its own, else its column's, else the
        /// default column's.</summary>
        internal ICellType GetCellType(int row, int column)
        {
            CellData data = FindCell(CellArea.Data, row, column);
            if (data != null && data.CellType != null)
            {
                return data.CellType;
            }
            return GetColumnCellType(column);
        }

        internal ICellType GetColumnCellType(int column)
        {
            Column col = columns.Find(column);
            if (col != null && col.CellTypeValue != null)
            {
                return col.CellTypeValue;
            }
            return columns.Default.CellTypeValue;
        }

        /// <summary>Whether the user may not edit a data cell: the cell's own lock, else its row's,
        /// else its column's, else the default column's.</summary>
        internal bool IsLocked(int row, int column)
        {
            CellData data = FindCell(CellArea.Data, row, column);
            if (data != null && data.Locked.HasValue)
            {
                return data.Locked.Value;
            }
            RowData r = GetRow(row);
            if (r != null && r.Locked.HasValue)
            {
                return r.Locked.Value;
            }
            Column col = columns.Find(column);
            if (col != null && col.LockedValue.HasValue)
            {
                return col.LockedValue.Value;
            }
            return columns.Default.LockedValue ?? false;
        }

        /// <summary>Sets a data cell's value (fromUser: typed in the view) and raises CellChanged
        /// when the value or text changed.</summary>
        internal void WriteValue(int row, int column, object value, bool fromUser)
        {
            CellData data = EnsureCell(CellArea.Data, row, column);
            object oldValue = data.Value;
            string oldText = data.Text ?? "";
            CellValues.SetValue(data, value, GetCellType(row, column));
            AfterWrite(row, column, oldValue, oldText, data, fromUser);
        }

        internal void WriteText(int row, int column, string text, bool fromUser)
        {
            CellData data = EnsureCell(CellArea.Data, row, column);
            object oldValue = data.Value;
            string oldText = data.Text ?? "";
            CellValues.SetText(data, text, GetCellType(row, column));
            AfterWrite(row, column, oldValue, oldText, data, fromUser);
        }

        private void AfterWrite(int row, int column, object oldValue, string oldText, CellData data, bool fromUser)
        {
            if (Owner != null)
            {
                Owner.SheetCellChanged(this, row, column);
            }
            if (!Equals(oldValue, data.Value) || oldText != (data.Text ?? ""))
            {
                OnCellChanged(new SheetViewEventArgs(row, column));
                if (fromUser && Owner != null)
                {
                    Owner.RaiseChange();
                }
            }
        }

        /// <summary>Stores a value without raising CellChanged (filling from a data source or a file).</summary>
        internal void LoadValue(int row, int column, object value)
        {
            CellValues.SetValue(EnsureCell(CellArea.Data, row, column), value, GetCellType(row, column));
        }

        private void OnCellChanged(SheetViewEventArgs e)
        {
            SheetViewEventHandler handler = CellChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void SetText(int row, int column, string value)
        {
            WriteText(row, column, value, false);
        }

        /// <summary>Clears the cells of a range (rows row..row+rowCount-1, columns
        /// column..column+columnCount-1): their values, texts and tags, and with dataOnly false also
        /// their cell types, locks, colours, alignments and borders.</summary>
        public void ClearRange(int row, int column, int rowCount, int columnCount, bool dataOnly)
        {
            int lastRow = Math.Min(RowList.Count, row + rowCount);
            int lastColumn = column + columnCount;
            for (int r = Math.Max(0, row); r < lastRow; r++)
            {
                for (int c = Math.Max(0, column); c < lastColumn; c++)
                {
                    CellData data = FindCell(CellArea.Data, r, c);
                    if (data == null)
                    {
                        continue;
                    }
                    if (data.HasContent)
                    {
                        WriteValue(r, c, null, false);
                    }
                    data.Tag = null;
                    if (!dataOnly)
                    {
                        RowList[r].Cells.Remove(c);
                        if (Owner != null)
                        {
                            Owner.SheetCellChanged(this, r, c);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>Column settings, headers or modes changed: the view shows the sheet anew.</summary>
        internal void LayoutChanged()
        {
            if (Owner != null)
            {
                Owner.SheetLayoutChanged(this);
            }
        }

        internal void ColumnChanged(int column)
        {
            if (Owner != null)
            {
                Owner.SheetColumnChanged(this, column);
            }
        }

        internal void RowChanged(int row)
        {
            if (Owner != null)
            {
                Owner.SheetRowChanged(this, row);
            }
        }
    }
}
