// Stand-in for the FarPoint Spread grid: what a sheet stores for each cell and row, and how a
// cell's Value and Text are kept in step.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win.Spread
{
    /// <summary>Which part of a sheet a cell belongs to.</summary>
    internal enum CellArea
    {
        Data,
        ColumnHeader,
        RowHeader,
    }

    /// <summary>The stored state of one cell. Text is what the cell shows, Value what it holds.</summary>
    internal class CellData
    {
        internal object Value;
        internal string Text;
        internal bool HasContent;
        /// <summary>A header cell whose text was set by code (it no longer shows its default).</summary>
        internal bool Explicit;
        internal object Tag;
        internal ICellType CellType;
        internal bool? Locked;
        internal Color BackColor = Color.Empty;
        internal Win.IBorder Border;
        internal CellHorizontalAlignment? HorizontalAlignment;
        internal CellVerticalAlignment? VerticalAlignment;
    }

    /// <summary>The stored state of one row: its cells, its row-header cells and its own settings.
    /// Inserting or removing rows moves these objects, so everything a row holds moves with it.</summary>
    internal class RowData
    {
        internal readonly Dictionary<int, CellData> Cells = new Dictionary<int, CellData>();
        internal readonly Dictionary<int, CellData> HeaderCells = new Dictionary<int, CellData>();
        internal object Tag;
        internal bool? Locked;
        internal bool Visible = true;
        internal CellVerticalAlignment? VerticalAlignment;
    }

    /// <summary>Conversions between a cell's Value and its Text.</summary>
    internal static class CellValues
    {
        internal static bool IsNumber(object v)
        {
            return v is int || v is long || v is short || v is byte || v is sbyte || v is uint || v is ulong
                || v is ushort || v is double || v is float || v is decimal;
        }

        /// <summary>The text a cell shows for a value.</summary>
        internal static string Format(object v, ICellType type)
        {
            if (v == null || v is DBNull)
            {
                return "";
            }
            string s = v as string;
            if (s != null)
            {
                return s;
            }
            if (v is bool)
            {
                return (bool)v ? "True" : "False";
            }
            DateTimeCellType date = type as DateTimeCellType;
            if (v is DateTime && date != null)
            {
                return ((DateTime)v).ToString(date.UserDefinedFormat, CultureInfo.InvariantCulture);
            }
            if (IsNumber(v))
            {
                NumberCellType number = type as NumberCellType;
                if (number != null && number.DecimalPlaces >= 0)
                {
                    string format;
                    if (number.FixedPoint)
                    {
                        format = "F" + number.DecimalPlaces.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        format = number.DecimalPlaces == 0 ? "0" : "0." + new string('#', number.DecimalPlaces);
                    }
                    try
                    {
                        return Convert.ToDecimal(v, CultureInfo.InvariantCulture).ToString(format, CultureInfo.InvariantCulture);
                    }
                    catch (OverflowException)
                    {
                        return Convert.ToDouble(v, CultureInfo.InvariantCulture).ToString(format, CultureInfo.InvariantCulture);
                    }
                }
                return ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture);
            }
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        /// <summary>The value a check box cell holds: null or a boxed bool.</summary>
        internal static object ToCheck(object v)
        {
            if (v == null || v is DBNull)
            {
                return null;
            }
            if (v is bool)
            {
                return v;
            }
            string s = v as string;
            if (s != null)
            {
                s = s.Trim();
                bool b;
                if (bool.TryParse(s, out b))
                {
                    return b;
                }
                if (s == "1")
                {
                    return true;
                }
                if (s == "0")
                {
                    return false;
                }
                return null;
            }
            if (IsNumber(v))
            {
                return Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0;
            }
            return null;
        }

        /// <summary>Reads a number from cell text; thousands separators and blanks are ignored.</summary>
        internal static bool TryParseNumber(string text, out double number)
        {
            string s = text.Replace(",", "").Replace(" ", "").Trim();
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        /// <summary>Stores a value in a cell and sets its text to match.</summary>
        internal static void SetValue(CellData data, object value, ICellType type)
        {
            if (value is DBNull)
            {
                value = null;
            }
            if (type is CheckBoxCellType)
            {
                value = ToCheck(value);
            }
            DateTime date;
            if (type is DateTimeCellType && value is string && DateTime.TryParse((string)value, out date))
            {
                value = date;
            }
            data.Value = value;
            data.Text = Format(value, type);
            data.HasContent = value != null;
        }

        /// <summary>Stores a text in a cell and sets its value to match: a check box cell holds
        /// the bool read from the text, a number cell the number, any other cell the text itself.
        /// A date cell's text that reads as a date is stored as that date and shown in its format.
        /// An empty text leaves the cell empty (Value null).</summary>
        internal static void SetText(CellData data, string text, ICellType type)
        {
            if (text == null)
            {
                text = "";
            }
            if (type is CheckBoxCellType)
            {
                SetValue(data, ToCheck(text), type);
                return;
            }
            if (type is DateTimeCellType && text.Length > 0)
            {
                SetValue(data, text, type);
                return;
            }
            if (text.Length == 0)
            {
                data.Value = null;
                data.Text = "";
                data.HasContent = false;
                return;
            }
            object value = text;
            double number;
            if (type is NumberCellType && TryParseNumber(text, out number))
            {
                value = number;
            }
            data.Value = value;
            data.Text = text;
            data.HasContent = true;
        }
    }
}
