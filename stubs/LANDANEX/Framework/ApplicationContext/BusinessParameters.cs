// Stand-in for the platform's LANDANEX.Framework.ApplicationContext.BusinessParameters: the session
// of the logged-in user (user, budget year, money units, account set). The start program and the
// tests fill it; the user id is handed on to Raltetec's AppSetting, which stores per-user settings.
using System;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.Framework.ApplicationContext
{
    public static class BusinessParameters
    {
        private static int userId;
        private static int moneyUnits = 1;

        public static int UserID
        {
            get { return userId; }
            set { userId = value; AppSetting.UserID = value; }
        }

        public static string UserName { get; set; }

        /// <summary>The factor amounts are entered in (1 = yuan, 10000 = ten-thousands).</summary>
        public static int MoneyUnits
        {
            get { return moneyUnits; }
            set { moneyUnits = value; }
        }

        public static DateTime UserLoginTime { get; set; }

        public static string BudgetYear { get; set; }

        public static int AcctID { get; set; }
    }
}
