// Stand-in for the platform's LANDANEX.PT.UI.HistoryForm: a bill's workflow history (T_WFHISTORY):
// each action done on it, from which status to which, by whom and when.
using System.Data;
using LANDANEX.Common;

namespace LANDANEX.PT.UI
{
    public class HistoryForm : PickListForm
    {
        public HistoryForm(int wfDescId, int billId)
            : base("单据历史", "时间", "动作", "原状态", "新状态", "操作员")
        {
            DataTable rows = PlatformData.Query(
                "SELECT h.ACTIONDATE, a.NAME AS ACTIONNAME, s1.NAME AS FROMNAME, s2.NAME AS TONAME, u.NAME AS USERNAME FROM " + PlatformData.T("T_WFHISTORY") + " h"
                + " LEFT JOIN " + PlatformData.T("T_WFACTIONDESC") + " a ON a.ACTIONDESCID = h.ACTIONDESCID"
                + " LEFT JOIN " + PlatformData.T("T_WFSTATUS") + " s1 ON s1.WFDESCID = h.WFDESCID AND s1.STATUS = h.FROMSTATUS"
                + " LEFT JOIN " + PlatformData.T("T_WFSTATUS") + " s2 ON s2.WFDESCID = h.WFDESCID AND s2.STATUS = h.TOSTATUS"
                + " LEFT JOIN " + PlatformData.T("T_CAUSER") + " u ON u.USERID = h.USERID"
                + " WHERE h.WFDESCID = ? AND h.BILLID = ? ORDER BY h.ACTIONDATE", wfDescId, billId);
            foreach (DataRow row in rows.Rows)
                AddRow(PlatformData.Str(row, "ACTIONDATE") ?? "", PlatformData.Str(row, "ACTIONNAME") ?? "", PlatformData.Str(row, "FROMNAME") ?? "",
                    PlatformData.Str(row, "TONAME") ?? "", PlatformData.Str(row, "USERNAME") ?? "");
        }
    }
}
