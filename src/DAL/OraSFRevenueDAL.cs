/*
 * Reads and writes rows of the T_SFREVENUE table, where each row has a REVENUEID key, belongs to a
 * bill through BILLID and carries a BILLSEQ value. The read methods build SQL text with
 * string.Format, placing the Schema prefix and the integer key directly in the text, and run it
 * through DBAccess. GetSFRevenueModel turns each DataRow into an SFRevenueModel, and the
 * single-row and list reads both rely on it. Add and Update instead bind all 77 column values as
 * positional Oracle parameters, in the same column order as their SQL text. Add writes whatever
 * REVENUEID the model already holds and never calls SelectNewId itself, so a caller that needs a
 * fresh key must get it first. Each public method catches any exception and rethrows it, and the
 * methods that take a key first pass that key to AddExceptionData.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DDTek.Oracle;
using LANDANEX.Framework.DTO;
using Raltetec.Tools;
using Raltetec.Tools.DAC;
using LANDANEX.SF.MODEL.SFBill;

namespace LANDANEX.SF.DAL
{
	/// <summary>
	/// Uses Schema, DBAccess, GetSNO, AddExceptionData and the GetIntFieldValue and
	/// GetDecimalFieldValue readers without declaring them, taking them from its SFBaseDAL base. It
	/// declares no fields of its own, so each call builds its SQL and parameters from scratch and
	/// nothing carries over between calls.
	/// </summary>
	internal class OraSFRevenueDAL:SFBaseDAL
	{
        #region ISFRevenueDAL 成员

        /// <summary>
        /// 获取新的ID
        /// </summary>
        /// <returns></returns>
        public int SelectNewId()
        {
            // The value comes straight from GetSNO with the name S_SFREVENUE. Nothing here checks
            // it against REVENUEID values already in the table.
            try
            {
                return GetSNO("S_SFREVENUE");
            }
            catch (System.Exception ex)
            {
                // Rethrown without AddExceptionData, since this method has no argument worth
                // recording.
                throw ex;
            }
        }

        /// <summary>
        /// 查询单据的所有记录
        /// </summary>
        /// <returns></returns>
        public DataTable SelectOneBill(int billid)
        {
            try
            {
                // Selects the 77 columns that GetSFRevenueModel reads, filtered on BILLID. Because
                // billid is an int, string.Format writes it as plain digits, so 1024 becomes
                // "where BILLID=1024". {0} puts Schema directly in front of T_SFREVENUE with no
                // separator added, so any owner prefix must include its own dot. Ordering on the
                // same column that is filtered gives every row the same sort key, which leaves the
                // order of a bill's rows to the database.
                string sqlCmd = string.Format(
                    @"Select  REVENUEID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                          E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                          T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                          E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO
                from {0}T_SFREVENUE 
                where BILLID={1} 
                order by BILLID", Schema, billid);
                // Returns the raw DataTable, named T_SFREVENUE, instead of models;
                // QuerySFRevenueModelList runs the same filter and converts the rows. The
                // parameter set is null because the key is already written into the text.
                return DBAccess.ExecuteDataTable(CommandType.Text, sqlCmd, null, "T_SFREVENUE");
            }
            catch (System.Exception ex)
            {
                // Attaches the key name and the bill id before the rethrow, so the exception shows
                // which bill the failing query was for.
                AddExceptionData(this, ex, "billid", billid);
                throw ex;
            }
        }

        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <returns></returns>
        public DataTable QueryAll()
        {
            try
            {
                // Has no WHERE clause, so every row of the table is loaded into one DataTable, in
                // whatever order the database returns them. The column list matches the other
                // reads, so these rows could also be passed to GetSFRevenueModel.
                string sqlCmd = string.Format(
                    @"Select REVENUEID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                         E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                         T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                         E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO
                from {0}T_SFREVENUE", Schema);
                // Uses ExecuteTextDataTable, which takes only the SQL and the table name, instead
                // of the ExecuteDataTable overload the other reads call with CommandType.Text and
                // a null parameter set.
                return DBAccess.ExecuteTextDataTable(sqlCmd, "T_SFREVENUE");
            }
            catch (System.Exception ex)
            {
                // Rethrown with no AddExceptionData call, as there is no key to record.
                throw ex;
            }
        }

        /// <summary>
        /// 查询一条记录
        /// </summary>
        /// <param name="id">单据序号</param>
        /// <returns></returns>
        public SFRevenueModel QueryOne(int id)
        {
            try
            {
                // The filter is BILLSEQ, not REVENUEID or BILLID, even though the argument is
                // named id. The exception key recorded below is also BILLSEQ, which keeps the two
                // consistent.
                string sqlCmd = string.Format(
                    @"Select REVENUEID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                         E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                         T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                         E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO
                from {0}T_SFREVENUE 
                where BILLSEQ={1} 
                order by BILLSEQ", Schema, id);
                // The result goes through the same ExecuteDataTable overload as SelectOneBill, and
                // only its first row is used below.
                DataTable dt = DBAccess.ExecuteDataTable(CommandType.Text, sqlCmd, null, "T_SFREVENUE");
                // A model is created before the row check, so a BILLSEQ with no matching row
                // returns whatever new SFRevenueModel() holds rather than null. For example,
                // QueryOne(0) on an empty table returns that default object, so callers cannot use
                // null to detect "not found".
                SFRevenueModel dto = new SFRevenueModel();
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only row 0 is converted. If several rows share the BILLSEQ, the rest are
                    // dropped, and which one comes first is not fixed because the sort is on the
                    // filtered column.
                    dto = GetSFRevenueModel(dt.Rows[0]);
                }
                return dto;
            }
            catch (Exception ex)
            {
                // Records the BILLSEQ value that was searched for, under the key name BILLSEQ.
                AddExceptionData(this, ex, "BILLSEQ", id);
                throw ex;
            }
        }

        /// <summary>
        /// 查询对象
        /// </summary>
        /// <param name="billid">单据编号</param>
        /// <returns></returns>
        public List<SFRevenueModel> QuerySFRevenueModelList(int billid)
        {
            try
            {
                // Same column list and filter as SelectOneBill. The lower-case billid names the
                // same column as BILLID, because unquoted Oracle identifiers are not case
                // sensitive.
                string sqlCmd = string.Format(
                    @"Select REVENUEID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                         E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                         T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                         E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO
                from {0}T_SFREVENUE 
                where billid={1} 
                order by billid", Schema, billid);
                // The table is fetched exactly as in SelectOneBill and then handed to
                // GetSFRevenueModelList for conversion.
                DataTable dt = DBAccess.ExecuteDataTable(CommandType.Text, sqlCmd, null, "T_SFREVENUE");
                // Returns an empty list, not null, when the bill has no rows, because
                // GetSFRevenueModelList always starts from a new list.
                return GetSFRevenueModelList(dt);
            }
            catch (System.Exception ex)
            {
                // Attaches the bill id under the key name billid before the rethrow.
                AddExceptionData(this, ex, "billid", billid);
                throw ex;
            }
        }

        /// <summary>
        /// 转换成列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<SFRevenueModel> GetSFRevenueModelList(DataTable dt)
        {
            // The list is created before the checks, so a null table and a table with zero rows
            // both give an empty list that callers can loop over without a null test.
            List<SFRevenueModel> list = new List<SFRevenueModel>();
            if (dt != null && dt.Rows.Count > 0)
            {
                // Walks the rows by index in table order, so the list keeps the order the query
                // returned.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each row gets its own new model from GetSFRevenueModel, so a bill with 3
                    // rows yields 3 separate objects that share no state.
                    SFRevenueModel dto = GetSFRevenueModel(dt.Rows[i]);
                    list.Add(dto);
                }
            }
            return list;
        }

        /// <summary>
        /// 转换成对象
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private SFRevenueModel GetSFRevenueModel(DataRow dr)
        {
            // Reads columns by name, so the order of assignments does not have to follow the
            // SELECT list; SFSOURCE, for instance, is read after SOURCEBILLCODE. A name missing
            // from the row makes the DataRow indexer throw, so any query feeding this method must
            // select all 77 columns used here.
            SFRevenueModel dto = new SFRevenueModel();
            // Id and code columns go through GetIntFieldValue from the base class, which decides
            // what a DBNull turns into for these int fields.
            dto.REVENUEID = GetIntFieldValue(dr, "REVENUEID");
            dto.BILLID = GetIntFieldValue(dr, "BILLID");
            dto.SFITEMTYPE = GetIntFieldValue(dr, "SFITEMTYPE");
            dto.CCID = GetIntFieldValue(dr, "CCID");
            dto.SFACCOUNT = GetIntFieldValue(dr, "SFACCOUNT");
            // Text columns use ToString(). A database NULL arrives as DBNull, whose ToString() is
            // an empty string, so these string fields come back as "" rather than null.
            dto.BILLNO = dr["BILLNO"].ToString();
            // MAKEDATE and AUDITDATE are stored as whatever ToString() gives. Text in the column
            // passes through unchanged, but a DateTime value would be formatted with the current
            // culture. Add and Update write these fields back as Varchar2.
            dto.MAKEDATE = dr["MAKEDATE"].ToString();
            dto.MAKEPER = dr["MAKEPER"].ToString();
            dto.AUDITDATE = dr["AUDITDATE"].ToString();
            dto.AUDITOR = dr["AUDITOR"].ToString();
            dto.DEPARTMENT = GetIntFieldValue(dr, "DEPARTMENT");
            dto.BILLSTATUS = GetIntFieldValue(dr, "BILLSTATUS");
            dto.BILLGENTYPE = GetIntFieldValue(dr, "BILLGENTYPE");
            dto.VOUCHERID = GetIntFieldValue(dr, "VOUCHERID");
            dto.SOURCEBILLCODE = dr["SOURCEBILLCODE"].ToString();
            // SFSOURCE is read as an int here. Add and Update bind it as a Number with Precision
            // 22, the same as the id columns.
            dto.SFSOURCE = GetIntFieldValue(dr, "SFSOURCE");
            dto.BILLISHAVEPRINT = GetIntFieldValue(dr, "BILLISHAVEPRINT");
            dto.BILLSEQ = GetIntFieldValue(dr, "BILLSEQ");
            // BILLSEQNO is text, while BILLSEQ just above is an int. They are two separate columns
            // with separate types.
            dto.BILLSEQNO = dr["BILLSEQNO"].ToString();
            dto.PAYACCOUNTID = GetIntFieldValue(dr, "PAYACCOUNTID");
            dto.PAYNAME = dr["PAYNAME"].ToString();
            dto.PAYACCOUNT = dr["PAYACCOUNT"].ToString();
            dto.PAYBANKNAME = dr["PAYBANKNAME"].ToString();
            dto.PAYBANKNO = dr["PAYBANKNO"].ToString();
            dto.RECIACCOUNTID = GetIntFieldValue(dr, "RECIACCOUNTID");
            dto.RECINAME = dr["RECINAME"].ToString();
            dto.RECIACCOUNT = dr["RECIACCOUNT"].ToString();
            dto.RECIBANKNAME = dr["RECIBANKNAME"].ToString();
            dto.RECIBANKNO = dr["RECIBANKNO"].ToString();
            dto.SEQISHAVEPRINT = GetIntFieldValue(dr, "SEQISHAVEPRINT");
            dto.DIGEST = dr["DIGEST"].ToString();
            // AMT is the only field read through GetDecimalFieldValue. This matches the write
            // side, where it is the only parameter with a nonzero Scale.
            dto.AMT = GetDecimalFieldValue(dr, "AMT");
            // BUSSIDATE is stored as a string, like MAKEDATE, and follows the same ToString()
            // rule.
            dto.BUSSIDATE = dr["BUSSIDATE"].ToString();
            dto.SETTLETYPE = GetIntFieldValue(dr, "SETTLETYPE");
            dto.CTRLLEVEL = GetIntFieldValue(dr, "CTRLLEVEL");
            dto.SFINTYPE = GetIntFieldValue(dr, "SFINTYPE");
            dto.SFOUTTYPE = GetIntFieldValue(dr, "SFOUTTYPE");
            dto.PROGRAMCODE = dr["PROGRAMCODE"].ToString();
            dto.PROGRAMNAME = dr["PROGRAMNAME"].ToString();
            dto.BDGSECTOR = GetIntFieldValue(dr, "BDGSECTOR");
            dto.BDGAGENCY = GetIntFieldValue(dr, "BDGAGENCY");
            dto.FUNDTYPE = GetIntFieldValue(dr, "FUNDTYPE");
            dto.EXPFUNC = GetIntFieldValue(dr, "EXPFUNC");
            dto.EXPECONOMIC = GetIntFieldValue(dr, "EXPECONOMIC");
            dto.EXPTYPE = GetIntFieldValue(dr, "EXPTYPE");
            dto.BDGTYPE = GetIntFieldValue(dr, "BDGTYPE");
            dto.PAYTYPE = GetIntFieldValue(dr, "PAYTYPE");
            dto.AGENCYBANK = GetIntFieldValue(dr, "AGENCYBANK");
            dto.CLEARINGBANK = GetIntFieldValue(dr, "CLEARINGBANK");
            // BDGYEAR is read as text and written back as Varchar2, so it is never treated as a
            // number in this class.
            dto.BDGYEAR = dr["BDGYEAR"].ToString();
            // E01 to E15 are read as ints and T01 to T10 as strings. This is the same split as the
            // Number and Varchar2 parameters in Add and Update, so a change to one of these fields
            // must change both sides.
            dto.E01 = GetIntFieldValue(dr, "E01");
            dto.E02 = GetIntFieldValue(dr, "E02");
            dto.E03 = GetIntFieldValue(dr, "E03");
            dto.E04 = GetIntFieldValue(dr, "E04");
            dto.E05 = GetIntFieldValue(dr, "E05");
            dto.E06 = GetIntFieldValue(dr, "E06");
            dto.E07 = GetIntFieldValue(dr, "E07");
            dto.E08 = GetIntFieldValue(dr, "E08");
            dto.E09 = GetIntFieldValue(dr, "E09");
            dto.E10 = GetIntFieldValue(dr, "E10");
            dto.T01 = dr["T01"].ToString();
            dto.T02 = dr["T02"].ToString();
            dto.T03 = dr["T03"].ToString();
            dto.T04 = dr["T04"].ToString();
            dto.T05 = dr["T05"].ToString();
            dto.T06 = dr["T06"].ToString();
            dto.T07 = dr["T07"].ToString();
            dto.T08 = dr["T08"].ToString();
            dto.T09 = dr["T09"].ToString();
            dto.T10 = dr["T10"].ToString();
            dto.E11 = GetIntFieldValue(dr, "E11");
            dto.E12 = GetIntFieldValue(dr, "E12");
            dto.E13 = GetIntFieldValue(dr, "E13");
            dto.E14 = GetIntFieldValue(dr, "E14");
            dto.E15 = GetIntFieldValue(dr, "E15");
            // ISMERGE is read as an int, and Add and Update write it with Precision 9.
            dto.ISMERGE = GetIntFieldValue(dr, "ISMERGE");
            dto.BDGDOCNO = dr["BDGDOCNO"].ToString();
            // Every one of the 77 selected columns has now been copied onto the model. No field
            // depends on another, so the order of the assignments does not affect the result.
            return dto;
        }

        /// <summary>
        /// 增加实体对象，供外部调用，DAL与BLL同名
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public int Add(SFRevenueModel dto)
        {
            try
            {
                // Inserts one row that fills all 77 columns. REVENUEID is taken from the model
                // exactly as given, so a duplicate or unset key reaches the database unchanged.
                string sqlCmd = string.Format(
                    @"Insert Into {0}T_SFREVENUE(REVENUEID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                                         E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                                         T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                                         E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO)
            values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)", Schema);
                // The "?" markers are positional, so the parameters must be added in exactly the
                // column order of the INSERT; the "@" names on each OracleParameter do not select
                // a marker. Adding, removing or moving a column means changing the column list,
                // the markers and this sequence of blocks together.
                DACParameters parames = new DACParameters();
                // One variable is reused for all parameters. Each block assigns a new
                // OracleParameter before setting its properties, so no parameter object is shared
                // between two columns.
                OracleParameter paramer = null;
                // The key column is declared as a Number with Precision 22 and Scale 0, which
                // means whole numbers only. SFITEMTYPE, CCID, SFACCOUNT, SFSOURCE and BILLSEQ use
                // the same declaration.
                paramer = new OracleParameter("@REVENUEID", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.REVENUEID;
                parames.Add(paramer);
                // BILLID is declared with Precision 9, which covers whole numbers up to
                // 999,999,999.
                paramer = new OracleParameter("@BILLID", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.BILLID;
                parames.Add(paramer);
                paramer = new OracleParameter("@SFITEMTYPE", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.SFITEMTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@CCID", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.CCID;
                parames.Add(paramer);
                paramer = new OracleParameter("@SFACCOUNT", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.SFACCOUNT;
                parames.Add(paramer);
                // Varchar2 parameters leave Size, Precision and Scale at 0 and pass the model's
                // string as their value. Every text column below follows this same pattern.
                paramer = new OracleParameter("@BILLNO", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.BILLNO;
                parames.Add(paramer);
                paramer = new OracleParameter("@SFSOURCE", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.SFSOURCE;
                parames.Add(paramer);
                // MAKEDATE is bound as text, not as a date, so the string read by
                // GetSFRevenueModel is written back exactly as it was read.
                paramer = new OracleParameter("@MAKEDATE", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.MAKEDATE;
                parames.Add(paramer);
                paramer = new OracleParameter("@MAKEPER", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.MAKEPER;
                parames.Add(paramer);
                paramer = new OracleParameter("@AUDITDATE", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.AUDITDATE;
                parames.Add(paramer);
                paramer = new OracleParameter("@AUDITOR", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.AUDITOR;
                parames.Add(paramer);
                // DEPARTMENT, VOUCHERID and the account id columns use Precision 9, the same range
                // as BILLID.
                paramer = new OracleParameter("@DEPARTMENT", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.DEPARTMENT;
                parames.Add(paramer);
                // Precision 1 with Scale 0 describes a single decimal digit, such as 0 through 9.
                // BILLSTATUS, BILLGENTYPE, BILLISHAVEPRINT and SEQISHAVEPRINT are declared this
                // way.
                paramer = new OracleParameter("@BILLSTATUS", OracleDbType.Number);
                paramer.Size = 1;
                paramer.Precision = 1;
                paramer.Scale = 0;
                paramer.Value = dto.BILLSTATUS;
                parames.Add(paramer);
                paramer = new OracleParameter("@BILLGENTYPE", OracleDbType.Number);
                paramer.Size = 1;
                paramer.Precision = 1;
                paramer.Scale = 0;
                paramer.Value = dto.BILLGENTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@VOUCHERID", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.VOUCHERID;
                parames.Add(paramer);
                paramer = new OracleParameter("@SOURCEBILLCODE", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.SOURCEBILLCODE;
                parames.Add(paramer);
                paramer = new OracleParameter("@BILLISHAVEPRINT", OracleDbType.Number);
                paramer.Size = 1;
                paramer.Precision = 1;
                paramer.Scale = 0;
                paramer.Value = dto.BILLISHAVEPRINT;
                parames.Add(paramer);
                // BILLSEQ, the column that QueryOne filters on, is declared with Precision 22 like
                // the key.
                paramer = new OracleParameter("@BILLSEQ", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.BILLSEQ;
                parames.Add(paramer);
                paramer = new OracleParameter("@BILLSEQNO", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.BILLSEQNO;
                parames.Add(paramer);
                // The PAY* group starts with the account id as a Number and continues with four
                // text fields, in the same order as the column list.
                paramer = new OracleParameter("@PAYACCOUNTID", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.PAYACCOUNTID;
                parames.Add(paramer);
                paramer = new OracleParameter("@PAYNAME", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.PAYNAME;
                parames.Add(paramer);
                paramer = new OracleParameter("@PAYACCOUNT", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.PAYACCOUNT;
                parames.Add(paramer);
                paramer = new OracleParameter("@PAYBANKNAME", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.PAYBANKNAME;
                parames.Add(paramer);
                paramer = new OracleParameter("@PAYBANKNO", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.PAYBANKNO;
                parames.Add(paramer);
                // The RECI* group mirrors the PAY* group: an id with Precision 9, then four
                // Varchar2 values.
                paramer = new OracleParameter("@RECIACCOUNTID", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.RECIACCOUNTID;
                parames.Add(paramer);
                paramer = new OracleParameter("@RECINAME", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.RECINAME;
                parames.Add(paramer);
                paramer = new OracleParameter("@RECIACCOUNT", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.RECIACCOUNT;
                parames.Add(paramer);
                paramer = new OracleParameter("@RECIBANKNAME", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.RECIBANKNAME;
                parames.Add(paramer);
                paramer = new OracleParameter("@RECIBANKNO", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.RECIBANKNO;
                parames.Add(paramer);
                // SEQISHAVEPRINT uses the single-digit declaration, like BILLISHAVEPRINT.
                paramer = new OracleParameter("@SEQISHAVEPRINT", OracleDbType.Number);
                paramer.Size = 1;
                paramer.Precision = 1;
                paramer.Scale = 0;
                paramer.Value = dto.SEQISHAVEPRINT;
                parames.Add(paramer);
                paramer = new OracleParameter("@DIGEST", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.DIGEST;
                parames.Add(paramer);
                // AMT is the one parameter with a nonzero Scale. Precision 16 with Scale 2 allows
                // at most 16 digits, 2 of them after the decimal point, so 12345678901234.56 is
                // the widest value it describes.
                paramer = new OracleParameter("@AMT", OracleDbType.Number);
                paramer.Size = 16;
                paramer.Precision = 16;
                paramer.Scale = 2;
                paramer.Value = dto.AMT;
                parames.Add(paramer);
                // BUSSIDATE is bound as Varchar2, matching its string read in GetSFRevenueModel.
                paramer = new OracleParameter("@BUSSIDATE", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.BUSSIDATE;
                parames.Add(paramer);
                paramer = new OracleParameter("@SETTLETYPE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.SETTLETYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@CTRLLEVEL", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.CTRLLEVEL;
                parames.Add(paramer);
                // In Add, SFINTYPE and SFOUTTYPE are declared with Precision 9; Update declares
                // the same two columns with Precision 22.
                paramer = new OracleParameter("@SFINTYPE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.SFINTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@SFOUTTYPE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.SFOUTTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@PROGRAMCODE", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.PROGRAMCODE;
                parames.Add(paramer);
                paramer = new OracleParameter("@PROGRAMNAME", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.PROGRAMNAME;
                parames.Add(paramer);
                // BDGSECTOR through CLEARINGBANK are all Number parameters with Precision 9 and
                // Scale 0, added in the column list order.
                paramer = new OracleParameter("@BDGSECTOR", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.BDGSECTOR;
                parames.Add(paramer);
                paramer = new OracleParameter("@BDGAGENCY", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.BDGAGENCY;
                parames.Add(paramer);
                paramer = new OracleParameter("@FUNDTYPE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.FUNDTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@EXPFUNC", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.EXPFUNC;
                parames.Add(paramer);
                paramer = new OracleParameter("@EXPECONOMIC", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.EXPECONOMIC;
                parames.Add(paramer);
                paramer = new OracleParameter("@EXPTYPE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.EXPTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@BDGTYPE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.BDGTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@PAYTYPE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.PAYTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@AGENCYBANK", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.AGENCYBANK;
                parames.Add(paramer);
                paramer = new OracleParameter("@CLEARINGBANK", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.CLEARINGBANK;
                parames.Add(paramer);
                // BDGYEAR is bound as text, matching how it is read.
                paramer = new OracleParameter("@BDGYEAR", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.BDGYEAR;
                parames.Add(paramer);
                // E01 to E10 follow BDGYEAR, exactly as in the column list, each as a Number with
                // Precision 9.
                paramer = new OracleParameter("@E01", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E01;
                parames.Add(paramer);
                paramer = new OracleParameter("@E02", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E02;
                parames.Add(paramer);
                paramer = new OracleParameter("@E03", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E03;
                parames.Add(paramer);
                paramer = new OracleParameter("@E04", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E04;
                parames.Add(paramer);
                paramer = new OracleParameter("@E05", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E05;
                parames.Add(paramer);
                paramer = new OracleParameter("@E06", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E06;
                parames.Add(paramer);
                paramer = new OracleParameter("@E07", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E07;
                parames.Add(paramer);
                paramer = new OracleParameter("@E08", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E08;
                parames.Add(paramer);
                paramer = new OracleParameter("@E09", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E09;
                parames.Add(paramer);
                paramer = new OracleParameter("@E10", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E10;
                parames.Add(paramer);
                // T01 to T10 come next as Varchar2, in the same position they hold in the INSERT
                // column list.
                paramer = new OracleParameter("@T01", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T01;
                parames.Add(paramer);
                paramer = new OracleParameter("@T02", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T02;
                parames.Add(paramer);
                paramer = new OracleParameter("@T03", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T03;
                parames.Add(paramer);
                paramer = new OracleParameter("@T04", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T04;
                parames.Add(paramer);
                paramer = new OracleParameter("@T05", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T05;
                parames.Add(paramer);
                paramer = new OracleParameter("@T06", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T06;
                parames.Add(paramer);
                paramer = new OracleParameter("@T07", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T07;
                parames.Add(paramer);
                paramer = new OracleParameter("@T08", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T08;
                parames.Add(paramer);
                paramer = new OracleParameter("@T09", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T09;
                parames.Add(paramer);
                paramer = new OracleParameter("@T10", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T10;
                parames.Add(paramer);
                // E11 to E15 come after T10, not after E10, because that is their position in the
                // column list.
                paramer = new OracleParameter("@E11", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E11;
                parames.Add(paramer);
                paramer = new OracleParameter("@E12", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E12;
                parames.Add(paramer);
                paramer = new OracleParameter("@E13", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E13;
                parames.Add(paramer);
                paramer = new OracleParameter("@E14", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E14;
                parames.Add(paramer);
                paramer = new OracleParameter("@E15", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E15;
                parames.Add(paramer);
                // ISMERGE uses Precision 9, like the E columns.
                paramer = new OracleParameter("@ISMERGE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.ISMERGE;
                parames.Add(paramer);
                // BDGDOCNO is the 77th parameter and fills the last marker, matching the last
                // column of the INSERT.
                paramer = new OracleParameter("@BDGDOCNO", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.BDGDOCNO;
                parames.Add(paramer);
                // The SQL and the 77 parameters are passed together, and whatever ExecuteNonQuery
                // returns is handed back to the caller unchanged.
                return DBAccess.ExecuteNonQuery(CommandType.Text, sqlCmd, parames, false);
            }
            catch (System.Exception ex)
            {
                // On failure the recorded key is BILLSEQ, not REVENUEID.
                AddExceptionData(this, ex, "BILLSEQ", dto.BILLSEQ);
                throw ex;
            }
        }

        /// <summary>
        /// 删除实体对象，供外部调用，DAL与BLL同名
        /// </summary>
        /// <param name="revenueid"></param>
        /// <returns></returns>
        public int Delete(int revenueid)
        {
            try
            {
                // Deletes by REVENUEID only, with the int formatted into the text, so 57 becomes
                // "Where REVENUEID = 57". Rows of the same bill with other REVENUEID values stay
                // in place.
                string sqlCmd = string.Format(@"Delete from {0}T_SFREVENUE Where REVENUEID = {1}", Schema, revenueid);
                // No parameters are passed because the key is part of the text. The returned int
                // comes straight from ExecuteNonQuery.
                return DBAccess.ExecuteNonQuery(CommandType.Text, sqlCmd, null, false);
            }
            catch (System.Exception ex)
            {
                // Attaches the REVENUEID that was targeted before the rethrow.
                AddExceptionData(this, ex, "REVENUEID", revenueid);
                throw ex;
            }
        }

        /// <summary>
        /// 删除单据的所有记录，供外部调用，DAL与BLL同名
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        public int DeleteBill(int billId)
        {
            try
            {
                // Deletes every row of the bill in one statement, whatever their REVENUEID. A bill
                // with no rows simply matches nothing in the DELETE.
                string sqlCmd = string.Format(@"Delete from {0}T_SFREVENUE Where BILLID = {1}", Schema, billId);
                // Uses the same ExecuteNonQuery call as Delete, with the key in the text and a
                // null parameter set.
                return DBAccess.ExecuteNonQuery(CommandType.Text, sqlCmd, null, false);
            }
            catch (System.Exception ex)
            {
                // Attaches the bill id, under the key name BILLID, before the rethrow.
                AddExceptionData(this, ex, "BILLID", billId);
                throw ex;
            }
        }
        /// <summary>
        /// 更新实体对象，供外部调用，DAL与BLL同名
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public int Update(SFRevenueModel dto)
        {
            try
            {
                // Sets every column, including REVENUEID itself, from the model. The row is found
                // through dto.REVENUEID formatted into the WHERE clause, so the key is rewritten
                // with its own value. All 76 other columns are overwritten, which means any field
                // left at its default in the model replaces the stored value.
                string sqlCmd = string.Format(
                    @"Update {0}T_SFREVENUE Set REVENUEID=?,BILLID=?,SFITEMTYPE=?,CCID=?,SFACCOUNT=?,BILLNO=?,SFSOURCE=?,MAKEDATE=?,MAKEPER=?,AUDITDATE=?,AUDITOR=?,DEPARTMENT=?,BILLSTATUS=?,BILLGENTYPE=?,VOUCHERID=?,SOURCEBILLCODE=? ,BILLISHAVEPRINT=?,BILLSEQ=?, BILLSEQNO=?,PAYACCOUNTID=?,PAYNAME=?,PAYACCOUNT=?,PAYBANKNAME=?,PAYBANKNO=?,RECIACCOUNTID=?,RECINAME=?,RECIACCOUNT=?,RECIBANKNAME=?,RECIBANKNO=?,SEQISHAVEPRINT=?,DIGEST=?,AMT=?,BUSSIDATE=?,SETTLETYPE=?,CTRLLEVEL=?,SFINTYPE=?,SFOUTTYPE=?,PROGRAMCODE=?,PROGRAMNAME=?,BDGSECTOR=?,BDGAGENCY=?,FUNDTYPE=?,EXPFUNC=?,EXPECONOMIC=?,EXPTYPE=?,BDGTYPE=?,PAYTYPE=?,AGENCYBANK=?,CLEARINGBANK=?,BDGYEAR=?,
                      E01=?,E02=?,E03=?,E04=?,E05=?,E06=?,E07=?,E08=?,E09=?,E10=?,
                      T01=?,T02=?,T03=?,T04=?,T05=?,T06=?,T07=?,T08=?,T09=?,T10=?,
                      E11=?,E12=?,E13=?,E14=?,E15=?,ISMERGE=?,BDGDOCNO=?
			where REVENUEID={1}", Schema, dto.REVENUEID);
                // The parameters follow the SET list order, which is the same column order Add
                // uses, because the markers are positional. The WHERE key is not a parameter,
                // since string.Format has already placed it in the text.
                DACParameters parames = new DACParameters();
                OracleParameter paramer = null;
                // Binds the value for "REVENUEID=?". It is the same property used in the WHERE
                // clause.
                paramer = new OracleParameter("@REVENUEID", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.REVENUEID;
                parames.Add(paramer);
                paramer = new OracleParameter("@BILLID", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.BILLID;
                parames.Add(paramer);
                paramer = new OracleParameter("@SFITEMTYPE", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.SFITEMTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@CCID", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.CCID;
                parames.Add(paramer);
                paramer = new OracleParameter("@SFACCOUNT", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.SFACCOUNT;
                parames.Add(paramer);
                // The text columns are bound the same way as in Add, with Size, Precision and
                // Scale all left at 0.
                paramer = new OracleParameter("@BILLNO", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.BILLNO;
                parames.Add(paramer);
                paramer = new OracleParameter("@SFSOURCE", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.SFSOURCE;
                parames.Add(paramer);
                paramer = new OracleParameter("@MAKEDATE", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.MAKEDATE;
                parames.Add(paramer);
                paramer = new OracleParameter("@MAKEPER", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.MAKEPER;
                parames.Add(paramer);
                paramer = new OracleParameter("@AUDITDATE", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.AUDITDATE;
                parames.Add(paramer);
                paramer = new OracleParameter("@AUDITOR", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.AUDITOR;
                parames.Add(paramer);
                paramer = new OracleParameter("@DEPARTMENT", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.DEPARTMENT;
                parames.Add(paramer);
                // The single-digit flag and status columns keep Precision 1, as they do in Add.
                paramer = new OracleParameter("@BILLSTATUS", OracleDbType.Number);
                paramer.Size = 1;
                paramer.Precision = 1;
                paramer.Scale = 0;
                paramer.Value = dto.BILLSTATUS;
                parames.Add(paramer);
                paramer = new OracleParameter("@BILLGENTYPE", OracleDbType.Number);
                paramer.Size = 1;
                paramer.Precision = 1;
                paramer.Scale = 0;
                paramer.Value = dto.BILLGENTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@VOUCHERID", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.VOUCHERID;
                parames.Add(paramer);
                paramer = new OracleParameter("@SOURCEBILLCODE", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.SOURCEBILLCODE;
                parames.Add(paramer);
                paramer = new OracleParameter("@BILLISHAVEPRINT", OracleDbType.Number);
                paramer.Size = 1;
                paramer.Precision = 1;
                paramer.Scale = 0;
                paramer.Value = dto.BILLISHAVEPRINT;
                parames.Add(paramer);
                paramer = new OracleParameter("@BILLSEQ", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.BILLSEQ;
                parames.Add(paramer);
                paramer = new OracleParameter("@BILLSEQNO", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.BILLSEQNO;
                parames.Add(paramer);
                paramer = new OracleParameter("@PAYACCOUNTID", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.PAYACCOUNTID;
                parames.Add(paramer);
                paramer = new OracleParameter("@PAYNAME", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.PAYNAME;
                parames.Add(paramer);
                paramer = new OracleParameter("@PAYACCOUNT", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.PAYACCOUNT;
                parames.Add(paramer);
                paramer = new OracleParameter("@PAYBANKNAME", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.PAYBANKNAME;
                parames.Add(paramer);
                paramer = new OracleParameter("@PAYBANKNO", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.PAYBANKNO;
                parames.Add(paramer);
                paramer = new OracleParameter("@RECIACCOUNTID", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.RECIACCOUNTID;
                parames.Add(paramer);
                paramer = new OracleParameter("@RECINAME", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.RECINAME;
                parames.Add(paramer);
                paramer = new OracleParameter("@RECIACCOUNT", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.RECIACCOUNT;
                parames.Add(paramer);
                paramer = new OracleParameter("@RECIBANKNAME", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.RECIBANKNAME;
                parames.Add(paramer);
                paramer = new OracleParameter("@RECIBANKNO", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.RECIBANKNO;
                parames.Add(paramer);
                paramer = new OracleParameter("@SEQISHAVEPRINT", OracleDbType.Number);
                paramer.Size = 1;
                paramer.Precision = 1;
                paramer.Scale = 0;
                paramer.Value = dto.SEQISHAVEPRINT;
                parames.Add(paramer);
                paramer = new OracleParameter("@DIGEST", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.DIGEST;
                parames.Add(paramer);
                // AMT keeps Precision 16 and Scale 2 here too, so the decimal read by
                // GetDecimalFieldValue is written back with the same shape.
                paramer = new OracleParameter("@AMT", OracleDbType.Number);
                paramer.Size = 16;
                paramer.Precision = 16;
                paramer.Scale = 2;
                paramer.Value = dto.AMT;
                parames.Add(paramer);
                paramer = new OracleParameter("@BUSSIDATE", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.BUSSIDATE;
                parames.Add(paramer);
                paramer = new OracleParameter("@SETTLETYPE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.SETTLETYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@CTRLLEVEL", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.CTRLLEVEL;
                parames.Add(paramer);
                // SFINTYPE and SFOUTTYPE are declared here with Precision 22, where Add declares
                // them with Precision 9. Every other parameter is declared the same in both
                // methods.
                paramer = new OracleParameter("@SFINTYPE", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.SFINTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@SFOUTTYPE", OracleDbType.Number);
                paramer.Size = 22;
                paramer.Precision = 22;
                paramer.Scale = 0;
                paramer.Value = dto.SFOUTTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@PROGRAMCODE", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.PROGRAMCODE;
                parames.Add(paramer);
                paramer = new OracleParameter("@PROGRAMNAME", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.PROGRAMNAME;
                parames.Add(paramer);
                paramer = new OracleParameter("@BDGSECTOR", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.BDGSECTOR;
                parames.Add(paramer);
                paramer = new OracleParameter("@BDGAGENCY", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.BDGAGENCY;
                parames.Add(paramer);
                paramer = new OracleParameter("@FUNDTYPE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.FUNDTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@EXPFUNC", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.EXPFUNC;
                parames.Add(paramer);
                paramer = new OracleParameter("@EXPECONOMIC", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.EXPECONOMIC;
                parames.Add(paramer);
                paramer = new OracleParameter("@EXPTYPE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.EXPTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@BDGTYPE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.BDGTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@PAYTYPE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.PAYTYPE;
                parames.Add(paramer);
                paramer = new OracleParameter("@AGENCYBANK", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.AGENCYBANK;
                parames.Add(paramer);
                paramer = new OracleParameter("@CLEARINGBANK", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.CLEARINGBANK;
                parames.Add(paramer);
                paramer = new OracleParameter("@BDGYEAR", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.BDGYEAR;
                parames.Add(paramer);
                // E01 to E10, T01 to T10, E11 to E15, ISMERGE and BDGDOCNO follow in the same
                // order as in Add, ending with the 77th marker.
                paramer = new OracleParameter("@E01", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E01;
                parames.Add(paramer);
                paramer = new OracleParameter("@E02", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E02;
                parames.Add(paramer);
                paramer = new OracleParameter("@E03", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E03;
                parames.Add(paramer);
                paramer = new OracleParameter("@E04", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E04;
                parames.Add(paramer);
                paramer = new OracleParameter("@E05", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E05;
                parames.Add(paramer);
                paramer = new OracleParameter("@E06", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E06;
                parames.Add(paramer);
                paramer = new OracleParameter("@E07", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E07;
                parames.Add(paramer);
                paramer = new OracleParameter("@E08", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E08;
                parames.Add(paramer);
                paramer = new OracleParameter("@E09", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E09;
                parames.Add(paramer);
                paramer = new OracleParameter("@E10", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E10;
                parames.Add(paramer);
                paramer = new OracleParameter("@T01", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T01;
                parames.Add(paramer);
                paramer = new OracleParameter("@T02", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T02;
                parames.Add(paramer);
                paramer = new OracleParameter("@T03", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T03;
                parames.Add(paramer);
                paramer = new OracleParameter("@T04", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T04;
                parames.Add(paramer);
                paramer = new OracleParameter("@T05", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T05;
                parames.Add(paramer);
                paramer = new OracleParameter("@T06", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T06;
                parames.Add(paramer);
                paramer = new OracleParameter("@T07", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T07;
                parames.Add(paramer);
                paramer = new OracleParameter("@T08", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T08;
                parames.Add(paramer);
                paramer = new OracleParameter("@T09", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T09;
                parames.Add(paramer);
                paramer = new OracleParameter("@T10", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.T10;
                parames.Add(paramer);
                paramer = new OracleParameter("@E11", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E11;
                parames.Add(paramer);
                paramer = new OracleParameter("@E12", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E12;
                parames.Add(paramer);
                paramer = new OracleParameter("@E13", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E13;
                parames.Add(paramer);
                paramer = new OracleParameter("@E14", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E14;
                parames.Add(paramer);
                paramer = new OracleParameter("@E15", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.E15;
                parames.Add(paramer);
                paramer = new OracleParameter("@ISMERGE", OracleDbType.Number);
                paramer.Size = 9;
                paramer.Precision = 9;
                paramer.Scale = 0;
                paramer.Value = dto.ISMERGE;
                parames.Add(paramer);
                paramer = new OracleParameter("@BDGDOCNO", OracleDbType.Varchar2);
                paramer.Size = 0;
                paramer.Precision = 0;
                paramer.Scale = 0;
                paramer.Value = dto.BDGDOCNO;
                parames.Add(paramer);
                // Returns the ExecuteNonQuery result unchanged, with the parameters in the order
                // they were added.
                return DBAccess.ExecuteNonQuery(CommandType.Text, sqlCmd, parames, false);
            }
            catch (System.Exception ex)
            {
                // On failure Update records REVENUEID, the key of its WHERE clause, whereas Add
                // records BILLSEQ.
                AddExceptionData(this, ex, "REVENUEID", dto.REVENUEID);
                throw ex;
            }
        }

        #endregion


    }
}
