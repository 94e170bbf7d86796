// Stand-in for the platform's hook that lets a screen narrow the element items a grid cell's
// picker offers (FpSpreadStyle.SetElementItemList).
using System;
using System.Collections.Generic;
using LANDANEX.DC;

namespace LANDANEX.PT.FpSpeadControl
{
    public delegate void SetElementItemListEventHanler(SetElementItemListEventArgs e);

    public class SetElementItemListEventArgs : EventArgs
    {
        public SetElementItemListEventArgs(ColumnInfo column, int row, List<ElementItem> items)
        {
            Column = column;
            Row = row;
            Items = items;
        }

        public ColumnInfo Column { get; private set; }

        public int Row { get; private set; }

        /// <summary>The items the picker offers; a handler may replace or filter them.</summary>
        public List<ElementItem> Items { get; set; }
    }
}
