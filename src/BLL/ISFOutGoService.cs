/*
 * Declares the internal contract for outgo bills. It matches the balance service member for member
 * but is typed on SFOutgoModel, and it adds one check that takes a plan number and a workflow id.
 */
using System.Collections.Generic;
using LANDANEX.WF.Model;
using System.Data;
using LANDANEX.SF.MODEL.SFBill;
using LANDANEX.SF.Model.SFRP;

namespace LANDANEX.SF.BLL
{
    /// <summary>
    /// It has no access modifier, so it is visible only inside this assembly.
    /// </summary>
    interface ISFOutGoService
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
        bool Create(List<SFOutgoModel> dtos, ref string errMsg);

        //修订单据
        bool Update(List<SFOutgoModel> dtos, ref string errMsg);
        
        //删除单据
        bool Delete(int billId, ref string errMsg);
      
        //获取所有
        DataTable FindDataBySQL(string sql);

        //查找指定单据
        DataTable Find(int Id);

        //获取单据列表
        List<SFOutgoModel> SelectAll(int billid);

        //判断是否生成过付款凭证

        bool HaveCreateSFPV(string planNO, int voucherWFID);
        #endregion 
    }
}
