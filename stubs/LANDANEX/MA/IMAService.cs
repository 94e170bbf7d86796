// Stand-in for the platform's ledger service (LANDANEX.MA): balances per control id (a CCID and a
// phrase code, T_MABALANCE), posting bills as accounting vouchers and records (T_MAVOUCHER,
// T_MARECORD) that move those balances, and group numbers for posted bills.
using System.Collections.Generic;
using LANDANEX.Framework.DTO;
using LANDANEX.MA.Model;

namespace LANDANEX.MA
{
    public interface IMAService
    {
        /// <summary>The phrase code the workflow posts under.</summary>
        int FindPhraseCode(int wfDescId);

        /// <summary>The balance of the CCID under the phrase code, or null.</summary>
        MABalanceDTO FindBalance(int phraseCode, int ccid);

        MABalanceDTO FindBalanceByCtrlID(int ctrlId);

        /// <summary>
        /// The CCID of a posted, not charged-off record of the phrase code that meets the condition
        /// (SQL over the record's columns, e.g. "((SFACCOUNT=1))"); -1 when none does.
        /// </summary>
        int FindCCIDInRecord(int phraseCode, string condition);

        /// <summary>
        /// Posts the new bills (moving AMT out of FROMCTRLID's balance when ISFROM, into TOCTRLID's
        /// when ISTO) and reverses the charge-off bills. Nothing is posted when keepAcct is 0.
        /// With ctrlLevel above 0 a balance of a phrase code in actionCtrl may not go below 0.
        /// An accountVoucherId of 0 lets the service number the accounting voucher.
        /// </summary>
        bool DoAccount(int keepAcct, int acctType, List<VoucherDTO> newBills, List<VoucherDTO> chargeOffBills,
            int accountVoucherId, int ctrlLevel, List<int> actionCtrl, out string errMsg);

        /// <summary>Gives the bills' posted records a new group number and returns it.</summary>
        int SetGroupNO(List<VoucherDTO> bills);
    }

    public static class MAServiceFactory
    {
        public static IMAService GetMAService()
        {
            return new MAService();
        }
    }
}

namespace LANDANEX.MA.Model
{
    public class MABalanceDTO
    {
        public int CtrlID { get; set; }

        /// <summary>What was granted.</summary>
        public decimal OriginalBal { get; set; }

        /// <summary>What has been used.</summary>
        public decimal EndBal { get; set; }

        /// <summary>What is left: OriginalBal - EndBal.</summary>
        public decimal CurBal { get; set; }
    }
}
