/*
 * Holds one pay voucher as a plain data object derived from MODEL.SFBaseDTO. It keeps the header
 * fields for the payer and receiver banks and accounts, the voucher state and the bill generation
 * type, plus a list of detail vouchers and ten decimal slots, N01 to N10. Every property except
 * the detail list reads and writes its backing field directly, with no checks. The detail list is
 * created on first read, so callers can add to it without a null check.
 */
using System;
using System.Collections.Generic;


namespace LANDANEX.SF.Model.SFRP
{
    public class SFPayVoucherModel : MODEL.SFBaseDTO
    {
       
        #region //私有变量
        private Int32 payaccountid;

        private Int32 sfpayid;

        private String sfpayno;

        private String digest;

        /// <summary>
        /// Dates are held as strings, and nothing here parses them or enforces a format.
        /// </summary>
        private String filldate;

        private String fillperson;

        private String paydate;

        /// <summary>
        /// PAYPERSON is an Int32 while FILLPERSON is a String, so the two person fields are not
        /// interchangeable.
        /// </summary>
        private Int32 payperson;

        private String payname;

        private String paybankno;

        private String paybankname;

        private String payaccount;

        private String reciname;

        private String recibankname;

        private String recibankno;

        /// <summary>
        /// The field name vouherstate is kept exactly as written; the property that exposes it is
        /// VOUHERSTATE.
        /// </summary>
        private String vouherstate;

        private String reciaccount;

        private Int32 reciaccountid;

        private String billgentype;
        #endregion
        /// <summary>
        /// This stays null until SFvDetailVoucherModelList is first read or assigned.
        /// </summary>
        private List<SFPayDetailVoucherModel> sfvDetailVoucherModelList;

        /// <summary>
        /// The ten decimals default to 0m and are exposed one-to-one through N01 to N10.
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


        #region
        /// <summary>
        /// These properties do no validation or trimming, so any value a caller assigns, including
        /// null strings, is stored as given.
        /// </summary>
        public Int32 PAYACCOUNTID
        {
            get { return payaccountid; }
            set { payaccountid = value; }
        }

        public Int32 SFPAYID
        {
            get { return sfpayid; }
            set { sfpayid = value; }
        }

        public String SFPAYNO
        {
            get { return sfpayno; }
            set { sfpayno = value; }
        }

        public String DIGEST
        {
            get { return digest; }
            set { digest = value; }
        }

        public String FILLDATE
        {
            get { return filldate; }
            set { filldate = value; }
        }

        public String FILLPERSON
        {
            get { return fillperson; }
            set { fillperson = value; }
        }

        public String PAYDATE
        {
            get { return paydate; }
            set { paydate = value; }
        }

        public Int32 PAYPERSON
        {
            get { return payperson; }
            set { payperson = value; }
        }

        public String PAYNAME
        {
            get { return payname; }
            set { payname = value; }
        }

        public String PAYBANKNAME
        {
            get { return paybankname; }
            set { paybankname = value; }
        }

        public String PAYBANKNO
        {
            get { return paybankno; }
            set { paybankno = value; }
        }

        public String PAYACCOUNT
        {
            get { return payaccount; }
            set { payaccount = value; }
        }

        public String RECINAME
        {
            get { return reciname; }
            set { reciname = value; }
        }

        public String RECIBANKNAME
        {
            get { return recibankname; }
            set { recibankname = value; }
        }

        public String RECIBANKNO
        {
            get { return recibankno; }
            set { recibankno = value; }
        }

        public String RECIACCOUNT
        {
            get { return reciaccount; }
            set { reciaccount = value; }
        }

        public Int32 RECIACCOUNTID
        {
            get { return reciaccountid; }
            set { reciaccountid = value; }
        }
        public String VOUHERSTATE
        {
            get { return vouherstate; }
            set { vouherstate = value; }
        }

        public String BILLGENTYPE
        {
            get { return billgentype; }
            set { billgentype = value; }
        }
        #endregion

        /// <summary>
        /// The getter creates the list lazily, so a freshly constructed voucher returns an empty
        /// list with a count of 0 rather than null.
        /// </summary>
        public List<SFPayDetailVoucherModel> SFvDetailVoucherModelList
        {
            get
            {
                if (this.sfvDetailVoucherModelList == null)
                {
                    this.sfvDetailVoucherModelList = new List<SFPayDetailVoucherModel>();
                }
                return this.sfvDetailVoucherModelList;
            }
            // The setter stores the given list reference and accepts null. After a null is set,
            // the next read replaces it with a new empty list, so any list a caller still holds is
            // no longer attached.
            set { this.sfvDetailVoucherModelList = value; }
        }

        /// <summary>
        /// The N properties are declared in reverse order, but each one maps only to its own field.
        /// </summary>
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
    }
}
