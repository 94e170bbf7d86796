/*
 * Declares the internal contract for revenue bills. It has Schema, sequence and GetCCID lookups,
 * creation from a list or from one model, list update, delete by id, and queries.
 */
using System.Collections.Generic;
using LANDANEX.WF.Model;
using System.Data;
using LANDANEX.SF.MODEL.SFBill;

namespace LANDANEX.SF.BLL
{
    interface ISFRevenueService
    {
        #region 公共方法

        string Schema {get;}

        /// <summary>
        /// 获取可用的新编号
        /// </summary>
        int FindNewSequence();
        int GetCCID();
        #endregion

        #region 单据控制方法

        //创建单据
        bool Create(List<SFRevenueModel> dtos, ref string errMsg);
        /// <summary>
        /// This overload takes a single model, so a caller can create one revenue bill without
        /// building a list.
        /// </summary>
        bool Create(SFRevenueModel dtos, ref string errMsg);
        //修订单据
        bool Update(List<SFRevenueModel> dtos, ref string errMsg);
        
        //删除单据
        bool Delete(int billId, ref string errMsg);
      
        //获取所有
        DataTable FindDataBySQL(string sql);

        //查找指定单据
        DataTable Find(int Id);

        //获取单据
        SFRevenueModel Select(int revenueid);
        #endregion 
    }
}
