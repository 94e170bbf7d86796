/*
 * Stores payment vouchers held in SFPayVoucherModel objects in two Oracle tables and reads them
 * back: a header row in T_SFPAYVOUCHER and child rows in T_SFPAYDETAIL. Each table name is
 * prefixed with the inherited Schema value, and each statement runs through the inherited DBAccess
 * object. Writes go from the list insert to the single-voucher insert, then to one private detail
 * insert per child. The header key comes from GetSNO and is copied onto each child before that
 * child is written. Inserts and the update bind values to positional ? markers, so the order of
 * the dacParams.Add calls must match the SQL column order exactly.
 */
using LANDANEX.Framework.DAL;
using System;
using Raltetec.Tools.DAC;
using System.Data;
using LANDANEX.SF.Model.SFRP;
using System.Collections.Generic;

namespace LANDANEX.SF.DAL.SFRP
{
    /// <summary>
    /// 付款凭证--支付令
    /// </summary>
    internal class OraSFPayVoucherDAL : SFBaseDAL
    {
        #region ISFPayVoucherLEAUIDAL 成员

        /// <summary>
        /// 新增SF付款凭证
        /// </summary>
        /// <param name="SFPayVoucherModels"></param>
        /// <returns></returns>
        public int Insert(List<SFPayVoucherModel> SFPayVoucherModels)
        {
            try
            {
                // Running total of what each header insert reports. An empty list skips the loop
                // and returns 0. A null list throws at the Count check below before any row is
                // sent, so callers that may pass null must check for it first.
                int returnData = 0;
                // Models are written strictly in list order, one at a time, with no batching. Each
                // voucher costs one GetSNO call and one statement for its header, plus one GetSNO
                // call and one statement for each detail row it carries.
                for (int i = 0; i < SFPayVoucherModels.Count; i++)
                {
                    // Overload resolution picks the public single-model Insert, so each voucher
                    // also gets a new SFPAYID and has its details written. Only the header
                    // statement's result is added to the total, because detail inserts return
                    // nothing. Two vouchers with three details each send eight inserts, but the
                    // total is the sum of the two header results only.
                    returnData += Insert(SFPayVoucherModels[i]);
                }
                // The sum counts headers only, so it cannot be used to confirm how many detail
                // rows reached T_SFPAYDETAIL.
                return returnData;
            }
            catch (System.Exception ex)
            {
                // An exception from any model ends the loop at that model and propagates to the
                // caller. Vouchers earlier in the list have already been sent, and nothing in this
                // method removes them. Vouchers later in the list are never attempted, so a caller
                // that retries the whole list must account for the ones already written.
                throw ex;
            }
        }

        /// <summary>
        /// Writes one voucher header and then each of its detail rows, in that order. The caller's
        /// objects are changed along the way: SFPAYID on the model is overwritten with a newly
        /// obtained number, and each detail gets that SFPAYID plus its own new SFPAYITEMID. After
        /// the call returns, the in-memory tree holds the keys the rows were stored under. The
        /// return value covers the header statement only.
        /// </summary>
        public int Insert(SFPayVoucherModel SFPayVoucherModel)
        {
            try
            {
                int returnValue = 0;

                // The key is assigned before the SQL is built and run because it is bound as the
                // first value and later copied to every child. Any SFPAYID the caller had set is
                // discarded. Passing the same model twice therefore writes a second header with
                // whatever key GetSNO returns the second time, and writes its details again,
                // rather than reusing the first key.
                SFPayVoucherModel.SFPAYID = this.GetSNO("S_SFPAYVOUCHER");
                // The column list fixes the binding order for the ? markers. The tail is
                // irregular: after N01 to N09 come T09, T10, N10 and PAYACCOUNTID, and the
                // parameters below follow that same order. To add a column, add it here, add one ?
                // to Values, and insert its parameter at the matching position. RECIACCOUNTID is
                // not among the columns this statement writes.
                string strSql = string.Format(@"Insert Into {0}T_SFPAYVOUCHER (SFPAYID, SFPAYNO, SFACCOUNT,SFITEMTYPE,SFSOURCE,SFINTYPE,SFOUTTYPE, 
                                         DIGEST, PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, BDGLEVEL, EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, FILLDATE, FILLPERSON, PAYDATE, PAYPERSON, PAYNAME, PAYBANKNAME, PAYBANKNO, PAYACCOUNT, RECINAME, RECIBANKNAME, RECIBANKNO, RECIACCOUNT, VOUHERSTATE, BILLGENTYPE, 
                                         E01, E02, E03, E04, E05, E06, E07, E08, E09, E10,
                                         T01, T02, T03, T04, T05, T06, T07, T08, 
                                         N01, N02, N03, N04, N05, N06, N07, N08, N09, T09, T10, N10,PAYACCOUNTID) 
                                 Values (?,?,?,?,?,?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", this.Schema);

                //参数
                Raltetec.Tools.DAC.DACParameters dacParams =
                    new Raltetec.Tools.DAC.DACParameters();
                // One variable is reused for every parameter. Each step creates a new
                // OracleParameter object before assigning to it, so the parameters already added
                // to dacParams keep their own settings and values.
                DDTek.Oracle.OracleParameter param = null;

                // The key parameter is declared with precision 22 and scale 0, wider than the
                // precision 9 used for most integer codes below. PAYACCOUNTID at the end uses the
                // same precision 22. Size 22 appears on every Number parameter, whatever its
                // precision.
                param = new DDTek.Oracle.OracleParameter("@SFPAYID", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                // The value is the one just obtained from GetSNO, not anything the caller
                // supplied. This is the same number the detail loop near the end copies into each
                // child.
                param.Value = SFPayVoucherModel.SFPAYID;
                dacParams.Add(param);

                // Text parameters carry a Size instead of precision and scale. The sizes used in
                // this insert (12, 100, 4, 255, 10, 30, 50 and 1) are repeated one for one in
                // Update, so resizing a column means changing both places. The detail insert has
                // its own copies for the fields it shares.
                param = new DDTek.Oracle.OracleParameter("@SFPAYNO", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 12;
                param.Value = SFPayVoucherModel.SFPAYNO;
                dacParams.Add(param);

                // Integer codes from SFACCOUNT onward use Number with precision 9 and scale 0,
                // which declares up to nine whole digits and no fraction; 123456789 fits the
                // declared shape. SFACCOUNT through SFOUTTYPE are declared differently in the
                // detail insert, so the same field is not described the same way for both tables.
                param = new DDTek.Oracle.OracleParameter("@SFACCOUNT", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.SFACCOUNT;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFITEMTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.SFITEMTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFSOURCE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.SFSOURCE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFINTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.SFINTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFOUTTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.SFOUTTYPE;
                dacParams.Add(param);

                // DIGEST breaks the run of numeric codes: it is NVarChar of size 100. Its position
                // must stay between SFOUTTYPE and PAYTYPE to match the column list.
                param = new DDTek.Oracle.OracleParameter("@DIGEST", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.DIGEST;
                dacParams.Add(param);

                // From PAYTYPE through PLANTYPE, each code repeats the same Number, precision 9,
                // scale 0 pattern, and only the property read changes. Reading the wrong property
                // in one block would store that value in another column's slot without any error.
                param = new DDTek.Oracle.OracleParameter("@PAYTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.PAYTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGALLOW", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.BDGALLOW;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@FUNDSOURCE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.FUNDSOURCE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@FUNDSOURCETYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.FUNDSOURCETYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.BDGTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGLEVEL", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.BDGLEVEL;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@EXPTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.EXPTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@EXPECONOMIC", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.EXPECONOMIC;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@EXPFUNC", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.EXPFUNC;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@FUNDTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.FUNDTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGAGENCY", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.BDGAGENCY;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@CCID", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.CCID;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGSECTOR", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.BDGSECTOR;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PLANGENTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.PLANGENTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@AGENCYBANK", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.AGENCYBANK;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@CLEARINGBANK", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.CLEARINGBANK;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PLANTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.PLANTYPE;
                dacParams.Add(param);

                // BDGYEAR is bound as text of size 4, not as a number. The model must hold it as a
                // string, and SelectSFV reads it back with ToString.
                param = new DDTek.Oracle.OracleParameter("@BDGYEAR", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 4;
                param.Value = SFPayVoucherModel.BDGYEAR;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGDOCNO", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.BDGDOCNO;
                dacParams.Add(param);

                // SENDDOCTIME, FILLDATE and PAYDATE are bound as text of size 10, not as Oracle
                // date types. Whatever string the model holds is passed through unchanged, and the
                // read methods return it unchanged, so any formatting is up to the code that fills
                // the model.
                param = new DDTek.Oracle.OracleParameter("@SENDDOCTIME", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 10;
                param.Value = SFPayVoucherModel.SENDDOCTIME;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PROGRAMCODE", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 12;
                param.Value = SFPayVoucherModel.PROGRAMCODE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PROGRAMNAME", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 30;
                param.Value = SFPayVoucherModel.PROGRAMNAME;
                dacParams.Add(param);

                // AMT is declared as precision 16 and scale 2: sixteen digits, two of them after
                // the point, leaving fourteen before it. 12345678901234.56 is the largest shape
                // that fits. The detail insert uses the same declaration, while the N slots use
                // 15.
                param = new DDTek.Oracle.OracleParameter("@AMT", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(16));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.AMT;
                dacParams.Add(param);

                // FILLDATE is NVarChar while PAYDATE below is VarChar, though both have size 10.
                // The two must be declared this way consistently in Update as well.
                param = new DDTek.Oracle.OracleParameter("@FILLDATE", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 10;
                param.Value = SFPayVoucherModel.FILLDATE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@FILLPERSON", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 50;
                param.Value = SFPayVoucherModel.FILLPERSON;
                dacParams.Add(param);

                // From PAYDATE through BILLGENTYPE the text parameters use VarChar instead of
                // NVarChar, apart from PAYPERSON, which is numeric. Update repeats this split, so
                // a type change must be made in both methods.
                param = new DDTek.Oracle.OracleParameter("@PAYDATE", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 10;
                param.Value = SFPayVoucherModel.PAYDATE;
                dacParams.Add(param);

                // PAYPERSON is bound as an integer Number, unlike FILLPERSON above, which is 50
                // characters of text. The model therefore carries the two person fields in
                // different forms.
                param = new DDTek.Oracle.OracleParameter("@PAYPERSON", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.PAYPERSON;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PAYNAME", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.PAYNAME;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PAYBANKNAME", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.PAYBANKNAME;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PAYBANKNO", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.PAYBANKNO;
                dacParams.Add(param);

                // PAYACCOUNT is bound here as text of size 100. The separate PAYACCOUNTID at the
                // very end is a number with precision 22. Both are written, and each is taken from
                // its own model property.
                param = new DDTek.Oracle.OracleParameter("@PAYACCOUNT", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.PAYACCOUNT;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@RECINAME", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.RECINAME;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@RECIBANKNAME", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.RECIBANKNAME;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@RECIBANKNO", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.RECIBANKNO;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@RECIACCOUNT", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.RECIACCOUNT;
                dacParams.Add(param);

                // VOUHERSTATE and BILLGENTYPE are single-character text (size 1). VOUHERSTATE is
                // the actual column and property name used throughout these statements, so it must
                // be spelled the same way in any new SQL.
                param = new DDTek.Oracle.OracleParameter("@VOUHERSTATE", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 1;
                param.Value = SFPayVoucherModel.VOUHERSTATE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BILLGENTYPE", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 1;
                param.Value = SFPayVoucherModel.BILLGENTYPE;
                dacParams.Add(param);


                // The generic slots come in three groups. E01 to E10 are integers with precision
                // 9. T01 to T10 are text of size 255. N01 to N10 are decimals with precision 15
                // and scale 2. Their interleaved order (E, T01–T08, N01–N09, T09, T10, N10) is the
                // same here, in Update and in the detail insert.
                param = new DDTek.Oracle.OracleParameter("@E01", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E01;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E02", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E02;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E03", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E03;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E04", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E04;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E05", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E05;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E06", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E06;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E07", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E07;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E08", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E08;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E09", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E09;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E10", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E10;
                dacParams.Add(param);

                // T01 to T08 are bound one after another with size 255. T09 and T10 are not bound
                // here; they come later, after N09.
                param = new DDTek.Oracle.OracleParameter("@T01", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T01;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T02", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T02;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T03", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T03;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T04", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T04;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T05", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T05;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T06", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T06;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T07", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T07;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T08", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T08;
                dacParams.Add(param);

                // The N slots are declared with precision 15 and scale 2, which leaves thirteen
                // digits before the point. For example, 1234567890123.45 fits, one whole digit
                // fewer than AMT allows.
                param = new DDTek.Oracle.OracleParameter("@N01", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N01;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N02", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N02;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N03", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N03;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N04", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N04;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N05", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N05;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N06", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N06;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N07", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N07;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N08", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N08;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N09", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N09;
                dacParams.Add(param);

                // T09 and T10 sit between N09 and N10 because that is where the column list puts
                // them. Moving these two blocks to follow T08 without changing the SQL would shift
                // N01 to N09 by two positions and send decimals into text columns.
                param = new DDTek.Oracle.OracleParameter("@T09", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T09;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T10", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T10;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N10", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N10;
                dacParams.Add(param);

                // PAYACCOUNTID is the last value, matching the last column in the list. It uses
                // the same precision 22 declaration as the key.
                param = new DDTek.Oracle.OracleParameter("@PAYACCOUNTID", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.PAYACCOUNTID;
                dacParams.Add(param);

                // The header insert runs before any detail, because each child row carries this
                // SFPAYID and is written only after the parent statement has completed. The result
                // stored here is the only count this method returns.
                returnValue = DBAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, dacParams, false);

                // Each child is given the parent's new SFPAYID before its own insert. Without this
                // copy, the child row would carry whatever SFPAYID the caller left on it. An empty
                // detail list writes only the header. A null list throws here, after the header
                // statement has already run.
                for (int i = 0; i < SFPayVoucherModel.SFvDetailVoucherModelList.Count; i++)
                {
                    SFPayVoucherModel.SFvDetailVoucherModelList[i].SFPAYID = SFPayVoucherModel.SFPAYID;
                    // Overload resolution picks the private detail Insert, which returns nothing.
                    // Detail failures therefore surface only as exceptions, and successful detail
                    // rows add nothing to returnValue.
                    Insert(SFPayVoucherModel.SFvDetailVoucherModelList[i]);
                }

                // The value returned is the header statement's result alone, whatever number of
                // details was written.
                return returnValue;
            }
            catch (System.Exception ex)
            {
                // If a detail insert throws, the header and any earlier details have already been
                // sent, and nothing in this method reverses them. The exception propagates to
                // Insert(List) or the direct caller.
                throw ex;
            }
        }

        /// <summary>
        /// 修改SF付款凭证
        /// </summary>
        /// <param name="SFPayVoucherModel"></param>
        /// <param name="SFPayId"></param>
        /// <returns></returns>
        public int Update(SFPayVoucherModel SFPayVoucherModel, int SFPayId)
        {
            try
            {
                // Every column except the key is overwritten from the model, including ones the
                // caller did not mean to change. Load the model completely first, for example with
                // SelectSFV, or empty strings and zeros will replace stored values. Detail rows in
                // T_SFPAYDETAIL and the RECIACCOUNTID column are not touched. The WHERE marker is
                // the last ?, so its parameter must be the last one added.
                string strSql = string.Format(@"Update {0}T_SFPAYVOUCHER
                        Set  
                        SFPAYNO=?, SFACCOUNT=?,SFITEMTYPE=?,SFSOURCE=?,SFINTYPE=?,SFOUTTYPE=?,  DIGEST=?, PAYTYPE=?, BDGALLOW=?, FUNDSOURCE=?, 
                        FUNDSOURCETYPE=?, BDGTYPE=?, BDGLEVEL=?, EXPTYPE=?, EXPECONOMIC=?, EXPFUNC=?, FUNDTYPE=?, BDGAGENCY=?, CCID=?, BDGSECTOR=?,
                        PLANGENTYPE=?, AGENCYBANK=?, CLEARINGBANK=?, PLANTYPE=?, BDGYEAR=?, BDGDOCNO=?, SENDDOCTIME=?, 
                        PROGRAMCODE=?, PROGRAMNAME=?, AMT=?, FILLDATE=?, FILLPERSON=?, PAYDATE=?,PAYPERSON=?, PAYNAME=?, PAYBANKNAME=?, PAYBANKNO=?, 
                        PAYACCOUNT=?, RECINAME=?,RECIBANKNAME=?, RECIBANKNO=?, RECIACCOUNT=?, VOUHERSTATE=?, BILLGENTYPE=?, 
                        E01=?, E02=?, E03=?, E04=?, E05=?, E06=?, E07=?, E08=?, E09=?, E10=?,
                        T01=?, T02=?, T03=?, T04=?, T05=?, T06=?, T07=?, T08=?,
                        N01=?, N02=?, N03=?, N04=?, N05=?, N06=?, N07=?, N08=?, N09=?, T09=?, T10=?, N10=? ,PAYACCOUNTID=?
                 Where SFPAYID = ?", this.Schema);

                //参数
                Raltetec.Tools.DAC.DACParameters dacParams =
                    new Raltetec.Tools.DAC.DACParameters();
                // The parameters follow the SET list, which is the insert's column order without
                // the leading SFPAYID. The types and sizes repeat the insert's declarations block
                // for block.
                DDTek.Oracle.OracleParameter param = null;

                // The first SET column is SFPAYNO, so the binding starts here rather than with the
                // key as in Insert. Adding a key parameter at the top would shift every value one
                // position and leave the WHERE marker unbound.
                param = new DDTek.Oracle.OracleParameter("@SFPAYNO", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 12;
                param.Value = SFPayVoucherModel.SFPAYNO;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFACCOUNT", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.SFACCOUNT;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFITEMTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.SFITEMTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFSOURCE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.SFSOURCE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFINTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.SFINTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFOUTTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.SFOUTTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@DIGEST", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.DIGEST;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PAYTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.PAYTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGALLOW", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.BDGALLOW;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@FUNDSOURCE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.FUNDSOURCE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@FUNDSOURCETYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.FUNDSOURCETYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.BDGTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGLEVEL", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.BDGLEVEL;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@EXPTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.EXPTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@EXPECONOMIC", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.EXPECONOMIC;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@EXPFUNC", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.EXPFUNC;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@FUNDTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.FUNDTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGAGENCY", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.BDGAGENCY;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@CCID", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.CCID;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGSECTOR", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.BDGSECTOR;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PLANGENTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.PLANGENTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@AGENCYBANK", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.AGENCYBANK;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@CLEARINGBANK", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.CLEARINGBANK;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PLANTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.PLANTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGYEAR", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 4;
                param.Value = SFPayVoucherModel.BDGYEAR;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGDOCNO", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.BDGDOCNO;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SENDDOCTIME", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 10;
                param.Value = SFPayVoucherModel.SENDDOCTIME;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PROGRAMCODE", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 12;
                param.Value = SFPayVoucherModel.PROGRAMCODE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PROGRAMNAME", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 30;
                param.Value = SFPayVoucherModel.PROGRAMNAME;
                dacParams.Add(param);

                // AMT keeps the same precision 16, scale 2 declaration as in Insert.
                param = new DDTek.Oracle.OracleParameter("@AMT", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(16));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.AMT;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@FILLDATE", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 10;
                param.Value = SFPayVoucherModel.FILLDATE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@FILLPERSON", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 50;
                param.Value = SFPayVoucherModel.FILLPERSON;
                dacParams.Add(param);

                // The switch to VarChar begins at PAYDATE, exactly as in Insert.
                param = new DDTek.Oracle.OracleParameter("@PAYDATE", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 10;
                param.Value = SFPayVoucherModel.PAYDATE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PAYPERSON", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.PAYPERSON;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PAYNAME", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.PAYNAME;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PAYBANKNAME", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.PAYBANKNAME;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PAYBANKNO", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.PAYBANKNO;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PAYACCOUNT", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.PAYACCOUNT;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@RECINAME", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.RECINAME;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@RECIBANKNAME", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.RECIBANKNAME;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@RECIBANKNO", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.RECIBANKNO;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@RECIACCOUNT", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 100;
                param.Value = SFPayVoucherModel.RECIACCOUNT;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@VOUHERSTATE", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 1;
                param.Value = SFPayVoucherModel.VOUHERSTATE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BILLGENTYPE", DDTek.Oracle.OracleDbType.VarChar);//string
                param.Size = 1;
                param.Value = SFPayVoucherModel.BILLGENTYPE;
                dacParams.Add(param);


                param = new DDTek.Oracle.OracleParameter("@E01", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E01;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E02", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E02;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E03", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E03;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E04", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E04;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E05", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E05;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E06", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E06;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E07", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E07;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E08", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E08;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E09", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E09;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E10", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.E10;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T01", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T01;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T02", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T02;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T03", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T03;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T04", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T04;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T05", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T05;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T06", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T06;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T07", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T07;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T08", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T08;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N01", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N01;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N02", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N02;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N03", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N03;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N04", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N04;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N05", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N05;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N06", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N06;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N07", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N07;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N08", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N08;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N09", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N09;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T09", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T09;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T10", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = SFPayVoucherModel.T10;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N10", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = SFPayVoucherModel.N10;
                dacParams.Add(param);

                // PAYACCOUNTID is the last SET column, so its parameter comes just before the key.
                param = new DDTek.Oracle.OracleParameter("@PAYACCOUNTID", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayVoucherModel.PAYACCOUNTID;
                dacParams.Add(param);


                // The key is bound from the SFPayId argument, not from the model's SFPAYID. It
                // must remain the final Add because it fills the WHERE marker. If the argument and
                // the model's SFPAYID differ, the row named by the argument is the one
                // overwritten, and the model's own SFPAYID is never sent.
                param = new DDTek.Oracle.OracleParameter("@SFPAYID", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = SFPayId;
                dacParams.Add(param);

                // Returns the result of DBAccess.ExecuteNonQuery for this statement. When no row
                // has that SFPAYID, the WHERE matches nothing and no values are changed.
                return (int)DBAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, dacParams, false);
            }
            catch (System.Exception ex)
            {
                // This catch only rethrows. Unlike the two select methods, it passes no argument
                // values to AddExceptionData first.
                throw ex;
            }
        }

        public int Delete(int SFPayId)
        {
            try
            {
                return 0;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据凭证Id获取SF付款凭证信息
        /// </summary>
        /// <param name="SFPayId">主键</param>
        /// <param name="withDetailData"></param>
        /// <returns></returns>
        public SFPayVoucherModel SelectSFV(int SFPayId, bool withDetailData)
        {
            try
            {
                // The key is formatted into the SQL text rather than bound. Because SFPayId is an
                // int, it appears as its number; for example, 42 yields Where SFPayId=42. The list
                // reads RECIACCOUNTID, which the header insert and update do not write, and places
                // T09 and T10 after T08. Order does not matter here because each column is read by
                // name below.
                string strSql = string.Format(@"Select SFPAYID, SFPAYNO,SFACCOUNT,SFITEMTYPE,SFSOURCE,SFINTYPE,SFOUTTYPE,
                         RECIACCOUNTID,  DIGEST, PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, BDGLEVEL, EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, FILLDATE, FILLPERSON, PAYDATE, PAYPERSON, PAYNAME, PAYBANKNAME, PAYBANKNO, PAYACCOUNT, RECINAME, RECIBANKNAME, RECIBANKNO, RECIACCOUNT, VOUHERSTATE, BILLGENTYPE,
                         E01, E02, E03, E04, E05, E06, E07, E08, E09, E10,
                         T01, T02, T03, T04, T05, T06, T07, T08, T09, T10,
                         N01, N02, N03, N04, N05, N06, N07, N08, N09, N10,PAYACCOUNTID 
                 From {0}T_SFPAYVOUCHER
                 Where SFPayId={1}", this.Schema, SFPayId);

                // null is passed for the parameter collection because nothing is bound. The table
                // label T_SFPAYVOUCHER is handed to DBAccess along with the text.
                DataTable dtSFV = DBAccess.ExecuteDataTable(CommandType.Text, strSql, null, "T_SFPAYVOUCHER");
                // Stays null when no row matches. That is how callers of SelectSFV learn a voucher
                // does not exist, so they must check for null before using the result.
                SFPayVoucherModel model = null;

                // Only the first row is mapped. If the query ever returned more than one row for
                // the id, the remaining rows would be ignored.
                if (dtSFV.Rows.Count > 0)
                {
                    model = new SFPayVoucherModel();
                    // Numeric columns go through the base-class helpers GetIntFieldValue and
                    // GetDecimalFieldValue, which take the row and a column name. How they treat a
                    // null column is decided there. Text columns use ToString, which turns a
                    // database null (DBNull) into an empty string.
                    model.SFPAYID = this.GetIntFieldValue(dtSFV.Rows[0], "SFPAYID");
                    // Because a null SFPAYNO becomes an empty string, callers cannot tell a
                    // missing value from one stored as empty text. The same applies to every text
                    // field mapped with ToString in this method.
                    model.SFPAYNO = dtSFV.Rows[0]["SFPAYNO"].ToString();
                    model.SFACCOUNT = this.GetIntFieldValue(dtSFV.Rows[0], "SFACCOUNT");
                    model.SFITEMTYPE = this.GetIntFieldValue(dtSFV.Rows[0], "SFITEMTYPE");
                    model.SFSOURCE = this.GetIntFieldValue(dtSFV.Rows[0], "SFSOURCE");
                    model.SFINTYPE = this.GetIntFieldValue(dtSFV.Rows[0], "SFINTYPE");
                    model.SFOUTTYPE = this.GetIntFieldValue(dtSFV.Rows[0], "SFOUTTYPE");
                    model.DIGEST = dtSFV.Rows[0]["DIGEST"].ToString();
                    model.PAYTYPE = this.GetIntFieldValue(dtSFV.Rows[0], "PAYTYPE");
                    model.BDGALLOW = this.GetIntFieldValue(dtSFV.Rows[0], "BDGALLOW");
                    model.FUNDSOURCE = this.GetIntFieldValue(dtSFV.Rows[0], "FUNDSOURCE");
                    model.FUNDSOURCETYPE = this.GetIntFieldValue(dtSFV.Rows[0], "FUNDSOURCETYPE");
                    model.BDGTYPE = this.GetIntFieldValue(dtSFV.Rows[0], "BDGTYPE");
                    model.BDGLEVEL = this.GetIntFieldValue(dtSFV.Rows[0], "BDGLEVEL");
                    model.EXPTYPE = this.GetIntFieldValue(dtSFV.Rows[0], "EXPTYPE");
                    model.EXPECONOMIC = this.GetIntFieldValue(dtSFV.Rows[0], "EXPECONOMIC");
                    model.EXPFUNC = this.GetIntFieldValue(dtSFV.Rows[0], "EXPFUNC");
                    model.FUNDTYPE = this.GetIntFieldValue(dtSFV.Rows[0], "FUNDTYPE");
                    model.BDGAGENCY = this.GetIntFieldValue(dtSFV.Rows[0], "BDGAGENCY");
                    model.CCID = this.GetIntFieldValue(dtSFV.Rows[0], "CCID");
                    model.BDGSECTOR = this.GetIntFieldValue(dtSFV.Rows[0], "BDGSECTOR");
                    model.PLANGENTYPE = this.GetIntFieldValue(dtSFV.Rows[0], "PLANGENTYPE");
                    model.AGENCYBANK = this.GetIntFieldValue(dtSFV.Rows[0], "AGENCYBANK");
                    model.CLEARINGBANK = this.GetIntFieldValue(dtSFV.Rows[0], "CLEARINGBANK");
                    model.PLANTYPE = this.GetIntFieldValue(dtSFV.Rows[0], "PLANTYPE");
                    model.BDGYEAR = dtSFV.Rows[0]["BDGYEAR"].ToString();
                    model.BDGDOCNO = dtSFV.Rows[0]["BDGDOCNO"].ToString();
                    model.SENDDOCTIME = dtSFV.Rows[0]["SENDDOCTIME"].ToString();
                    model.PROGRAMCODE = dtSFV.Rows[0]["PROGRAMCODE"].ToString();
                    model.PROGRAMNAME = dtSFV.Rows[0]["PROGRAMNAME"].ToString();
                    // AMT and the N slots are read as decimals through GetDecimalFieldValue,
                    // matching the scale-2 Number declarations used when writing.
                    model.AMT = this.GetDecimalFieldValue(dtSFV.Rows[0], "AMT");
                    model.FILLDATE = dtSFV.Rows[0]["FILLDATE"].ToString();
                    model.FILLPERSON = dtSFV.Rows[0]["FILLPERSON"].ToString();
                    model.PAYDATE = dtSFV.Rows[0]["PAYDATE"].ToString();
                    model.PAYPERSON = this.GetIntFieldValue(dtSFV.Rows[0], "PAYPERSON");
                    model.PAYNAME = dtSFV.Rows[0]["PAYNAME"].ToString();
                    model.PAYBANKNAME = dtSFV.Rows[0]["PAYBANKNAME"].ToString();
                    model.PAYBANKNO = dtSFV.Rows[0]["PAYBANKNO"].ToString();
                    model.PAYACCOUNT = dtSFV.Rows[0]["PAYACCOUNT"].ToString();
                    model.RECINAME = dtSFV.Rows[0]["RECINAME"].ToString();
                    model.RECIBANKNAME = dtSFV.Rows[0]["RECIBANKNAME"].ToString();
                    model.RECIBANKNO = dtSFV.Rows[0]["RECIBANKNO"].ToString();
                    model.RECIACCOUNT = dtSFV.Rows[0]["RECIACCOUNT"].ToString();
                    model.VOUHERSTATE = dtSFV.Rows[0]["VOUHERSTATE"].ToString();
                    model.BILLGENTYPE = dtSFV.Rows[0]["BILLGENTYPE"].ToString();
                    model.E01 = this.GetIntFieldValue(dtSFV.Rows[0], "E01");
                    model.E02 = this.GetIntFieldValue(dtSFV.Rows[0], "E02");
                    model.E03 = this.GetIntFieldValue(dtSFV.Rows[0], "E03");
                    model.E04 = this.GetIntFieldValue(dtSFV.Rows[0], "E04");
                    model.E05 = this.GetIntFieldValue(dtSFV.Rows[0], "E05");
                    model.E06 = this.GetIntFieldValue(dtSFV.Rows[0], "E06");
                    model.E07 = this.GetIntFieldValue(dtSFV.Rows[0], "E07");
                    model.E08 = this.GetIntFieldValue(dtSFV.Rows[0], "E08");
                    model.E09 = this.GetIntFieldValue(dtSFV.Rows[0], "E09");
                    model.E10 = this.GetIntFieldValue(dtSFV.Rows[0], "E10");
                    model.T01 = dtSFV.Rows[0]["T01"].ToString();
                    model.T02 = dtSFV.Rows[0]["T02"].ToString();
                    model.T03 = dtSFV.Rows[0]["T03"].ToString();
                    model.T04 = dtSFV.Rows[0]["T04"].ToString();
                    model.T05 = dtSFV.Rows[0]["T05"].ToString();
                    model.T06 = dtSFV.Rows[0]["T06"].ToString();
                    model.T07 = dtSFV.Rows[0]["T07"].ToString();
                    model.T08 = dtSFV.Rows[0]["T08"].ToString();
                    model.N01 = this.GetDecimalFieldValue(dtSFV.Rows[0], "N01");
                    model.N02 = this.GetDecimalFieldValue(dtSFV.Rows[0], "N02");
                    model.N03 = this.GetDecimalFieldValue(dtSFV.Rows[0], "N03");
                    model.N04 = this.GetDecimalFieldValue(dtSFV.Rows[0], "N04");
                    model.N05 = this.GetDecimalFieldValue(dtSFV.Rows[0], "N05");
                    model.N06 = this.GetDecimalFieldValue(dtSFV.Rows[0], "N06");
                    model.N07 = this.GetDecimalFieldValue(dtSFV.Rows[0], "N07");
                    model.N08 = this.GetDecimalFieldValue(dtSFV.Rows[0], "N08");
                    model.N09 = this.GetDecimalFieldValue(dtSFV.Rows[0], "N09");
                    model.T09 = dtSFV.Rows[0]["T09"].ToString();
                    model.T10 = dtSFV.Rows[0]["T10"].ToString();
                    model.N10 = this.GetDecimalFieldValue(dtSFV.Rows[0], "N10");
                    // RECIACCOUNTID is mapped from the header row here although neither header
                    // write sends it. Its value reflects whatever the stored row holds.
                    model.RECIACCOUNTID = this.GetIntFieldValue(dtSFV.Rows[0], "RECIACCOUNTID");
                    model.PAYACCOUNTID = this.GetIntFieldValue(dtSFV.Rows[0], "PAYACCOUNTID");
                 

                    #region
                    // Details are loaded only when the flag is true. With false, the model comes
                    // back with its detail list exactly as the SFPayVoucherModel constructor left
                    // it.
                    if (withDetailData)
                    {
                        //查询SF付款明细凭证
                        strSql = string.Format(@"Select SFPAYITEMID,SFPAYID,SFACCOUNT,SFITEMTYPE,SFSOURCE,SFINTYPE,SFOUTTYPE,
                            DIGEST, PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, BDGLEVEL, EXPTYPE, EXPECONOMIC, EXPFUNC, 
                            FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, 
                            SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, BILLDETAILLID,
                            E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, T01, 
                            T02, T03, T04, T05, T06, T07, T08, 
                            N01, N02, N03, N04, N05, N06, N07, N08, N09, T09, T10, N10,
                            RECIACCOUNTID, BILLID, RECIACCOUNT
                      From {0}T_SFPAYDETAIL 
                      Where SFPAYID={1}", this.Schema, SFPayId);

                        // The header table variable is reused for the detail result. The header
                        // values were already copied into model above, so nothing is lost. There
                        // is no ORDER BY, so details arrive in whatever order the database returns
                        // them, not necessarily the order in which they were inserted.
                        dtSFV = DBAccess.ExecuteDataTable(CommandType.Text, strSql, null, "T_SFPAYDETAIL");

                        // With no detail rows, nothing is added and the model is returned with its
                        // header fields only.
                        if (dtSFV.Rows.Count > 0)
                        {
                            SFPayDetailVoucherModel pvDetailVoucherModel = null;
                            for (int i = 0; i < dtSFV.Rows.Count; i++)
                            {
                                // A new model is created for each row. Reusing one instance would
                                // make every list entry the same object, holding the last row's
                                // values.
                                pvDetailVoucherModel = new SFPayDetailVoucherModel();
                                pvDetailVoucherModel.SFPAYITEMID = this.GetIntFieldValue(dtSFV.Rows[i], "SFPAYITEMID");
                                // SFPAYID is read back from the row, and it equals SFPayId because
                                // of the WHERE clause.
                                pvDetailVoucherModel.SFPAYID = this.GetIntFieldValue(dtSFV.Rows[i], "SFPAYID");
                                pvDetailVoucherModel.SFACCOUNT = this.GetIntFieldValue(dtSFV.Rows[i], "SFACCOUNT");
                                pvDetailVoucherModel.SFITEMTYPE = this.GetIntFieldValue(dtSFV.Rows[i], "SFITEMTYPE");
                                pvDetailVoucherModel.SFSOURCE = this.GetIntFieldValue(dtSFV.Rows[i], "SFSOURCE");
                                pvDetailVoucherModel.SFINTYPE = this.GetIntFieldValue(dtSFV.Rows[i], "SFINTYPE");
                                pvDetailVoucherModel.SFOUTTYPE = this.GetIntFieldValue(dtSFV.Rows[i], "SFOUTTYPE");
                                pvDetailVoucherModel.DIGEST = dtSFV.Rows[i]["DIGEST"].ToString();
                                pvDetailVoucherModel.PAYTYPE = this.GetIntFieldValue(dtSFV.Rows[i], "PAYTYPE");
                                pvDetailVoucherModel.BDGALLOW = this.GetIntFieldValue(dtSFV.Rows[i], "BDGALLOW");
                                pvDetailVoucherModel.FUNDSOURCE = this.GetIntFieldValue(dtSFV.Rows[i], "FUNDSOURCE");
                                pvDetailVoucherModel.FUNDSOURCETYPE = this.GetIntFieldValue(dtSFV.Rows[i], "FUNDSOURCETYPE");
                                pvDetailVoucherModel.BDGTYPE = this.GetIntFieldValue(dtSFV.Rows[i], "BDGTYPE");
                                pvDetailVoucherModel.BDGLEVEL = this.GetIntFieldValue(dtSFV.Rows[i], "BDGLEVEL");
                                pvDetailVoucherModel.EXPTYPE = this.GetIntFieldValue(dtSFV.Rows[i], "EXPTYPE");
                                pvDetailVoucherModel.EXPECONOMIC = this.GetIntFieldValue(dtSFV.Rows[i], "EXPECONOMIC");
                                pvDetailVoucherModel.EXPFUNC = this.GetIntFieldValue(dtSFV.Rows[i], "EXPFUNC");
                                pvDetailVoucherModel.FUNDTYPE = this.GetIntFieldValue(dtSFV.Rows[i], "FUNDTYPE");
                                pvDetailVoucherModel.BDGAGENCY = this.GetIntFieldValue(dtSFV.Rows[i], "BDGAGENCY");
                                pvDetailVoucherModel.CCID = this.GetIntFieldValue(dtSFV.Rows[i], "CCID");
                                pvDetailVoucherModel.BDGSECTOR = this.GetIntFieldValue(dtSFV.Rows[i], "BDGSECTOR");
                                pvDetailVoucherModel.PLANGENTYPE = this.GetIntFieldValue(dtSFV.Rows[i], "PLANGENTYPE");
                                pvDetailVoucherModel.AGENCYBANK = this.GetIntFieldValue(dtSFV.Rows[i], "AGENCYBANK");
                                pvDetailVoucherModel.CLEARINGBANK = this.GetIntFieldValue(dtSFV.Rows[i], "CLEARINGBANK");
                                pvDetailVoucherModel.PLANTYPE = this.GetIntFieldValue(dtSFV.Rows[i], "PLANTYPE");
                                pvDetailVoucherModel.BDGYEAR = dtSFV.Rows[i]["BDGYEAR"].ToString();
                                pvDetailVoucherModel.BDGDOCNO = dtSFV.Rows[i]["BDGDOCNO"].ToString();
                                pvDetailVoucherModel.SENDDOCTIME = dtSFV.Rows[i]["SENDDOCTIME"].ToString();
                                pvDetailVoucherModel.PROGRAMCODE = dtSFV.Rows[i]["PROGRAMCODE"].ToString();
                                pvDetailVoucherModel.PROGRAMNAME = dtSFV.Rows[i]["PROGRAMNAME"].ToString();
                                pvDetailVoucherModel.AMT = this.GetDecimalFieldValue(dtSFV.Rows[i], "AMT");
                                // BILLDETAILLID is read through the integer helper, matching the
                                // Number precision 22 declaration it is written with in the detail
                                // insert.
                                pvDetailVoucherModel.BILLDETAILLID = this.GetIntFieldValue(dtSFV.Rows[i], "BILLDETAILLID");
                                pvDetailVoucherModel.E01 = this.GetIntFieldValue(dtSFV.Rows[i], "E01");
                                pvDetailVoucherModel.E02 = this.GetIntFieldValue(dtSFV.Rows[i], "E02");
                                pvDetailVoucherModel.E03 = this.GetIntFieldValue(dtSFV.Rows[i], "E03");
                                pvDetailVoucherModel.E04 = this.GetIntFieldValue(dtSFV.Rows[i], "E04");
                                pvDetailVoucherModel.E05 = this.GetIntFieldValue(dtSFV.Rows[i], "E05");
                                pvDetailVoucherModel.E06 = this.GetIntFieldValue(dtSFV.Rows[i], "E06");
                                pvDetailVoucherModel.E07 = this.GetIntFieldValue(dtSFV.Rows[i], "E07");
                                pvDetailVoucherModel.E08 = this.GetIntFieldValue(dtSFV.Rows[i], "E08");
                                pvDetailVoucherModel.E09 = this.GetIntFieldValue(dtSFV.Rows[i], "E09");
                                pvDetailVoucherModel.E10 = this.GetIntFieldValue(dtSFV.Rows[i], "E10");
                                pvDetailVoucherModel.T01 = dtSFV.Rows[i]["T01"].ToString();
                                pvDetailVoucherModel.T02 = dtSFV.Rows[i]["T02"].ToString();
                                pvDetailVoucherModel.T03 = dtSFV.Rows[i]["T03"].ToString();
                                pvDetailVoucherModel.T04 = dtSFV.Rows[i]["T04"].ToString();
                                pvDetailVoucherModel.T05 = dtSFV.Rows[i]["T05"].ToString();
                                pvDetailVoucherModel.T06 = dtSFV.Rows[i]["T06"].ToString();
                                pvDetailVoucherModel.T07 = dtSFV.Rows[i]["T07"].ToString();
                                pvDetailVoucherModel.T08 = dtSFV.Rows[i]["T08"].ToString();
                                pvDetailVoucherModel.N01 = this.GetDecimalFieldValue(dtSFV.Rows[i], "N01");
                                pvDetailVoucherModel.N02 = this.GetDecimalFieldValue(dtSFV.Rows[i], "N02");
                                pvDetailVoucherModel.N03 = this.GetDecimalFieldValue(dtSFV.Rows[i], "N03");
                                pvDetailVoucherModel.N04 = this.GetDecimalFieldValue(dtSFV.Rows[i], "N04");
                                pvDetailVoucherModel.N05 = this.GetDecimalFieldValue(dtSFV.Rows[i], "N05");
                                pvDetailVoucherModel.N06 = this.GetDecimalFieldValue(dtSFV.Rows[i], "N06");
                                pvDetailVoucherModel.N07 = this.GetDecimalFieldValue(dtSFV.Rows[i], "N07");
                                pvDetailVoucherModel.N08 = this.GetDecimalFieldValue(dtSFV.Rows[i], "N08");
                                pvDetailVoucherModel.N09 = this.GetDecimalFieldValue(dtSFV.Rows[i], "N09");
                                pvDetailVoucherModel.T09 = dtSFV.Rows[i]["T09"].ToString();
                                pvDetailVoucherModel.T10 = dtSFV.Rows[i]["T10"].ToString();
                                pvDetailVoucherModel.N10 = this.GetDecimalFieldValue(dtSFV.Rows[i], "N10");
                                // The last three detail fields read are RECIACCOUNTID, BILLID and
                                // RECIACCOUNT. They match the last three columns the detail insert
                                // writes.
                                pvDetailVoucherModel.RECIACCOUNTID = this.GetIntFieldValue(dtSFV.Rows[i], "RECIACCOUNTID");
                                pvDetailVoucherModel.BILLID = this.GetIntFieldValue(dtSFV.Rows[i], "BILLID");
                                pvDetailVoucherModel.RECIACCOUNT = dtSFV.Rows[i]["RECIACCOUNT"].ToString();
                                // The detail is appended to the header model's own list, so the
                                // returned model carries its children in the order the rows were
                                // read.
                                model.SFvDetailVoucherModelList.Add(pvDetailVoucherModel);
                            }
                        }
                    }
                    #endregion
                }
                // Returns null when the header is missing. Otherwise it returns the mapped model,
                // with details only if withDetailData was true.
                return model;
            }
            catch (Exception ex)
            {
                // Before rethrowing, the exception is handed to AddExceptionData together with a
                // label and each argument, once for the id and once for the flag.
                AddExceptionData(this, ex, "SFPayId", SFPayId);
                AddExceptionData(this, ex, "withDetailData", withDetailData);
                throw ex;
            }
        }

        /// <summary>
        /// 根据凭证Id获取SF付款凭证信息
        /// </summary>
        /// <param name="SFPayId">主键</param>
        /// <returns></returns>
        public DataTable SelectSFVData(int SFPayId)
        {
            try
            {
                // Uses the same header columns and the same formatted WHERE as SelectSFV, but
                // performs no mapping and loads no details. Callers index the returned DataTable
                // by these column names.
                string strSql = string.Format(@"Select SFPAYID, SFPAYNO,SFACCOUNT,SFITEMTYPE,SFSOURCE,SFINTYPE,SFOUTTYPE,
                         RECIACCOUNTID,  DIGEST, PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, BDGLEVEL, EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, FILLDATE, FILLPERSON, PAYDATE, PAYPERSON, PAYNAME, PAYBANKNAME, PAYBANKNO, PAYACCOUNT, RECINAME, RECIBANKNAME, RECIBANKNO, RECIACCOUNT, VOUHERSTATE, BILLGENTYPE,
                         E01, E02, E03, E04, E05, E06, E07, E08, E09, E10,
                         T01, T02, T03, T04, T05, T06, T07, T08, T09, T10,
                         N01, N02, N03, N04, N05, N06, N07, N08, N09, N10,PAYACCOUNTID
                 From {0}T_SFPAYVOUCHER Where SFPAYID={1}", this.Schema, SFPayId);

                // The table comes back exactly as DBAccess produces it. Unlike SelectSFV, this
                // method does no null or empty handling, so callers check the row count
                // themselves.
                return DBAccess.ExecuteDataTable(CommandType.Text, strSql, null, "T_SFPAYVOUCHER");
            }
            catch(Exception ex)
            {
                // Only the id is handed to AddExceptionData before rethrowing, since this method
                // has no second argument.
                AddExceptionData(this, ex, "SFPayId", SFPayId);
                throw ex;
            }

        }
        #endregion

        /// <summary>
        /// 插入SF付款明细凭证
        /// </summary>
        /// <param name="pvDetailVoucherModel"></param>
        private void Insert(SFPayDetailVoucherModel pvDetailVoucherModel)
        {
            try
            {
                // Each detail gets its own key from GetSNO with S_SFPAYDETAIL, written onto the
                // model before the SQL runs. The caller's detail object therefore ends up holding
                // the stored SFPAYITEMID, and any value already there is replaced. SFPAYID must
                // already have been set by the header insert's loop.
                pvDetailVoucherModel.SFPAYITEMID = this.GetSNO("S_SFPAYDETAIL");
                // The detail column list starts with its own key and the parent key. It omits the
                // header's payer, payee-name, fill and pay columns, and ends with RECIACCOUNTID,
                // BILLID and RECIACCOUNT. The parameters below must follow this order exactly,
                // including T09 and T10 after N09.
                string strSql = string.Format(@"Insert Into {0}T_SFPAYDETAIL 
                         (SFPAYITEMID ,SFPAYID , SFACCOUNT , SFITEMTYPE, SFSOURCE, SFINTYPE ,SFOUTTYPE,
                         DIGEST, PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, BDGLEVEL, EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, BILLDETAILLID,
                         E01, E02, E03, E04, E05, E06, E07, E08, E09, E10,
                         T01, T02, T03, T04, T05, T06, T07, T08, 
                         N01, N02, N03, N04, N05, N06, N07, N08, N09, T09, T10, N10, RECIACCOUNTID, BILLID, RECIACCOUNT) 
                 Values (?,?,?,?,?,?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", this.Schema);


                Raltetec.Tools.DAC.DACParameters dacParams =
                    new Raltetec.Tools.DAC.DACParameters();
                DDTek.Oracle.OracleParameter param = null;

                // SFPAYITEMID and SFPAYID are both declared with precision 22, matching the header
                // key's declaration.
                param = new DDTek.Oracle.OracleParameter("@SFPAYITEMID", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.SFPAYITEMID;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFPAYID", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.SFPAYID;
                dacParams.Add(param);

                // SFACCOUNT through SFOUTTYPE are declared with precision 22 here, while the
                // header insert declares the same fields with 9. From PAYTYPE on, this method goes
                // back to precision 9.
                param = new DDTek.Oracle.OracleParameter("@SFACCOUNT", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.SFACCOUNT;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFITEMTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.SFITEMTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFSOURCE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.SFSOURCE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFINTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.SFINTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SFOUTTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.SFOUTTYPE;
                dacParams.Add(param);

                // DIGEST is NVarChar of size 100, the same as in the header.
                param = new DDTek.Oracle.OracleParameter("@DIGEST", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 100;
                param.Value = pvDetailVoucherModel.DIGEST;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PAYTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.PAYTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGALLOW", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.BDGALLOW;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@FUNDSOURCE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.FUNDSOURCE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@FUNDSOURCETYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.FUNDSOURCETYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.BDGTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGLEVEL", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.BDGLEVEL;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@EXPTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.EXPTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@EXPECONOMIC", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.EXPECONOMIC;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@EXPFUNC", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.EXPFUNC;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@FUNDTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.FUNDTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGAGENCY", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.BDGAGENCY;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@CCID", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.CCID;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGSECTOR", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.BDGSECTOR;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PLANGENTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.PLANGENTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@AGENCYBANK", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.AGENCYBANK;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@CLEARINGBANK", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.CLEARINGBANK;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PLANTYPE", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.PLANTYPE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGYEAR", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 4;
                param.Value = pvDetailVoucherModel.BDGYEAR;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BDGDOCNO", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = pvDetailVoucherModel.BDGDOCNO;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@SENDDOCTIME", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 10;
                param.Value = pvDetailVoucherModel.SENDDOCTIME;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PROGRAMCODE", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 12;
                param.Value = pvDetailVoucherModel.PROGRAMCODE;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@PROGRAMNAME", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 30;
                param.Value = pvDetailVoucherModel.PROGRAMNAME;
                dacParams.Add(param);

                // AMT in the detail row uses the same precision 16, scale 2 declaration as the
                // header's AMT.
                param = new DDTek.Oracle.OracleParameter("@AMT", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(16));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = pvDetailVoucherModel.AMT;
                dacParams.Add(param);

                // BILLDETAILLID sits right after AMT, matching its place in the column list, and
                // uses precision 22.
                param = new DDTek.Oracle.OracleParameter("@BILLDETAILLID", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.BILLDETAILLID;
                dacParams.Add(param);

                // The E, T and N slots repeat the header's declarations and interleaved order.
                param = new DDTek.Oracle.OracleParameter("@E01", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.E01;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E02", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.E02;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E03", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.E03;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E04", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.E04;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E05", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.E05;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E06", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.E06;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E07", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.E07;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E08", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.E08;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E09", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.E09;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@E10", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(9));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.E10;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T01", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = pvDetailVoucherModel.T01;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T02", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = pvDetailVoucherModel.T02;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T03", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = pvDetailVoucherModel.T03;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T04", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = pvDetailVoucherModel.T04;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T05", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = pvDetailVoucherModel.T05;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T06", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = pvDetailVoucherModel.T06;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T07", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = pvDetailVoucherModel.T07;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T08", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = pvDetailVoucherModel.T08;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N01", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = pvDetailVoucherModel.N01;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N02", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = pvDetailVoucherModel.N02;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N03", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = pvDetailVoucherModel.N03;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N04", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = pvDetailVoucherModel.N04;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N05", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = pvDetailVoucherModel.N05;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N06", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = pvDetailVoucherModel.N06;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N07", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = pvDetailVoucherModel.N07;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N08", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = pvDetailVoucherModel.N08;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N09", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = pvDetailVoucherModel.N09;
                dacParams.Add(param);

                // As in the header, T09 and T10 come after N09 and before N10. Keeping this order
                // is what lines the values up with the column list.
                param = new DDTek.Oracle.OracleParameter("@T09", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = pvDetailVoucherModel.T09;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@T10", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 255;
                param.Value = pvDetailVoucherModel.T10;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@N10", DDTek.Oracle.OracleDbType.Number);//decimal
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(15));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(2));
                param.Value = pvDetailVoucherModel.N10;
                dacParams.Add(param);

                // RECIACCOUNTID is written here as a Number with precision 22. It is the
                // detail-level column that SelectSFV reads back.
                param = new DDTek.Oracle.OracleParameter("@RECIACCOUNTID", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.RECIACCOUNTID;
                dacParams.Add(param);

                param = new DDTek.Oracle.OracleParameter("@BILLID", DDTek.Oracle.OracleDbType.Number);//int
                param.Size = 22;
                ((DDTek.Oracle.OracleParameter)(param)).Precision = ((System.Byte)(22));
                ((DDTek.Oracle.OracleParameter)(param)).Scale = ((System.Byte)(0));
                param.Value = pvDetailVoucherModel.BILLID;
                dacParams.Add(param);

                // RECIACCOUNT here is NVarChar of size 100, whereas the header's RECIACCOUNT is
                // VarChar of size 100.
                param = new DDTek.Oracle.OracleParameter("@RECIACCOUNT", DDTek.Oracle.OracleDbType.NVarChar);//string
                param.Size = 100;
                param.Value = pvDetailVoucherModel.RECIACCOUNT;
                dacParams.Add(param);

                // The result of the statement is discarded, and the method returns nothing. The
                // header insert's caller learns about detail rows only by whether an exception was
                // thrown.
                DBAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, dacParams, false);
            }
            catch (System.Exception ex)
            {
                // A failure propagates to the header insert's loop, which passes it on unchanged.
                // Details already written stay where they are.
                throw ex;
            }
        }



    }
}
