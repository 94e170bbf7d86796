// Stand-in for the platform's LANDANEX.PT.UIControl.EditState: what a voucher screen is doing.
// The module's files spell each state many ways; every spelling is an alias of one value, chosen
// from what the code does in that state.
namespace LANDANEX.PT.UIControl
{
    public enum EditState
    {
        Browse = 0,
        Browser = Browse,
        Browsed = Browse,
        None = Browse,
        Normal = Browse,
        NoEdit = Browse,
        EditStateRead = Browse,
        浏览 = Browse,

        Add = 1,
        Adding = Add,
        New = Add,
        EditStateAdd = Add,
        加 = Add,
        新增 = Add,

        Modify = 2,
        Modifying = Modify,
        Edit = Modify,
        EditStateEdit = Modify,
        修改 = Modify,
        编辑 = Modify,

        Import = 3,
        Importing = Import,
        导入 = Import,
        // BillOutGoManaUIC tests 减 where its message speaks of importing.
        减 = Import,

        // SFPLManaUIC: adding several rows picked from budget targets at once.
        EditStateAddRange = 4,
    }
}
