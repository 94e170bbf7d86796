// Stand-in for the platform's ledger service: the working part behind IMAService.
using System;
using System.Collections.Generic;
using System.Data;
using LANDANEX.Common;
using LANDANEX.Framework.ApplicationContext;
using LANDANEX.Framework.DTO;
using LANDANEX.MA.Model;

namespace LANDANEX.MA
{
    internal class MAService : IMAService
    {
        public int FindPhraseCode(int wfDescId)
        {
            DataTable rows = PlatformData.Query("SELECT PHRASECODE FROM " + PlatformData.T("T_WFDESC") + " WHERE WFDESCID = ?", wfDescId);
            return rows.Rows.Count == 0 ? 0 : PlatformData.Int(rows.Rows[0], "PHRASECODE");
        }

        public MABalanceDTO FindBalance(int phraseCode, int ccid)
        {
            return ReadBalance("CCID = ? AND PHRASECODE = ?", ccid, phraseCode);
        }

        public MABalanceDTO FindBalanceByCtrlID(int ctrlId)
        {
            return ReadBalance("CTRLID = ?", ctrlId);
        }

        public int FindCCIDInRecord(int phraseCode, string condition)
        {
            DataTable rows = PlatformData.Query("SELECT r.CCID FROM " + PlatformData.T("T_MARECORD") + " r, " + PlatformData.T("T_MAVOUCHER") + " v"
                + " WHERE r.VCHID = v.VCHID AND r.CHARGEOFF = 0 AND r.CCID > 0 AND r.PHRASECODE = ? AND " + condition
                + " GROUP BY r.CCID ORDER BY r.CCID", phraseCode);
            return rows.Rows.Count == 0 ? -1 : PlatformData.Int(rows.Rows[0], "CCID");
        }

        private static MABalanceDTO ReadBalance(string where, params object[] values)
        {
            DataTable rows = PlatformData.Query("SELECT * FROM " + PlatformData.T("T_MABALANCE") + " WHERE " + where, values);
            if (rows.Rows.Count == 0)
                return null;
            DataRow row = rows.Rows[0];
            return new MABalanceDTO
            {
                CtrlID = PlatformData.Int(row, "CTRLID"),
                OriginalBal = PlatformData.Dec(row, "ORIGINALBAL"),
                EndBal = PlatformData.Dec(row, "ENDBAL"),
                CurBal = PlatformData.Dec(row, "CURBAL"),
            };
        }

        public bool DoAccount(int keepAcct, int acctType, List<VoucherDTO> newBills, List<VoucherDTO> chargeOffBills,
            int accountVoucherId, int ctrlLevel, List<int> actionCtrl, out string errMsg)
        {
            errMsg = "";
            if (keepAcct == 0)
                return true;
            // The movements are worked out and checked first, so a refused posting changes nothing.
            List<object[]> moves = new List<object[]>();   // ccid, phrase code, used amount
            foreach (VoucherDTO bill in newBills)
                AddMoves(moves, bill, 1);
            foreach (VoucherDTO bill in chargeOffBills)
                AddMoves(moves, bill, -1);
            if (ctrlLevel > 0)
            {
                foreach (object[] move in moves)
                {
                    MABalanceDTO balance = FindBalance((int)move[1], (int)move[0]);
                    decimal left = balance == null ? 0 : balance.CurBal;
                    if ((decimal)move[2] > 0 && actionCtrl != null && actionCtrl.Contains((int)move[1]) && left - (decimal)move[2] < 0)
                    {
                        errMsg = string.Format("指标[{0}]的可用数{1}不足{2}！", move[0], left, move[2]);
                        return false;
                    }
                }
            }
            int vchId = accountVoucherId != 0 ? accountVoucherId : PlatformData.NextVal("S_MAVOUCHER");
            PlatformData.Execute("INSERT INTO " + PlatformData.T("T_MAVOUCHER") + " (VCHID, USERID, MAKEDATE) VALUES (?, ?, ?)",
                vchId, BusinessParameters.UserID, PlatformData.Now());
            foreach (VoucherDTO bill in newBills)
                Record(vchId, bill, 0);
            foreach (VoucherDTO bill in chargeOffBills)
                Record(vchId, bill, 1);
            foreach (object[] move in moves)
                Move((int)move[0], (int)move[1], (decimal)move[2]);
            return true;
        }

        /// <summary>A bill's balance movements: AMT used on the from side, granted on the to side (sign -1 reverses).</summary>
        private static void AddMoves(List<object[]> moves, VoucherDTO bill, int sign)
        {
            if (bill.ISFROM)
                moves.Add(new object[] { bill.FROMCTRLID, bill.PHRASECODE, sign * bill.AMT });
            if (bill.ISTO)
                moves.Add(new object[] { bill.TOCTRLID, bill.PHRASECODE, -sign * bill.AMT });
        }

        /// <summary>Uses (amount above 0) or grants (below 0) on the CCID's balance, making it when missing.</summary>
        private static void Move(int ccid, int phraseCode, decimal used)
        {
            string table = PlatformData.T("T_MABALANCE");
            if (ReadBalance("CCID = ? AND PHRASECODE = ?", ccid, phraseCode) == null)
                PlatformData.Execute("INSERT INTO " + table + " (CTRLID, CCID, PHRASECODE, ORIGINALBAL, ENDBAL, CURBAL) VALUES (?, ?, ?, 0, 0, 0)",
                    PlatformData.NextVal("S_MABALANCE"), ccid, phraseCode);
            if (used > 0)
                PlatformData.Execute("UPDATE " + table + " SET ENDBAL = ENDBAL + ?, CURBAL = CURBAL - ? WHERE CCID = ? AND PHRASECODE = ?", used, used, ccid, phraseCode);
            else
                PlatformData.Execute("UPDATE " + table + " SET ORIGINALBAL = ORIGINALBAL + ?, CURBAL = CURBAL + ? WHERE CCID = ? AND PHRASECODE = ?", -used, -used, ccid, phraseCode);
        }

        private static void Record(int vchId, VoucherDTO bill, int chargeOff)
        {
            PlatformData.Execute("INSERT INTO " + PlatformData.T("T_MARECORD") + " (VCHID, BILLID, BILLSEQ, CCID, PHRASECODE, VCHTYPEID, CTRLID, AMT, CHARGEOFF, ISMERGE, " +
                "SFACCOUNT, SFITEMTYPE, SFSOURCE, SFINTYPE, SFOUTTYPE, BDGAGENCY, BDGSECTOR, BDGTYPE, EXPFUNC, EXPECONOMIC, EXPTYPE, FUNDTYPE, PAYTYPE, AGENCYBANK, CLEARINGBANK, " +
                "E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, BDGYEAR, PROGRAMCODE) VALUES " +
                "(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                vchId, bill.BILLID, bill.BILLSEQ, bill.CCID, bill.PHRASECODE, bill.VCHTYPEID, bill.ISFROM ? bill.FROMCTRLID : bill.TOCTRLID, bill.AMT, chargeOff, bill.ISMERGE,
                bill.SFACCOUNT, bill.SFITEMTYPE, bill.SFSOURCE, bill.SFINTYPE, bill.SFOUTTYPE, bill.BDGAGENCY, bill.BDGSECTOR, bill.BDGTYPE, bill.EXPFUNC, bill.EXPECONOMIC,
                bill.EXPTYPE, bill.FUNDTYPE, bill.PAYTYPE, bill.AGENCYBANK, bill.CLEARINGBANK,
                bill.E01, bill.E02, bill.E03, bill.E04, bill.E05, bill.E06, bill.E07, bill.E08, bill.E09, bill.E10, bill.BDGYEAR, bill.PROGRAMCODE);
        }

        public int SetGroupNO(List<VoucherDTO> bills)
        {
            int groupNo = PlatformData.NextVal("S_MAGROUPNO");
            foreach (VoucherDTO bill in bills)
                PlatformData.Execute("UPDATE " + PlatformData.T("T_MARECORD") + " SET GROUPNO = ? WHERE BILLID = ? AND BILLSEQ = ?", groupNo, bill.BILLID, bill.BILLSEQ);
            return groupNo;
        }
    }
}
