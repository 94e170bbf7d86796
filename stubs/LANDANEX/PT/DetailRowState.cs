// Stand-in for the platform's LANDANEX.PT.UIControl.DetailRowState: the state of a detail row or record.
// The module's files spell each state many ways; every spelling is an alias of one of four values.
namespace LANDANEX.PT.UIControl
{
    public enum DetailRowState
    {
        Unchanged = 0,
        NoChanged = Unchanged,
        DataUnchanged = Unchanged,
        NoEdit = Unchanged,
        InitialState = Unchanged,
        Browser = Unchanged,
        DetailRowStateBrowser = Unchanged,
        正常 = Unchanged,
        浏览 = Unchanged,

        Added = 1,
        Insert = Added,
        DataAdded = Added,
        AddRowState = Added,
        DetailRowStateAdd = Added,
        增加 = Added,
        新增 = Added,

        Modified = 2,
        Update = Modified,
        DataModified = Modified,
        MondifyRowState = Modified,
        DetailRowStateModify = Modified,
        修改 = Modified,

        Deleted = 3,
        Delete = Deleted,
        DataDeleted = Deleted,
        DeleteRowState = Deleted,
        DetailRowStateDelete = Deleted,
    }
}
