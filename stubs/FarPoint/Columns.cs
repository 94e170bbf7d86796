// Stand-in for the FarPoint Spread grid: the columns of a sheet (and of its row header).
// A column's settings exist for any index, so code may set up a column before the sheet has it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win.Spread
{
    public class Columns
    {
        private readonly SheetView sheet;
        private readonly bool rowHeader;
        private readonly List<Column> list = new List<Column>();
        private Column defaultColumn;

        internal Columns(SheetView sheet, bool rowHeader)
        {
            this.sheet = sheet;
            this.rowHeader = rowHeader;
            defaultColumn = new Column(this, -1);
        }

        internal SheetView Sheet { get { return sheet; } }
        internal bool IsRowHeader { get { return rowHeader; } }

        public Column this[int column]
        {
            get
            {
                if (column < 0)
                {
                    throw new ArgumentOutOfRangeException("column");
                }
                while (list.Count <= column)
                {
                    list.Add(null);
                }
                if (list[column] == null)
                {
                    list[column] = new Column(this, column);
                }
                return list[column];
            }
        }

        public Column Get(int column)
        {
            return this[column];
        }

        /// <summary>The settings every column has unless it sets its own.</summary>
        public Column Default { get { return defaultColumn; } }

        public int Count
        {
            get { return rowHeader ? sheet.RowHeaderColumnCount : sheet.ColumnCount; }
            set
            {
                if (rowHeader)
                {
                    sheet.RowHeaderColumnCount = value;
                }
                else
                {
                    sheet.ColumnCount = value;
                }
            }
        }

        internal Column Find(int column)
        {
            return column >= 0 && column < list.Count ? list[column] : null;
        }

        internal void Truncate(int count)
        {
            if (list.Count > count)
            {
                list.RemoveRange(count, list.Count - count);
            }
        }

        internal void Clear()
        {
            list.Clear();
            defaultColumn = new Column(this, -1);
        }

        internal void Changed(int column)
        {
            if (rowHeader)
            {
                sheet.LayoutChanged();
            }
            else if (column < 0)
            {
                sheet.LayoutChanged();
            }
            else
            {
                sheet.ColumnChanged(column);
            }
        }
    }

    public class Column
    {
        private readonly Columns owner;
        private readonly int index;
        private float? width;
        private bool? visible;
        private ICellType cellType;
        private CellHorizontalAlignment? horizontalAlignment;

        internal Column(Columns owner, int index)
        {
            this.owner = owner;
            this.index = index;
        }

        public int Index { get { return index; } }

        internal ICellType CellTypeValue { get { return cellType; } }
        internal bool? LockedValue;

        /// <summary>The cell type given to the column; null when none was given.</summary>
        public ICellType CellType
        {
            get { return cellType; }
            set
            {
                cellType = value;
                owner.Changed(index);
            }
        }

        public float Width
        {
            get
            {
                if (width.HasValue)
                {
                    return width.Value;
                }
                return index >= 0 ? owner.Default.Width : SheetView.DefaultColumnWidth;
            }
            set
            {
                width = value;
                owner.Changed(index);
            }
        }

        public void ResetWidth()
        {
            width = null;
            owner.Changed(index);
        }

        /// <summary>The width that shows the column's longest text (header included).</summary>
        public float GetPreferredWidth()
        {
            SheetView sheet = owner.Sheet;
            Font font = sheet.Owner != null ? sheet.Owner.Font : Control.DefaultFont;
            int widest = 0;
            if (index >= 0 && !owner.IsRowHeader)
            {
                for (int r = 0; r < sheet.ColumnHeaderRowCount; r++)
                {
                    widest = Math.Max(widest, TextRenderer.MeasureText(sheet.ColumnHeader.Cells[r, index].Text, font).Width);
                }
                for (int r = 0; r < sheet.RowCount; r++)
                {
                    CellData data = sheet.FindCell(CellArea.Data, r, index);
                    if (data != null && !string.IsNullOrEmpty(data.Text))
                    {
                        widest = Math.Max(widest, TextRenderer.MeasureText(data.Text, font).Width);
                    }
                }
            }
            return widest + 6;
        }

        public string Label
        {
            get { return owner.Sheet.ColumnHeader.Cells[Math.Max(0, owner.Sheet.ColumnHeaderRowCount - 1), index].Text; }
            set { owner.Sheet.ColumnHeader.Cells[Math.Max(0, owner.Sheet.ColumnHeaderRowCount - 1), index].Text = value; }
        }

        public bool Visible
        {
            get
            {
                if (visible.HasValue)
                {
                    return visible.Value;
                }
                return index < 0 || owner.Default.Visible;
            }
            set
            {
                visible = value;
                owner.Changed(index);
            }
        }

        public bool Locked
        {
            get { return LockedValue ?? (index >= 0 && owner.Default.Locked); }
            set
            {
                LockedValue = value;
                owner.Changed(index);
            }
        }

        /// <summary>
        /// Resizable, AllowAutoSort and VisualStyles are only stored in this stub. Nothing here
        /// reads them, and setting them does not notify the sheet, so the shown grid does not
        /// change. The Spread control applies these settings to the column's resizing, sorting and
        /// drawing.
        /// </summary>
        public bool Resizable { get; set; }
        public bool AllowAutoSort { get; set; }
        public Win.VisualStyles VisualStyles { get; set; }

        public CellHorizontalAlignment HorizontalAlignment
        {
            get
            {
                if (horizontalAlignment.HasValue)
                {
                    return horizontalAlignment.Value;
                }
                return index >= 0 ? owner.Default.HorizontalAlignment : CellHorizontalAlignment.Left;
            }
            set
            {
                horizontalAlignment = value;
                owner.Changed(index);
            }
        }

        internal bool HasHorizontalAlignment
        {
            get { return horizontalAlignment.HasValue || (index >= 0 && owner.Default.HasHorizontalAlignment); }
        }

        /// <summary>
        /// The vertical alignment is only stored here. Setting it does not call owner.Changed, and
        /// no cell reads it, so the grid does not change. The Spread control applies a column's
        /// vertical alignment to its cells.
        /// </summary>
        public CellVerticalAlignment VerticalAlignment { get; set; }
    }
}
