// Stand-in for Raltetec's MessageBoxEx (Raltetec.Tools.UtilityLib.UI.ExceptionHandling): message
// boxes over WinForms' MessageBox; ShowEx shows a message with the exception's details under it.
using System;
using System.Text;
using System.Windows.Forms;

namespace Raltetec.Tools.UtilityLib.UI.ExceptionHandling
{
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return owner == null ? MessageBox.Show(text, caption, buttons, icon) : MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return owner == null
                ? MessageBox.Show(text, caption, buttons, icon, defaultButton)
                : MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>The message, then the exception's messages (inner ones too) and the data attached to it.</summary>
        public static DialogResult ShowEx(IWin32Window owner, Exception ex, string text, string caption, MessageBoxIcon icon)
        {
            return Show(owner, Describe(ex, text), caption, MessageBoxButtons.OK, icon);
        }

        public static DialogResult ShowEx(Exception ex, string text)
        {
            return Show(null, Describe(ex, text), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private static string Describe(Exception ex, string text)
        {
            StringBuilder message = new StringBuilder(text ?? "");
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                message.Append("\r\n\r\n").Append(e.Message);
                foreach (object key in e.Data.Keys)
                    message.Append("\r\n").Append(key).Append(" = ").Append(e.Data[key]);
            }
            return message.ToString();
        }
    }
}
