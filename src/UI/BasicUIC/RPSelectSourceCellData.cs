/*
 * Serializable holder for a cell's display text, tag and field name, using plain pass-through
 * properties.
 */
using System;

namespace LANDANEX.SF.UI.BasicUIC
{
    [Serializable]
    public class RPSelectSourceCellData
    {
        private string m_FieldText;
        public string FieldText
        {
            get { return m_FieldText; }
            set { m_FieldText = value; }
        }

        /// <summary>
        /// This is typed as object, so for binary serialization the stored value must itself be
        /// serializable.
        /// </summary>
        private object m_FieldTag;
        public object FieldTag
        {
            get { return m_FieldTag; }
            set { m_FieldTag = value; }
        }

        private string m_Fieldname;
        public string Fieldname
        {
            get { return m_Fieldname; }
            set { m_Fieldname = value; }
        }
    }
}
