// Stand-in for the platform's data-dictionary service (LANDANEX.DC): table and column definitions,
// elements and their items, all read from the platform tables (T_DICTABLE, T_DICTABLECOLUMN,
// T_DICELEMENT and each element's item table).
using System.Collections.Generic;
using LANDANEX.DC.Model.Table;

namespace LANDANEX.DC
{
    public interface IDCService
    {
        DicTable GetSingleTable(int tableId);

        DicTableColumn GetSingleTableColumn(int columnId);

        List<DicTableColumn> GetTableColumns(int tableId);

        DicElement GetSingleElement(string elementCode);

        DicTable GetSingleTableByElement(string elementCode);

        /// <summary>The item with that id, or an empty item whose ElementItemID is -1.</summary>
        ElementItem GetSingleElementItem(string elementCode, int itemId);

        /// <summary>The item with that code, else the one with that name, or an empty item whose ElementItemID is -1.</summary>
        ElementItem GetSingleElementItem(string elementCode, string codeOrName);

        /// <summary>Every item of the element, by code.</summary>
        List<ElementItem> GetElementItemsByCode(string elementCode);

        /// <summary>The columns of the table that take their values from the element.</summary>
        List<ExistRefDataTip> TableElementExistRef(int tableId, string elementCode);
    }

    public static class DCServiceFactory
    {
        public static IDCService GetDCService()
        {
            return new DCService();
        }
    }
}
