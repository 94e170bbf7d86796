/*
 * Supplies fixed metadata for a sheet through ISheetInformationProvider: a name and icon read from
 * resources, a constant preferred index of -1, and the Pinnable manual-creation type.
 */
using Perception.Sheets;
using System.Drawing;

namespace sf
{
    public class SheetControlInfoProvider : ISheetInformationProvider
    {

        #region ISheetInformationProvider Members

        public string Name
        {
            // The name comes from the resource lookup on each get, not a stored field.
            get { return Properties.Resources.IDS_USERNAME; }
        }

        public Icon Icon
        {
            get { return Properties.Resources.SheetIcon; }
        }

        public int PreferredSheetIndex
        {
            get { return -1; }
        }

        public ManuallyCreateType ManuallyCreatable
        {
            get { return ManuallyCreateType.Pinnable; }
        }

        #endregion
    }
}
