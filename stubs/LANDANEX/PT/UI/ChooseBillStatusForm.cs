// Stand-in for the platform's LANDANEX.PT.UI.ChooseBillStatusForm: pick a status of a workflow to
// list bills by, as the action that leads out of it ("0" = every bill), and whether the bills
// waiting for that action or those it has been done on are wanted.
using System.Data;
using System.Windows.Forms;
using LANDANEX.Common;

namespace LANDANEX.PT.UI
{
    public class ChooseBillStatusForm : PickListForm
    {
        private readonly RadioButton waiting = new RadioButton();
        private readonly RadioButton finished = new RadioButton();

        public ChooseBillStatusForm(int wfDescId)
            : base("选择单据状态", "", "动作", "待处理状态", "已处理状态")
        {
            AddRow("0", "全部", "", "");
            DataTable actions = PlatformData.Query(
                "SELECT a.ACTIONDESCID, a.NAME, s1.NAME AS STARTNAME, s2.NAME AS ENDNAME FROM " + PlatformData.T("T_WFACTIONDESC") + " a"
                + " LEFT JOIN " + PlatformData.T("T_WFSTATUS") + " s1 ON s1.WFDESCID = a.WFDESCID AND s1.STATUS = a.STARTSTATUS"
                + " LEFT JOIN " + PlatformData.T("T_WFSTATUS") + " s2 ON s2.WFDESCID = a.WFDESCID AND s2.STATUS = a.ENDSTATUS"
                + " WHERE a.WFDESCID = ? ORDER BY a.ACTIONDESCID", wfDescId);
            foreach (DataRow row in actions.Rows)
                AddRow(PlatformData.Int(row, "ACTIONDESCID").ToString(), PlatformData.Str(row, "NAME") ?? "",
                    PlatformData.Str(row, "STARTNAME") ?? "", PlatformData.Str(row, "ENDNAME") ?? "");
            waiting.Text = "待处理";
            finished.Text = "已处理";
            waiting.SetBounds(10, 10, 80, 20);
            finished.SetBounds(100, 10, 80, 20);
            waiting.Checked = true;
            BottomPanel.Controls.Add(waiting);
            BottomPanel.Controls.Add(finished);
        }

        /// <summary>The bills waiting for the chosen action.</summary>
        public RadioButton rdwaiting
        {
            get { return waiting; }
        }

        /// <summary>The bills the chosen action has been done on.</summary>
        public RadioButton rdfinished
        {
            get { return finished; }
        }
    }
}
