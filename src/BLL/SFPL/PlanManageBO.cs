/*
 * Plan voucher business object that checks plan detail rows and passes them to one
 * OraSFPLVoucherDAL instance to insert, update, delete and query them. Creating and updating both
 * run a private validator first and stop with a message in errMsg when it fails. Only then do they
 * call the DAO and compare the row count it returns with the number of rows they expect to be
 * written. Creating also draws a new plan ID and a plan number from the serial rule service,
 * retrying until no stored plan has that number. The query methods add their argument to the
 * exception through AddExceptionData and then rethrow it.
 */
using System;
using System.Collections.Generic;
using System.Data;

using LANDANEX.PT.UIControl;
using LANDANEX.PT.RULE.VchSerialRule;

using LANDANEX.SF.DAL;
using LANDANEX.SF.DAL.SFPL;
using LANDANEX.SF.Model.PL;

namespace LANDANEX.SF.BLL.SFPL
{
    /// <summary>
    /// 计划管理BO类
    /// </summary>
    internal class PlanManageBO : SFBaseBO, IPlanManageService
    {
        #region 变量
        /// <summary>
        /// 计划单Dao访问类
        /// </summary>
        private OraSFPLVoucherDAL planVoucherDAO;
        #endregion

        #region 属性
        /// <summary>
        /// 计划单Dao访问类
        /// </summary>
        private OraSFPLVoucherDAL PlanVoucherDAO
        {
            // All data access in this class goes through this DAO, which is created once in the
            // constructor and never replaced.
            get { return planVoucherDAO; }
        }
        public string Schema
        {
            get
            {
                // Read straight from the DAO on each access; nothing is cached here.
                return planVoucherDAO.Schema;
            }
        }
        #endregion

        #region 构造
        /// <summary>
        /// 构造方法
        /// </summary>
        internal PlanManageBO()
        {
            // Each BO instance owns its own DAO, and every method below reaches the database only
            // through it.
            this.planVoucherDAO = new OraSFPLVoucherDAL();            
        }
        #endregion

        /// <summary>
        /// 执行SQL，返回整数结果
        /// </summary>
        /// <param name="sql">查询的SQL</param>
        /// <returns>查询结果</returns>
        public int GetInteger(string sql)
        {
            // Raw SQL is passed on unchanged, so the caller builds the whole statement.
            return PlanVoucherDAO.GetInteger(sql);
        }

        /// <summary>
        /// 执行SQL，返回影响的行数
        /// </summary>
        /// <param name="sql">被执行的SQL</param>
        /// <returns>影响的行数</returns>
        public int ExecuteSql(string sql)
        {
            // Returns the DAO's affected-row count as it is; no transaction or error handling is
            // added here.
            return PlanVoucherDAO.ExecuteSql(sql);
        }
        #region IPlanManageService 成员

        /// <summary>
        /// 取得新的计划ID，用于保存时使用
        /// </summary>
        /// <returns>新的计划ID</returns>
        public int FindNewPlanId()
        {
            try
            {
                // CreatePlan does not take its ID from this method; it calls SelectNewPlanId on
                // the DAO itself.
                return this.PlanVoucherDAO.SelectNewPlanId();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 新增计划
        /// </summary>
        /// <param name="planVoucherModels">计划单Model实体对象</param>
        /// <param name="errMsg">错误信息描述</param>
        /// <returns>保存是否成功</returns>
        public bool CreatePlan(List<PlanVoucherModel> planVoucherModels, ref string errMsg)
        {
            try
            {
                // Validation runs before any ID or plan number is drawn, so a rejected list uses
                // up neither, and the validator resets errMsg to empty on every call.
                if (!ValidatePlan(planVoucherModels, ref errMsg))
                {
                    return false;
                }
                // A single ID is drawn for the whole list and passed to Insert together with all
                // the rows.
                int newPlanId = this.PlanVoucherDAO.SelectNewPlanId();
                //生成计划编号(进行重复性判断)
                string errorNO = "";
                // Asks the serial rule service for a plan number again and again until the DAO
                // reports no stored row with that number, pausing 20 ms between tries; there is no
                // retry cap, so the loop ends only when a free number comes back or the service
                // throws.
                while (true)
                {
                    errorNO = VchSerialRuleFactory.CreateVchSerialRuleBPO().getVchSerialNo(1, "T_PMPLANVOUCHER", "PLANNO");
                    if (this.PlanVoucherDAO.SelectCountOfPlanNO(errorNO) == 0)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(20);
                }
                
                // Every row gets the same plan number, so all rows of one call belong to a single
                // plan.
                for (int i = 0; i < planVoucherModels.Count; i++)
                {
                    planVoucherModels[i].PLANNO = errorNO;
                }
                int num = this.PlanVoucherDAO.Insert(planVoucherModels, newPlanId);
                // Insert reports how many rows it wrote. A shortfall, for example 3 rows in the
                // list but 2 written, returns false with errMsg set, and the rows already written
                // are not removed here.
                if (num != planVoucherModels.Count)
                {
                    errMsg = "计划明细单没有全部保存！";
                    return false;
                }
                return true;
            }
            catch ( System.Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 修改计划
        /// </summary>
        /// <param name="planVoucherModels">计划单Model实体对象</param>
        /// <param name="errMsg">错误信息描述</param>
        /// <returns>修改是否成功</returns>
        public bool UpdatePlan(List<PlanVoucherModel> planVoucherModels, ref string errMsg)
        {
            try
            {
                if (!ValidatePlanForUpdate(planVoucherModels, ref errMsg))
                {
                    return false;
                }

                // Counts the rows that need writing: every state other than NoChanged, deleted
                // rows included. For example, three rows where one is NoChanged and one is Deleted
                // give a count of 2, and Update must report exactly 2 for success.
                int count = 0;
                for (int i = 0; i < planVoucherModels.Count; i++)
                {
                    if (planVoucherModels[i].DataState != DetailRowState.NoChanged)
                    {
                        count++;
                    }
                }

                // The first row's BILLID stands for the whole list; the validator has already
                // rejected an empty list, so index 0 exists.
                int num = this.PlanVoucherDAO.Update(planVoucherModels, planVoucherModels[0].BILLID);
                if (num != count)
                {
                    errMsg = "计划明细单没有全部保存！";
                    return false;
                }
                return true;
            }
            catch ( System.Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 删除计划
        /// </summary>
        /// <param name="billId">计划ID</param>
        /// <param name="errMsg">错误信息描述</param>
        /// <returns>删除是否成功</returns>
        public bool DeletePlan(int billId, ref string errMsg)
        {
            try
            {
                // Zero affected rows is treated as not found or already deleted rather than as an
                // exception, and any other count is success.
                if (PlanVoucherDAO.Delete(billId) == 0)
                {
                    errMsg = string.Format("计划单删除失败！\r\n要删除的计划单不存在或已经被删除。");
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 根据SQL查询
        /// </summary>
        /// <param name="sql">查询SQL</param>
        /// <returns>返回数据集</returns>
        public DataTable FindDataBySQL(string sql)
        {
            try
            {
                return PlanVoucherDAO.SelectDataBySQL(sql);
            }
            catch (System.Exception ex)
            {
                // The SQL text is passed as both the name and the value of the exception data
                // entry before the exception is rethrown.
                AddExceptionData(this, ex, sql, sql);
                throw ex;
            }
        }

        /// <summary>
        /// 根据计划ID查询计划
        /// </summary>
        /// <param name="planId">计划ID</param>
        /// <returns>查询结果</returns>
        public DataTable FindPlan(int planId)
        {
            try
            {
                return PlanVoucherDAO.SelectPlan(planId);
            }
            catch (System.Exception ex)
            {
                // Attaches the plan ID under the key planId, then rethrows.
                AddExceptionData(this, ex, "planId", planId);
                throw ex;
            }
        }

        /// <summary>
        /// 根据计划ID查询计划
        /// </summary>
        /// <param name="planId">计划ID</param>
        /// <returns>查询结果</returns>
        public PlanVoucherModel FindPlanModel(int planId)
        {
            try
            {
                return PlanVoucherDAO.SelectPlanVoucherModel(planId);
            }
            catch (System.Exception ex)
            {
                AddExceptionData(this, ex, "planId", planId);
                throw ex;
            }
        }

        /// <summary>
        /// 根据单据ID查询计划明细
        /// </summary>
        /// <param name="billId">单据ID</param>
        /// <returns>查询结果</returns>
        public DataTable FindPlanDetail(int billId)
        {
            try
            {
                return PlanVoucherDAO.SelectPlanDetail(billId);
            }
            catch (System.Exception ex)
            {
                // Same pattern as FindPlan, with the bill ID attached under billId.
                AddExceptionData(this, ex, "billId", billId);
                throw ex;
            }
        }
       
        /// <summary>
        /// 根据单据ID查询计划类型
        /// </summary>
        /// <param name="billId">单据ID</param>
        /// <returns>查询结果</returns>
        public int FindPlanType(int billId)
        {
            try
            {
                return PlanVoucherDAO.SelectPlanType(billId);
            }
            catch (System.Exception ex)
            {
                AddExceptionData(this, ex, "billId", billId);
                throw ex;
            }
        }

        /// <summary>
        /// 判断计划或调整约束规则
        /// </summary>
        /// <param name="planVoucherModels">计划单数据集</param>
        /// <param name="errMsg">返回错误消息</param>
        /// <returns>返回是否通过判断</returns>
        private bool ValidatePlan(List<PlanVoucherModel> planVoucherModels, ref string errMsg)
        {
            try
            {
                // errMsg is cleared first, so a list that passes always leaves it empty.
                errMsg = "";
                if (planVoucherModels.Count == 0)
                {
                    errMsg = "计划明细单必须填写！";
                    return false;
                }
                bool exit0 = false;
                bool exitRemain = false;
                int ccid = -1;
                int remainCcid = -1;
                // Only the first negative row and the first row above its available balance are
                // recorded, and later rows that fail don't change the reported CCID. For example,
                // rows (CCID 7, AMT -5) and (CCID 9, AMT 100, CurBal 50) report only CCID 7,
                // because the negative check is returned before the balance check.
                for (int i = 0; i < planVoucherModels.Count; i++)
                {
                    if (planVoucherModels[i].AMT < 0 && !exit0)
                    {
                        exit0 = true;
                        ccid = planVoucherModels[i].CCID;
                    }
                    if (planVoucherModels[i].AMT > planVoucherModels[i].CurBal && !exitRemain)
                    {
                        exitRemain = true;
                        remainCcid = planVoucherModels[i].CCID;
                    }
                }
                if (exit0)
                {
                    errMsg = "计划明细中，指标 [" + ccid.ToString() + "] 的计划数不能为负数！";
                    return false;
                }
                if (exitRemain)
                {
                    errMsg = "计划明细中，指标 [" + remainCcid.ToString() + "] 的计划数大于可用数的数据！";
                    return false;
                }
                return true;
            }
            catch ( System.Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 判断计划或调整修改约束规则
        /// </summary>
        /// <param name="planVoucherModels">计划单数据集</param>
        /// <param name="errMsg">返回错误消息</param>
        /// <returns>返回是否通过判断</returns>
        private bool ValidatePlanForUpdate(List<PlanVoucherModel> planVoucherModels, ref string errMsg)
        {
            try
            {
                errMsg = "";
                if (planVoucherModels.Count == 0)
                {
                    errMsg = "计划明细单必须填写！";
                    return false;
                }
                // A list whose rows are all marked Deleted is rejected with the same message as an
                // empty list.
                bool isAllDeleted = true;
                for (int i = 0; i < planVoucherModels.Count; i++)
                {
                    if (planVoucherModels[i].DataState != DetailRowState.Deleted)
                    {
                        isAllDeleted = false;
                    }
                }
                if (isAllDeleted == true)
                {
                    errMsg = "计划明细单必须填写！";
                    return false;
                }

                bool exit0 = false;
                bool exitRemain = false;          
                // Every row is checked, deleted ones included. Unlike ValidatePlan, the messages
                // below name no CCID, and FindPlan runs one query per row.
                for (int i = 0; i < planVoucherModels.Count; i++)
                {
                    if (planVoucherModels[i].AMT < 0)
                    {
                        exit0 = true;
                    }                   
                    // Looks up the stored plan by each row's PLANID; a row with no stored plan
                    // falls to the else branch.
                    DataTable planDT = FindPlan( planVoucherModels[i].PLANID);
                    decimal useAmt = 0;
                    // For example, with a stored AMT of 80 and a CurBal of 20 the limit is 100: an
                    // AMT of 100 passes and 101 fails. Without a stored row, the limit is CurBal
                    // alone.
                    if (planDT.Rows.Count > 0)
                    {
                        //修改时，可用数 = 计划原来的数值 + 可用表尚未减扣的数值
                        useAmt = Convert.ToDecimal(planDT.Rows[0]["AMT"]) + planVoucherModels[i].CurBal;
                    }
                    else
                    {
                        useAmt = planVoucherModels[i].CurBal;
                    }
                    if (planVoucherModels[i].AMT > useAmt)
                    {
                        exitRemain = true;
                    }
                }
                if (exit0)
                {
                    errMsg = "计划单明细中不能有负数计划！";
                    return false;
                }
                if (exitRemain)
                {
                    errMsg = "计划明细中，存在计划数大于可用数的数据！";
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }
        #endregion
    }
}
