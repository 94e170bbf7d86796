/*
 * Holds the common fields of a bill: number, maker and auditor, status, print flags, payer and
 * receiver accounts and banks, summary, business date, settle type and control level. Each
 * property is a plain get/set over one private field, with no checks or conversion. Dates are kept
 * as strings. Flags and ids are ints that default to 0, so an unset value reads the same as 0.
 */
namespace LANDANEX.SF.MODEL.SFBill
{
    /// <summary>
    /// Base for bill models such as SFRevenueModel. The members inherited from SFBaseDTO are not
    /// changed here.
    /// </summary>
    public class SFBillBaseModel : SFBaseDTO
    {
        
        /// <summary>
        /// Backs BILLNO, the bill table's primary key, which is kept as a string rather than a
        /// number.
        /// </summary>
        private string m_billno;
        /// <summary>
        /// The date fields are stored as text and never parsed here. Any format the caller sets, or
        /// null, is passed on unchanged.
        /// </summary>
        private string m_makedate;
        private string m_makeper;
        private string m_auditdate;
        private string m_auditor;
        /// <summary>
        /// The int fields start at 0 and nothing here checks their range. Code that reads them
        /// cannot tell "not set" from a real 0.
        /// </summary>
        private int m_department;
        private int m_billstatus;
        private int m_billgentype;
        private int m_voucherid;
        private string m_sourcebillcode;
        /// <summary>
        /// Backs BILLISHAVEPRINT. The print state is an int rather than a bool, so values other
        /// than 0 and 1 are accepted.
        /// </summary>
        private int m_billishaveprint;
        private string m_billseqno;
        private int m_payaccountid;
        /// <summary>
        /// Backs PAYNAME. The field and the property have different names.
        /// </summary>
        private string m_payaccountname;
        /// <summary>
        /// Backs PAYACCOUNT, the payer's account number, although the field name ends in "code".
        /// </summary>
        private string m_payaccountcode;
        private string m_paybankname;
        private string m_paybankno;
        private int m_reciaccountid;
        /// <summary>
        /// Backs RECINAME, the receiver's name.
        /// </summary>
        private string m_reciaccountname;
        /// <summary>
        /// Backs RECIACCOUNT, the receiver's account number.
        /// </summary>
        private string m_reciaccountcode;
        private string m_recibankname;
        private string m_recibankno;
        /// <summary>
        /// Backs SEQISHAVEPRINT, which is kept apart from BILLISHAVEPRINT, so the bill and its
        /// sequence number carry separate print flags.
        /// </summary>
        private int m_seqishaveprint;
        private string m_digest;
        private string m_bussidate;
        private int m_settletype;
        private int m_ctrllevel;
        private string m_t01;
        private string m_t02;
        private string m_t03;
        private string m_t04;
        private string m_t05;
        private string m_t06;
        private string m_t07;
        private string m_t08;
        private string m_t09;
        private string m_t10;

        #region 模型本身属性

        /// <summary>
        ///单据表主键
        /// </summary>
        /// <value></value>
        public string BILLNO
        {
            get { return m_billno; }
            set { m_billno = value; }
        }
        /// <summary>
        ///制单日期
        /// </summary>
        /// <value></value>
        public string MAKEDATE
        {
            get { return m_makedate; }
            set { m_makedate = value; }
        }
        /// <summary>
        ///制单人
        /// </summary>
        /// <value></value>
        public string MAKEPER
        {
            get { return m_makeper; }
            set { m_makeper = value; }
        }
        /// <summary>
        ///审核日期
        /// </summary>
        /// <value></value>
        public string AUDITDATE
        {
            get { return m_auditdate; }
            set { m_auditdate = value; }
        }
        /// <summary>
        ///审核人
        /// </summary>
        /// <value></value>
        public string AUDITOR
        {
            get { return m_auditor; }
            set { m_auditor = value; }
        }
        /// <summary>
        ///来往单位
        /// </summary>
        /// <value></value>
        public int DEPARTMENT
        {
            get { return m_department; }
            set { m_department = value; }
        }
        /// <summary>
        ///单据状态
        /// </summary>
        /// <value></value>
        public int BILLSTATUS
        {
            get { return m_billstatus; }
            set { m_billstatus = value; }
        }
        /// <summary>
        ///单据产生方式
        /// </summary>
        /// <value></value>
        public int BILLGENTYPE
        {
            get { return m_billgentype; }
            set { m_billgentype = value; }
        }
        /// <summary>
        ///凭证编号
        /// </summary>
        /// <value></value>
        public int VOUCHERID
        {
            get { return m_voucherid; }
            set { m_voucherid = value; }
        }
        /// <summary>
        ///来源单据编号
        /// </summary>
        /// <value></value>
        public string SOURCEBILLCODE
        {
            get { return m_sourcebillcode; }
            set { m_sourcebillcode = value; }
        }
        /// <summary>
        ///是否已打印
        /// </summary>
        /// <value></value>
        public int BILLISHAVEPRINT
        {
            get { return m_billishaveprint; }
            set { m_billishaveprint = value; }
        }
        /// <summary>
        ///打印序号
        /// </summary>
        /// <value></value>
        public string BILLSEQNO
        {
            get { return m_billseqno; }
            set { m_billseqno = value; }
        }
        /// <summary>
        ///付款人账户标识
        /// </summary>
        /// <value></value>
        public int PAYACCOUNTID
        {
            get { return m_payaccountid; }
            set { m_payaccountid = value; }
        }
        /// <summary>
        ///付款人名称
        /// </summary>
        /// <value></value>
        public string PAYNAME
        {
            // Reads and writes m_payaccountname. Renaming either the field or the property does
            // not rename the other.
            get { return m_payaccountname; }
            set { m_payaccountname = value; }
        }
        /// <summary>
        ///付款人账号
        /// </summary>
        /// <value></value>
        public string PAYACCOUNT
        {
            // Reads and writes m_payaccountcode, so PAYACCOUNT and PAYACCOUNTID are separate
            // values and neither is derived from the other.
            get { return m_payaccountcode; }
            set { m_payaccountcode = value; }
        }
        /// <summary>
        ///付款人银行名称
        /// </summary>
        /// <value></value>
        public string PAYBANKNAME
        {
            get { return m_paybankname; }
            set { m_paybankname = value; }
        }
        /// <summary>
        ///付款人银行行号
        /// </summary>
        /// <value></value>
        public string PAYBANKNO
        {
            get { return m_paybankno; }
            set { m_paybankno = value; }
        }
        /// <summary>
        ///卖方账户标识
        /// </summary>
        /// <value></value>
        public int RECIACCOUNTID
        {
            get { return m_reciaccountid; }
            set { m_reciaccountid = value; }
        }
        /// <summary>
        ///卖方名称
        /// </summary>
        /// <value></value>
        public string RECINAME
        {
            // Reads and writes m_reciaccountname. This mirrors the payer-side pair PAYNAME and
            // m_payaccountname.
            get { return m_reciaccountname; }
            set { m_reciaccountname = value; }
        }
        /// <summary>
        ///卖方账户
        /// </summary>
        /// <value></value>
        public string RECIACCOUNT
        {
            // Reads and writes m_reciaccountcode, the receiver's account number as text.
            get { return m_reciaccountcode; }
            set { m_reciaccountcode = value; }
        }
        /// <summary>
        ///卖方银行名称
        /// </summary>
        /// <value></value>
        public string RECIBANKNAME
        {
            get { return m_recibankname; }
            set { m_recibankname = value; }
        }
        /// <summary>
        ///卖方银行行号
        /// </summary>
        /// <value></value>
        public string RECIBANKNO
        {
            get { return m_recibankno; }
            set { m_recibankno = value; }
        }
        /// <summary>
        ///序号是否已打印
        /// </summary>
        /// <value></value>
        public int SEQISHAVEPRINT
        {
            get { return m_seqishaveprint; }
            set { m_seqishaveprint = value; }
        }
        /// <summary>
        ///摘要
        /// </summary>
        /// <value></value>
        public string DIGEST
        {
            get { return m_digest; }
            set { m_digest = value; }
        }
        /// <summary>
        ///业务发生日期
        /// </summary>
        /// <value></value>
        public string BUSSIDATE
        {
            // The business date is separate from MAKEDATE and AUDITDATE, and nothing here keeps
            // the three in any order.
            get { return m_bussidate; }
            set { m_bussidate = value; }
        }
        /// <summary>
        ///汇兑方式
        /// </summary>
        /// <value></value>
        public int SETTLETYPE
        {
            get { return m_settletype; }
            set { m_settletype = value; }
        }
        /// <summary>
        ///单据控制级次
        /// </summary>
        /// <value></value>
        public int CTRLLEVEL
        {
            get { return m_ctrllevel; }
            set { m_ctrllevel = value; }
        }

        #endregion

        /// <summary>
        /// Sets nothing, so new instances start with null strings and zero ints.
        /// </summary>
        public SFBillBaseModel()
        {
        }
    }
}
