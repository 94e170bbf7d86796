// Stand-in for the FarPoint Spread grid: the event arguments and handlers the module's code uses.
using System;

namespace FarPoint.Win.Spread
{
    public delegate void SheetViewEventHandler(object sender, SheetViewEventArgs e);
    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
    public delegate void EditorNotifyEventHandler(object sender, EditorNotifyEventArgs e);
    public delegate void ChangeEventHandler(object sender, ChangeEventArgs e);

    /// <summary>A cell of a sheet changed (CellChanged).</summary>
    public class SheetViewEventArgs : EventArgs
    {
        private readonly int row;
        private readonly int column;

        public SheetViewEventArgs(int row, int column)
        {
            this.row = row;
            this.column = column;
        }

        public int Row { get { return row; } }
        public int Column { get { return column; } }
    }

    /// <summary>The user clicked a cell.</summary>
    public class CellClickEventArgs : EventArgs
    {
        private readonly int row;
        private readonly int column;

        internal CellClickEventArgs(int row, int column)
        {
            this.row = row;
            this.column = column;
        }

        public int Row { get { return row; } }
        public int Column { get { return column; } }
    }

    /// <summary>The rows and columns of a selection; Row is -1 when a column header was selected.</summary>
    public class CellRange
    {
        private readonly int row;

        internal CellRange(int row)
        {
            this.row = row;
        }

        public int Row { get { return row; } }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        private readonly CellRange range;

        internal SelectionChangedEventArgs(CellRange range)
        {
            this.range = range;
        }

        public CellRange Range { get { return range; } }
    }

    /// <summary>A button-like cell (a check box) was clicked by the user.</summary>
    public class EditorNotifyEventArgs : EventArgs
    {
        private readonly int row;
        private readonly int column;

        internal EditorNotifyEventArgs(int row, int column)
        {
            this.row = row;
            this.column = column;
        }

        public int Row { get { return row; } }
        public int Column { get { return column; } }
    }

    /// <summary>The user finished changing a cell.</summary>
    public class ChangeEventArgs : EventArgs
    {
        internal ChangeEventArgs()
        {
        }
    }
}
