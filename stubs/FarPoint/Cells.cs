// Stand-in for the FarPoint Spread grid: the cells of a sheet and of its headers.
// A Cell is a handle on a place (row, column) in a sheet; what it holds lives in the sheet.
using System.Drawing;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win.Spread
{
    public class Cells
    {
        private readonly SheetView sheet;
        private readonly CellArea area;

        internal Cells(SheetView sheet, CellArea area)
        {
            this.sheet = sheet;
            this.area = area;
        }

        public Cell this[int row, int column]
        {
            get { return new Cell(sheet, area, row, column); }
        }

        public Cell Get(int row, int column)
        {
            return this[row, column];
        }
    }

    public class Cell
    {
        private readonly SheetView sheet;
        private readonly CellArea area;
        private readonly int row;
        private readonly int column;

        internal Cell(SheetView sheet, CellArea area, int row, int column)
        {
            this.sheet = sheet;
            this.area = area;
            this.row = row;
            this.column = column;
        }

        private CellData Find()
        {
            return sheet.FindCell(area, row, column);
        }

        private CellData Ensure()
        {
            return sheet.EnsureCell(area, row, column);
        }

        /// <summary>The text the cell shows. A row-header cell shows its 1-based row number and a
        /// column-header cell its column's letter until code sets their text.</summary>
        public string Text
        {
            get
            {
                CellData data = Find();
                if (area == CellArea.Data)
                {
                    return data == null ? "" : (data.Text ?? "");
                }
                if (data != null && data.Explicit)
                {
                    return data.Text ?? "";
                }
                return HeaderDefaultText();
            }
            set
            {
                if (area == CellArea.Data)
                {
                    sheet.WriteText(row, column, value, false);
                    return;
                }
                CellData data = Ensure();
                CellValues.SetText(data, value, null);
                data.Explicit = true;
                HeaderChanged();
            }
        }

        /// <summary>What the cell holds: null when empty; a check box cell holds null or a bool.</summary>
        public object Value
        {
            get
            {
                CellData data = Find();
                return data == null ? null : data.Value;
            }
            set
            {
                if (area == CellArea.Data)
                {
                    sheet.WriteValue(row, column, value, false);
                    return;
                }
                CellData data = Ensure();
                CellValues.SetValue(data, value, null);
                data.Explicit = true;
                HeaderChanged();
            }
        }

        public object Tag
        {
            get
            {
                CellData data = Find();
                return data == null ? null : data.Tag;
            }
            set
            {
                Ensure().Tag = value;
            }
        }

        public bool Locked
        {
            get
            {
                if (area == CellArea.Data)
                {
                    return sheet.IsLocked(row, column);
                }
                CellData data = Find();
                return data != null && data.Locked == true;
            }
            set
            {
                Ensure().Locked = value;
                Changed();
            }
        }

        public ICellType CellType
        {
            get
            {
                CellData data = Find();
                return data == null ? null : data.CellType;
            }
            set
            {
                Ensure().CellType = value;
                Changed();
            }
        }

        public Row Row { get { return sheet.Rows[row]; } }
        public Column Column { get { return sheet.Columns[column]; } }

        public Color BackColor
        {
            get
            {
                CellData data = Find();
                return data == null ? Color.Empty : data.BackColor;
            }
            set
            {
                Ensure().BackColor = value;
                Changed();
            }
        }

        public Win.IBorder Border
        {
            get
            {
                CellData data = Find();
                return data == null ? null : data.Border;
            }
            set
            {
                // Setting a border here only stores it: it neither marks the cell changed nor
                // redraws the grid, while the Spread control repaints the cell when its border is
                // set.
                Ensure().Border = value;
            }
        }

        public CellHorizontalAlignment HorizontalAlignment
        {
            get
            {
                CellData data = Find();
                return data != null && data.HorizontalAlignment.HasValue ? data.HorizontalAlignment.Value : CellHorizontalAlignment.Left;
            }
            set
            {
                Ensure().HorizontalAlignment = value;
                Changed();
            }
        }

        public CellVerticalAlignment VerticalAlignment
        {
            get
            {
                CellData data = Find();
                return data != null && data.VerticalAlignment.HasValue ? data.VerticalAlignment.Value : CellVerticalAlignment.Center;
            }
            set
            {
                // Setting the vertical alignment here only stores it and does not redraw the grid,
                // while the Spread control repaints the cell when its alignment changes.
                Ensure().VerticalAlignment = value;
            }
        }

        private string HeaderDefaultText()
        {
            if (area == CellArea.RowHeader)
            {
                return row >= 0 && row < sheet.RowCount ? (row + 1).ToString() : "";
            }
            // Column header: the last header row shows the column letters (A, B, ..., AA, ...).
            if (column < 0 || row != System.Math.Max(0, sheet.ColumnHeaderRowCount - 1))
            {
                return "";
            }
            return ColumnLetters(column);
        }

        internal static string ColumnLetters(int column)
        {
            string name = "";
            int n = column + 1;
            while (n > 0)
            {
                int m = (n - 1) % 26;
                name = (char)('A' + m) + name;
                n = (n - 1) / 26;
            }
            return name;
        }

        private void HeaderChanged()
        {
            if (area == CellArea.ColumnHeader)
            {
                sheet.ColumnChanged(column);
            }
            else
            {
                sheet.RowChanged(row);
            }
        }

        private void Changed()
        {
            if (area == CellArea.Data)
            {
                if (sheet.Owner != null)
                {
                    sheet.Owner.SheetCellChanged(sheet, row, column);
                }
            }
            else
            {
                HeaderChanged();
            }
        }
    }
}
