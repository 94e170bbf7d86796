using System;
using System.Data;
using LANDANEX.Framework.ApplicationContext;
using DDTek.Oracle;
using Raltetec.Tools.DAC;

namespace LANDANEX.SF.Tests.Services
{
    /// <summary>Logs the seeded user in as the start program does, and makes account sets for a test.</summary>
    internal static class Session
    {
        public static void Login()
        {
            BusinessParameters.UserID = 1;
            BusinessParameters.UserName = "系统管理员";
            BusinessParameters.BudgetYear = DateTime.Now.Year.ToString();
            BusinessParameters.MoneyUnits = 1;
            BusinessParameters.UserLoginTime = DateTime.Now;
            BusinessParameters.AcctID = 1;
        }

        /// <summary>The year-month part of the numbers drawn now.</summary>
        public static string Period
        {
            get { return DateTime.Now.ToString("yyyyMM"); }
        }

        /// <summary>A new account set (SFACCOUNT item) with that name; its bills number from 0001.</summary>
        public static int NewAccount(string name)
        {
            int id = DBAccess.GetInteger("SELECT NVL(MAX(ITEMID), 0) + 1 FROM T_DICSFACCOUNTITEM");
            DACParameters values = new DACParameters();
            values.Add(new OracleParameter("?", OracleDbType.Number) { Value = id });
            values.Add(new OracleParameter("?", OracleDbType.VarChar) { Value = "T" + id });
            values.Add(new OracleParameter("?", OracleDbType.VarChar) { Value = name });
            DBAccess.ExecuteNonQuery(CommandType.Text, "INSERT INTO T_DICSFACCOUNTITEM (ITEMID, ITEMCODE, ITEMNAME, LEVELNO) VALUES (?, ?, ?, 1)", values, false);
            return id;
        }
    }
}
