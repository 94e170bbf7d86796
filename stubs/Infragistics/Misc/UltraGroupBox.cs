// Stand-in for the Infragistics controls: the group box, label and button of Infragistics.Win.Misc,
// on WinForms' GroupBox, Label and Button.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxViewStyle
    {
        Office2003,
        Office2007
    }

    /// <summary>A group box that holds its child controls (a WinForms GroupBox).</summary>
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public bool SupportThemes { get; set; }

        public GroupBoxViewStyle ViewStyle { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class UltraLabel : Label
    {
    }

    public class UltraButton : Button
    {
    }
}
