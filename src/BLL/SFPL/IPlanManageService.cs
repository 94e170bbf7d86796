/*
 * Declares the internal plan-management contract on top of ISFBaseBO. It covers new plan ids, SQL
 * execution, plan create, update and delete, and lookups of a plan as a DataTable, a
 * PlanVoucherModel, its details or its type.
 */
using System.Collections.Generic;
using LANDANEX.WF.Model;
using System.Data;
using LANDANEX.SF.Model.PL;

namespace LANDANEX.SF.BLL.SFPL
{
    /// <summary>
    /// FindDataBySQL is declared again below with the same signature as in ISFBaseBO, so one public
    /// method in an implementing class satisfies both.
    /// </summary>
    interface IPlanManageService : ISFBaseBO
    {
        #region 公共方法

        string Schema {get;}

        /// <summary>
        /// 获取可用的新编号
        /// </summary>
        int FindNewPlanId();
        #endregion

        #region 单据控制方法

        int ExecuteSql(string sql);
        //创建单据
        bool CreatePlan(List<PlanVoucherModel> planVoucherModels, ref string errMsg);

        //修订项目表
        bool UpdatePlan(List<PlanVoucherModel> planVoucherModels, ref string errMsg);
        
        //删除单据
        bool DeletePlan(int billId, ref string errMsg);
      
        //获取所有 sql格式
        DataTable FindDataBySQL(string sql);

        //查找指定单据
        DataTable FindPlan(int planId);
        
        //查找指定单据对象
        PlanVoucherModel FindPlanModel(int planid);

        //查找指定单据明细
        DataTable FindPlanDetail(int billId);

        int FindPlanType(int billId);
        #endregion 

        int GetInteger(string sql);
    }
}
