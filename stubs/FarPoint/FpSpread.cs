// Stand-in for the FarPoint Spread grid: the grid control. It keeps sheets, shows its active
// sheet in a DataGridView it hosts, raises the grid's events for what the user does there, fills a
// sheet from a DataTable and reads and writes .xls workbooks through NPOI.
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using FarPoint.Excel;

namespace FarPoint.Win.Spread
{
    public class FpSpread : Control, ISupportInitialize
    {
        private readonly SheetViewCollection sheets;
        private readonly SpreadView view;
        private int activeSheetIndex;
        private int suspendCount;
        private object dataSource;
        private ScrollBarPolicy horizontalScrollBarPolicy;
        private ScrollBarPolicy verticalScrollBarPolicy;

        /// <summary>The user clicked a cell.</summary>
        public event CellClickEventHandler CellClick;
        /// <summary>The user moved the selection; Range.Row is -1 when a column header was clicked.</summary>
        public event SelectionChangedEventHandler SelectionChanged;
        /// <summary>A cell editor opened.</summary>
        public event EventHandler EditModeOn;
        /// <summary>A cell editor closed.</summary>
        public event EventHandler EditModeOff;
        /// <summary>The user toggled a check box cell.</summary>
        public event EditorNotifyEventHandler ButtonClicked;
        /// <summary>The user changed a cell.</summary>
        public event ChangeEventHandler Change;

        public FpSpread()
        {
            sheets = new SheetViewCollection(this);
            view = new SpreadView(this);
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
        }

        public SheetViewCollection Sheets { get { return sheets; } }

        /// <summary>The sheet shown; null while the grid has no sheet.</summary>
        public SheetView ActiveSheet
        {
            get
            {
                if (sheets.Count == 0)
                {
                    return null;
                }
                return sheets[Math.Max(0, Math.Min(activeSheetIndex, sheets.Count - 1))];
            }
        }

        public void BeginInit()
        {
            suspendCount++;
        }

        public void EndInit()
        {
            if (suspendCount > 0)
            {
                suspendCount--;
            }
            if (suspendCount == 0)
            {
                view.Build();
            }
        }

        #region editing

        /// <summary>Whether a cell editor is open. Setting false closes it and keeps what was typed.</summary>
        public bool EditMode
        {
            get { return view.IsCurrentCellInEditMode; }
            set { view.SetEditMode(value); }
        }

        /// <summary>Closes the cell editor and drops what was typed in it.</summary>
        public void CancelCellEditing()
        {
            view.CancelEditing();
        }

        #endregion

        #region looks

        public ScrollBarPolicy HorizontalScrollBarPolicy
        {
            get { return horizontalScrollBarPolicy; }
            set { horizontalScrollBarPolicy = value; ApplyScrollBars(); }
        }

        public ScrollBarPolicy VerticalScrollBarPolicy
        {
            get { return verticalScrollBarPolicy; }
            set { verticalScrollBarPolicy = value; ApplyScrollBars(); }
        }

        private void ApplyScrollBars()
        {
            bool h = horizontalScrollBarPolicy != ScrollBarPolicy.Never;
            bool v = verticalScrollBarPolicy != ScrollBarPolicy.Never;
            view.ScrollBars = h && v ? ScrollBars.Both : h ? ScrollBars.Horizontal : v ? ScrollBars.Vertical : ScrollBars.None;
        }

        public SplitBoxPolicy RowSplitBoxPolicy { get; set; }

        public bool AllowDragFill { get; set; }

        /// <summary>The grid shows one viewport, so there is nothing to choose.</summary>
        public void SetActiveViewport(int rowViewportIndex, int columnViewportIndex, int sheetIndex)
        {
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            view.Focus();
        }

        #endregion

        #region data

        /// <summary>Setting a DataTable fills the active sheet (a new one if there is none): one column
        /// per table column, headed by the column name, and one row per table row.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                DataTable table = value as DataTable;
                if (table == null)
                {
                    return;
                }
                if (sheets.Count == 0)
                {
                    sheets.Count = 1;
                }
                SheetView sheet = ActiveSheet;
                suspendCount++;
                try
                {
                    sheet.RowCount = 0;
                    sheet.ColumnCount = table.Columns.Count;
                    for (int c = 0; c < table.Columns.Count; c++)
                    {
                        sheet.ColumnHeader.Cells[0, c].Value = table.Columns[c].ColumnName;
                    }
                    sheet.RowCount = table.Rows.Count;
                    for (int r = 0; r < table.Rows.Count; r++)
                    {
                        for (int c = 0; c < table.Columns.Count; c++)
                        {
                            sheet.LoadValue(r, c, table.Rows[r][c]);
                        }
                    }
                }
                finally
                {
                    suspendCount--;
                }
                view.Build();
            }
        }

        /// <summary>Reads an .xls workbook: its sheets replace the grid's sheets, each with its name
        /// and its rows and cells as values.</summary>
        public bool OpenExcel(string fileName)
        {
            return OpenExcel(fileName, ExcelOpenFlags.DataAndFormulasOnly);
        }

        public bool OpenExcel(string fileName, ExcelOpenFlags openFlags)
        {
            SheetView[] read = ExcelFile.Read(fileName);
            suspendCount++;
            try
            {
                sheets.Clear();
                sheets.AddRange(read);
                activeSheetIndex = 0;
            }
            finally
            {
                suspendCount--;
            }
            view.Build();
            return true;
        }

        /// <summary>Writes every sheet to an .xls workbook. With SaveCustomColumnHeaders the column
        /// header captions come first in each sheet.</summary>
        public bool SaveExcel(string fileName, ExcelSaveFlags saveFlags)
        {
            if (view.IsCurrentCellInEditMode)
            {
                view.SetEditMode(false);
            }
            ExcelFile.Write(this, fileName, saveFlags);
            return true;
        }

        #endregion

        #region events raised by the view

        internal void RaiseCellClick(int row, int column)
        {
            CellClickEventHandler handler = CellClick;
            if (handler != null)
            {
                handler(this, new CellClickEventArgs(row, column));
            }
        }

        internal void RaiseSelectionChanged(int row)
        {
            SelectionChangedEventHandler handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, new SelectionChangedEventArgs(new CellRange(row)));
            }
        }

        internal void RaiseEditModeOn()
        {
            EventHandler handler = EditModeOn;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void RaiseEditModeOff()
        {
            EventHandler handler = EditModeOff;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void RaiseButtonClicked(int row, int column)
        {
            EditorNotifyEventHandler handler = ButtonClicked;
            if (handler != null)
            {
                handler(this, new EditorNotifyEventArgs(row, column));
            }
        }

        internal void RaiseChange()
        {
            ChangeEventHandler handler = Change;
            if (handler != null)
            {
                handler(this, new ChangeEventArgs());
            }
        }

        internal void RaiseKeyPress(KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        #endregion

        #region keeping the view in step with the sheets

        private bool Shows(SheetView sheet)
        {
            return suspendCount == 0 && sheet == ActiveSheet;
        }

        internal void SheetsChanged()
        {
            if (activeSheetIndex >= sheets.Count)
            {
                activeSheetIndex = 0;
            }
            if (suspendCount == 0)
            {
                view.Build();
            }
        }

        internal void SheetLayoutChanged(SheetView sheet)
        {
            if (Shows(sheet))
            {
                view.Build();
            }
        }

        internal void SheetColumnChanged(SheetView sheet, int column)
        {
            if (Shows(sheet))
            {
                view.UpdateColumn(column);
            }
        }

        internal void SheetRowChanged(SheetView sheet, int row)
        {
            if (Shows(sheet))
            {
                view.UpdateRow(row);
            }
        }

        internal void SheetCellChanged(SheetView sheet, int row, int column)
        {
            if (Shows(sheet))
            {
                view.UpdateCell(row, column);
            }
        }

        internal void SheetRowCountChanged(SheetView sheet, int oldCount)
        {
            if (Shows(sheet))
            {
                view.RowCountChanged(oldCount);
            }
        }

        internal void SheetRowsInserted(SheetView sheet, int row, int count)
        {
            if (Shows(sheet))
            {
                view.RowsInserted(row, count);
            }
        }

        internal void SheetRowsRemoved(SheetView sheet, int row, int count)
        {
            if (Shows(sheet))
            {
                view.RowsRemoved(row, count);
            }
        }

        internal void SheetActiveCellChanged(SheetView sheet)
        {
            if (Shows(sheet))
            {
                view.ShowActiveCell();
            }
        }

        #endregion
    }
}
