/*
 * Carries one payment detail row as a plain data object: SFPAYITEMID and SFPAYID, DIGEST,
 * BILLDETAILLID, UNITBANKID, ten numeric slots N01–N10, and a receiving account kept both as
 * RECIACCOUNTID and as RECIACCOUNT text. The T01–T10 slots and the row state come from SFBaseDTO.
 * Every property reads and writes its backing field with no checks. There is no constructor, so
 * the row state starts at its default instead of the Unchanged that PlanVoucherModel sets.
 */
using LANDANEX.SF.MODEL;
using LANDANEX.PT.UIControl;


namespace LANDANEX.SF.Model.SFRP
{
    /// <summary>
    /// 直接支付单模型
    /// </summary>
    public class SFPayDetailVoucherModel : SFBaseDTO
    {
        /// <summary>
        /// The int ids default to 0, so a row whose ids were never set reads the same as one
        /// holding id 0.
        /// </summary>
        private int sfpayitemid;
        private int sfpayid;
        private string digest;
        private int billdetaillid;
        private int unitbankid;
        /// <summary>
        /// Each slot starts at 0m and accepts any decimal, including negatives, because the setters
        /// below do not check.
        /// </summary>
        private decimal n01;
        private decimal n02;
        private decimal n03;
        private decimal n04;
        private decimal n05;
        private decimal n06;
        private decimal n07;
        private decimal n08;
        private decimal n09;
        private decimal n10;

        /// <summary>
        /// The account id and the account text are stored separately, and nothing here keeps them
        /// in step; setting one leaves the other unchanged.
        /// </summary>
        private int reciaccountid;
        private string reciAccount;

        public int SFPAYID
        {
            get { return sfpayid; }
            set { sfpayid = value; }
        }

        public int SFPAYITEMID
        {
            get { return sfpayitemid; }
            set { sfpayitemid = value; }
        }
        public string DIGEST
        {
            get { return digest; }
            set { digest = value; }
        }

        public int BILLDETAILLID
        {
            get { return billdetaillid; }
            set { billdetaillid = value; }
        }
        public int UNITBANKID
        {
            get { return unitbankid; }
            set { unitbankid = value; }
        }
        public decimal N10
        {
            get { return n10; }
            set { n10 = value; }
        }

        public decimal N09
        {
            get { return n09; }
            set { n09 = value; }
        }

        public decimal N08
        {
            get { return n08; }
            set { n08 = value; }
        }

        public decimal N07
        {
            get { return n07; }
            set { n07 = value; }
        }

        public decimal N06
        {
            get { return n06; }
            set { n06 = value; }
        }

        public decimal N05
        {
            get { return n05; }
            set { n05 = value; }
        }

        public decimal N04
        {
            get { return n04; }
            set { n04 = value; }
        }

        public decimal N03
        {
            get { return n03; }
            set { n03 = value; }
        }

        public decimal N02
        {
            get { return n02; }
            set { n02 = value; }
        }

        public decimal N01
        {
            get { return n01; }
            set { n01 = value; }
        }

        public int RECIACCOUNTID
        {
            get { return reciaccountid; }
            set { reciaccountid = value; }
        }

        public string RECIACCOUNT
        {
            get { return reciAccount; }
            set { reciAccount = value; }
        }
    }
}
