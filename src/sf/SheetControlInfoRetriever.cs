using System;
using Perception.Interfaces;
using Perception.Sheets;
using sf.Properties;

namespace sf
{
    /// <summary>
    ///     Control which provides information about this sheet.
    /// </summary>
    public class SheetControlInfoRetriever : ISheetInfoRetriever
    {
        /// <summary>
        ///     Get information about this sheet
        /// </summary>
        /// <param name="item">Item to get information about</param>
        /// <param name="Information">Information</param>
        /// <returns>Type of Information</returns>
        public Type GetInformation(InformationItem item, out object Information)
        {
            switch (item)
            {
                case InformationItem.DescriptionString:
                    Information = Resources.IDS_SHEET_DESCRIPTION;
                    break;
                default:
                    // A plain object keeps Information non-null, so GetType() below cannot throw
                    // for items that are not handled.
                    Information = new object();
                    break;
            }

            // The caller learns the type of the resource value for descriptions, and
            // typeof(object) for everything else.
            return Information.GetType();
        }
    }
}
