// Stand-in for the platform's workflow engine: the working part behind IWFService.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using LANDANEX.Common;
using LANDANEX.WF.Model;

namespace LANDANEX.WF
{
    internal class WFService : IWFService
    {
        /// <summary>The status of a bill that is not (or no longer) in the workflow.</summary>
        private const int Outside = -1;

        public int FindWFDescByMenu(int menuId)
        {
            DataTable rows = PlatformData.Query("SELECT WFDESCID FROM " + PlatformData.T("T_WFMENU") + " WHERE MENUID = ?", menuId);
            return rows.Rows.Count == 0 ? -1 : PlatformData.Int(rows.Rows[0], "WFDESCID");
        }

        public WFDesc FindWFDescByID(int wfDescId)
        {
            DataTable rows = PlatformData.Query("SELECT WFDESCID, NAME FROM " + PlatformData.T("T_WFDESC") + " WHERE WFDESCID = ?", wfDescId);
            if (rows.Rows.Count == 0)
                return null;
            return new WFDesc { WFDescID = PlatformData.Int(rows.Rows[0], "WFDESCID"), Name = PlatformData.Str(rows.Rows[0], "NAME") };
        }

        public WFActionDesc FindActionDesc(int actionDescId)
        {
            DataTable rows = PlatformData.Query(string.Format(
                "SELECT a.*, s.NAME AS STARTNAME, e.NAME AS ENDNAME FROM {0} a " +
                "LEFT JOIN {1} s ON s.WFDESCID = a.WFDESCID AND s.STATUS = a.STARTSTATUS " +
                "LEFT JOIN {1} e ON e.WFDESCID = a.WFDESCID AND e.STATUS = a.ENDSTATUS WHERE a.ACTIONDESCID = ?",
                PlatformData.T("T_WFACTIONDESC"), PlatformData.T("T_WFSTATUS")), actionDescId);
            if (rows.Rows.Count == 0)
                return null;
            DataRow row = rows.Rows[0];
            return new WFActionDesc
            {
                ActionDescID = PlatformData.Int(row, "ACTIONDESCID"),
                WFDescID = PlatformData.Int(row, "WFDESCID"),
                Name = PlatformData.Str(row, "NAME"),
                StartStatusNo = PlatformData.Int(row, "STARTSTATUS"),
                EndStatusNo = PlatformData.Int(row, "ENDSTATUS"),
                StartStatus = PlatformData.Str(row, "STARTNAME") ?? "",
                EndStatus = PlatformData.Str(row, "ENDNAME") ?? "",
                Type = PlatformData.Int(row, "TYPE"),
                Finish = PlatformData.Int(row, "FINISH"),
                AcctType = PlatformData.Int(row, "ACCTTYPE"),
                KeepAcct = PlatformData.Int(row, "KEEPACCT"),
                CtrlLevel = PlatformData.Int(row, "CTRLLEVEL"),
            };
        }

        public WFActionDesc FindDefaultActionDescByMenuId(int menuId)
        {
            DataTable rows = PlatformData.Query("SELECT ACTIONDESCID FROM " + PlatformData.T("T_WFMENU") + " WHERE MENUID = ? AND ACTIONDESCID IS NOT NULL", menuId);
            return rows.Rows.Count == 0 ? null : FindActionDesc(PlatformData.Int(rows.Rows[0], "ACTIONDESCID"));
        }

        public List<WFPre> FindPreWFDesc(int wfDescId)
        {
            List<WFPre> list = new List<WFPre>();
            foreach (DataRow row in PlatformData.Query("SELECT PREWFDESCID FROM " + PlatformData.T("T_WFPRE") + " WHERE WFDESCID = ? ORDER BY PREWFDESCID", wfDescId).Rows)
                list.Add(new WFPre { PreWFDescID = PlatformData.NullableInt(row, "PREWFDESCID") });
            return list;
        }

        public List<int> FindActionCtrlRule(int actionDescId)
        {
            List<int> list = new List<int>();
            foreach (DataRow row in PlatformData.Query("SELECT PHRASECODE FROM " + PlatformData.T("T_WFACTIONCTRL") + " WHERE ACTIONDESCID = ? ORDER BY PHRASECODE", actionDescId).Rows)
                list.Add(PlatformData.Int(row, "PHRASECODE"));
            return list;
        }

        // The fragments below are SQL text the callers concatenate, so they cannot carry bound
        // parameters: every value put into them is an int, or a date parsed and re-formatted here.

        public string FindBillListByWFDescSQL(int wfDescId)
        {
            return string.Format("SELECT BILLID FROM {0} WHERE WFDESCID = {1}", PlatformData.T("T_WFDTO"), wfDescId);
        }

        public string FindVoucherByActionSQL(int actionDescId)
        {
            WFActionDesc action = RequireAction(actionDescId);
            return string.Format("SELECT BILLID FROM {0} WHERE WFDESCID = {1} AND STATUS = {2}", PlatformData.T("T_WFDTO"), action.WFDescID, action.StartStatusNo);
        }

        public string FindCompleteVoucherByActionSQL(int actionDescId)
        {
            WFActionDesc action = RequireAction(actionDescId);
            return string.Format("SELECT DISTINCT d.BILLID FROM {0} d, {1} h WHERE d.BILLID = h.BILLID AND d.WFDESCID = h.WFDESCID " +
                "AND h.ACTIONDESCID = {2} AND d.STATUS <> {3}", PlatformData.T("T_WFDTO"), PlatformData.T("T_WFHISTORY"), actionDescId, action.StartStatusNo);
        }

        public string FindBillListByDateSQL(int wfDescId, string startDate, string endDate)
        {
            return string.Format("SELECT BILLID FROM {0} WHERE WFDESCID = {1} AND CREATEDATE >= '{2}' AND CREATEDATE < '{3}'",
                PlatformData.T("T_WFDTO"), wfDescId, Day(startDate), Day(endDate));
        }

        public string FindBillListByCallerSQL(int wfDescId, int userId)
        {
            return string.Format("SELECT BILLID FROM {0} WHERE WFDESCID = {1} AND CALLERID = {2}", PlatformData.T("T_WFDTO"), wfDescId, userId);
        }

        public string FindBillListByOwnerSQL(int wfDescId, int userId)
        {
            return string.Format("SELECT BILLID FROM {0} WHERE WFDESCID = {1} AND OWNERID = {2}", PlatformData.T("T_WFDTO"), wfDescId, userId);
        }

        public string FindCompleteVoucherByWFDescSQL(List<int> wfDescIds)
        {
            if (wfDescIds == null || wfDescIds.Count == 0)
                return "";
            StringBuilder ids = new StringBuilder();
            foreach (int id in wfDescIds)
                ids.Append(ids.Length > 0 ? "," : "").Append(id);
            return string.Format("SELECT d.BILLID FROM {0} d WHERE d.WFDESCID IN ({1}) AND d.STATUS IN " +
                "(SELECT a.ENDSTATUS FROM {2} a WHERE a.WFDESCID = d.WFDESCID AND a.FINISH = 1)",
                PlatformData.T("T_WFDTO"), ids, PlatformData.T("T_WFACTIONDESC"));
        }

        public void DoWFAction(List<int> billIds, WFDesc wfDesc, int userId, int actionDescId, out bool success, out string errMsg)
        {
            success = false;
            errMsg = "";
            try
            {
                WFActionDesc action = FindActionDesc(actionDescId);
                if (action == null || wfDesc == null || action.WFDescID != wfDesc.WFDescID)
                {
                    errMsg = string.Format("流程动作[{0}]不属于该流程！", actionDescId);
                    return;
                }
                // Every bill is checked before any is moved, so a refusal leaves all as they were.
                foreach (int billId in billIds)
                {
                    int status = StatusOf(billId, action.WFDescID);
                    if (status != action.StartStatusNo)
                    {
                        errMsg = string.Format("单据(BillID={0})的状态不允许执行[{1}]！", billId, action.Name);
                        return;
                    }
                }
                string now = PlatformData.Now();
                foreach (int billId in billIds)
                {
                    if (action.StartStatusNo == Outside)
                        PlatformData.Execute("INSERT INTO " + PlatformData.T("T_WFDTO") + " (BILLID, WFDESCID, STATUS, OWNERID, CALLERID, CREATEDATE, UPDATEDATE) VALUES (?, ?, ?, ?, ?, ?, ?)",
                            billId, action.WFDescID, action.EndStatusNo, userId, userId, now, now);
                    else if (action.EndStatusNo == Outside)
                        PlatformData.Execute("DELETE FROM " + PlatformData.T("T_WFDTO") + " WHERE BILLID = ? AND WFDESCID = ?", billId, action.WFDescID);
                    else
                        PlatformData.Execute("UPDATE " + PlatformData.T("T_WFDTO") + " SET STATUS = ?, CALLERID = ?, UPDATEDATE = ? WHERE BILLID = ? AND WFDESCID = ?",
                            action.EndStatusNo, userId, now, billId, action.WFDescID);
                    PlatformData.Execute("INSERT INTO " + PlatformData.T("T_WFHISTORY") + " (BILLID, WFDESCID, ACTIONDESCID, FROMSTATUS, TOSTATUS, USERID, ACTIONDATE) VALUES (?, ?, ?, ?, ?, ?, ?)",
                        billId, action.WFDescID, action.ActionDescID, action.StartStatusNo, action.EndStatusNo, userId, now);
                }
                success = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
        }

        private int StatusOf(int billId, int wfDescId)
        {
            DataTable rows = PlatformData.Query("SELECT STATUS FROM " + PlatformData.T("T_WFDTO") + " WHERE BILLID = ? AND WFDESCID = ?", billId, wfDescId);
            return rows.Rows.Count == 0 ? Outside : PlatformData.Int(rows.Rows[0], "STATUS");
        }

        private WFActionDesc RequireAction(int actionDescId)
        {
            WFActionDesc action = FindActionDesc(actionDescId);
            if (action == null)
                throw new ArgumentException(string.Format("没有定义流程动作[{0}]！", actionDescId));
            return action;
        }

        private static string Day(string date)
        {
            return DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
        }
    }
}
