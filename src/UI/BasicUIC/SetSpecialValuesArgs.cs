/*
 * Event arguments that carry a string-keyed dictionary of values and a print page number to an
 * event's handlers.
 */
using System;
using System.Collections.Generic;

namespace LANDANEX.SF.UI.BasicUIC
{
    public class SetSpecialValuesArgs : EventArgs
    {
        /// <summary>
        /// The dictionary reference is stored as given, so changes to its entries are shared with
        /// the caller.
        /// </summary>
        private Dictionary<string, object> m_CtrlValues = null;
        public Dictionary<string, object> CtrlValues
        {
            get
            {
                return m_CtrlValues;
            }
            set 
            {
                m_CtrlValues = value;
            }
        }

        /// <summary>
        /// Set only in the constructor, so it cannot change afterwards.
        /// </summary>
        private int mPrintPageSNO;
        public int PrintPageSNO
        {
            get { return mPrintPageSNO; }
        }

        public SetSpecialValuesArgs(Dictionary<string, object> ctrlValues, int printPageSNO)
        {
            mPrintPageSNO = printPageSNO;
            m_CtrlValues = ctrlValues;
        }
    }

}
