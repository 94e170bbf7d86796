using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using LANDANEX.SF.DAL;

namespace LANDANEX.SF.Tests.Dal
{
    /// <summary>Fills a model with a distinct value per column and compares models column by column.</summary>
    internal static class DalFill
    {
        private static IEnumerable<PropertyInfo> Simple(Type t)
        {
            return t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                    && (p.PropertyType == typeof(int) || p.PropertyType == typeof(decimal) || p.PropertyType == typeof(string)));
        }

        /// <summary>Every int, decimal and string property gets its own value, drawn from seed:
        /// ints seed+1, seed+2, ...; decimals the same plus .25; strings the same as text.</summary>
        public static T Fill<T>(T model, int seed) where T : class
        {
            int i = seed;
            foreach (PropertyInfo p in Simple(typeof(T)).OrderBy(p => p.Name))
            {
                i++;
                if (p.PropertyType == typeof(int)) p.SetValue(model, i, null);
                else if (p.PropertyType == typeof(decimal)) p.SetValue(model, i + 0.25m, null);
                else p.SetValue(model, i.ToString(), null);
            }
            return model;
        }

        /// <summary>A number column's value as an int.</summary>
        public static int Int(object value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>The columns of a table, upper-case.</summary>
        public static HashSet<string> Columns(string table)
        {
            DataTable t = new SFBaseDAL().SelectDataBySQL("SELECT * FROM " + table + " WHERE 1=0");
            return new HashSet<string>(t.Columns.Cast<DataColumn>().Select(c => c.ColumnName.ToUpperInvariant()));
        }

        /// <summary>"NAME: expected X, got Y" for each property that is a column of the table (less
        /// the ones excepted) and differs between the two models.</summary>
        public static List<string> Diff<T>(T expected, T actual, string table, params string[] except)
        {
            HashSet<string> columns = Columns(table);
            List<string> diffs = new List<string>();
            foreach (PropertyInfo p in Simple(typeof(T)))
            {
                if (!columns.Contains(p.Name.ToUpperInvariant()) || except.Contains(p.Name)) continue;
                object e = p.GetValue(expected, null), a = p.GetValue(actual, null);
                if (!Equals(e, a)) diffs.Add(string.Format("{0}: expected {1}, got {2}", p.Name, e, a));
            }
            return diffs;
        }
    }
}
