// Stand-in for the platform's LANDANEX.Common.Functions.OptionConfig: the public (not per-user)
// options of the application, kept in the settings table under user 0.
using System.Data;
using LANDANEX.Common;

namespace LANDANEX.Common.Functions
{
    public static class OptionConfig
    {
        /// <summary>The option's value, "" when it is not set.</summary>
        public static string ReadPublicOption(string optionName)
        {
            DataTable rows = PlatformData.Query("SELECT SETTINGVALUE FROM " + PlatformData.T("T_PTAPPSETTING")
                + " WHERE USERID = 0 AND SETTINGNAME = ?", optionName);
            return rows.Rows.Count == 0 ? "" : PlatformData.Str(rows.Rows[0], "SETTINGVALUE") ?? "";
        }
    }
}
