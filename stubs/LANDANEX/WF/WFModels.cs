// Stand-in for the platform's workflow types (LANDANEX.WF.Model): a workflow (T_WFDESC), an action
// that moves a bill between statuses (T_WFACTIONDESC, status names from T_WFSTATUS), and a
// workflow that feeds another (T_WFPRE).
namespace LANDANEX.WF.Model
{
    public class WFDesc
    {
        public int WFDescID { get; set; }

        public string Name { get; set; }
    }

    public class WFActionDesc
    {
        public int ActionDescID { get; set; }

        public string Name { get; set; }

        /// <summary>The name of the status a bill waits in for this action ("" when it starts the workflow).</summary>
        public string StartStatus { get; set; }

        /// <summary>The name of the status the action leaves a bill in ("" when it ends the workflow).</summary>
        public string EndStatus { get; set; }

        /// <summary>2 = an action without pending and finished states.</summary>
        public int Type { get; set; }

        /// <summary>1 = the workflow's last step.</summary>
        public int Finish { get; set; }

        /// <summary>1 = posting assigns a group number.</summary>
        public int AcctType { get; set; }

        /// <summary>0 = the action posts nothing to the ledger.</summary>
        public int KeepAcct { get; set; }

        /// <summary>Above 0, posting may not overdraw the balances the action controls.</summary>
        public int CtrlLevel { get; set; }

        internal int WFDescID { get; set; }

        internal int StartStatusNo { get; set; }

        internal int EndStatusNo { get; set; }
    }

    public class WFPre
    {
        public int? PreWFDescID { get; set; }
    }
}
