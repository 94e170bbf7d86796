// Stand-in helper shared by the platform services: runs their SQL over Raltetec's DBAccess with
// every value bound as a `?` parameter, and prefixes platform table names with the schema.
using System;
using System.Data;
using DDTek.Oracle;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.Common
{
    internal static class PlatformData
    {
        /// <summary>The table name with the application's schema prefix.</summary>
        public static string T(string table)
        {
            return AppParameters.Schema + table;
        }

        public static DACParameters Params(object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
                parameters.Add(new OracleParameter("?", value is string ? OracleDbType.VarChar : OracleDbType.Number) { Value = value ?? DBNull.Value });
            return parameters;
        }

        public static DataTable Query(string sql, params object[] values)
        {
            return DBAccess.ExecuteDataTable(CommandType.Text, sql, Params(values), "");
        }

        public static int Execute(string sql, params object[] values)
        {
            return DBAccess.ExecuteNonQuery(CommandType.Text, sql, Params(values), false);
        }

        /// <summary>The next value of a platform sequence.</summary>
        public static int NextVal(string sequence)
        {
            return DBAccess.GetInteger(string.Format("SELECT {0}.NEXTVAL FROM DUAL", T(sequence)));
        }

        public static int Int(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? 0 : Convert.ToInt32(row[column]);
        }

        public static int? NullableInt(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? (int?)null : Convert.ToInt32(row[column]);
        }

        public static decimal Dec(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? 0 : Convert.ToDecimal(row[column]);
        }

        public static string Str(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? null : Convert.ToString(row[column]);
        }

        public static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
