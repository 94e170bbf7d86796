// Stand-in for the platform's workflow service (LANDANEX.WF): a workflow engine that keeps each
// bill's status in T_WFDTO and moves it by the action definitions, plus the status queries the
// module makes. The Find...SQL members return sub-selects of BILLID that callers INTERSECT and put
// inside "BILLID IN (...)".
using System.Collections.Generic;
using LANDANEX.WF.Model;

namespace LANDANEX.WF
{
    public interface IWFService
    {
        /// <summary>The workflow the menu works on, or -1.</summary>
        int FindWFDescByMenu(int menuId);

        WFDesc FindWFDescByID(int wfDescId);

        WFActionDesc FindActionDesc(int actionDescId);

        /// <summary>The action the menu performs, or null when it performs none.</summary>
        WFActionDesc FindDefaultActionDescByMenuId(int menuId);

        List<WFPre> FindPreWFDesc(int wfDescId);

        /// <summary>The phrase codes whose balances the action may not overdraw.</summary>
        List<int> FindActionCtrlRule(int actionDescId);

        /// <summary>Every bill in the workflow.</summary>
        string FindBillListByWFDescSQL(int wfDescId);

        /// <summary>The bills waiting for the action.</summary>
        string FindVoucherByActionSQL(int actionDescId);

        /// <summary>The bills the action has been done on and not undone.</summary>
        string FindCompleteVoucherByActionSQL(int actionDescId);

        /// <summary>The bills of the workflow created from the start date up to (not including) the end date, both yyyy-MM-dd.</summary>
        string FindBillListByDateSQL(int wfDescId, string startDate, string endDate);

        /// <summary>The bills of the workflow the user acted on last.</summary>
        string FindBillListByCallerSQL(int wfDescId, int userId);

        /// <summary>The bills of the workflow the user created.</summary>
        string FindBillListByOwnerSQL(int wfDescId, int userId);

        /// <summary>The bills that have finished one of the workflows; "" for an empty list.</summary>
        string FindCompleteVoucherByWFDescSQL(List<int> wfDescIds);

        /// <summary>
        /// Moves every bill from the action's start status to its end status (all or none). The
        /// result comes only through success and errMsg.
        /// </summary>
        void DoWFAction(List<int> billIds, WFDesc wfDesc, int userId, int actionDescId, out bool success, out string errMsg);
    }

    public static class WFServiceFactory
    {
        public static IWFService GetWFService()
        {
            return new WFService();
        }
    }
}
