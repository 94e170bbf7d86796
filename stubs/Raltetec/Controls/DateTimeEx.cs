// Stand-in for the Raltetec tools' DateTimeEx: the date-time display types, and the DateTime
// formatting by type that the module calls as DateTime.ToString(DateTimeTypes).
using System;
using System.Globalization;

namespace Raltetec.Tools.Controls
{
    public static class DateTimeEx
    {
        public enum DateTimeTypes
        {
            /// <summary>Date and time to the minute: 2026-03-05 14:07.</summary>
            ShortDateAndTime
        }

        internal static string Format(DateTime value, DateTimeTypes type)
        {
            switch (type)
            {
                case DateTimeTypes.ShortDateAndTime:
                    return value.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }
    }
}

/// <summary>
/// DateTime.ToString(DateTimeTypes). In the global namespace, so that a module file calls it with no
/// using line, as it calls the library's.
/// </summary>
public static class DateTimeExFormatting
{
    public static string ToString(this DateTime value, Raltetec.Tools.Controls.DateTimeEx.DateTimeTypes type)
    {
        return Raltetec.Tools.Controls.DateTimeEx.Format(value, type);
    }
}
