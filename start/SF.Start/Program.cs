// The platform's part of opening one of the module's screens, and no more: it logs the configured
// user in, reads the menu row by its code, creates the form named there, sets its menu properties
// and runs it. With no menu code it prints the menu codes.
using System;
using System.Configuration;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DDTek.Oracle;
using LANDANEX.Framework.ApplicationContext;
using LANDANEX.Framework.UI.BussinessBaseForm;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace SF.Start
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            AppParameters.Schema = ConfigurationManager.AppSettings["Schema"];
            if (args.Length == 0)
            {
                foreach (DataRow row in Query("SELECT MENUCODE, MENUNAME FROM {0}T_PTMENU ORDER BY MENUCODE").Rows)
                    Console.WriteLine("{0}\t{1}", row["MENUCODE"], row["MENUNAME"]);
                return 0;
            }
            Login(ConfigurationManager.AppSettings["UserCode"], ConfigurationManager.AppSettings["BudgetYear"]);
            BaseForm form = OpenMenu(args[0]);
            if (form == null)
            {
                Console.Error.WriteLine("No menu with the code " + args[0]);
                return 1;
            }
            Application.EnableVisualStyles();
            Application.Run(form);
            return 0;
        }

        /// <summary>Logs the user in: the session's user, budget year and login time.</summary>
        public static void Login(string userCode, string budgetYear)
        {
            DataTable user = Query("SELECT USERID, NAME FROM {0}T_CAUSER WHERE USERCODE = ?", userCode);
            if (user.Rows.Count == 0)
                throw new InvalidOperationException("No user with the code " + userCode);
            BusinessParameters.UserID = Convert.ToInt32(user.Rows[0]["USERID"]);
            BusinessParameters.UserName = Convert.ToString(user.Rows[0]["NAME"]);
            BusinessParameters.BudgetYear = budgetYear;
            BusinessParameters.UserLoginTime = DateTime.Now;
        }

        /// <summary>Creates the form of the menu row with this code and sets its menu properties.</summary>
        public static BaseForm OpenMenu(string menuCode)
        {
            DataTable menu = Query("SELECT * FROM {0}T_PTMENU WHERE MENUCODE = ?", menuCode);
            if (menu.Rows.Count == 0)
                return null;
            DataRow row = menu.Rows[0];
            Type formType = Assembly.Load("LANDANEX.SF").GetType(Convert.ToString(row["FORMCLASS"]), true);
            BaseForm form = (BaseForm)Activator.CreateInstance(formType);
            form.MenuID = Convert.ToInt32(row["MENUID"]);
            form.MainBillTypeID = row["BILLTYPEID"] == DBNull.Value ? 0 : Convert.ToInt32(row["BILLTYPEID"]);
            form.ACFunctionID = row["ACFUNCTIONID"] == DBNull.Value ? -1 : Convert.ToInt32(row["ACFUNCTIONID"]);
            form.Para1 = Convert.ToString(row["PARA1"]);
            form.Para2 = Convert.ToString(row["PARA2"]);
            form.Para3 = Convert.ToString(row["PARA3"]);
            form.Para4 = Convert.ToString(row["PARA4"]);
            form.Text = Convert.ToString(row["MENUNAME"]);
            return form;
        }

        private static DataTable Query(string sql, params object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
                parameters.Add(new OracleParameter("?", OracleDbType.VarChar) { Value = value });
            return DBAccess.ExecuteDataTable(CommandType.Text, string.Format(sql, AppParameters.Schema), parameters, "");
        }
    }
}
