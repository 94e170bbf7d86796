/*
 * Reads and writes rows of the T_SFADJUSTPLVOUCHER table, with the base class's Schema value
 * placed directly before the table name, and maps them to PlanVoucherModel objects or returns them
 * as DataTables. Insert and Update group rows under a bill ID. In Insert, the first row takes the
 * bill ID as its own PLANID and every other new row draws a PLANID from the S_SFADJUSTPLVOUCHER
 * sequence through GetSNO. BILLSEQ is always set equal to PLANID, and SelectPlanDetail sorts by
 * it. Update sends each model to InsertOnePlanVoucher, UpdateOnePlanVoucher or
 * DeleteOnePlanVoucher according to its DataState and sums the affected-row counts. The single-row
 * writers bind values to unnamed ? markers, so the order in which parameters are added must match
 * the column order in their SQL.
 */
using System;
using System.Data;
using DDTek.Oracle;
using Raltetec.Tools.DAC;
using Raltetec.Tools.DAC.DACException;
using LANDANEX.Framework.DTO;
using LANDANEX.SF.Model.PL;
using LANDANEX.PT.UIControl;


namespace LANDANEX.SF.DAL.SFPL
{
    
    /// <summary>
    /// 功能：计划表数据维护，包括增加、修改、读取等操作。
    /// </summary>
    internal class OraSFPLVoucherDAL : SFBaseDAL
    {
        /// <summary>
        /// 执行传入的SQL语句
        /// </summary>
        /// <param name="sql">传入需执行的SQL语句</param>
        /// <returns>执行是否成功(＞0:成功)</returns>
        public int ExecuteSql(string sql)
        {
            // Passes the SQL text unchanged to the single-argument DBAccess.ExecuteNonQuery
            // overload and returns its result. No schema prefix is added and no parameters are
            // bound, so the caller must supply the complete statement, including any schema name.
            // The count returned is whatever that overload reports for the statement.
            return DBAccess.ExecuteNonQuery(sql);
        }

        #region new methods

        /// <summary>
        /// 查询新计划ID
        /// </summary>
        /// <returns></returns>
        public int SelectNewPlanId()
        {
            // GetSNO is inherited from SFBaseDAL. Insert and Update use the same sequence name for
            // the PLANID of every row they number themselves. If the value returned here is passed
            // to Insert as billId, the first row's PLANID and the later rows' PLANIDs all come
            // from one numbering.
            try
            {
                return this.GetSNO("S_SFADJUSTPLVOUCHER"); //序列号表名称
            }
            catch (Exception ex)
            {
                // A failure from GetSNO is rethrown as the same exception object with no argument
                // data, unlike the query methods that call AddExceptionData first.
                throw ex;
            }
        }

        /// <summary>
        /// 查询计划编号总数
        /// </summary>
        /// <param name="planNO"></param>
        /// <returns></returns>
        public int SelectCountOfPlanNO(string planNO)
        {
            try
            {
                // The schema text is formatted directly in front of the table name with no
                // separator, so any dot between schema and table must be part of the Schema value.
                // The single ? marker is filled by position from the one parameter added below,
                // not by name.
                string sql = string.Format("SELECT COUNT(0) FROM {0}T_SFADJUSTPLVOUCHER WHERE PLANNO=?", this.Schema);
                Raltetec.Tools.DAC.DACParameters parameters = new Raltetec.Tools.DAC.DACParameters();
                // The name @PLANNO does not appear in the SQL text; only the parameter's position
                // in the collection decides which ? it fills.
                OracleParameter param = new OracleParameter("@PLANNO", OracleDbType.Varchar2);
                // A null planNO is sent as DBNull.Value. In SQL, PLANNO = NULL is never true, so a
                // null argument gives a count of 0 even if some rows have a null PLANNO.
                param.Value = (object)planNO ?? DBNull.Value;
                parameters.Add(param);
                // Returns COUNT(0) as an int. A result above 0 means at least one row already
                // carries this plan number; for example, two rows with the same PLANNO give 2.
                return Raltetec.Tools.DAC.DBAccess.GetInteger(sql, parameters);
            }
            catch (Exception ex)
            {
                // Passes the argument name and value to the inherited AddExceptionData before
                // rethrowing the same exception object.
                AddExceptionData(this, ex, "planNO", planNO);
                throw ex;
            }
        }

        /// <summary>
        /// 保存计划表
        /// </summary>
        /// <param name="planVoucherModels">计划表数据</param>
        /// <param name="billId">业务ID-提供用户操作数据时做唯一标识</param>
        /// <returns>(＞0:成功)</returns>
        public int Insert(System.Collections.Generic.List<PlanVoucherModel> planVoucherModels, int billId)
        {
            try
            {
                // sum collects the affected-row counts of every InsertOnePlanVoucher call. Three
                // models that each insert one row give a total of 3, which a caller can compare
                // with the list length.
                int sum = 0;

                // The first model is treated differently: it takes billId itself as its PLANID, so
                // the bill is identified by its first row's ID. An empty list makes this index
                // throw ArgumentOutOfRangeException, and a null list throws
                // NullReferenceException; both are rethrown before anything is written.
                planVoucherModels[0].PLANID = billId;
                planVoucherModels[0].BILLID = billId;
                // BILLSEQ copies the row's PLANID rather than a running index, so the sort key
                // SelectPlanDetail uses is each row's own ID.
                planVoucherModels[0].BILLSEQ = planVoucherModels[0].PLANID;
                // The first row is written before any sequence number is drawn. If this insert
                // fails, the later models keep their old PLANID, BILLID and BILLSEQ values.
                sum += this.InsertOnePlanVoucher(planVoucherModels[0]);

                if (planVoucherModels.Count > 1)
                {
                    // Each further model draws a fresh PLANID through GetSNO and is tied to the
                    // bill by BILLID. Example: billId 500 and three models, with GetSNO returning
                    // 731 then 732, give rows (PLANID, BILLID, BILLSEQ) of (500, 500, 500), (731,
                    // 500, 731) and (732, 500, 732). With a single model the loop body never runs.
                    for (int i = 1; i < planVoucherModels.Count; i++)
                    {
                        // The models are changed in place, so after the call the caller's list
                        // holds the PLANID, BILLID and BILLSEQ values that were written.
                        planVoucherModels[i].PLANID = GetSNO("S_SFADJUSTPLVOUCHER");
                        planVoucherModels[i].BILLID = billId;
                        planVoucherModels[i].BILLSEQ = planVoucherModels[i].PLANID;
                        // Each row is sent with its own ExecuteNonQuery call, and this method
                        // begins no transaction. If row i fails, the loop stops with rows 0 to i-1
                        // already sent, and the exception leaves through the catch below.
                        sum += this.InsertOnePlanVoucher(planVoucherModels[i]);
                    }
                }

                // Returns one total for all rows, not a per-row result. A caller that needs to
                // know which row failed only learns it from the exception.
                return sum;
            }
            catch (Exception ex)
            {
                // Rethrows the same exception object; no argument data is attached here, unlike
                // the query methods.
                throw ex;
            }
        }

        /// <summary>
        /// 更新计划表
        /// </summary>
        /// <param name="planVoucherModels">计划表数据</param>
        /// <param name="billId">业务ID-提供用户操作数据时做唯一标识</param>
        /// <returns>(＞0:成功)</returns>
        public int Update(System.Collections.Generic.List<PlanVoucherModel> planVoucherModels, int billId)
        {
            try
            {
                // sum adds up rows affected by inserts, updates and deletes together. A result of
                // 0 means either every model was unchanged or no statement touched a row. The
                // total does not show which kind of change produced it.
                int sum = 0;

                // Models are handled in list order, one statement each. A model whose DataState
                // matches none of the cases below issues no SQL, just like an unchanged one.
                for (int i = 0; i < planVoucherModels.Count; i++)
                {
                    switch (planVoucherModels[i].DataState)
                    {
                        // Unchanged rows issue no SQL and add nothing to sum.
                        case DetailRowState.DataUnchanged:
                            break;
                        case DetailRowState.DataAdded:
                            // An added row always gets a sequence PLANID, even when it is the
                            // first in the list; unlike Insert, no row here takes billId as its
                            // PLANID. BILLSEQ again mirrors PLANID, so the new row sorts by its ID
                            // in SelectPlanDetail, and the model is updated in place with these
                            // values.
                            planVoucherModels[i].PLANID = GetSNO("S_SFADJUSTPLVOUCHER");
                            planVoucherModels[i].BILLID = billId;
                            planVoucherModels[i].BILLSEQ = planVoucherModels[i].PLANID;
                            sum += this.InsertOnePlanVoucher(planVoucherModels[i]);
                            break;
                        case DetailRowState.DataModified:
                            // UpdateOnePlanVoucher finds the row by PLANID, so a modified model
                            // must still carry the PLANID it was loaded with. Its SET clause
                            // leaves the stored BILLID, BILLSEQ and PLANID as they are.
                            planVoucherModels[i].BILLID = billId;
                            sum += this.UpdateOnePlanVoucher(planVoucherModels[i]);
                            break;
                        case DetailRowState.DataDeleted:
                            // Only the PLANID of a deleted model is used; its other fields are
                            // ignored. A PLANID that no longer exists adds 0 to sum and raises no
                            // error.
                            sum += this.DeleteOnePlanVoucher(planVoucherModels[i].PLANID);
                            break;
                    }
                }

                // Example: one added, one modified and one deleted model, each matching one row,
                // return 3. Two unchanged models plus one modified model return 1.
                return sum;
            }
            catch (Exception ex)
            {
                // Rethrows the same exception object without argument data.
                throw ex;
            }
        }

        /// <summary>
        /// 删除计划表
        /// </summary>
        /// <param name="billId">业务ID</param>
        /// <returns>(＞0:成功)</returns>
        public int Delete(int billId)
        {
            try
            {
                // Removes every row whose BILLID equals billId, including the first row, whose
                // PLANID is billId when it was saved by Insert. The integer is formatted straight
                // into the SQL text rather than bound as a parameter.
                string sql = string.Format("Delete From {0}T_SFADJUSTPLVOUCHER Where BILLID = {1}", this.Schema, billId);
                // Returns the number of rows removed; a bill with no rows gives 0. No argument
                // data is attached on failure.
                return Raltetec.Tools.DAC.DBAccess.ExecuteNonQuery(System.Data.CommandType.Text, sql, (Raltetec.Tools.DAC.DACParameters)null, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 查询单张计划表-按计划ID
        /// </summary>
        /// <param name="planId">计划ID</param>
        /// <returns></returns>
        public PlanVoucherModel SelectPlanVoucherModel(int planId)
        {
            try
            {
                // The column list leaves out BILLID and BILLSEQ, so the returned model keeps
                // whatever its constructor gives those two properties. This does not matter for
                // Update under DataModified, because UpdateOnePlanVoucher does not write them.
                string sql = string.Format("Select BDGLEVEL, PLANID, PLANNO, PLANMONTH, DIGEST, APPROCON, QUNTNO, BANKNAME, BANKNO, ACCONAME, BANKACCOUNT, BDGALLOW, PAYTYPE, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, T01, T02, T03, T04, T05, T06, T07, T08, T09, T10, N01, N02, N03, N04, N05, N06, N07, N08, N09, N10, UNITACCOUNT, FROMCTRLID From {0}T_SFADJUSTPLVOUCHER Where PLANID = {1}", this.Schema, planId);
                // The last argument names the returned DataTable after the database table.
                DataTable dt = Raltetec.Tools.DAC.DBAccess.ExecuteDataTable(System.Data.CommandType.Text, sql, (Raltetec.Tools.DAC.DACParameters)null, "T_SFADJUSTPLVOUCHER");
                // Stays null when no row has this PLANID, so callers must check for null before
                // using the result.
                PlanVoucherModel planVoucherModel = null;
                // 实体类赋值
                if (dt.Rows.Count > 0)
                {
                    // Only the first row is read; any further rows with the same PLANID would be
                    // ignored.
                    planVoucherModel = new PlanVoucherModel();
                    // Integer columns go through the inherited GetIntFieldValue and decimal ones
                    // through GetDecimalFieldValue. Text columns use ToString, which turns a
                    // database null (DBNull) into an empty string rather than null.
                    planVoucherModel.BDGLEVEL = this.GetIntFieldValue(dt.Rows[0], "BDGLEVEL");
                    planVoucherModel.PLANID = this.GetIntFieldValue(dt.Rows[0], "PLANID");
                    planVoucherModel.PLANNO = dt.Rows[0]["PLANNO"].ToString();
                    planVoucherModel.PLANMONTH = dt.Rows[0]["PLANMONTH"].ToString();
                    planVoucherModel.DIGEST = dt.Rows[0]["DIGEST"].ToString();
                    planVoucherModel.APPROCON = dt.Rows[0]["APPROCON"].ToString();
                    planVoucherModel.QUNTNO = dt.Rows[0]["QUNTNO"].ToString();
                    planVoucherModel.BANKNAME = dt.Rows[0]["BANKNAME"].ToString();
                    planVoucherModel.BANKNO = dt.Rows[0]["BANKNO"].ToString();
                    planVoucherModel.ACCONAME = dt.Rows[0]["ACCONAME"].ToString();
                    planVoucherModel.BANKACCOUNT = dt.Rows[0]["BANKACCOUNT"].ToString();
                    planVoucherModel.BDGALLOW = this.GetIntFieldValue(dt.Rows[0], "BDGALLOW");
                    planVoucherModel.PAYTYPE = this.GetIntFieldValue(dt.Rows[0], "PAYTYPE");
                    planVoucherModel.FUNDSOURCE = this.GetIntFieldValue(dt.Rows[0], "FUNDSOURCE");
                    planVoucherModel.FUNDSOURCETYPE = this.GetIntFieldValue(dt.Rows[0], "FUNDSOURCETYPE");
                    planVoucherModel.BDGTYPE = this.GetIntFieldValue(dt.Rows[0], "BDGTYPE");
                    planVoucherModel.EXPTYPE = this.GetIntFieldValue(dt.Rows[0], "EXPTYPE");
                    planVoucherModel.EXPECONOMIC = this.GetIntFieldValue(dt.Rows[0], "EXPECONOMIC");
                    planVoucherModel.EXPFUNC = this.GetIntFieldValue(dt.Rows[0], "EXPFUNC");
                    planVoucherModel.FUNDTYPE = this.GetIntFieldValue(dt.Rows[0], "FUNDTYPE");
                    planVoucherModel.BDGAGENCY = this.GetIntFieldValue(dt.Rows[0], "BDGAGENCY");
                    planVoucherModel.CCID = this.GetIntFieldValue(dt.Rows[0], "CCID");
                    planVoucherModel.BDGSECTOR = this.GetIntFieldValue(dt.Rows[0], "BDGSECTOR");
                    planVoucherModel.PLANGENTYPE = this.GetIntFieldValue(dt.Rows[0], "PLANGENTYPE");
                    planVoucherModel.AGENCYBANK = this.GetIntFieldValue(dt.Rows[0], "AGENCYBANK");
                    planVoucherModel.CLEARINGBANK = this.GetIntFieldValue(dt.Rows[0], "CLEARINGBANK");
                    planVoucherModel.PLANTYPE = this.GetIntFieldValue(dt.Rows[0], "PLANTYPE");
                    // BDGYEAR, BDGDOCNO and SENDDOCTIME are read as strings, matching their
                    // Varchar2 binding on write; SENDDOCTIME is not parsed as a date here.
                    planVoucherModel.BDGYEAR = dt.Rows[0]["BDGYEAR"].ToString();
                    planVoucherModel.BDGDOCNO = dt.Rows[0]["BDGDOCNO"].ToString();
                    planVoucherModel.SENDDOCTIME = dt.Rows[0]["SENDDOCTIME"].ToString();
                    planVoucherModel.PROGRAMCODE = dt.Rows[0]["PROGRAMCODE"].ToString();
                    planVoucherModel.PROGRAMNAME = dt.Rows[0]["PROGRAMNAME"].ToString();
                    // AMT is read as a decimal. The write methods bind it with precision 16 and
                    // scale 2, one digit wider than the N01 to N10 columns.
                    planVoucherModel.AMT = this.GetDecimalFieldValue(dt.Rows[0], "AMT");
                    // E01 to E10 are read as integers, matching their NUMBER precision 9, scale 0
                    // binding in both write methods.
                    planVoucherModel.E01 = this.GetIntFieldValue(dt.Rows[0], "E01");
                    planVoucherModel.E02 = this.GetIntFieldValue(dt.Rows[0], "E02");
                    planVoucherModel.E03 = this.GetIntFieldValue(dt.Rows[0], "E03");
                    planVoucherModel.E04 = this.GetIntFieldValue(dt.Rows[0], "E04");
                    planVoucherModel.E05 = this.GetIntFieldValue(dt.Rows[0], "E05");
                    planVoucherModel.E06 = this.GetIntFieldValue(dt.Rows[0], "E06");
                    planVoucherModel.E07 = this.GetIntFieldValue(dt.Rows[0], "E07");
                    planVoucherModel.E08 = this.GetIntFieldValue(dt.Rows[0], "E08");
                    planVoucherModel.E09 = this.GetIntFieldValue(dt.Rows[0], "E09");
                    planVoucherModel.E10 = this.GetIntFieldValue(dt.Rows[0], "E10");
                    // T01 to T10 are read as text; both write methods bind each of them with size
                    // 255.
                    planVoucherModel.T01 = dt.Rows[0]["T01"].ToString();
                    planVoucherModel.T02 = dt.Rows[0]["T02"].ToString();
                    planVoucherModel.T03 = dt.Rows[0]["T03"].ToString();
                    planVoucherModel.T04 = dt.Rows[0]["T04"].ToString();
                    planVoucherModel.T05 = dt.Rows[0]["T05"].ToString();
                    planVoucherModel.T06 = dt.Rows[0]["T06"].ToString();
                    planVoucherModel.T07 = dt.Rows[0]["T07"].ToString();
                    planVoucherModel.T08 = dt.Rows[0]["T08"].ToString();
                    planVoucherModel.T09 = dt.Rows[0]["T09"].ToString();
                    planVoucherModel.T10 = dt.Rows[0]["T10"].ToString();
                    // N01 to N10 are read as decimals, matching their precision 15, scale 2
                    // binding in both write methods.
                    planVoucherModel.N01 = this.GetDecimalFieldValue(dt.Rows[0], "N01");
                    planVoucherModel.N02 = this.GetDecimalFieldValue(dt.Rows[0], "N02");
                    planVoucherModel.N03 = this.GetDecimalFieldValue(dt.Rows[0], "N03");
                    planVoucherModel.N04 = this.GetDecimalFieldValue(dt.Rows[0], "N04");
                    planVoucherModel.N05 = this.GetDecimalFieldValue(dt.Rows[0], "N05");
                    planVoucherModel.N06 = this.GetDecimalFieldValue(dt.Rows[0], "N06");
                    planVoucherModel.N07 = this.GetDecimalFieldValue(dt.Rows[0], "N07");
                    planVoucherModel.N08 = this.GetDecimalFieldValue(dt.Rows[0], "N08");
                    planVoucherModel.N09 = this.GetDecimalFieldValue(dt.Rows[0], "N09");
                    planVoucherModel.N10 = this.GetDecimalFieldValue(dt.Rows[0], "N10");
                    planVoucherModel.UNITACCOUNT = this.GetIntFieldValue(dt.Rows[0], "UNITACCOUNT");
                    // FROMCTRLID is bound on write with precision 22 like PLANID and BILLID, while
                    // UNITACCOUNT uses precision 9.
                    planVoucherModel.FROMCTRLID = this.GetIntFieldValue(dt.Rows[0], "FROMCTRLID");
                }

                // Returns the filled model or null. Exceptions are rethrown without argument data,
                // unlike SelectPlan.
                return planVoucherModel;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询计划
        /// </summary>
        /// <param name="planId">计划ID</param>
        /// <returns></returns>
        public DataTable SelectPlan(int planId)
        {
            try
            {
                // Selects the same columns as SelectPlanVoucherModel plus BILLID and BILLSEQ, in
                // the same column order as the insert. It returns them as a raw DataTable instead
                // of a model, so the text columns keep their database nulls.
                string sql = string.Format("Select N01, N02, N03, N04, N05, N06, N07, N08, N09, N10, BDGLEVEL, BILLID, BILLSEQ, PLANID, PLANNO, PLANMONTH, DIGEST, APPROCON, QUNTNO, BANKNAME, BANKNO, ACCONAME, BANKACCOUNT, BDGALLOW, PAYTYPE, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, T01, T02, T03, T04, T05, T06, T07, T08, T09, T10, UNITACCOUNT, FROMCTRLID From {0}T_SFADJUSTPLVOUCHER Where PLANID = {1}", this.Schema, planId);
                // planId is formatted into the SQL as an integer. The DataTable carries the
                // table's name, as in the other queries of this class.
                return Raltetec.Tools.DAC.DBAccess.ExecuteDataTable(System.Data.CommandType.Text, sql, (Raltetec.Tools.DAC.DACParameters)null, "T_SFADJUSTPLVOUCHER");
            }
            catch (Exception ex)
            {
                // The planId is passed to AddExceptionData before the same exception is rethrown.
                AddExceptionData(this, ex, "planId", planId);
                throw ex;
            }
        }

        /// <summary>
        /// 查询计划明细
        /// </summary>
        /// <param name="billId">业务ID</param>
        /// <returns></returns>
        public DataTable SelectPlanDetail(int billId)
        {
            try
            {
                // Returns every row of the bill, ordered by BILLSEQ. Because Insert and Update set
                // BILLSEQ equal to PLANID, the order follows the assigned IDs. Example: rows with
                // PLANIDs 731, 500 and 732 come back as 500, 731, 732, so the row whose PLANID
                // equals the bill ID is first only when that ID is the smallest.
                string sql = string.Format("Select N01, N02, N03, N04, N05, N06, N07, N08, N09, N10, BDGLEVEL, BILLID, BILLSEQ, PLANID, PLANNO, PLANMONTH, DIGEST, APPROCON, QUNTNO, BANKNAME, BANKNO, ACCONAME, BANKACCOUNT, BDGALLOW, PAYTYPE, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, T01, T02, T03, T04, T05, T06, T07, T08, T09, T10, UNITACCOUNT, FROMCTRLID From {0}T_SFADJUSTPLVOUCHER Where BILLID = {1} ORDER BY BILLSEQ", this.Schema, billId);
                return Raltetec.Tools.DAC.DBAccess.ExecuteDataTable(System.Data.CommandType.Text, sql, (Raltetec.Tools.DAC.DACParameters)null, "T_SFADJUSTPLVOUCHER");
            }
            catch (Exception ex)
            {
                // The billId is passed to AddExceptionData before the same exception is rethrown.
                AddExceptionData(this, ex, "billId", billId);
                throw ex;
            }
        }

        /// <summary>
        /// 查询计划类型
        /// </summary>
        /// <param name="billId">业务ID</param>
        /// <returns></returns>
        public int SelectPlanType(int billId)
        {
            try
            {
                // ROWNUM = 1 with no ORDER BY takes whichever single row of the bill Oracle
                // returns first. The value therefore comes from an unspecified row, and it speaks
                // for the whole bill when all its rows share one PLANTYPE.
                string sql = string.Format("Select PLANTYPE FROM {0}T_SFADJUSTPLVOUCHER Where BILLID = {1} AND ROWNUM = 1", this.Schema, billId);
                // The overload without parameters runs the formatted SQL and converts the single
                // value read to an int.
                return Raltetec.Tools.DAC.DBAccess.GetInteger(sql);
            }
            catch (DACNoRecordException)
            {
                // When GetInteger reports that no row exists by throwing DACNoRecordException, the
                // method returns -1. Callers therefore see -1 for a bill with no plan rows instead
                // of an exception.
                return -1;
            }
            catch (Exception ex)
            {
                // Any other failure gets the billId attached through AddExceptionData and is
                // rethrown.
                AddExceptionData(this, ex, "billId", billId);
                throw ex;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// 保存单张计划表
        /// </summary>
        /// <param name="planVoucherModel">计划表数据</param>
        /// <returns></returns>
        private int InsertOnePlanVoucher(PlanVoucherModel planVoucherModel)
        {
            try
            {
                // The column list fixes the parameter order. The ? markers are unnamed and filled
                // by position, so N01 to N10 must be added first, then BDGLEVEL, BILLID, BILLSEQ,
                // PLANID and the rest, exactly as listed. To add a column, add it to this list,
                // add one more ?, and add its parameter at the same position.
                string sql = string.Format("Insert Into {0}T_SFADJUSTPLVOUCHER (N01, N02, N03, N04, N05, N06, N07, N08, N09, N10, BDGLEVEL, BILLID, BILLSEQ, PLANID, PLANNO, PLANMONTH, DIGEST, APPROCON, QUNTNO, BANKNAME, BANKNO, ACCONAME, BANKACCOUNT, BDGALLOW, PAYTYPE, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, T01, T02, T03, T04, T05, T06, T07, T08, T09, T10, UNITACCOUNT, FROMCTRLID) Values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",this.Schema);
                Raltetec.Tools.DAC.DACParameters parameters = new Raltetec.Tools.DAC.DACParameters();
                // One variable is reused for every parameter. Each new OracleParameter replaces it
                // only after the previous one has been added to the collection.
                OracleParameter param = null;
                // Numeric parameters set Size 22, the largest byte length of an Oracle NUMBER,
                // plus a precision and scale. N01 to N10 use precision 15 and scale 2, the same
                // settings UpdateOnePlanVoucher uses for them.
                param = new OracleParameter("@N01", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N01;
                parameters.Add(param);
                param = new OracleParameter("@N02", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N02;
                parameters.Add(param);
                param = new OracleParameter("@N03", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N03;
                parameters.Add(param);
                param = new OracleParameter("@N04", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N04;
                parameters.Add(param);
                param = new OracleParameter("@N05", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N05;
                parameters.Add(param);
                param = new OracleParameter("@N06", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N06;
                parameters.Add(param);
                param = new OracleParameter("@N07", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N07;
                parameters.Add(param);
                param = new OracleParameter("@N08", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N08;
                parameters.Add(param);
                param = new OracleParameter("@N09", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N09;
                parameters.Add(param);
                param = new OracleParameter("@N10", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N10;
                parameters.Add(param);
                // BDGLEVEL is bound as NUMBER with precision 9 and scale 0, like the other coded
                // integer fields further down.
                param = new OracleParameter("@BDGLEVEL", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.BDGLEVEL;
                parameters.Add(param);
                // BILLID is bound with precision 22 and scale 0, as are PLANID and FROMCTRLID.
                // BILLSEQ is bound with precision 9, even though Insert and Update always set it
                // equal to PLANID.
                param = new OracleParameter("@BILLID", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 22;
                param.Scale = 0;
                param.Value = planVoucherModel.BILLID;
                parameters.Add(param);
                param = new OracleParameter("@BILLSEQ", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.BILLSEQ;
                parameters.Add(param);
                // PLANID must already be set by the caller; this method draws no sequence number
                // itself, so a model passed in with PLANID 0 is written with 0.
                param = new OracleParameter("@PLANID", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 22;
                param.Scale = 0;
                param.Value = planVoucherModel.PLANID;
                parameters.Add(param);
                // Text columns use Varchar2 with only a Size. PLANNO has size 13 and PLANMONTH
                // size 7, the same sizes UpdateOnePlanVoucher uses, so a change to one method's
                // sizes should be copied to the other.
                param = new OracleParameter("@PLANNO", OracleDbType.Varchar2);
                param.Size = 13;
                param.Value = planVoucherModel.PLANNO;
                parameters.Add(param);
                param = new OracleParameter("@PLANMONTH", OracleDbType.Varchar2);
                param.Size = 7;
                param.Value = planVoucherModel.PLANMONTH;
                parameters.Add(param);
                param = new OracleParameter("@DIGEST", OracleDbType.Varchar2);
                param.Size = 100;
                param.Value = planVoucherModel.DIGEST;
                parameters.Add(param);
                param = new OracleParameter("@APPROCON", OracleDbType.Varchar2);
                param.Size = 100;
                param.Value = planVoucherModel.APPROCON;
                parameters.Add(param);
                // QUNTNO is bound with size 10, smaller than the size 100 used for the descriptive
                // and bank fields around it.
                param = new OracleParameter("@QUNTNO", OracleDbType.Varchar2);
                param.Size = 10;
                param.Value = planVoucherModel.QUNTNO;
                parameters.Add(param);
                param = new OracleParameter("@BANKNAME", OracleDbType.Varchar2);
                param.Size = 100;
                param.Value = planVoucherModel.BANKNAME;
                parameters.Add(param);
                param = new OracleParameter("@BANKNO", OracleDbType.Varchar2);
                param.Size = 100;
                param.Value = planVoucherModel.BANKNO;
                parameters.Add(param);
                param = new OracleParameter("@ACCONAME", OracleDbType.Varchar2);
                param.Size = 100;
                param.Value = planVoucherModel.ACCONAME;
                parameters.Add(param);
                param = new OracleParameter("@BANKACCOUNT", OracleDbType.Varchar2);
                param.Size = 100;
                param.Value = planVoucherModel.BANKACCOUNT;
                parameters.Add(param);
                // BDGALLOW through PLANTYPE form a run of sixteen NUMBER parameters with precision
                // 9 and scale 0, added in the same order as their columns in the INSERT list.
                param = new OracleParameter("@BDGALLOW", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.BDGALLOW;
                parameters.Add(param);
                param = new OracleParameter("@PAYTYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.PAYTYPE;
                parameters.Add(param);
                param = new OracleParameter("@FUNDSOURCE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.FUNDSOURCE;
                parameters.Add(param);
                param = new OracleParameter("@FUNDSOURCETYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.FUNDSOURCETYPE;
                parameters.Add(param);
                param = new OracleParameter("@BDGTYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.BDGTYPE;
                parameters.Add(param);
                param = new OracleParameter("@EXPTYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.EXPTYPE;
                parameters.Add(param);
                param = new OracleParameter("@EXPECONOMIC", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.EXPECONOMIC;
                parameters.Add(param);
                param = new OracleParameter("@EXPFUNC", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.EXPFUNC;
                parameters.Add(param);
                param = new OracleParameter("@FUNDTYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.FUNDTYPE;
                parameters.Add(param);
                param = new OracleParameter("@BDGAGENCY", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.BDGAGENCY;
                parameters.Add(param);
                param = new OracleParameter("@CCID", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.CCID;
                parameters.Add(param);
                param = new OracleParameter("@BDGSECTOR", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.BDGSECTOR;
                parameters.Add(param);
                param = new OracleParameter("@PLANGENTYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.PLANGENTYPE;
                parameters.Add(param);
                param = new OracleParameter("@AGENCYBANK", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.AGENCYBANK;
                parameters.Add(param);
                param = new OracleParameter("@CLEARINGBANK", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.CLEARINGBANK;
                parameters.Add(param);
                // PLANTYPE is the value SelectPlanType later reads back for a whole bill.
                param = new OracleParameter("@PLANTYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.PLANTYPE;
                parameters.Add(param);
                // BDGYEAR (size 4), BDGDOCNO (size 255) and SENDDOCTIME (size 10) are bound as
                // Varchar2 text, not dates, matching the string properties SelectPlanVoucherModel
                // fills.
                param = new OracleParameter("@BDGYEAR", OracleDbType.Varchar2);
                param.Size = 4;
                param.Value = planVoucherModel.BDGYEAR;
                parameters.Add(param);
                param = new OracleParameter("@BDGDOCNO", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.BDGDOCNO;
                parameters.Add(param);
                param = new OracleParameter("@SENDDOCTIME", OracleDbType.Varchar2);
                param.Size = 10;
                param.Value = planVoucherModel.SENDDOCTIME;
                parameters.Add(param);
                param = new OracleParameter("@PROGRAMCODE", OracleDbType.Varchar2);
                param.Size = 12;
                param.Value = planVoucherModel.PROGRAMCODE;
                parameters.Add(param);
                param = new OracleParameter("@PROGRAMNAME", OracleDbType.Varchar2);
                param.Size = 30;
                param.Value = planVoucherModel.PROGRAMNAME;
                parameters.Add(param);
                // AMT is bound as NUMBER with precision 16 and scale 2; it is the only numeric
                // parameter here with precision 16.
                param = new OracleParameter("@AMT", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 16;
                param.Scale = 2;
                param.Value = planVoucherModel.AMT;
                parameters.Add(param);
                // E01 to E10 follow as ten NUMBER parameters with precision 9 and scale 0.
                param = new OracleParameter("@E01", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E01;
                parameters.Add(param);
                param = new OracleParameter("@E02", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E02;
                parameters.Add(param);
                param = new OracleParameter("@E03", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E03;
                parameters.Add(param);
                param = new OracleParameter("@E04", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E04;
                parameters.Add(param);
                param = new OracleParameter("@E05", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E05;
                parameters.Add(param);
                param = new OracleParameter("@E06", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E06;
                parameters.Add(param);
                param = new OracleParameter("@E07", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E07;
                parameters.Add(param);
                param = new OracleParameter("@E08", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E08;
                parameters.Add(param);
                param = new OracleParameter("@E09", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E09;
                parameters.Add(param);
                param = new OracleParameter("@E10", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E10;
                parameters.Add(param);
                // T01 to T10 follow as ten Varchar2 parameters of size 255 each.
                param = new OracleParameter("@T01", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T01;
                parameters.Add(param);
                param = new OracleParameter("@T02", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T02;
                parameters.Add(param);
                param = new OracleParameter("@T03", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T03;
                parameters.Add(param);
                param = new OracleParameter("@T04", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T04;
                parameters.Add(param);
                param = new OracleParameter("@T05", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T05;
                parameters.Add(param);
                param = new OracleParameter("@T06", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T06;
                parameters.Add(param);
                param = new OracleParameter("@T07", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T07;
                parameters.Add(param);
                param = new OracleParameter("@T08", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T08;
                parameters.Add(param);
                param = new OracleParameter("@T09", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T09;
                parameters.Add(param);
                param = new OracleParameter("@T10", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T10;
                parameters.Add(param);
                param = new OracleParameter("@UNITACCOUNT", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.UNITACCOUNT;
                parameters.Add(param);
                // UNITACCOUNT and FROMCTRLID are the last two columns in the INSERT list, so they
                // must stay the last two parameters added.
                param = new OracleParameter("@FROMCTRLID", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 22;
                param.Scale = 0;
                param.Value = planVoucherModel.FROMCTRLID;
                parameters.Add(param);
                // Runs the insert with the collected parameters and returns the count
                // DBAccess.ExecuteNonQuery reports; Insert and Update add this count to their
                // totals.
                return Raltetec.Tools.DAC.DBAccess.ExecuteNonQuery(System.Data.CommandType.Text, sql, parameters, false);
            }
            catch (Exception ex)
            {
                // Rethrows the same exception object with no argument data, so Insert and Update
                // receive it unchanged.
                throw ex;
            }
        }

        /// <summary>
        /// 删除计划表
        /// </summary>
        /// <param name="planId">计划表ID</param>
        /// <returns>(＞0:成功)</returns>
        private int DeleteOnePlanVoucher(int planId)
        {
            try
            {
                // Removes only the row with this PLANID. If it is the bill's first row, the other
                // rows keep their BILLID and are still returned by SelectPlanDetail and counted by
                // SelectPlanType.
                string sql = string.Format("Delete From {0}T_SFADJUSTPLVOUCHER Where PLANID = {1}", this.Schema, planId);
                // Returns 0 when no row had this PLANID, which Update adds to its total without
                // raising an error.
                return Raltetec.Tools.DAC.DBAccess.ExecuteNonQuery(System.Data.CommandType.Text, sql, (Raltetec.Tools.DAC.DACParameters)null, false);
            }
            catch (Exception ex)
            {
                // The planId is passed to AddExceptionData before the same exception is rethrown.
                AddExceptionData(this, ex, "planId", planId);
                throw ex;
            }
        }

        /// <summary>
        /// 更新单张计划表
        /// </summary>
        /// <param name="planVoucherModel">计划表数据</param>
        /// <returns></returns>
        private int UpdateOnePlanVoucher(PlanVoucherModel planVoucherModel)
        {
            try
            {
                // The SET clause lists every column except BILLID, BILLSEQ and PLANID. Here N01 to
                // N10 come after T01 to T10, not first as in the insert, and the final ? belongs
                // to the WHERE clause. The parameters below must follow this order exactly and end
                // with the PLANID value.
                string sql = string.Format("Update {0}T_SFADJUSTPLVOUCHER Set BDGLEVEL=?, PLANNO=?, PLANMONTH=?, DIGEST=?, APPROCON=?, QUNTNO=?, BANKNAME=?, BANKNO=?, ACCONAME=?, BANKACCOUNT=?, BDGALLOW=?, PAYTYPE=?, FUNDSOURCE=?, FUNDSOURCETYPE=?, BDGTYPE=?, EXPTYPE=?, EXPECONOMIC=?, EXPFUNC=?, FUNDTYPE=?, BDGAGENCY=?, CCID=?, BDGSECTOR=?, PLANGENTYPE=?, AGENCYBANK=?, CLEARINGBANK=?, PLANTYPE=?, BDGYEAR=?, BDGDOCNO=?, SENDDOCTIME=?, PROGRAMCODE=?, PROGRAMNAME=?, AMT=?, E01=?, E02=?, E03=?, E04=?, E05=?, E06=?, E07=?, E08=?, E09=?, E10=?, T01=?, T02=?, T03=?, T04=?, T05=?, T06=?, T07=?, T08=?, T09=?, T10=?, N01=?, N02=?, N03=?, N04=?, N05=?, N06=?, N07=?, N08=?, N09=?, N10=?, UNITACCOUNT=?, FROMCTRLID=? Where PLANID = ?", this.Schema);
                Raltetec.Tools.DAC.DACParameters parameters = new Raltetec.Tools.DAC.DACParameters();
                OracleParameter param = null;
                // Unlike InsertOnePlanVoucher, the parameters start with BDGLEVEL, because the SET
                // clause does.
                param = new OracleParameter("@BDGLEVEL", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.BDGLEVEL;
                parameters.Add(param);
                // Text sizes here are the same as in InsertOnePlanVoucher: PLANNO 13, PLANMONTH 7,
                // and 100 for the descriptive and bank fields.
                param = new OracleParameter("@PLANNO", OracleDbType.Varchar2);
                param.Size = 13;
                param.Value = planVoucherModel.PLANNO;
                parameters.Add(param);
                param = new OracleParameter("@PLANMONTH", OracleDbType.Varchar2);
                param.Size = 7;
                param.Value = planVoucherModel.PLANMONTH;
                parameters.Add(param);
                param = new OracleParameter("@DIGEST", OracleDbType.Varchar2);
                param.Size = 100;
                param.Value = planVoucherModel.DIGEST;
                parameters.Add(param);
                param = new OracleParameter("@APPROCON", OracleDbType.Varchar2);
                param.Size = 100;
                param.Value = planVoucherModel.APPROCON;
                parameters.Add(param);
                param = new OracleParameter("@QUNTNO", OracleDbType.Varchar2);
                param.Size = 10;
                param.Value = planVoucherModel.QUNTNO;
                parameters.Add(param);
                param = new OracleParameter("@BANKNAME", OracleDbType.Varchar2);
                param.Size = 100;
                param.Value = planVoucherModel.BANKNAME;
                parameters.Add(param);
                param = new OracleParameter("@BANKNO", OracleDbType.Varchar2);
                param.Size = 100;
                param.Value = planVoucherModel.BANKNO;
                parameters.Add(param);
                param = new OracleParameter("@ACCONAME", OracleDbType.Varchar2);
                param.Size = 100;
                param.Value = planVoucherModel.ACCONAME;
                parameters.Add(param);
                param = new OracleParameter("@BANKACCOUNT", OracleDbType.Varchar2);
                param.Size = 100;
                param.Value = planVoucherModel.BANKACCOUNT;
                parameters.Add(param);
                // The sixteen coded NUMBER parameters from BDGALLOW to PLANTYPE keep the same
                // order and precision 9, scale 0 as on insert.
                param = new OracleParameter("@BDGALLOW", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.BDGALLOW;
                parameters.Add(param);
                param = new OracleParameter("@PAYTYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.PAYTYPE;
                parameters.Add(param);
                param = new OracleParameter("@FUNDSOURCE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.FUNDSOURCE;
                parameters.Add(param);
                param = new OracleParameter("@FUNDSOURCETYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.FUNDSOURCETYPE;
                parameters.Add(param);
                param = new OracleParameter("@BDGTYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.BDGTYPE;
                parameters.Add(param);
                param = new OracleParameter("@EXPTYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.EXPTYPE;
                parameters.Add(param);
                param = new OracleParameter("@EXPECONOMIC", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.EXPECONOMIC;
                parameters.Add(param);
                param = new OracleParameter("@EXPFUNC", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.EXPFUNC;
                parameters.Add(param);
                param = new OracleParameter("@FUNDTYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.FUNDTYPE;
                parameters.Add(param);
                param = new OracleParameter("@BDGAGENCY", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.BDGAGENCY;
                parameters.Add(param);
                param = new OracleParameter("@CCID", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.CCID;
                parameters.Add(param);
                param = new OracleParameter("@BDGSECTOR", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.BDGSECTOR;
                parameters.Add(param);
                param = new OracleParameter("@PLANGENTYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.PLANGENTYPE;
                parameters.Add(param);
                param = new OracleParameter("@AGENCYBANK", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.AGENCYBANK;
                parameters.Add(param);
                param = new OracleParameter("@CLEARINGBANK", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.CLEARINGBANK;
                parameters.Add(param);
                param = new OracleParameter("@PLANTYPE", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.PLANTYPE;
                parameters.Add(param);
                // BDGYEAR through PROGRAMNAME are bound as text with the same sizes as on insert.
                param = new OracleParameter("@BDGYEAR", OracleDbType.Varchar2);
                param.Size = 4;
                param.Value = planVoucherModel.BDGYEAR;
                parameters.Add(param);
                param = new OracleParameter("@BDGDOCNO", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.BDGDOCNO;
                parameters.Add(param);
                param = new OracleParameter("@SENDDOCTIME", OracleDbType.Varchar2);
                param.Size = 10;
                param.Value = planVoucherModel.SENDDOCTIME;
                parameters.Add(param);
                param = new OracleParameter("@PROGRAMCODE", OracleDbType.Varchar2);
                param.Size = 12;
                param.Value = planVoucherModel.PROGRAMCODE;
                parameters.Add(param);
                param = new OracleParameter("@PROGRAMNAME", OracleDbType.Varchar2);
                param.Size = 30;
                param.Value = planVoucherModel.PROGRAMNAME;
                parameters.Add(param);
                // AMT keeps precision 16 and scale 2, as on insert.
                param = new OracleParameter("@AMT", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 16;
                param.Scale = 2;
                param.Value = planVoucherModel.AMT;
                parameters.Add(param);
                // E01 to E10 and then T01 to T10 follow in their SET-clause order.
                param = new OracleParameter("@E01", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E01;
                parameters.Add(param);
                param = new OracleParameter("@E02", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E02;
                parameters.Add(param);
                param = new OracleParameter("@E03", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E03;
                parameters.Add(param);
                param = new OracleParameter("@E04", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E04;
                parameters.Add(param);
                param = new OracleParameter("@E05", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E05;
                parameters.Add(param);
                param = new OracleParameter("@E06", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E06;
                parameters.Add(param);
                param = new OracleParameter("@E07", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E07;
                parameters.Add(param);
                param = new OracleParameter("@E08", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E08;
                parameters.Add(param);
                param = new OracleParameter("@E09", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E09;
                parameters.Add(param);
                param = new OracleParameter("@E10", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.E10;
                parameters.Add(param);
                param = new OracleParameter("@T01", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T01;
                parameters.Add(param);
                param = new OracleParameter("@T02", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T02;
                parameters.Add(param);
                param = new OracleParameter("@T03", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T03;
                parameters.Add(param);
                param = new OracleParameter("@T04", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T04;
                parameters.Add(param);
                param = new OracleParameter("@T05", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T05;
                parameters.Add(param);
                param = new OracleParameter("@T06", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T06;
                parameters.Add(param);
                param = new OracleParameter("@T07", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T07;
                parameters.Add(param);
                param = new OracleParameter("@T08", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T08;
                parameters.Add(param);
                param = new OracleParameter("@T09", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T09;
                parameters.Add(param);
                param = new OracleParameter("@T10", OracleDbType.Varchar2);
                param.Size = 255;
                param.Value = planVoucherModel.T10;
                parameters.Add(param);
                // N01 to N10 are added here, after the T columns, because that is where this SET
                // clause lists them. Moving them to the front as in the insert would shift every
                // later value into the wrong column.
                param = new OracleParameter("@N01", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N01;
                parameters.Add(param);
                param = new OracleParameter("@N02", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N02;
                parameters.Add(param);
                param = new OracleParameter("@N03", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N03;
                parameters.Add(param);
                param = new OracleParameter("@N04", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N04;
                parameters.Add(param);
                param = new OracleParameter("@N05", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N05;
                parameters.Add(param);
                param = new OracleParameter("@N06", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N06;
                parameters.Add(param);
                param = new OracleParameter("@N07", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N07;
                parameters.Add(param);
                param = new OracleParameter("@N08", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N08;
                parameters.Add(param);
                param = new OracleParameter("@N09", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N09;
                parameters.Add(param);
                param = new OracleParameter("@N10", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 15;
                param.Scale = 2;
                param.Value = planVoucherModel.N10;
                parameters.Add(param);
                // UNITACCOUNT and FROMCTRLID are the last SET columns, so their parameters come
                // just before the WHERE value.
                param = new OracleParameter("@UNITACCOUNT", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 9;
                param.Scale = 0;
                param.Value = planVoucherModel.UNITACCOUNT;
                parameters.Add(param);
                param = new OracleParameter("@FROMCTRLID", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 22;
                param.Scale = 0;
                param.Value = planVoucherModel.FROMCTRLID;
                parameters.Add(param);
                // The last parameter fills the WHERE PLANID = ? marker. Its name differs from the
                // insert's @PLANID, but only its final position matters. The PLANID value is used
                // only to find the row and is never changed.
                param = new OracleParameter("@WPLANID", OracleDbType.Number);
                param.Size = 22;
                param.Precision = 22;
                param.Scale = 0;
                param.Value = planVoucherModel.PLANID;
                parameters.Add(param);
                // Returns the count DBAccess.ExecuteNonQuery reports. When no row has the PLANID,
                // no row is changed, and Update adds that result to its total without raising an
                // error.
                return Raltetec.Tools.DAC.DBAccess.ExecuteNonQuery(System.Data.CommandType.Text, sql, parameters, false);
            }
            catch (Exception ex)
            {
                // Rethrows the same exception object with no argument data; Update receives it and
                // rethrows it in turn.
                throw ex;
            }
        }

        #endregion
    }
}
