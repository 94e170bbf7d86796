/*
 * Declares the internal pay-voucher contract on top of ISFBaseBO. Creation takes a list but update
 * takes a single model, and it also has delete and lookup by id and an integer query from SQL.
 */
using System.Collections.Generic;
using LANDANEX.WF.Model;
using System.Data;
using LANDANEX.SF.Model.SFRP;

namespace LANDANEX.SF.BLL.SFRP
{
    interface ISFPManageService : ISFBaseBO
    {
        #region 公共方法

        string Schema {get;}

        #endregion

        #region 单据控制方法

        bool CreateSFP(List<SFPayVoucherModel> SfpVoucherModels, ref string errMsg);
        bool UpdateSFP(SFPayVoucherModel SfpVoucherModel, ref string errMsg);
        bool DeleteSFP(int SFPayId, ref string errMsg);
        SFPayVoucherModel FindSFP(int SfPayId);
        DataTable FindSFPData(int SfPayId);
        /// <summary>
        /// This overload of FindSFP adds a withDetailData flag.
        /// </summary>
        SFPayVoucherModel FindSFP(int SfPayId, bool withDetailData);
        #endregion 

        int GetInteger(string sql);
    }
}
