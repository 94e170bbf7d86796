/*
 * Source summary controller for one kind of source voucher that supplies the settings its base
 * class asks for: receipt account type 2, and OUTGOID as the key column of the source detail rows.
 * Its SQL hook rewrites empty placeholder columns in the base query so that the receipt account
 * fields come from the source table's bank account columns, while the account ID is fixed to -1.
 */
using System;
using System.Collections.Generic;
using LANDANEX.PT.BLL;
using LANDANEX.PT.Model;

namespace LANDANEX.SF.UI.PV.UIC.PVSourceSumUIC
{
    internal class PVSourceZHTJDSumUIC : PVSourceSumBaseUIC
    {

        protected override int ReciAccountType
        {
            get
            {
                //收款核对账户类型
                return 2;
            }
        }

        /// <summary>
        /// Must match GetDetailVoucherKeyFieldName below; both return OUTGOID.
        /// </summary>
        protected override string SourceDetailVoucherKeyColumnName
        {
            get { return "OUTGOID"; }
        }
         
        public PVSourceZHTJDSumUIC(LANDANEX.SF.UI.PV.Forms.PVSelectSourceVoucherForm selectSourceVoucherForm, PVManageUIC pvManageUIC,
            Dictionary<string, string> elementDataRight, List<int> preWFDescList, int sourceVoucherId, string billGenType)
            : base(selectSourceVoucherForm, pvManageUIC, elementDataRight, preWFDescList, sourceVoucherId, billGenType)
        {
        }

        #region 来源单据类型实现的方法
        internal override string GetDetailVoucherKeyFieldName()
        {
            try
            {
                return "OUTGOID";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        } 

        /// <summary>
        /// Each Replace needs the exact text, trailing comma included, so a placeholder written
        /// differently in the base query stays an empty string. For example, with alias T, '' as
        /// RECINAME, becomes T.ACCONAME as RECINAME,.
        /// </summary>
        protected override string ReplaceReciAccountColumnsInQuerySQL(string querySQL, string tableAliaseName, string reciAccountTableAliaseName)
        {
            try
            {
                string retSQL = querySQL;

                //出账时不知道代收核算单位编码和名称
                retSQL = retSQL.Replace("'' as RECIACCOUNTID,", string.Format("-1 as RECIACCOUNTID,", tableAliaseName));

                //出账时知道代收银行账户
                retSQL = retSQL.Replace("'' as RECIACCOUNT,", string.Format("{0}.BANKACCOUNT as RECIACCOUNT,", tableAliaseName));
                retSQL = retSQL.Replace("'' as RECINAME,", string.Format("{0}.ACCONAME as RECINAME,", tableAliaseName));
                retSQL = retSQL.Replace("'' as RECIBANKNAME,", string.Format("{0}.BANKNAME as RECIBANKNAME,", tableAliaseName));
                retSQL = retSQL.Replace("'' as RECIBANKNO,", string.Format("{0}.BANKNO as RECIBANKNO,", tableAliaseName));

                return retSQL;
            }
            catch (Exception)
            {
                throw;
            }
        } 
        #endregion
    }
}
