/*
 * Reads and writes rows of the T_SFBALANCE table as SFBalanceModel objects, building on the
 * SFBaseDAL base class for Schema, DBAccess, GetSNO and the field-reading helpers. The readers all
 * select the same 77-column list and filter on BILLID or BILLSEQ. They either return the raw
 * DataTable or pass each row through GetSFBalanceModel to build a model. Add and Update bind all
 * 77 columns from a model as positional parameters, so the column list and the parameter order
 * must stay in step. Delete and DeleteBill remove rows by BALANCEID or by BILLID. Each failure is
 * rethrown, in most methods after AddExceptionData records the key value that was used.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Raltetec.Tools.DAC;
using DDTek.Oracle;
using LANDANEX.SF.MODEL.SFBill;

namespace LANDANEX.SF.DAL
{
    /// <summary>
    /// T_SFBALANCE的数据访问基类。此类包含T_SFBALANCE所需的基本方法。
    /// </summary>
    internal class OraSFBalanceDAL : SFBaseDAL
    {
        /// <summary>
        /// 查询T_SFBALANCE id
        /// </summary>
        /// <returns>id</returns>
        public int SelectNewId()
        {
            // Returns whatever the base class's GetSNO yields for the name S_SFBALANCE. Add does
            // not call this itself and writes dto.BALANCEID exactly as given, so a caller that
            // wants a new key must get it here first and store it on the model.
            try
            {
                return GetSNO("S_SFBALANCE");
            }
            catch (Exception ex)
            {
                // Rethrows without calling AddExceptionData, unlike most methods in this class, so
                // no key value is attached to a failure from this call.
                throw ex;
            }
        }

        #region 根据单据包括明细表的所有数据
        /// <summary>
        /// 根据单据包括明细表的所有数据
        /// </summary>
        /// <param name="billid">单据内码</param>
        /// <returns>返回单据包括明细表的所有数据</returns>
        public DataTable SelectOneBill(int billid)
        {
            // Returns the rows of one bill as an untyped DataTable instead of models, so callers
            // read columns by name; the column set is the same one the model-returning queries
            // below select.
            try
            {

                // Schema goes directly in front of the table name, so it must carry its own
                // separator. With Schema "SF." and billid 42 the statement reads from
                // SF.T_SFBALANCE where BILLID=42. Every returned row shares that BILLID, so
                // ordering by it leaves the order among the rows to the database.
                string sql = string.Format(@"Select  BALANCEID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                          E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                          T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                          E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO
                from {0}T_SFBALANCE 
                where BILLID={1} order by BILLID", Schema, billid);

                // The result table is named T_SFBALANCE and no parameters are passed, since billid
                // is already in the SQL text; whatever DBAccess returns for an empty result is
                // handed back unchanged.
                return DBAccess.ExecuteDataTable(CommandType.Text, sql, null, "T_SFBALANCE");
            }
            catch (Exception err)
            {

                // Attaches billid under the key "billid" through AddExceptionData before the
                // exception is rethrown.
                AddExceptionData(this, err, "billid", billid);
                throw err;
            }
        }

        #endregion

        #region 明细表列表查询
        /// <summary>
        /// 明细表列表查询
        /// </summary>
        /// <param name="billid">单据</param>
        /// <returns>明细表列表</returns>
        public List<SFBalanceModel> QueryAll(int billid)
        {
            // Loads every line of one bill as models, sorted by BILLSEQ so lines come back in
            // sequence order. A missing or empty result gives an empty list, never null.
            try
            {

                // Differs from QuerySFBalanceModelList only in the ORDER BY, which is BILLSEQ here
                // and BILLID there, and in not attaching the billid to errors.
                string sql = string.Format(@"Select BALANCEID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                         E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                         T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                         E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO
                 from {0}T_SFBALANCE
                 where BILLID={1} order by BILLSEQ",
                 Schema, billid);

                // Runs with no parameter collection, because the billid value is formatted into
                // the SQL text above.
                DataTable dt = DBAccess.ExecuteDataTable(CommandType.Text, sql, null, "T_SFBALANCE");
                // Starts from an empty list so that a null table or a bill with no rows still
                // returns a usable list.
                List<SFBalanceModel> list = new List<SFBalanceModel>();
                // GetSFBalanceModelList repeats this null and row-count check, so this guard only
                // skips the call; without it the result would be the same empty list.
                if (dt != null && dt.Rows.Count > 0)
                {
                    list = GetSFBalanceModelList(dt);
                }

                return list;
            }
            catch (Exception err)
            {

                // Rethrows with no AddExceptionData call, so the billid is not attached to
                // failures from this query, unlike QuerySFBalanceModelList.
                throw err;
            }
        }

        #endregion

        #region 获取一条数据
        /// <summary>
        /// 获取一条数据
        /// </summary>
        /// <returns>数据实体</returns>
        public SFBalanceModel QueryOne(int id)
        {
            // Fetches a single line by its BILLSEQ value, not by BALANCEID, although the parameter
            // is called id. If several rows share the BILLSEQ, only the first is mapped; if none
            // match, a freshly constructed, unfilled SFBalanceModel is returned instead of null.
            try
            {

                // For id 7 the filter reads BILLSEQ=7. Ordering by the same column does not rank
                // rows that share it, so which duplicate becomes the result is up to the database.
                string sql = string.Format(@"Select BALANCEID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                         E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                         T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                         E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO
                from {0}T_SFBALANCE 
                where BILLSEQ={1} order by BILLSEQ",
                 Schema, id);

                DataTable dt = DBAccess.ExecuteDataTable(CommandType.Text, sql, null, "T_SFBALANCE");
                // The default model that is returned when nothing matches; callers get an object
                // in either case, so a null check cannot detect a missing line.
                SFBalanceModel model = new SFBalanceModel();
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Any rows after the first are ignored.
                    model = GetSFBalanceModel(dt.Rows[0]);
                }
                return model;
            }
            catch (Exception err)
            {
                // Records the value under the key "BILLSEQ", matching the column this query
                // actually filters on.
                AddExceptionData(this, err, "BILLSEQ", id);
                throw err;
            }
        }

        #endregion

        #region 根据单据获取明细数据
        /// <summary>
        /// 根据单据获取明细数据
        /// </summary>
        /// <param name="billid">单据</param>
        /// <returns>明细表列表</returns>
        public List<SFBalanceModel> QuerySFBalanceModelList(int billid)
        {
            // Returns the same rows as QueryAll, but ordered by BILLID, which is the same in every
            // row of the result, and with the billid attached to any exception. The mapping helper
            // turns a null or empty table into an empty list.
            try
            {

                // The column names are written in lower case here; Oracle treats unquoted
                // identifiers without regard to case, so billid and BILLID name the same column.
                string sql = string.Format(@"Select BALANCEID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                         E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                         T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                         E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO
                from {0}T_SFBALANCE 
                where billid={1} order by billid",
                Schema, billid);

                // No parameters are passed; the billid value is part of the SQL text.
                DataTable dt = DBAccess.ExecuteDataTable(CommandType.Text, sql, null, "T_SFBALANCE");
                // Hands the table straight to GetSFBalanceModelList without a null check of its
                // own, relying on the helper's guard.
                return GetSFBalanceModelList(dt);

            }
            catch (Exception err)
            {
                // Attaches billid under the key "billid" before rethrowing.
                AddExceptionData(this, err, "billid", billid);
                throw err;
            }
        }

        #endregion

        #region 获取SFBalanceModelList
        /// <summary>
        /// 获取SFBalanceModelList
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<SFBalanceModel> GetSFBalanceModelList(DataTable dt)
        {
            // Maps every row of the table, in table order, into a model, so the list order follows
            // the ORDER BY of whichever query filled the table.
            List<SFBalanceModel> models = new List<SFBalanceModel>();
            // A null table or one with no rows gives an empty list, never null, so callers can
            // iterate the result directly.
            if (dt != null && dt.Rows.Count > 0)
            {
                // Rows are visited by index. This helper has no try block, so any exception from
                // GetSFBalanceModel, such as a missing column, passes straight out to the calling
                // query's catch.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each row becomes a separate model, so list index i corresponds to table row
                    // i.
                    SFBalanceModel model = GetSFBalanceModel(dt.Rows[i]);
                    models.Add(model);
                }
            }

            return models;
        }

        /// <summary>
        /// Copies one DataRow into a new SFBalanceModel, column by column and by name. Integer
        /// columns go through GetIntFieldValue, AMT goes through GetDecimalFieldValue, and text and
        /// date columns go through ToString. The row must come from a query that selects every
        /// column used here; a name absent from the table makes the dr["..."] indexer throw
        /// ArgumentException.
        /// </summary>
        private SFBalanceModel GetSFBalanceModel(DataRow dr)
        {
            // A new model is created for each row, so the returned objects share no state.
            SFBalanceModel model = new SFBalanceModel();                  
            // GetIntFieldValue belongs to the base class, and the way a DBNull integer column is
            // turned into a value is decided there.
            model.BALANCEID = GetIntFieldValue(dr, "BALANCEID");
            model.BILLID = GetIntFieldValue(dr, "BILLID");                
            model.SFITEMTYPE = GetIntFieldValue(dr, "SFITEMTYPE");        
            model.CCID = GetIntFieldValue(dr, "CCID");                    
            model.SFACCOUNT = GetIntFieldValue(dr, "SFACCOUNT");          
            // ToString on a DBNull value returns an empty string, so a NULL text column becomes an
            // empty string in the model rather than null.
            model.BILLNO = dr["BILLNO"].ToString();                       
            // MAKEDATE, AUDITDATE and BUSSIDATE are held as strings: they are read with ToString
            // here and written back as NVarchar2 parameters in Add and Update, so any date
            // formatting lies with the code that sets them.
            model.MAKEDATE = dr["MAKEDATE"].ToString();                   
            model.MAKEPER = dr["MAKEPER"].ToString();                     
            model.AUDITDATE = dr["AUDITDATE"].ToString();                 
            model.AUDITOR = dr["AUDITOR"].ToString();                     
            model.DEPARTMENT = GetIntFieldValue(dr, "DEPARTMENT");        
            model.BILLSTATUS = GetIntFieldValue(dr, "BILLSTATUS");        
            model.BILLGENTYPE = GetIntFieldValue(dr, "BILLGENTYPE");      
            model.VOUCHERID = GetIntFieldValue(dr, "VOUCHERID");          
            model.SOURCEBILLCODE = dr["SOURCEBILLCODE"].ToString();
            // SFSOURCE is assigned here instead of at its SELECT position; the assignment order
            // does not matter, because every column is looked up by name.
            model.SFSOURCE = GetIntFieldValue(dr, "SFSOURCE");            
            model.BILLISHAVEPRINT = GetIntFieldValue(dr, "BILLISHAVEPRINT");
            model.BILLSEQ = GetIntFieldValue(dr, "BILLSEQ");              
            model.BILLSEQNO = dr["BILLSEQNO"].ToString();                 
            model.PAYACCOUNTID = GetIntFieldValue(dr, "PAYACCOUNTID");    
            model.PAYNAME = dr["PAYNAME"].ToString();                     
            model.PAYACCOUNT = dr["PAYACCOUNT"].ToString();               
            model.PAYBANKNAME = dr["PAYBANKNAME"].ToString();             
            model.PAYBANKNO = dr["PAYBANKNO"].ToString();                 
            model.RECIACCOUNTID = GetIntFieldValue(dr, "RECIACCOUNTID");  
            model.RECINAME = dr["RECINAME"].ToString();                   
            model.RECIACCOUNT = dr["RECIACCOUNT"].ToString();             
            model.RECIBANKNAME = dr["RECIBANKNAME"].ToString();           
            model.RECIBANKNO = dr["RECIBANKNO"].ToString();               
            model.SEQISHAVEPRINT = GetIntFieldValue(dr, "SEQISHAVEPRINT");
            model.DIGEST = dr["DIGEST"].ToString();                       
            // AMT is the only column read through GetDecimalFieldValue, which keeps fractional
            // amounts; it pairs with the scale-2 parameter in Add and Update.
            model.AMT = GetDecimalFieldValue(dr, "AMT");                  
            model.BUSSIDATE = dr["BUSSIDATE"].ToString();                 
            model.SETTLETYPE = GetIntFieldValue(dr, "SETTLETYPE");        
            model.CTRLLEVEL = GetIntFieldValue(dr, "CTRLLEVEL");          
            model.SFINTYPE = GetIntFieldValue(dr, "SFINTYPE");            
            model.SFOUTTYPE = GetIntFieldValue(dr, "SFOUTTYPE");          
            model.PROGRAMCODE = dr["PROGRAMCODE"].ToString();             
            model.PROGRAMNAME = dr["PROGRAMNAME"].ToString();             
            model.BDGSECTOR = GetIntFieldValue(dr, "BDGSECTOR");          
            model.BDGAGENCY = GetIntFieldValue(dr, "BDGAGENCY");          
            model.FUNDTYPE = GetIntFieldValue(dr, "FUNDTYPE");            
            model.EXPFUNC = GetIntFieldValue(dr, "EXPFUNC");              
            model.EXPECONOMIC = GetIntFieldValue(dr, "EXPECONOMIC");      
            model.EXPTYPE = GetIntFieldValue(dr, "EXPTYPE");              
            model.BDGTYPE = GetIntFieldValue(dr, "BDGTYPE");              
            model.PAYTYPE = GetIntFieldValue(dr, "PAYTYPE");              
            model.AGENCYBANK = GetIntFieldValue(dr, "AGENCYBANK");        
            model.CLEARINGBANK = GetIntFieldValue(dr, "CLEARINGBANK");    
            // BDGYEAR is kept as text, matching its NVarchar2 binding when written.
            model.BDGYEAR = dr["BDGYEAR"].ToString();                     
            // E01 to E10 and E11 to E15 are integer columns and T01 to T10 are text columns. The
            // E11 to E15 block comes after the T block, mirroring the SELECT, INSERT and UPDATE
            // lists.
            model.E01 = GetIntFieldValue(dr, "E01");                      
            model.E02 = GetIntFieldValue(dr, "E02");                      
            model.E03 = GetIntFieldValue(dr, "E03");                      
            model.E04 = GetIntFieldValue(dr, "E04");                      
            model.E05 = GetIntFieldValue(dr, "E05");                      
            model.E06 = GetIntFieldValue(dr, "E06");                      
            model.E07 = GetIntFieldValue(dr, "E07");                      
            model.E08 = GetIntFieldValue(dr, "E08");                      
            model.E09 = GetIntFieldValue(dr, "E09");                      
            model.E10 = GetIntFieldValue(dr, "E10");                      
            model.T01 = dr["T01"].ToString();                             
            model.T02 = dr["T02"].ToString();                             
            model.T03 = dr["T03"].ToString();                             
            model.T04 = dr["T04"].ToString();                             
            model.T05 = dr["T05"].ToString();                             
            model.T06 = dr["T06"].ToString();                             
            model.T07 = dr["T07"].ToString();                             
            model.T08 = dr["T08"].ToString();                             
            model.T09 = dr["T09"].ToString();                             
            model.T10 = dr["T10"].ToString();                             
            model.E11 = GetIntFieldValue(dr, "E11");                      
            model.E12 = GetIntFieldValue(dr, "E12");                      
            model.E13 = GetIntFieldValue(dr, "E13");                      
            model.E14 = GetIntFieldValue(dr, "E14");                      
            model.E15 = GetIntFieldValue(dr, "E15");                      
            model.ISMERGE = GetIntFieldValue(dr, "ISMERGE");              
            // BDGDOCNO is the last column in every statement. A new column must be added to all
            // four SELECT lists, to this mapping, and to both the column list and the parameter
            // sequence of Add and Update.
            model.BDGDOCNO = dr["BDGDOCNO"].ToString();                   

            return model;
        }
        #endregion

        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="dto">数据实体类</param>
        /// <returns>返回值</returns>
        public int Add(SFBalanceModel dto)
        {
            // Inserts one row built from every property of dto, including BALANCEID, which must
            // already be set and dto must not be null. Values are bound to unnamed ? markers, so
            // the Nth parameter added fills the Nth column in the INSERT list. Returns the value
            // of DBAccess.ExecuteNonQuery.
            try
            {

                // The column list names the same 77 columns the queries select. Only the schema is
                // formatted into the text; every value travels as a parameter.
                string sql = string.Format(@"Insert Into {0}T_SFBALANCE(BALANCEID,BILLID,SFITEMTYPE,CCID,SFACCOUNT,BILLNO,SFSOURCE,MAKEDATE,MAKEPER,AUDITDATE,AUDITOR,DEPARTMENT,BILLSTATUS,BILLGENTYPE,VOUCHERID,SOURCEBILLCODE,BILLISHAVEPRINT,BILLSEQ,BILLSEQNO,PAYACCOUNTID,PAYNAME,PAYACCOUNT,PAYBANKNAME,PAYBANKNO,RECIACCOUNTID,RECINAME,RECIACCOUNT,RECIBANKNAME,RECIBANKNO,SEQISHAVEPRINT,DIGEST,AMT,BUSSIDATE,SETTLETYPE,CTRLLEVEL,SFINTYPE,SFOUTTYPE,PROGRAMCODE,PROGRAMNAME,BDGSECTOR,BDGAGENCY,FUNDTYPE,EXPFUNC,EXPECONOMIC,EXPTYPE,BDGTYPE,PAYTYPE,AGENCYBANK,CLEARINGBANK,BDGYEAR,
                                       E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,
                                       T01,T02,T03,T04,T05,T06,T07,T08,T09,T10,
                                       E11,E12,E13,E14,E15,ISMERGE,BDGDOCNO)
            values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)", Schema);

                // Collects the parameters in binding order; the whole collection is passed to
                // DBAccess.ExecuteNonQuery at the end.
                DACParameters dacParamers = new DACParameters();

                // One variable is reused for every parameter. Each assignment creates a new
                // OracleParameter that is then added to the collection, so reassigning the
                // variable leaves earlier entries untouched.
                OracleParameter parameter = null;

                // The parameter names carry an @ prefix, but the SQL uses unnamed ? markers, so a
                // value's position in this sequence decides which column it fills. Numbers are
                // declared by digit count: 22 for BALANCEID, mostly 9 for other ids, and 1 for
                // status and print flags.
                parameter = new OracleParameter("@BALANCEID", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.BALANCEID };
                dacParamers.Add(parameter);
                // BILLID links the line to its bill; SelectOneBill, QueryAll,
                // QuerySFBalanceModelList and DeleteBill all select on this column.
                parameter = new OracleParameter("@BILLID", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.BILLID };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SFITEMTYPE", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.SFITEMTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@CCID", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.CCID };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SFACCOUNT", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.SFACCOUNT };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BILLNO", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.BILLNO };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SFSOURCE", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.SFSOURCE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@MAKEDATE", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.MAKEDATE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@MAKEPER", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.MAKEPER };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@AUDITDATE", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.AUDITDATE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@AUDITOR", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.AUDITOR };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@DEPARTMENT", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.DEPARTMENT };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BILLSTATUS", OracleDbType.Number) { Size = 1, Precision = 1, Scale = 0, Value = dto.BILLSTATUS };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BILLGENTYPE", OracleDbType.Number) { Size = 1, Precision = 1, Scale = 0, Value = dto.BILLGENTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@VOUCHERID", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.VOUCHERID };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SOURCEBILLCODE", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.SOURCEBILLCODE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BILLISHAVEPRINT", OracleDbType.Number) { Size = 1, Precision = 1, Scale = 0, Value = dto.BILLISHAVEPRINT };
                dacParamers.Add(parameter);
                // BILLSEQ, the column QueryOne looks up and QueryAll sorts by, is declared with 22
                // digits like BALANCEID.
                parameter = new OracleParameter("@BILLSEQ", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.BILLSEQ };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BILLSEQNO", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.BILLSEQNO };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PAYACCOUNTID", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.PAYACCOUNTID };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PAYNAME", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.PAYNAME };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PAYACCOUNT", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.PAYACCOUNT };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PAYBANKNAME", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.PAYBANKNAME };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PAYBANKNO", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.PAYBANKNO };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@RECIACCOUNTID", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.RECIACCOUNTID };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@RECINAME", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.RECINAME };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@RECIACCOUNT", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.RECIACCOUNT };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@RECIBANKNAME", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.RECIBANKNAME };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@RECIBANKNO", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.RECIBANKNO };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SEQISHAVEPRINT", OracleDbType.Number) { Size = 1, Precision = 1, Scale = 0, Value = dto.SEQISHAVEPRINT };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@DIGEST", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.DIGEST };
                dacParamers.Add(parameter);
                // AMT is declared with precision 16 and scale 2, so an amount such as 1234.56
                // keeps its two decimal places; it is the only parameter with a non-zero scale.
                parameter = new OracleParameter("@AMT", OracleDbType.Number) { Size = 16, Precision = 16, Scale = 2, Value = dto.AMT };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BUSSIDATE", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.BUSSIDATE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SETTLETYPE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.SETTLETYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@CTRLLEVEL", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.CTRLLEVEL };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SFINTYPE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.SFINTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SFOUTTYPE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.SFOUTTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PROGRAMCODE", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.PROGRAMCODE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PROGRAMNAME", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.PROGRAMNAME };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BDGSECTOR", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.BDGSECTOR };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BDGAGENCY", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.BDGAGENCY };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@FUNDTYPE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.FUNDTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@EXPFUNC", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.EXPFUNC };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@EXPECONOMIC", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.EXPECONOMIC };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@EXPTYPE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.EXPTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BDGTYPE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.BDGTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PAYTYPE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.PAYTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@AGENCYBANK", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.AGENCYBANK };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@CLEARINGBANK", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.CLEARINGBANK };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BDGYEAR", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.BDGYEAR };
                dacParamers.Add(parameter);
                // From here the groups follow the INSERT column list: E01 to E10, then T01 to T10,
                // then E11 to E15.
                parameter = new OracleParameter("@E01", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E01 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E02", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E02 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E03", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E03 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E04", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E04 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E05", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E05 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E06", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E06 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E07", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E07 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E08", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E08 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E09", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E09 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E10", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E10 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T01", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T01 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T02", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T02 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T03", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T03 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T04", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T04 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T05", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T05 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T06", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T06 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T07", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T07 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T08", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T08 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T09", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T09 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T10", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T10 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E11", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E11 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E12", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E12 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E13", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E13 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E14", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E14 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E15", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E15 };
                dacParamers.Add(parameter);
                // ISMERGE is the 76th value, bound as a 9-digit number.
                parameter = new OracleParameter("@ISMERGE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.ISMERGE };
                dacParamers.Add(parameter);
                // BDGDOCNO is the 77th and last parameter, matching the last column in the list;
                // adding or removing a parameter anywhere above shifts every later value into the
                // wrong column.
                parameter = new OracleParameter("@BDGDOCNO", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.BDGDOCNO };
                dacParamers.Add(parameter);
                // Returns what DBAccess.ExecuteNonQuery reports for the insert; database errors
                // surface as exceptions and reach the catch block below.
                return DBAccess.ExecuteNonQuery(CommandType.Text, sql, dacParamers, false);
            }
            catch (Exception err)
            {

                // Records dto.BILLSEQ under the key "BILLSEQ", not the BALANCEID, as the context
                // for a failed insert.
                AddExceptionData(this, err, "BILLSEQ", dto.BILLSEQ);
                throw err;
            }
        }

        #endregion


        #region 删除一条数据
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="BALANCEID">BALANCEID</param>
        /// <returns>返回值</returns>
        public int Delete(int BALANCEID)
        {
            // Removes the rows whose BALANCEID matches, in a single statement. Returns what
            // DBAccess.ExecuteNonQuery reports; an id that matches nothing raises no error in this
            // code.
            try
            {

                // The integer is formatted into the text, so BALANCEID 15 gives "Where BALANCEID =
                // 15".
                string sql = string.Format(@"Delete from {0}T_SFBALANCE Where BALANCEID = {1}", Schema, BALANCEID);

                // No parameter collection is passed, since the id is already in the SQL text.
                return DBAccess.ExecuteNonQuery(CommandType.Text, sql, null, false);
            }
            catch (Exception err)
            {
                // Attaches the id under the key "BALANCEID" before rethrowing.
                AddExceptionData(this, err, "BALANCEID", BALANCEID);
                throw err;
            }
        }
        #endregion

        #region 删除单据上的所有明细
        /// <summary>
        /// 删除单据上的所有明细
        /// </summary>
        /// <param name="billId">单据</param>
        /// <returns>返回值</returns>
        public int DeleteBill(int billId)
        {
            // Removes every line of one bill in a single statement, selecting by BILLID rather
            // than by each line's BALANCEID as Delete does.
            try
            {

                // For billId 42 the statement ends with "Where BILLID = 42"; a bill with no lines
                // matches no rows.
                string sql = string.Format(@"Delete from {0}T_SFBALANCE Where BILLID = {1}", Schema, billId);

                return DBAccess.ExecuteNonQuery(CommandType.Text, sql, null, false);
            }
            catch (Exception err)
            {
                // Attaches the bill id under the key "BILLID" before rethrowing.
                AddExceptionData(this, err, "BILLID", billId);
                throw err;
            }
        }
        #endregion

        #region 更新一条数据
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="dto">数据实体类</param>
        public int Update(SFBalanceModel dto)
        {
            // Overwrites every column of the row whose BALANCEID equals dto.BALANCEID. The key
            // appears twice, formatted into the WHERE clause and bound as the first SET value, so
            // the same value is written back and this method cannot move a row to a new BALANCEID.
            // All other columns take the model's values, so any unset property overwrites the
            // stored data.
            try
            {

                // The 77 SET assignments use ? markers in the same order as the parameters added
                // below. The WHERE value is formatted into the text, so no parameter is reserved
                // for it and the parameter count equals the marker count.
                string sql = string.Format(@"Update {0}T_SFBALANCE Set BALANCEID=?,BILLID=?,SFITEMTYPE=?,CCID=?,SFACCOUNT=?,BILLNO=?,SFSOURCE=?,MAKEDATE=?,MAKEPER=?,AUDITDATE=?,AUDITOR=?,DEPARTMENT=?,BILLSTATUS=?,BILLGENTYPE=?,VOUCHERID=?,SOURCEBILLCODE=? ,BILLISHAVEPRINT=?,BILLSEQ=?, BILLSEQNO=?,PAYACCOUNTID=?,PAYNAME=?,PAYACCOUNT=?,PAYBANKNAME=?,PAYBANKNO=?,RECIACCOUNTID=?,RECINAME=?,RECIACCOUNT=?,RECIBANKNAME=?,RECIBANKNO=?,SEQISHAVEPRINT=?,DIGEST=?,AMT=?,BUSSIDATE=?,SETTLETYPE=?,CTRLLEVEL=?,SFINTYPE=?,SFOUTTYPE=?,PROGRAMCODE=?,PROGRAMNAME=?,BDGSECTOR=?,BDGAGENCY=?,FUNDTYPE=?,EXPFUNC=?,EXPECONOMIC=?,EXPTYPE=?,BDGTYPE=?,PAYTYPE=?,AGENCYBANK=?,CLEARINGBANK=?,BDGYEAR=?,
                      E01=?,E02=?,E03=?,E04=?,E05=?,E06=?,E07=?,E08=?,E09=?,E10=?,
                      T01=?,T02=?,T03=?,T04=?,T05=?,T06=?,T07=?,T08=?,T09=?,T10=?,
                      E11=?,E12=?,E13=?,E14=?,E15=?,ISMERGE=?,BDGDOCNO=?
			where BALANCEID={1}", Schema, dto.BALANCEID);

                // A fresh collection, filled in the same order as in Add.
                DACParameters dacParamers = new DACParameters();

                OracleParameter parameter = null;

                // The parameter order mirrors the SET list, which in turn mirrors the INSERT list
                // in Add, so both methods share one column order.
                parameter = new OracleParameter("@BALANCEID", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.BALANCEID };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BILLID", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.BILLID };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SFITEMTYPE", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.SFITEMTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@CCID", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.CCID };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SFACCOUNT", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.SFACCOUNT };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BILLNO", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.BILLNO };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SFSOURCE", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.SFSOURCE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@MAKEDATE", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.MAKEDATE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@MAKEPER", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.MAKEPER };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@AUDITDATE", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.AUDITDATE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@AUDITOR", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.AUDITOR };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@DEPARTMENT", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.DEPARTMENT };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BILLSTATUS", OracleDbType.Number) { Size = 1, Precision = 1, Scale = 0, Value = dto.BILLSTATUS };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BILLGENTYPE", OracleDbType.Number) { Size = 1, Precision = 1, Scale = 0, Value = dto.BILLGENTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@VOUCHERID", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.VOUCHERID };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SOURCEBILLCODE", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.SOURCEBILLCODE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BILLISHAVEPRINT", OracleDbType.Number) { Size = 1, Precision = 1, Scale = 0, Value = dto.BILLISHAVEPRINT };
                dacParamers.Add(parameter);
                // BILLSEQ is written like any other column, so Update can change a line's BILLSEQ,
                // the key QueryOne uses for its lookup.
                parameter = new OracleParameter("@BILLSEQ", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.BILLSEQ };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BILLSEQNO", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.BILLSEQNO };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PAYACCOUNTID", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.PAYACCOUNTID };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PAYNAME", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.PAYNAME };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PAYACCOUNT", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.PAYACCOUNT };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PAYBANKNAME", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.PAYBANKNAME };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PAYBANKNO", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.PAYBANKNO };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@RECIACCOUNTID", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.RECIACCOUNTID };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@RECINAME", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.RECINAME };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@RECIACCOUNT", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.RECIACCOUNT };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@RECIBANKNAME", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.RECIBANKNAME };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@RECIBANKNO", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.RECIBANKNO };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SEQISHAVEPRINT", OracleDbType.Number) { Size = 1, Precision = 1, Scale = 0, Value = dto.SEQISHAVEPRINT };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@DIGEST", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.DIGEST };
                dacParamers.Add(parameter);
                // Same precision 16 and scale 2 as in Add, so stored amounts keep two decimal
                // places.
                parameter = new OracleParameter("@AMT", OracleDbType.Number) { Size = 16, Precision = 16, Scale = 2, Value = dto.AMT };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BUSSIDATE", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.BUSSIDATE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SETTLETYPE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.SETTLETYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@CTRLLEVEL", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.CTRLLEVEL };
                dacParamers.Add(parameter);
                // Here SFINTYPE and SFOUTTYPE are declared with precision 22, where Add uses 9 for
                // the same two columns.
                parameter = new OracleParameter("@SFINTYPE", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.SFINTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@SFOUTTYPE", OracleDbType.Number) { Size = 22, Precision = 22, Scale = 0, Value = dto.SFOUTTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PROGRAMCODE", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.PROGRAMCODE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PROGRAMNAME", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.PROGRAMNAME };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BDGSECTOR", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.BDGSECTOR };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BDGAGENCY", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.BDGAGENCY };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@FUNDTYPE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.FUNDTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@EXPFUNC", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.EXPFUNC };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@EXPECONOMIC", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.EXPECONOMIC };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@EXPTYPE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.EXPTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BDGTYPE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.BDGTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@PAYTYPE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.PAYTYPE };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@AGENCYBANK", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.AGENCYBANK };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@CLEARINGBANK", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.CLEARINGBANK };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@BDGYEAR", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.BDGYEAR };
                dacParamers.Add(parameter);
                // From here the E, T and E11 to E15 groups repeat the order used in Add.
                parameter = new OracleParameter("@E01", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E01 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E02", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E02 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E03", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E03 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E04", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E04 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E05", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E05 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E06", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E06 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E07", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E07 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E08", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E08 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E09", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E09 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E10", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E10 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T01", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T01 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T02", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T02 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T03", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T03 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T04", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T04 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T05", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T05 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T06", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T06 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T07", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T07 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T08", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T08 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T09", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T09 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@T10", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.T10 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E11", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E11 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E12", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E12 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E13", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E13 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E14", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E14 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@E15", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.E15 };
                dacParamers.Add(parameter);
                parameter = new OracleParameter("@ISMERGE", OracleDbType.Number) { Size = 9, Precision = 9, Scale = 0, Value = dto.ISMERGE };
                dacParamers.Add(parameter);
                // This is the last positional value, matching BDGDOCNO=? at the end of the SET
                // list. An added column needs its marker and its parameter at the same position.
                parameter = new OracleParameter("@BDGDOCNO", OracleDbType.NVarchar2) { Size = 0, Precision = 0, Scale = 0, Value = dto.BDGDOCNO };
                dacParamers.Add(parameter);

                // Returns the DBAccess.ExecuteNonQuery result; a BALANCEID that matches no row
                // raises no exception from this code.
                return DBAccess.ExecuteNonQuery(CommandType.Text, sql, dacParamers, false);
            }
            catch (Exception err)
            {

                // Records dto.BALANCEID, the value used in the WHERE clause, under the key
                // "BALANCEID" before rethrowing.
                AddExceptionData(this, err, "BALANCEID", dto.BALANCEID);
                throw err;
            }
        }
        #endregion



    }
}
