// Stand-in for the FarPoint Spread grid: the sheets of a grid.
using System;
using System.Collections.Generic;

namespace FarPoint.Win.Spread
{
    public class SheetViewCollection
    {
        private readonly FpSpread owner;
        private readonly List<SheetView> list = new List<SheetView>();

        internal SheetViewCollection(FpSpread owner)
        {
            this.owner = owner;
        }

        public SheetView this[int index]
        {
            get { return list[index]; }
        }

        /// <summary>Number of sheets; setting it adds new sheets at the end or drops the last ones.</summary>
        public int Count
        {
            get { return list.Count; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                while (list.Count > value)
                {
                    Detach(list[list.Count - 1]);
                    list.RemoveAt(list.Count - 1);
                }
                while (list.Count < value)
                {
                    Attach(new SheetView());
                }
                owner.SheetsChanged();
            }
        }

        public void Add(SheetView sheet)
        {
            if (sheet == null)
            {
                throw new ArgumentNullException("sheet");
            }
            Attach(sheet);
            owner.SheetsChanged();
        }

        public void AddRange(SheetView[] sheets)
        {
            foreach (SheetView sheet in sheets)
            {
                if (sheet != null)
                {
                    Attach(sheet);
                }
            }
            owner.SheetsChanged();
        }

        public void Clear()
        {
            foreach (SheetView sheet in list)
            {
                Detach(sheet);
            }
            list.Clear();
            owner.SheetsChanged();
        }

        internal int IndexOf(SheetView sheet)
        {
            return list.IndexOf(sheet);
        }

        private void Attach(SheetView sheet)
        {
            if (sheet.Owner != null && sheet.Owner != owner)
            {
                sheet.Owner.Sheets.RemoveQuietly(sheet);
            }
            sheet.Owner = owner;
            list.Add(sheet);
        }

        private void RemoveQuietly(SheetView sheet)
        {
            list.Remove(sheet);
            owner.SheetsChanged();
        }

        private void Detach(SheetView sheet)
        {
            if (sheet.Owner == owner)
            {
                sheet.Owner = null;
            }
        }
    }
}
