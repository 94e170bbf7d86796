/*
 * Maps one print column, by id and name, to a template control name and to a column name in
 * dicColumnName. All four values are set in the constructor and can only be read afterwards.
 */
namespace LANDANEX.SF.UI.BasicUIC
{
    public class PrintFieldMapping
    {
        // Fields
        private int columnId;
        private string columnName;
        private string dicColumnName;
        private string tempCtrlName;
        /// <summary>
        /// The arguments come in the order columnId, columnName, tempCtrlName, dicColumnName. That
        /// differs from the order of the fields and the properties, so callers must follow this
        /// signature.
        /// </summary>
        public PrintFieldMapping (int columnId, string columnName, string tempCtrlName, string dicColumnName)
        {
            this.columnId = columnId;
            this.columnName = columnName;
            this.tempCtrlName = tempCtrlName;
            this.dicColumnName = dicColumnName;
        }
        // Properties
        public int ColumnId
        {
            get { return columnId; }
        }
        public string ColumnName
        {
            get { return columnName; }
        }
        public string DicColumnName
        {
            get { return dicColumnName; }
        }
        public string TempCtrlName
        {
            get { return tempCtrlName; }
        }
    }
}
