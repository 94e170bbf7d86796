// Stand-in for the platform's LANDANEX.PT.UI.ChooseUserForm: pick a user (T_CAUSER); an item's
// Text is the user id, its second column the name.
using System.Data;
using LANDANEX.Common;

namespace LANDANEX.PT.UI
{
    public class ChooseUserForm : PickListForm
    {
        public ChooseUserForm()
            : base("选择操作员", "", "姓名", "编码")
        {
            foreach (DataRow row in PlatformData.Query("SELECT USERID, USERCODE, NAME FROM " + PlatformData.T("T_CAUSER") + " ORDER BY USERCODE, USERID").Rows)
                AddRow(PlatformData.Int(row, "USERID").ToString(), PlatformData.Str(row, "NAME") ?? "", PlatformData.Str(row, "USERCODE") ?? "");
        }
    }
}
