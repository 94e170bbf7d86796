// Stand-in for the platform's data-dictionary service: the working part behind IDCService.
using System.Collections.Generic;
using System.Data;
using LANDANEX.Common;
using LANDANEX.DC.Model.Table;

namespace LANDANEX.DC
{
    internal class DCService : IDCService
    {
        public DicTable GetSingleTable(int tableId)
        {
            DataTable rows = PlatformData.Query("SELECT * FROM " + PlatformData.T("T_DICTABLE") + " WHERE TABLEID = ?", tableId);
            if (rows.Rows.Count == 0)
                return null;
            DataRow row = rows.Rows[0];
            return new DicTable
            {
                TableID = PlatformData.Int(row, "TABLEID"),
                TableCode = PlatformData.Str(row, "TABLECODE"),
                KeyColumn = PlatformData.Str(row, "KEYCOLUMN"),
                CodeColumn = PlatformData.Str(row, "CODECOLUMN"),
                NameColumn = PlatformData.Str(row, "NAMECOLUMN"),
            };
        }

        public DicTableColumn GetSingleTableColumn(int columnId)
        {
            DataTable rows = PlatformData.Query("SELECT * FROM " + PlatformData.T("T_DICTABLECOLUMN") + " WHERE COLUMNID = ?", columnId);
            return rows.Rows.Count == 0 ? null : ToColumn(rows.Rows[0]);
        }

        public List<DicTableColumn> GetTableColumns(int tableId)
        {
            List<DicTableColumn> columns = new List<DicTableColumn>();
            foreach (DataRow row in PlatformData.Query("SELECT * FROM " + PlatformData.T("T_DICTABLECOLUMN") + " WHERE TABLEID = ? ORDER BY ORDERNO, COLUMNID", tableId).Rows)
                columns.Add(ToColumn(row));
            return columns;
        }

        public DicElement GetSingleElement(string elementCode)
        {
            DataTable rows = PlatformData.Query("SELECT ELEMENTCODE, TABLEID FROM " + PlatformData.T("T_DICELEMENT") + " WHERE ELEMENTCODE = ?", elementCode);
            if (rows.Rows.Count == 0)
                return null;
            return new DicElement { ElementCode = PlatformData.Str(rows.Rows[0], "ELEMENTCODE"), TableID = PlatformData.Int(rows.Rows[0], "TABLEID") };
        }

        public DicTable GetSingleTableByElement(string elementCode)
        {
            DicElement element = GetSingleElement(elementCode);
            return element == null ? null : GetSingleTable(element.TableID);
        }

        public ElementItem GetSingleElementItem(string elementCode, int itemId)
        {
            List<ElementItem> items = ReadItems(elementCode, "KEY", itemId);
            return items.Count == 0 ? new ElementItem { ElementItemID = -1 } : items[0];
        }

        public ElementItem GetSingleElementItem(string elementCode, string codeOrName)
        {
            List<ElementItem> items = ReadItems(elementCode, "CODE", codeOrName);
            if (items.Count == 0)
                items = ReadItems(elementCode, "NAME", codeOrName);
            return items.Count == 0 ? new ElementItem { ElementItemID = -1 } : items[0];
        }

        public List<ElementItem> GetElementItemsByCode(string elementCode)
        {
            return ReadItems(elementCode, null, null);
        }

        public List<ExistRefDataTip> TableElementExistRef(int tableId, string elementCode)
        {
            List<ExistRefDataTip> tips = new List<ExistRefDataTip>();
            foreach (DataRow row in PlatformData.Query("SELECT COLUMNCODE FROM " + PlatformData.T("T_DICTABLECOLUMN")
                + " WHERE TABLEID = ? AND UPPER(SOURCEELEMENT) = UPPER(?) ORDER BY ORDERNO, COLUMNID", tableId, elementCode).Rows)
                tips.Add(new ExistRefDataTip { ColumnCode = PlatformData.Str(row, "COLUMNCODE") });
            return tips;
        }

        /// <summary>
        /// The element's items, optionally those of one level, filtered on one column: "KEY", "CODE"
        /// or "NAME" (null for all). Items kept in the shared enum table are those of the element.
        /// </summary>
        internal List<ElementItem> ReadItems(string elementCode, string by, object value, int level = 0)
        {
            List<ElementItem> items = new List<ElementItem>();
            DicTable table = GetSingleTableByElement(elementCode);
            if (table == null)
                return items;
            List<object> values = new List<object>();
            string sql = string.Format("SELECT {0} AS ITEMID, {1} AS ITEMCODE, {2} AS ITEMNAME FROM {3}{4} WHERE 1=1",
                table.KeyColumn, table.CodeColumn, table.NameColumn, Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, table.TableCode);
            if (table.TableCode.ToUpper() == "T_DICENUMITEM")
            {
                sql += " AND ELEMENTCODE = ?";
                values.Add(elementCode);
            }
            if (by != null)
            {
                sql += " AND " + (by == "KEY" ? table.KeyColumn : by == "CODE" ? table.CodeColumn : table.NameColumn) + " = ?";
                values.Add(value);
            }
            if (level > 0)
            {
                sql += " AND LEVELNO = ?";
                values.Add(level);
            }
            foreach (DataRow row in PlatformData.Query(sql + " ORDER BY 2", values.ToArray()).Rows)
                items.Add(new ElementItem
                {
                    ElementItemID = PlatformData.Int(row, "ITEMID"),
                    ElementItemCode = PlatformData.Str(row, "ITEMCODE"),
                    ElemnetItemName = PlatformData.Str(row, "ITEMNAME"),
                });
            return items;
        }

        private static DicTableColumn ToColumn(DataRow row)
        {
            return new DicTableColumn
            {
                ColumnID = PlatformData.Int(row, "COLUMNID"),
                TableID = PlatformData.Int(row, "TABLEID"),
                ColumnCode = PlatformData.Str(row, "COLUMNCODE"),
                ColumnName = PlatformData.Str(row, "COLUMNNAME"),
                DataType = PlatformData.Str(row, "DATATYPE") ?? "",
                CodeFormat = PlatformData.Str(row, "CODEFORMAT") ?? "",
                SourceElement = PlatformData.Str(row, "SOURCEELEMENT") ?? "",
                SourceColumnID = PlatformData.NullableInt(row, "SOURCECOLUMNID"),
                UseLevel = PlatformData.Int(row, "USELEVEL"),
            };
        }
    }
}
