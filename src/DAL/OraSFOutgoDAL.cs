/*
 * Reads and writes rows of the Oracle table T_SFOUTGO and maps each row to and from an
 * SFOutgoModel that carries the table's 77 columns. The query methods build a fixed SELECT list,
 * filter by BILLID or BILLSEQ, and run it through DBAccess.ExecuteDataTable. Their DataTable then
 * flows through GetSFOutgoModelList and GetSFOutgoModel into models, except in SelectOneBill,
 * which returns the table as it is. Add and Update bind one OracleParameter per column, in the
 * same order the columns appear in their SQL text, and Delete and DeleteBill remove rows by
 * OUTGOID or by BILLID. Every catch block rethrows the exception, and most of them first attach
 * the key they were working with through AddExceptionData.
 */
using System;
using System.Data;
using System.Data.Common;
using Raltetec.Tools.DAC;
using DDTek.Oracle;
using LANDANEX.SF.MODEL.SFBill;

namespace LANDANEX.SF.DAL
{
	//SFOutgoDALÀà¡£
	internal class OraSFOutgoDAL : SFBaseDAL
	{
        /// <summary>
        /// ²éѯֵѯ»ñÈ¡Ò»¸öÐÂÖ¸¾Ìë¶©µ¥±àºÅ
        /// </summary>
        /// <returns></returns>
        public int SelectNewId()
        {
            // Passes the name S_SFOUTGO to the base class GetSNO and returns its int result
            // unchanged. No field of this class is read or written here, so the call can happen
            // before or after any other method.
            try
            {
                return base.GetSNO("S_SFOUTGO");
            }
            catch (Exception ex)
            {
                // The exception is rethrown without AddExceptionData because there is no caller
                // input to record. The read and write methods below each record the key value they
                // were given.
                throw ex;
            }
        }

        /// <summary>
        /// Ö¸¾Ìë¶©µ¥Ö÷±íÖ¸¶¨Ö¸¾Ìë¶©µ¥ÕûµÚ¶þ·¶Ô
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public System.Data.DataTable SelectOneBill(int billid)
        {
            try
            {
                // The billid is formatted into the SQL text as an int, so billid 1042 produces
                // where BILLID=1042. Schema is concatenated directly before T_SFOUTGO with no
                // separator, so a non-empty schema must carry its own trailing dot: a value of
                // FIN. yields FIN.T_SFOUTGO. Rows come back sorted by BILLSEQ.
                string cmdText = string.Format(@"Select  OUTGOID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                          E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                          T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                          E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO
                from {0}T_SFOUTGO 
                where BILLID={1} order by BILLSEQ", base.Schema, billid);
                // The DataTable is returned without mapping and is named T_SFOUTGO. Its columns
                // carry the names in the SELECT list above, so callers index it by those names,
                // and renaming a column here changes what they must look up.
                return DBAccess.ExecuteDataTable(CommandType.Text, cmdText, null, "T_SFOUTGO");

            }
            catch (Exception ex)
            {
                // The bill id is attached under the key billid before the exception is rethrown,
                // so a failed query can be traced back to the bill it was run for.
                base.AddExceptionData(this, ex, "billid", billid);
                throw ex;
            }
        }

		/// <summary>
		/// Returns every row of one bill as models in BILLSEQ order. The SELECT list must keep
		/// every column that GetSFOutgoModel reads, because a DataRow lookup by a column name the
		/// table lacks throws.
		/// </summary>
		public System.Collections.Generic.List<SFOutgoModel> QueryAll(int billid)
		{
			try
			{
                string cmdText = string.Format(@"Select OUTGOID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                         E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                         T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                         E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO
                 from {0}T_SFOUTGO
                 where BILLID={1} order by BILLSEQ", base.Schema, billid);
				// The result table is named T_SFOUTGO, as in SelectOneBill. Only its rows are used
				// here, and the table itself is not returned.
				DataTable dt=DBAccess.ExecuteDataTable(CommandType.Text, cmdText, null, "T_SFOUTGO");
				// The list starts empty, so a bill with no rows, or a null table, gives the caller
				// an empty list rather than null.
				System.Collections.Generic.List<SFOutgoModel> list = new System.Collections.Generic.List<SFOutgoModel>();
				// GetSFOutgoModelList performs the same null and row-count check itself. This
				// guard therefore only skips the call and does not change the result.
				if (dt != null && dt.Rows.Count > 0)
				{
					list = GetSFOutgoModelList(dt);
				}
				return list;
			}
			catch (System.Exception ex)
			{
				// The exception is rethrown without AddExceptionData, so the billid is not
				// attached on this path, unlike SelectOneBill and QuerySFOutgoModelList, which run
				// the same query.
				throw ex;
			}
		}

		/// <summary>
		/// Looks up a row by its BILLSEQ column, not by OUTGOID, even though the parameter is named
		/// id. The value is formatted into the SQL text the same way billid is in the methods
		/// above.
		/// </summary>
		public SFOutgoModel QueryOne(int id)
		{
			try
			{
                // Only the WHERE clause differs from QueryAll: it matches BILLSEQ={1}. The ORDER
                // BY on the same column only matters if several rows share one BILLSEQ.
                string cmdText = string.Format(@"Select OUTGOID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                         E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                         T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                         E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO
                from {0}T_SFOUTGO 
                where BILLSEQ={1} order by BILLSEQ", base.Schema, id);
                // The table is named T_SFOUTGO like the other queries. Only its first row is used
                // below.
                DataTable dt = DBAccess.ExecuteDataTable(CommandType.Text, cmdText, null, "T_SFOUTGO");
                // A new default model is returned when nothing matches, so this method never
                // returns null. A caller that needs to tell a miss from a hit must inspect the
                // model's fields.
                SFOutgoModel dto = new SFOutgoModel();
                if (dt != null && dt.Rows.Count > 0)
                {
                    // If more than one row has this BILLSEQ, only Rows[0] is mapped and the rest
                    // are ignored.
                    dto = GetSFOutgoModel(dt.Rows[0]);
                }
                return dto;
			}
			catch (System.Exception ex)
			{
				// The key is recorded as BILLSEQ, the column the query filters on, even though the
				// parameter is named id.
				base.AddExceptionData(this, ex,"BILLSEQ", id);
				throw ex;
			}
		}

        /// <summary>
        /// Returns the same rows as QueryAll for a bill, but it always calls GetSFOutgoModelList
        /// and needs no local guard, because that helper handles a null or empty table itself.
        /// </summary>
        public System.Collections.Generic.List<SFOutgoModel> QuerySFOutgoModelList(int billid)
        {
            try
            {
                // The rows are ordered by billid. Every matched row has the same BILLID, so this
                // ORDER BY does not fix their order and the database may return them in any
                // sequence. QueryAll sorts the same rows by BILLSEQ.
                string cmdText = string.Format(@"Select OUTGOID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                         E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                         T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                         E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO
                from {0}T_SFOUTGO 
                where billid={1} order by billid", base.Schema, billid);
                DataTable dt = DBAccess.ExecuteDataTable(CommandType.Text, cmdText, null, "T_SFOUTGO");
                // A null or empty table becomes an empty list inside GetSFOutgoModelList, so
                // callers receive a list in every non-exception case.
                return GetSFOutgoModelList(dt);
            }
            catch (System.Exception ex)
            {
                // Records the bill id under billid before rethrowing, matching SelectOneBill.
                base.AddExceptionData(this, ex, "billid", billid);
                throw ex;
            }
        }

        /// <summary>
        /// Maps the rows in table order, so the list order is the order the SQL returned. For
        /// example, three rows give a list of three whose index 0 came from Rows[0].
        /// </summary>
        private System.Collections.Generic.List<SFOutgoModel> GetSFOutgoModelList(DataTable dt)
        {
            System.Collections.Generic.List<SFOutgoModel> listDTO = new System.Collections.Generic.List<SFOutgoModel>();
            // A null table and a table with zero rows both skip the loop and return the empty list
            // created above.
            if (dt != null && dt.Rows.Count > 0)
            {
                // Each row is mapped by GetSFOutgoModel independently. A failure on any row throws
                // out of this method, and the models built so far are discarded.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    SFOutgoModel dto = GetSFOutgoModel(dt.Rows[i]);
                    listDTO.Add(dto);
                }
            }
            return listDTO;
        }

        /// <summary>
        /// Builds one model from one row. Numeric columns are read through GetIntFieldValue, AMT
        /// through GetDecimalFieldValue, and every text or date column through the DataRow indexer
        /// plus ToString. Lookups are by column name, so the assignment order here need not follow
        /// the SELECT order.
        /// </summary>
        private SFOutgoModel GetSFOutgoModel(DataRow dr)
        {
            SFOutgoModel dto = new SFOutgoModel();
            // The OUTGOID column is the row key used by Delete and Update. It is read through the
            // base helper like the other numeric columns.
            dto.OUTGOID = base.GetIntFieldValue(dr, "OUTGOID");
            dto.BILLID = base.GetIntFieldValue(dr, "BILLID");
            dto.SFITEMTYPE = base.GetIntFieldValue(dr, "SFITEMTYPE");
            dto.CCID = base.GetIntFieldValue(dr, "CCID");
            dto.SFACCOUNT = base.GetIntFieldValue(dr, "SFACCOUNT");
            // ToString on a DBNull value gives an empty string, so a NULL BILLNO, or any other
            // text column read this way, becomes an empty string in the model rather than null.
            dto.BILLNO = dr["BILLNO"].ToString();
            // MAKEDATE, AUDITDATE and BUSSIDATE are kept as strings, in whatever text the column
            // value's ToString produces. Add and Update send them back as Varchar2 parameters.
            dto.MAKEDATE = dr["MAKEDATE"].ToString();
            dto.MAKEPER = dr["MAKEPER"].ToString();
            dto.AUDITDATE = dr["AUDITDATE"].ToString();
            dto.AUDITOR = dr["AUDITOR"].ToString();
            dto.DEPARTMENT = base.GetIntFieldValue(dr, "DEPARTMENT");
            dto.BILLSTATUS = base.GetIntFieldValue(dr, "BILLSTATUS");
            dto.BILLGENTYPE = base.GetIntFieldValue(dr, "BILLGENTYPE");
            dto.VOUCHERID = base.GetIntFieldValue(dr, "VOUCHERID");
            dto.SOURCEBILLCODE = dr["SOURCEBILLCODE"].ToString();
            // SFSOURCE is assigned here rather than in its SELECT position. Lookups go by name, so
            // the position makes no difference to the result.
            dto.SFSOURCE = base.GetIntFieldValue(dr, "SFSOURCE");
            dto.BILLISHAVEPRINT = base.GetIntFieldValue(dr, "BILLISHAVEPRINT");
            // BILLSEQ is the value QueryOne filters on and the ordering column of QueryAll and
            // SelectOneBill.
            dto.BILLSEQ = base.GetIntFieldValue(dr, "BILLSEQ");
            dto.BILLSEQNO = dr["BILLSEQNO"].ToString();
            dto.PAYACCOUNTID = base.GetIntFieldValue(dr, "PAYACCOUNTID");
            dto.PAYNAME = dr["PAYNAME"].ToString();
            dto.PAYACCOUNT = dr["PAYACCOUNT"].ToString();
            dto.PAYBANKNAME = dr["PAYBANKNAME"].ToString();
            dto.PAYBANKNO = dr["PAYBANKNO"].ToString();
            dto.RECIACCOUNTID = base.GetIntFieldValue(dr, "RECIACCOUNTID");
            dto.RECINAME = dr["RECINAME"].ToString();
            dto.RECIACCOUNT = dr["RECIACCOUNT"].ToString();
            dto.RECIBANKNAME = dr["RECIBANKNAME"].ToString();
            dto.RECIBANKNO = dr["RECIBANKNO"].ToString();
            dto.SEQISHAVEPRINT = base.GetIntFieldValue(dr, "SEQISHAVEPRINT");
            dto.DIGEST = dr["DIGEST"].ToString();
            // AMT is the only column read as a decimal. It matches the AMT parameter in Add and
            // Update, which is the only one bound with a non-zero scale.
            dto.AMT = base.GetDecimalFieldValue(dr, "AMT");
            dto.BUSSIDATE = dr["BUSSIDATE"].ToString();
            dto.SETTLETYPE = base.GetIntFieldValue(dr, "SETTLETYPE");
            dto.CTRLLEVEL = base.GetIntFieldValue(dr, "CTRLLEVEL");
            dto.SFINTYPE = base.GetIntFieldValue(dr, "SFINTYPE");
            dto.SFOUTTYPE = base.GetIntFieldValue(dr, "SFOUTTYPE");
            dto.PROGRAMCODE = dr["PROGRAMCODE"].ToString();
            dto.PROGRAMNAME = dr["PROGRAMNAME"].ToString();
            dto.BDGSECTOR = base.GetIntFieldValue(dr, "BDGSECTOR");
            dto.BDGAGENCY = base.GetIntFieldValue(dr, "BDGAGENCY");
            dto.FUNDTYPE = base.GetIntFieldValue(dr, "FUNDTYPE");
            dto.EXPFUNC = base.GetIntFieldValue(dr, "EXPFUNC");
            dto.EXPECONOMIC = base.GetIntFieldValue(dr, "EXPECONOMIC");
            dto.EXPTYPE = base.GetIntFieldValue(dr, "EXPTYPE");
            dto.BDGTYPE = base.GetIntFieldValue(dr, "BDGTYPE");
            dto.PAYTYPE = base.GetIntFieldValue(dr, "PAYTYPE");
            dto.AGENCYBANK = base.GetIntFieldValue(dr, "AGENCYBANK");
            dto.CLEARINGBANK = base.GetIntFieldValue(dr, "CLEARINGBANK");
            // BDGYEAR is carried as text, not as an int, and is written back as Varchar2.
            dto.BDGYEAR = dr["BDGYEAR"].ToString();
            // E01 to E15 are read as ints and T01 to T10 as strings. The assignments follow the
            // SELECT order: E01 to E10, then T01 to T10, then E11 to E15.
            dto.E01 = base.GetIntFieldValue(dr, "E01");
            dto.E02 = base.GetIntFieldValue(dr, "E02");
            dto.E03 = base.GetIntFieldValue(dr, "E03");
            dto.E04 = base.GetIntFieldValue(dr, "E04");
            dto.E05 = base.GetIntFieldValue(dr, "E05");
            dto.E06 = base.GetIntFieldValue(dr, "E06");
            dto.E07 = base.GetIntFieldValue(dr, "E07");
            dto.E08 = base.GetIntFieldValue(dr, "E08");
            dto.E09 = base.GetIntFieldValue(dr, "E09");
            dto.E10 = base.GetIntFieldValue(dr, "E10");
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
            dto.E11 = base.GetIntFieldValue(dr, "E11");
            dto.E12 = base.GetIntFieldValue(dr, "E12");
            dto.E13 = base.GetIntFieldValue(dr, "E13");
            dto.E14 = base.GetIntFieldValue(dr, "E14");
            dto.E15 = base.GetIntFieldValue(dr, "E15");
            // ISMERGE is an int. It is written back as Number with precision 9.
            dto.ISMERGE = base.GetIntFieldValue(dr, "ISMERGE");
            dto.BDGDOCNO = dr["BDGDOCNO"].ToString();
            // A freshly built model is returned for each row, so models in one list never share an
            // instance.
            return dto;
        }


		//ÐÂÔöÒ»Ìõ¼ÇÂ¼
        public int Add(SFOutgoModel dto)
		{
			// The try block covers both building the parameters and executing the insert, so an
			// error in either part reaches the same catch block.
			try
			{
                // The statement lists 77 columns, and the values clause holds one ? marker per
                // column. The markers are matched to parameters by position, so the
                // paramCollection.Add calls below must follow this column list exactly. A new
                // column needs its name here, another ? in values, and a parameter added at the
                // same position.
                string cmdText = string.Format(@"Insert Into {0}T_SFOUTGO(OUTGOID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                                       E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                                       T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                                       E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO)
            values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)", base.Schema);
                // Collects the parameters in the order they are added. That order is what lines
                // them up with the ? markers.
                DACParameters paramCollection = new DACParameters();
                // One variable is reused for every column. After each Add, it is pointed at a new
                // OracleParameter, so each column gets its own parameter object.
                OracleParameter paramItem = null;
                // OUTGOID is bound as Number with precision 22 and scale 0, meaning whole numbers
                // of up to 22 digits, which covers every int value.
                paramItem = new OracleParameter("@OUTGOID", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.OUTGOID;
                paramCollection.Add(paramItem);
                // BILLID is declared with precision 9, meaning at most 999,999,999. A C# int can
                // reach 2,147,483,647, which has 10 digits.
                paramItem = new OracleParameter("@BILLID", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLID;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SFITEMTYPE", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SFITEMTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@CCID", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.CCID;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SFACCOUNT", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SFACCOUNT;
                paramCollection.Add(paramItem);
                // Text columns such as BILLNO are bound as Varchar2 with Size, Precision and Scale
                // all set to 0. Only the numeric parameters carry explicit sizes.
                paramItem = new OracleParameter("@BILLNO", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLNO;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SFSOURCE", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SFSOURCE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@MAKEDATE", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.MAKEDATE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@MAKEPER", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.MAKEPER;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@AUDITDATE", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.AUDITDATE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@AUDITOR", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.AUDITOR;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@DEPARTMENT", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.DEPARTMENT;
                paramCollection.Add(paramItem);
                // BILLSTATUS is declared with precision 1, a single digit, so its values range
                // from -9 to 9. BILLGENTYPE, BILLISHAVEPRINT and SEQISHAVEPRINT are declared the
                // same way.
                paramItem = new OracleParameter("@BILLSTATUS", OracleDbType.Number);
                paramItem.Size = 1;
                paramItem.Precision = (byte)1;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLSTATUS;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BILLGENTYPE", OracleDbType.Number);
                paramItem.Size = 1;
                paramItem.Precision = (byte)1;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLGENTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@VOUCHERID", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.VOUCHERID;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SOURCEBILLCODE", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SOURCEBILLCODE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BILLISHAVEPRINT", OracleDbType.Number);
                paramItem.Size = 1;
                paramItem.Precision = (byte)1;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLISHAVEPRINT;
                paramCollection.Add(paramItem);
                // BILLSEQ is bound with precision 22 like OUTGOID. It is the value QueryOne later
                // looks rows up by, and the value recorded by the catch block of this method.
                paramItem = new OracleParameter("@BILLSEQ", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLSEQ;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BILLSEQNO", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLSEQNO;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PAYACCOUNTID", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PAYACCOUNTID;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PAYNAME", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PAYNAME;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PAYACCOUNT", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PAYACCOUNT;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PAYBANKNAME", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PAYBANKNAME;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PAYBANKNO", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PAYBANKNO;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@RECIACCOUNTID", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.RECIACCOUNTID;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@RECINAME", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.RECINAME;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@RECIACCOUNT", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.RECIACCOUNT;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@RECIBANKNAME", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.RECIBANKNAME;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@RECIBANKNO", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.RECIBANKNO;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SEQISHAVEPRINT", OracleDbType.Number);
                paramItem.Size = 1;
                paramItem.Precision = (byte)1;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SEQISHAVEPRINT;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@DIGEST", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.DIGEST;
                paramCollection.Add(paramItem);
                // AMT is bound with precision 16 and scale 2, allowing 14 digits before the
                // decimal point and 2 after, for example 123456789012.34. It is the only parameter
                // here with a non-zero scale.
                paramItem = new OracleParameter("@AMT", OracleDbType.Number);
                paramItem.Size = 16;
                paramItem.Precision = (byte)16;
                paramItem.Scale = (byte)2;
                paramItem.Value = dto.AMT;
                paramCollection.Add(paramItem);
                // BUSSIDATE is bound as text, like MAKEDATE and AUDITDATE, matching how
                // GetSFOutgoModel reads it back through ToString.
                paramItem = new OracleParameter("@BUSSIDATE", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BUSSIDATE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SETTLETYPE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SETTLETYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@CTRLLEVEL", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.CTRLLEVEL;
                paramCollection.Add(paramItem);
                // SFINTYPE and SFOUTTYPE are declared with precision 9 in this method.
                paramItem = new OracleParameter("@SFINTYPE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SFINTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SFOUTTYPE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SFOUTTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PROGRAMCODE", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PROGRAMCODE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PROGRAMNAME", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PROGRAMNAME;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BDGSECTOR", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BDGSECTOR;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BDGAGENCY", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BDGAGENCY;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@FUNDTYPE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.FUNDTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@EXPFUNC", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.EXPFUNC;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@EXPECONOMIC", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.EXPECONOMIC;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@EXPTYPE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.EXPTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BDGTYPE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BDGTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PAYTYPE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PAYTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@AGENCYBANK", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.AGENCYBANK;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@CLEARINGBANK", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.CLEARINGBANK;
                paramCollection.Add(paramItem);
                // BDGYEAR is bound as Varchar2, consistent with the string value the model carries
                // for it.
                paramItem = new OracleParameter("@BDGYEAR", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BDGYEAR;
                paramCollection.Add(paramItem);
                // E01 to E10 are each bound as Number with precision 9 and scale 0, in numeric
                // order, matching their position after BDGYEAR in the column list.
                paramItem = new OracleParameter("@E01", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E01;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E02", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E02;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E03", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E03;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E04", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E04;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E05", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E05;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E06", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E06;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E07", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E07;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E08", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E08;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E09", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E09;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E10", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E10;
                paramCollection.Add(paramItem);
                // T01 to T10 follow E10 in the SQL, so their ten Varchar2 parameters must come
                // next, before E11.
                paramItem = new OracleParameter("@T01", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T01;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T02", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T02;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T03", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T03;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T04", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T04;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T05", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T05;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T06", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T06;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T07", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T07;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T08", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T08;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T09", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T09;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T10", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T10;
                paramCollection.Add(paramItem);
                // E11 to E15 come after T10 in the column list, so they are added here rather than
                // next to E10. Moving them would misalign every parameter that follows.
                paramItem = new OracleParameter("@E11", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E11;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E12", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E12;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E13", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E13;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E14", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E14;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E15", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E15;
                paramCollection.Add(paramItem);
                // ISMERGE is the 76th column. It is bound as Number with precision 9.
                paramItem = new OracleParameter("@ISMERGE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.ISMERGE;
                paramCollection.Add(paramItem);
                // BDGDOCNO is the 77th and final column. It is the last parameter added, matching
                // the last ? marker.
                paramItem = new OracleParameter("@BDGDOCNO", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BDGDOCNO;
                paramCollection.Add(paramItem);

                // The result is whatever DBAccess.ExecuteNonQuery returns for the insert, passed
                // to the caller unchanged.
                return DBAccess.ExecuteNonQuery(CommandType.Text, cmdText, paramCollection, false);
			}
			catch (System.Exception ex)
			{
				// The failing row is identified by BILLSEQ, not by OUTGOID, in the data attached
				// to the exception.
				base.AddExceptionData(this, ex,"BILLSEQ", dto.BILLSEQ);
				throw ex;
			}
		}

		//ɾ³ýÖ¸¶¨¼Ç¼
		public int Delete(int OUTGOID)
		{
			// Removes the row, or rows, whose OUTGOID equals the argument. this.Schema is the same
			// Schema member that the other methods reach through base.
			try
			{
                // The int key is formatted into the SQL text, so an OUTGOID of 57 produces Where
                // OUTGOID = 57. A key that matches no row deletes nothing.
                string cmdText = string.Format(@"Delete from {0}T_SFOUTGO Where OUTGOID = {1}", this.Schema, OUTGOID);
                // No parameter collection is passed, since the only value already sits in the SQL
                // text. The DBAccess result is returned unchanged.
                return DBAccess.ExecuteNonQuery(CommandType.Text, cmdText, null, false);
			}
			catch (System.Exception ex)
			{
				// Records the OUTGOID key before rethrowing, like the other write methods.
				base.AddExceptionData(this, ex, "OUTGOID", OUTGOID);
				throw ex;
			}
		}

		//ɾ³ýÖ¸¶¨¼Ç¼
        public int DeleteBill(int billId)
		{
			// Deletes every detail row of one bill in a single statement. For example, billId 1042
			// removes all the rows that QueryAll(1042) would return.
			try
			{
                // Only the BILLID column is tested, so rows of other bills are untouched.
                string cmdText = string.Format(@"Delete from {0}T_SFOUTGO Where BILLID = {1}", this.Schema, billId);
                // As in Delete, no parameters are passed, and the DBAccess result is returned
                // unchanged to the caller.
                return DBAccess.ExecuteNonQuery(CommandType.Text, cmdText, null, false);
			}
			catch (System.Exception ex)
			{
                // The bill id is recorded under BILLID before the exception is rethrown.
                base.AddExceptionData(this, ex, "BILLID", billId);
				throw ex;
			}
		}

		//¸üÐÂÖ¸¶¨¼Ç¼
        public int Update(SFOutgoModel dto)
		{
			// The try block covers both building the parameters and executing the update, the same
			// layout Add uses.
			try
			{
                // All 77 columns are assigned in the Insert order, each from a positional ?
                // marker. The row is chosen by OUTGOID, formatted into the text from dto.OUTGOID.
                // Because OUTGOID=? is also bound to dto.OUTGOID, the key is rewritten with its
                // own value. A model whose OUTGOID matches no row updates nothing.
                string cmdText = string.Format(@"Update {0}T_SFOUTGO Set OUTGOID=?,BILLID=?,SFITEMTYPE=?,CCID=?,SFACCOUNT=?,BILLNO=?,SFSOURCE=?,MAKEDATE=?,MAKEPER=?,AUDITDATE=?,AUDITOR=?,DEPARTMENT=?,BILLSTATUS=?,BILLGENTYPE=?,VOUCHERID=?,SOURCEBILLCODE=? ,BILLISHAVEPRINT=?,BILLSEQ=?, BILLSEQNO=?,PAYACCOUNTID=?,PAYNAME=?,PAYACCOUNT=?,PAYBANKNAME=?,PAYBANKNO=?,RECIACCOUNTID=?,RECINAME=?,RECIACCOUNT=?,RECIBANKNAME=?,RECIBANKNO=?,SEQISHAVEPRINT=?,DIGEST=?,AMT=?,BUSSIDATE=?,SETTLETYPE=?,CTRLLEVEL=?,SFINTYPE=?,SFOUTTYPE=?,PROGRAMCODE=?,PROGRAMNAME=?,BDGSECTOR=?,BDGAGENCY=?,FUNDTYPE=?,EXPFUNC=?,EXPECONOMIC=?,EXPTYPE=?,BDGTYPE=?,PAYTYPE=?,AGENCYBANK=?,CLEARINGBANK=?,BDGYEAR=?,
                      E01=?,E02=?,E03=?,E04=?,E05=?,E06=?,E07=?,E08=?,E09=?,E10=?,
                      T01=?,T02=?,T03=?,T04=?,T05=?,T06=?,T07=?,T08=?,T09=?,T10=?,
                      E11=?,E12=?,E13=?,E14=?,E15=?,ISMERGE=?,BDGDOCNO=?
		where OUTGOID={1}", base.Schema, dto.OUTGOID);

                // The parameters must be added in the SET order above, because the ? markers are
                // matched by position. The WHERE value is not a parameter and adds no entry here.
                DACParameters paramCollection = new DACParameters();
                OracleParameter paramItem = null;
                // OUTGOID is the first SET column, so its parameter comes first and carries the
                // same value as the WHERE clause.
                paramItem = new OracleParameter("@OUTGOID", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.OUTGOID;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BILLID", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLID;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SFITEMTYPE", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SFITEMTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@CCID", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.CCID;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SFACCOUNT", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SFACCOUNT;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BILLNO", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLNO;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SFSOURCE", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SFSOURCE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@MAKEDATE", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.MAKEDATE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@MAKEPER", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.MAKEPER;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@AUDITDATE", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.AUDITDATE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@AUDITOR", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.AUDITOR;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@DEPARTMENT", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.DEPARTMENT;
                paramCollection.Add(paramItem);
                // BILLSTATUS is again bound with precision 1, as in Add.
                paramItem = new OracleParameter("@BILLSTATUS", OracleDbType.Number);
                paramItem.Size = 1;
                paramItem.Precision = (byte)1;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLSTATUS;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BILLGENTYPE", OracleDbType.Number);
                paramItem.Size = 1;
                paramItem.Precision = (byte)1;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLGENTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@VOUCHERID", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.VOUCHERID;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SOURCEBILLCODE", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SOURCEBILLCODE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BILLISHAVEPRINT", OracleDbType.Number);
                paramItem.Size = 1;
                paramItem.Precision = (byte)1;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLISHAVEPRINT;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BILLSEQ", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLSEQ;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BILLSEQNO", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BILLSEQNO;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PAYACCOUNTID", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PAYACCOUNTID;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PAYNAME", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PAYNAME;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PAYACCOUNT", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PAYACCOUNT;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PAYBANKNAME", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PAYBANKNAME;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PAYBANKNO", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PAYBANKNO;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@RECIACCOUNTID", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.RECIACCOUNTID;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@RECINAME", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.RECINAME;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@RECIACCOUNT", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.RECIACCOUNT;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@RECIBANKNAME", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.RECIBANKNAME;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@RECIBANKNO", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.RECIBANKNO;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SEQISHAVEPRINT", OracleDbType.Number);
                paramItem.Size = 1;
                paramItem.Precision = (byte)1;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SEQISHAVEPRINT;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@DIGEST", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.DIGEST;
                paramCollection.Add(paramItem);
                // AMT is bound with precision 16 and scale 2, the same declaration Add uses.
                paramItem = new OracleParameter("@AMT", OracleDbType.Number);
                paramItem.Size = 16;
                paramItem.Precision = (byte)16;
                paramItem.Scale = (byte)2;
                paramItem.Value = dto.AMT;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BUSSIDATE", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BUSSIDATE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SETTLETYPE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SETTLETYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@CTRLLEVEL", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.CTRLLEVEL;
                paramCollection.Add(paramItem);
                // SFINTYPE is declared with precision 22 in this method. SFOUTTYPE, which follows
                // it, is declared the same way.
                paramItem = new OracleParameter("@SFINTYPE", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SFINTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@SFOUTTYPE", OracleDbType.Number);
                paramItem.Size = 22;
                paramItem.Precision = (byte)22;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.SFOUTTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PROGRAMCODE", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PROGRAMCODE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PROGRAMNAME", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PROGRAMNAME;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BDGSECTOR", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BDGSECTOR;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BDGAGENCY", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BDGAGENCY;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@FUNDTYPE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.FUNDTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@EXPFUNC", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.EXPFUNC;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@EXPECONOMIC", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.EXPECONOMIC;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@EXPTYPE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.EXPTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BDGTYPE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BDGTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@PAYTYPE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.PAYTYPE;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@AGENCYBANK", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.AGENCYBANK;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@CLEARINGBANK", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.CLEARINGBANK;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@BDGYEAR", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BDGYEAR;
                paramCollection.Add(paramItem);
                // E01 to E10 follow BDGYEAR in the SET list. Each is bound as Number with
                // precision 9.
                paramItem = new OracleParameter("@E01", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E01;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E02", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E02;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E03", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E03;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E04", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E04;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E05", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E05;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E06", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E06;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E07", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E07;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E08", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E08;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E09", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E09;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E10", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E10;
                paramCollection.Add(paramItem);
                // The T01 to T10 text parameters sit between E10 and E11, mirroring the SET list.
                paramItem = new OracleParameter("@T01", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T01;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T02", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T02;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T03", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T03;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T04", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T04;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T05", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T05;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T06", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T06;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T07", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T07;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T08", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T08;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T09", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T09;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@T10", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.T10;
                paramCollection.Add(paramItem);
                // E11 to E15 come after T10 here as well, keeping the parameter positions aligned
                // with the SET clause.
                paramItem = new OracleParameter("@E11", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E11;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E12", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E12;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E13", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E13;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E14", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E14;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@E15", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.E15;
                paramCollection.Add(paramItem);
                paramItem = new OracleParameter("@ISMERGE", OracleDbType.Number);
                paramItem.Size = 9;
                paramItem.Precision = (byte)9;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.ISMERGE;
                paramCollection.Add(paramItem);
                // BDGDOCNO is the last SET column and therefore the last parameter. Nothing
                // follows it in the WHERE clause that needs binding.
                paramItem = new OracleParameter("@BDGDOCNO", OracleDbType.Varchar2);
                paramItem.Size = 0;
                paramItem.Precision = (byte)0;
                paramItem.Scale = (byte)0;
                paramItem.Value = dto.BDGDOCNO;
                paramCollection.Add(paramItem);
                // The result of DBAccess.ExecuteNonQuery is returned unchanged to the caller.
                return DBAccess.ExecuteNonQuery(CommandType.Text, cmdText, paramCollection, false);
			}
			catch (System.Exception ex)
			{
				// The failing row is identified by its OUTGOID, the same key the WHERE clause
				// used.
				base.AddExceptionData(this, ex, "OUTGOID", dto.OUTGOID);
				throw ex;
			}
		}
	}
}
