/*
 * Base form for the SFRP windows. It hands back the voucher DTO lists held by BaseForm and loads
 * toolbar buttons on request. LoadToolBarButtons asks the CA service for usable buttons, by
 * function id when one is set and by menu id otherwise, and adds them to UtmMain. Derived forms
 * must override UtmMain to supply their own toolbar manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using LANDANEX.Framework.DTO;
using LANDANEX.Framework.UI.BussinessBaseForm;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using Infragistics.Win.UltraWinToolbars;

namespace LANDANEX.SF.UI.BasicForm.SFRPBasicForm
{
    public class SFRPRootForm : BaseForm
    {
        private IContainer components;

        /// <summary>
        /// Returns null here, so a derived form must return its real toolbar manager before it
        /// calls LoadToolBarButtons.
        /// </summary>
        protected virtual UltraToolbarsManager UtmMain
        {
            get { return null; }
        }

        public SFRPRootForm()
        {
            InitializeComponent();
        }

        public override List<VoucherDTO> GetNewVoucherDTO()
        {
            return ListNewVoucherDTO;
        }

        public override List<VoucherDTO> GetOldVoucherDTO()
        {
            return ListOldVoucherDTO;
        }

        /// <summary>
        /// Meant to be called by derived forms once their toolbar and ids are ready.
        /// </summary>
        protected void LoadToolBarButtons()
        {
            try
            {
                LANDANEX.CA.ICAService biz = LANDANEX.CA.CAServiceFactory.GetCAService();
                DataTable Buttons;
                // An ACFunctionID of -1 means no function id is set, so buttons are looked up by
                // MenuID instead.
                if (ACFunctionID != -1)
                {
                    Buttons = biz.FindUseableButtonByACFuncID(ACFunctionID);
                }
                else
                {
                    Buttons = biz.FindUseableButtonByMenuID(MenuID);

                }
                DynamicAddTools(UtmMain, Buttons);
            }
            catch (System.Exception ex)
            {
                // Any error from the lookup or the toolbar build is shown in a message box and not
                // passed on, so the form stays open with whatever buttons it has.
                MessageBoxEx.ShowEx(ex, Resource.ERROR_10001);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, never from the
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
