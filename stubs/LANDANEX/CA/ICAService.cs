// Stand-in for the platform's access-control service (LANDANEX.CA): the toolbar buttons granted to
// a menu or function (T_CABUTTON, T_CAMENUBUTTON) and the users' data rights (T_CADATARIGHT).
using System.Collections.Generic;
using System.Data;

namespace LANDANEX.CA
{
    public interface ICAService
    {
        /// <summary>The buttons granted to the menu: BUTTONID, BUTTONKEY, CAPTION, IMAGEKEY, ACTIONDESCID, ORDERNO.</summary>
        DataTable FindUseableButtonByMenuID(int menuId);

        /// <summary>The buttons granted to the function, as FindUseableButtonByMenuID.</summary>
        DataTable FindUseableButtonByACFuncID(int acFunctionId);

        /// <summary>The elements whose items the menu's data rights limit.</summary>
        List<string> FindAllElementCodesOfDataRightFieldInOneMenu(int menuId);

        /// <summary>
        /// The user's granted item ids of the element in the menu, joined by ";"; "ALL" when every
        /// item is granted; "" when none is.
        /// </summary>
        string FindDataRight(int userId, int menuId, string elementCode);

        /// <summary>The SQL condition a data right (from FindDataRight) puts on a column; "(1=1)" for all.</summary>
        string DealwithDataRightString(string dataRight, string elementCode, string tableAliasName, string columnCode);
    }

    public static class CAServiceFactory
    {
        public static ICAService GetCAService()
        {
            return new CAService();
        }
    }
}
