// Stand-in for the FarPoint Spread grid: the rows of a sheet. Inserting or removing rows moves
// the values, tags and locks of the rows below with them.
namespace FarPoint.Win.Spread
{
    public class Rows
    {
        private readonly SheetView sheet;

        internal Rows(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public Row this[int row]
        {
            get { return new Row(sheet, row); }
        }

        /// <summary>The same as the sheet's RowCount.</summary>
        public int Count
        {
            get { return sheet.RowCount; }
            set { sheet.RowCount = value; }
        }

        /// <summary>Inserts count blank rows before row (row = Count appends).</summary>
        public void Add(int row, int count)
        {
            sheet.InsertRows(row, count);
        }

        public void Remove(int row, int count)
        {
            sheet.RemoveRows(row, count);
        }
    }

    /// <summary>A handle on one row of a sheet; what the row holds lives in the sheet.</summary>
    public class Row
    {
        private readonly SheetView sheet;
        private readonly int index;

        internal Row(SheetView sheet, int index)
        {
            this.sheet = sheet;
            this.index = index;
        }

        public int Index { get { return index; } }

        private RowData Data
        {
            get
            {
                RowData data = sheet.GetRow(index);
                if (data == null)
                {
                    throw new System.ArgumentOutOfRangeException("row", "Row " + index + " is outside the sheet's " + sheet.RowCount + " rows.");
                }
                return data;
            }
        }

        public object Tag
        {
            get
            {
                RowData data = sheet.GetRow(index);
                return data == null ? null : data.Tag;
            }
            set { Data.Tag = value; }
        }

        public bool Locked
        {
            get
            {
                RowData data = sheet.GetRow(index);
                return data != null && data.Locked == true;
            }
            set
            {
                Data.Locked = value;
                sheet.RowChanged(index);
            }
        }

        public bool Visible
        {
            get
            {
                RowData data = sheet.GetRow(index);
                return data == null || data.Visible;
            }
            set
            {
                Data.Visible = value;
                sheet.RowChanged(index);
            }
        }

        public CellVerticalAlignment VerticalAlignment
        {
            get
            {
                RowData data = sheet.GetRow(index);
                return data != null && data.VerticalAlignment.HasValue ? data.VerticalAlignment.Value : CellVerticalAlignment.Center;
            }
            set { Data.VerticalAlignment = value; }
        }
    }
}
