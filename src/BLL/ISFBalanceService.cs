/*
 * Declares the internal contract for balance bills. It covers a read-only Schema string, a new
 * sequence number, list-based create and update that can write a message back through ref errMsg,
 * delete by bill id, and lookups that return a DataTable or a list of SFBalanceModel.
 */
using System.Collections.Generic;
using LANDANEX.WF.Model;
using System.Data;
using LANDANEX.SF.MODEL.SFBill;

namespace LANDANEX.SF.BLL
{
    interface ISFBalanceService
    {
        #region 公共方法

        string Schema {get;}

        /// <summary>
        /// 获取可用的新编号
        /// </summary>
        int FindNewSequence();
        #endregion

        #region 单据控制方法

        //创建单据
        bool Create(List<SFBalanceModel> dtos, ref string errMsg);

        //修订单据
        bool Update(List<SFBalanceModel> dtos, ref string errMsg);
        
        //删除单据
        bool Delete(int billId, ref string errMsg);
      
        //获取所有
        DataTable FindDataBySQL(string sql);

        //查找指定单据
        DataTable Find(int Id);

        //获取单据列表
        List<SFBalanceModel> SelectAll(int billid);
        #endregion 
    }
}
