/*
 * Carries one plan voucher row as a plain data object: identifiers, plan month, summary text, bank
 * and account details, a current balance and ten numeric slots N01–N10, on top of the T01–T10 text
 * slots it inherits from SFBaseDTO. Every property declared here other than DataState reads and
 * writes its own backing field with no checks, so nulls, empty strings and zero or negative
 * amounts are stored as given. DataState has no field here; it forwards to the base class, and the
 * constructor sets it to Unchanged.
 */
using LANDANEX.SF.MODEL;
using LANDANEX.PT.UIControl;


namespace LANDANEX.SF.Model.PL
{
    /// <summary>
    /// 国库资金计划单模型
    /// </summary>
    public class PlanVoucherModel : SFBaseDTO
    {

        /// <summary>
        /// Until set, the int fields hold 0 and the string fields hold null, so an unset PLANID
        /// cannot be told apart from an id of 0.
        /// </summary>
        private int planid;
        private string planno;
        /// <summary>
        /// The plan month is kept as free text, and nothing here checks its format.
        /// </summary>
        private string planmonth;
        private string digest;

        private string approcon;
        private string quntno;
        private string bankname;
        private string bankno;
        private string acconame;
        private string bankaccount;

        /// <summary>
        /// Unlike the bank and account fields above it, this one is an int, so it defaults to 0
        /// rather than null.
        /// </summary>
        private int unitaccount;

        /// <summary>
        /// Amounts use decimal, so base-10 values stay exact (0.1m + 0.2m is exactly 0.3m), and
        /// each one starts at 0m.
        /// </summary>
        private decimal curBal;
        /// <summary>
        /// These ten slots belong to this class alone; SFPayDetailVoucherModel declares its own
        /// N01–N10, so values are not shared between the two models even though the names match.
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

        public int PLANID
        {
            get { return planid; }
            set { planid = value; }
        }

        public string PLANNO
        {
            get { return planno; }
            set { planno = value; }
        }

        public string PLANMONTH
        {
            get { return planmonth; }
            set { planmonth = value; }
        }

        public string DIGEST
        {
            get { return digest; }
            set { digest = value; }
        }

        public string APPROCON
        {
            get { return approcon; }
            set { approcon = value; }
        }

        public string QUNTNO
        {
            get { return quntno; }
            set { quntno = value; }
        }
        public string BANKNAME
        {
            get { return bankname; }
            set { bankname = value; }
        }

        public string BANKNO
        {
            get { return bankno; }
            set { bankno = value; }
        }

        public string ACCONAME
        {
            get { return acconame; }
            set { acconame = value; }
        }

        public string BANKACCOUNT
        {
            get { return bankaccount; }
            set { bankaccount = value; }
        }

        public int UNITACCOUNT
        {
            get { return unitaccount; }
            set { unitaccount = value; }
        }

        /// <summary>
        /// The row state is SFBaseDTO's own, so code that reads it through an SFBaseDTO reference
        /// gets the state that was set.
        /// </summary>
        public DetailRowState DataState
        {
            // Code holding a PlanVoucherModel reference binds to this property; because both
            // accessors go to the base auto-property, that view and the SFBaseDTO view share one
            // value.
            get { return base.DataState; }
            set { base.DataState = value; }
        }

        public decimal CurBal
        {
            get { return curBal; }
            set { curBal = value; }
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

        /// <summary>
        /// A new plan voucher starts as Unchanged. Callers that mark new rows as added must set the
        /// state after construction.
        /// </summary>
        public PlanVoucherModel()
        {
            // This assignment passes through the forwarding property into SFBaseDTO's storage.
            // Without it, the state would stay at DetailRowState's default value.
            this.DataState = DetailRowState.Unchanged;
        }
    }
    
}
