// Stand-in for the platform's access-control service: the working part behind ICAService.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using LANDANEX.Common;

namespace LANDANEX.CA
{
    internal class CAService : ICAService
    {
        internal const string AllItems = "ALL";

        public DataTable FindUseableButtonByMenuID(int menuId)
        {
            return FindButtons("MENUID", menuId);
        }

        public DataTable FindUseableButtonByACFuncID(int acFunctionId)
        {
            return FindButtons("ACFUNCTIONID", acFunctionId);
        }

        private static DataTable FindButtons(string grantColumn, int id)
        {
            return PlatformData.Query(string.Format(
                "SELECT b.BUTTONID, b.BUTTONKEY, b.CAPTION, b.IMAGEKEY, b.ACTIONDESCID, g.ORDERNO FROM {0} b, {1} g " +
                "WHERE b.BUTTONID = g.BUTTONID AND g.{2} = ? ORDER BY g.ORDERNO, b.BUTTONID",
                PlatformData.T("T_CABUTTON"), PlatformData.T("T_CAMENUBUTTON"), grantColumn), id);
        }

        public List<string> FindAllElementCodesOfDataRightFieldInOneMenu(int menuId)
        {
            List<string> codes = new List<string>();
            foreach (DataRow row in PlatformData.Query("SELECT DISTINCT ELEMENTCODE FROM " + PlatformData.T("T_CADATARIGHT")
                + " WHERE MENUID = ? ORDER BY ELEMENTCODE", menuId).Rows)
                codes.Add(PlatformData.Str(row, "ELEMENTCODE"));
            return codes;
        }

        public string FindDataRight(int userId, int menuId, string elementCode)
        {
            List<string> ids = new List<string>();
            foreach (DataRow row in PlatformData.Query("SELECT ITEMID FROM " + PlatformData.T("T_CADATARIGHT")
                + " WHERE USERID = ? AND MENUID = ? AND ELEMENTCODE = ? ORDER BY ITEMID", userId, menuId, elementCode).Rows)
            {
                int id = PlatformData.Int(row, "ITEMID");
                if (id == 0)
                    return AllItems;
                ids.Add(id.ToString());
            }
            return string.Join(";", ids.ToArray());
        }

        public string DealwithDataRightString(string dataRight, string elementCode, string tableAliasName, string columnCode)
        {
            if (dataRight == AllItems)
                return "(1=1)";
            StringBuilder ids = new StringBuilder();
            foreach (string id in (dataRight ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                ids.Append(ids.Length > 0 ? "," : "").Append(int.Parse(id));
            string column = string.IsNullOrEmpty(tableAliasName) ? columnCode : tableAliasName + "." + columnCode;
            return ids.Length == 0 ? "(" + column + " IS NULL)" : "(" + column + " IN (" + ids + "))";
        }

        /// <summary>Whether the user may see the item through the menu (true when the menu limits nothing on the element).</summary>
        internal bool Allows(int userId, int menuId, string elementCode, int itemId)
        {
            if (!FindAllElementCodesOfDataRightFieldInOneMenu(menuId).Contains(elementCode))
                return true;
            string right = FindDataRight(userId, menuId, elementCode);
            return right == AllItems || Array.IndexOf(right.Split(';'), itemId.ToString()) >= 0;
        }
    }
}
