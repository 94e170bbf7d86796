// Stand-in for the FarPoint Spread grid: the column header and row header of a sheet, and its
// alternating row colours.
using System.Collections.Generic;
using System.Drawing;

namespace FarPoint.Win.Spread
{
    public class ColumnHeader
    {
        private readonly SheetView sheet;
        private readonly Cells cells;
        internal bool VisibleValue = true;

        internal ColumnHeader(SheetView sheet)
        {
            this.sheet = sheet;
            cells = new Cells(sheet, CellArea.ColumnHeader);
        }

        /// <summary>The header cells; each keeps its Text, Value and Tag.</summary>
        public Cells Cells { get { return cells; } }

        /// <summary>The sheet's own columns.</summary>
        public Columns Columns { get { return sheet.Columns; } }

        public bool Visible
        {
            get { return VisibleValue; }
            set
            {
                VisibleValue = value;
                sheet.LayoutChanged();
            }
        }

        public int RowCount
        {
            get { return sheet.ColumnHeaderRowCount; }
            set { sheet.ColumnHeaderRowCount = value; }
        }
    }

    public class RowHeader
    {
        private readonly SheetView sheet;
        private readonly Cells cells;
        private readonly Columns columns;
        internal bool VisibleValue = true;

        internal RowHeader(SheetView sheet)
        {
            this.sheet = sheet;
            cells = new Cells(sheet, CellArea.RowHeader);
            columns = new Columns(sheet, true);
        }

        /// <summary>The header cells of each row; they show the 1-based row number until code sets
        /// their text, and move with their rows.</summary>
        public Cells Cells { get { return cells; } }

        public Columns Columns { get { return columns; } }

        public bool Visible
        {
            get { return VisibleValue; }
            set
            {
                VisibleValue = value;
                sheet.LayoutChanged();
            }
        }

        public int ColumnCount
        {
            get { return sheet.RowHeaderColumnCount; }
            set { sheet.RowHeaderColumnCount = value; }
        }
    }

    /// <summary>Row colours repeated down the sheet: entry 0 for the first row of each group, entry 1
    /// for the second, and so on.</summary>
    public class AlternatingRows
    {
        private readonly SheetView sheet;
        private readonly List<AlternatingRow> list = new List<AlternatingRow>();

        internal AlternatingRows(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public AlternatingRow this[int index]
        {
            get
            {
                while (list.Count <= index)
                {
                    list.Add(new AlternatingRow(sheet));
                }
                return list[index];
            }
        }

        public AlternatingRow Get(int index)
        {
            return this[index];
        }

        internal int Count { get { return list.Count; } }
    }

    public class AlternatingRow
    {
        private readonly SheetView sheet;
        internal Color BackColorValue = Color.Empty;

        internal AlternatingRow(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public Color BackColor
        {
            get { return BackColorValue; }
            set
            {
                BackColorValue = value;
                sheet.LayoutChanged();
            }
        }
    }
}
