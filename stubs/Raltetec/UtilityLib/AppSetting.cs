// Stand-in for the Raltetec tools' AppSetting: the current user's settings by name, kept in the
// database table T_PTAPPSETTING (USERID, SETTINGNAME, SETTINGVALUE).
using System;
using System.Data;
using DDTek.Oracle;
using Raltetec.Tools.DAC;

namespace Raltetec.Tools.UtilityLib.ApplicationContext
{
    public static class AppSetting
    {
        /// <summary>Whose settings are read and saved; the platform's session sets it at login.</summary>
        public static int UserID { get; set; }

        /// <summary>The saved value, or "" when the user has none under that name.</summary>
        public static string GetAppSetingByName(string name)
        {
            DataTable table = DBAccess.ExecuteDataTable(CommandType.Text,
                "SELECT SETTINGVALUE FROM " + AppParameters.Schema + "T_PTAPPSETTING WHERE USERID = ? AND SETTINGNAME = ?",
                Params(UserID, name), "");
            return table.Rows.Count == 0 || table.Rows[0][0] == DBNull.Value ? "" : Convert.ToString(table.Rows[0][0]);
        }

        public static void SaveAppSetting(string name, string value)
        {
            string table = AppParameters.Schema + "T_PTAPPSETTING";
            if (DBAccess.ExecuteNonQuery(CommandType.Text, "UPDATE " + table + " SET SETTINGVALUE = ? WHERE USERID = ? AND SETTINGNAME = ?",
                Params(value, UserID, name), false) == 0)
                DBAccess.ExecuteNonQuery(CommandType.Text, "INSERT INTO " + table + " (USERID, SETTINGNAME, SETTINGVALUE) VALUES (?, ?, ?)",
                    Params(UserID, name, value), false);
        }

        private static DACParameters Params(params object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
                parameters.Add(new OracleParameter("?", value is string ? OracleDbType.VarChar : OracleDbType.Number) { Value = value ?? DBNull.Value });
            return parameters;
        }
    }
}
