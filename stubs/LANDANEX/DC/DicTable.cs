// Stand-in for the platform's LANDANEX.DC.Model.Table table definitions: a table (T_DICTABLE), its
// columns (T_DICTABLECOLUMN), an element and the table holding its items (T_DICELEMENT), and the
// columns of a table that reference an element (ExistRefDataTip).
namespace LANDANEX.DC.Model.Table
{
    public class DicTable
    {
        public int TableID { get; set; }

        /// <summary>The table's name in SQL.</summary>
        public string TableCode { get; set; }

        public string KeyColumn { get; set; }

        public string CodeColumn { get; set; }

        public string NameColumn { get; set; }
    }

    public class DicTableColumn
    {
        public int ColumnID { get; set; }

        public int TableID { get; set; }

        /// <summary>The column's name in SQL and its field code in the grids.</summary>
        public string ColumnCode { get; set; }

        public string ColumnName { get; set; }

        /// <summary>The value type code the callers compare ("N", "S", ...).</summary>
        public string DataType { get; set; }

        /// <summary>"####-##-##" marks a date column.</summary>
        public string CodeFormat { get; set; }

        /// <summary>The element whose item ids the column holds, or empty.</summary>
        public string SourceElement { get; set; }

        /// <summary>The column of the element's table the value comes from.</summary>
        public int? SourceColumnID { get; set; }

        public int UseLevel { get; set; }

        /// <summary>How the grid shows the value, set by the callers (1 = code).</summary>
        public int CodeType { get; set; }
    }

    public class DicElement
    {
        public string ElementCode { get; set; }

        /// <summary>The table holding the element's items.</summary>
        public int TableID { get; set; }
    }

    public class ExistRefDataTip
    {
        /// <summary>A column of the table that references the element.</summary>
        public string ColumnCode { get; set; }
    }
}
