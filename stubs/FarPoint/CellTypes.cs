// Stand-in for the FarPoint Spread grid: the cell types a column or cell can be given.
// A check box cell holds null or a boxed bool; a number cell reads its text back as a number; a
// date cell holds the DateTime its text reads as and shows it in its UserDefinedFormat.
namespace FarPoint.Win.Spread.CellType
{
    public interface ICellType
    {
    }

    public class TextCellType : ICellType
    {
        public int MaxLength { get; set; }

        public TextCellType()
        {
            MaxLength = 255;
        }
    }

    public class NumberCellType : ICellType
    {
        private int decimalPlaces = -1;

        public double MaximumValue { get; set; }
        public double MinimumValue { get; set; }
        public bool FixedPoint { get; set; }

        /// <summary>Places shown after the point; unset (-1) shows the number as it is.</summary>
        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }

        public NumberCellType()
        {
            MaximumValue = 99999999999999.0;
            MinimumValue = -99999999999999.0;
            FixedPoint = true;
        }
    }

    public class DateTimeCellType : ICellType
    {
        public string UserDefinedFormat { get; set; }
    }

    public class CheckBoxCellType : ICellType
    {
        public bool ThreeState { get; set; }
    }
}
