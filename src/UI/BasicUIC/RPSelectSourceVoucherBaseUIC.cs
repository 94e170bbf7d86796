/*
 * Sets up the source-voucher selection window's UIC. The base RPBaseUIC receives the selection
 * form and its main and detail spreads, and this class also keeps the owner form and the table
 * alias. It copies the owner form's MenuID, then chains WFService.FindWFDescByMenu into
 * WFService.FindPreWFDesc to load the PreWFDesc list. That list is ready as soon as construction
 * ends. Subclasses read OwnerForm, MenuId and GroupCount, and can replace DataRight and PreWFDesc;
 * the other fields are only written by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using LANDANEX.SF.UI.BasicForm;
using LANDANEX.WF.Model;
using LANDANEX.SF.Model;

namespace LANDANEX.SF.UI.BasicUIC
{
    /// <summary>
    /// 附属凭证窗口的UIC
    /// </summary>
    internal class RPSelectSourceVoucherBaseUIC : RPBaseUIC
    {
        #region protected

        protected delegate void SetCellText(string text, object tag);

        #endregion

        #region field

        private RPRootForm ownerForm;

        private RPSelectSourceVoucherRootForm rpSelectSourceVoucherForm;

        /// <summary>
        /// Copied from ownerForm.MenuID during construction and used as the key for the workflow
        /// lookup.
        /// </summary>
        private int menuId;

        private string tableAliaseName;

        /// <summary>
        /// Not assigned by the constructor, so it stays null until a subclass sets DataRight.
        /// </summary>
        private string dataRight;

        /// <summary>
        /// Filled once in the constructor from WFService; subclasses may swap it later through
        /// PreWFDesc.
        /// </summary>
        private List<WFPre> preWFDesc;

        #endregion

        #region All get/set Method

        protected RPRootForm OwnerForm
        {
            get
            {
                return ownerForm;
            }
        }

        private RPSelectSourceVoucherRootForm RPSelectSourceVoucherForm
        {
            get
            {
                return rpSelectSourceVoucherForm;
            }
        }

        protected int MenuId
        {
            get
            {
                return menuId;
            }
        }

        protected List<WFPre> PreWFDesc
        {
            get
            {
                return preWFDesc;
            }
            set
            {
                preWFDesc = value;
            }
        }

        protected string DataRight
        {
            get
            {
                return dataRight;
            }
            set
            {
                dataRight = value;
            }
        }

        /// <summary>
        /// Fixed at 3 for every instance, whatever the form or data.
        /// </summary>
        public int GroupCount
        {
            get
            {
                return 3;
            }
        }

        #endregion

        #region internal method

        /// <summary>
        /// 窗口的UIC构造方法
        /// </summary>
        internal RPSelectSourceVoucherBaseUIC(RPRootForm ownerForm, RPSelectSourceVoucherRootForm rpSelectVoucherForm, string tableAliaseName, FpSpread fpMainVoucher, FpSpread fpDetailVoucher)
            : base(rpSelectVoucherForm, fpMainVoucher, fpDetailVoucher)
        {
            try
            {
                this.ownerForm = ownerForm;

                this.rpSelectSourceVoucherForm = rpSelectVoucherForm;

                this.tableAliaseName = tableAliaseName;

                // Must run before the lookup below, which reads MenuId; a null ownerForm throws
                // here, and the catch passes the exception to the caller.
                this.menuId = ownerForm.MenuID;

                // 预置活动列表
                preWFDesc = WFService.FindPreWFDesc(WFService.FindWFDescByMenu(this.MenuId));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        #endregion
    }
}
