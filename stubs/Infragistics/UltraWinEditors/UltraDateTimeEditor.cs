// Stand-in for the Infragistics controls: the date editor of Infragistics.Win.UltraWinEditors, a WinForms
// DateTimePicker whose DateTime is its Value.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
    {
        private string maskInput;

        public DateTime DateTime
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The input mask, e.g. "yyyy-mm-dd" (mm = month); shown as the picker's custom format.</summary>
        public string MaskInput
        {
            get { return maskInput; }
            set
            {
                maskInput = value;
                if (!string.IsNullOrEmpty(value))
                {
                    CustomFormat = value.Replace("mm", "MM");
                    Format = DateTimePickerFormat.Custom;
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
