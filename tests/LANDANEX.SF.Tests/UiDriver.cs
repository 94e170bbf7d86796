using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LANDANEX.Framework.UI.BussinessBaseForm;

namespace LANDANEX.SF.Tests
{
    /// <summary>
    /// Drives the module's screens as a user would: opens a menu's form as the start does, clicks
    /// toolbar buttons, and answers the message boxes and dialogs that open meanwhile.
    /// </summary>
    public static class UiDriver
    {
        /// <summary>The text of each modal window answered, captions and labels, newest last.</summary>
        public static readonly List<string> Answered = new List<string>();

        /// <summary>Logs the seeded user in and opens the form of the menu, as `start.sh CODE` does.</summary>
        public static BaseForm Open(string menuCode)
        {
            global::SF.Start.Program.Login("admin", "2026");
            BaseForm form = global::SF.Start.Program.OpenMenu(menuCode);
            if (form == null)
                throw new ArgumentException("No menu " + menuCode);
            Run(() => { form.Show(); Pump(); });
            return form;
        }

        /// <summary>
        /// Runs the action on this (the UI) thread; each modal window that opens meanwhile is handed
        /// to answer, which may fill it in, and is closed with the result answer gives.
        /// </summary>
        public static void Run(Action action, Func<Form, DialogResult> answer)
        {
            Timer timer = new Timer { Interval = 50 };
            bool busy = false;
            // A dialog already open (the one whose button the action presses) is not one that opens meanwhile.
            List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList();
            timer.Tick += delegate
            {
                if (busy)
                    return;
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !open.Contains(f));
                if (modal == null)
                    return;
                busy = true;
                try
                {
                    Answered.Add(TextOf(modal));
                    DialogResult result = answer(modal);
                    if (!modal.IsDisposed && modal.Visible)
                        modal.DialogResult = result;
                }
                finally
                {
                    busy = false;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>Runs the action, answering every modal window with the same result.</summary>
        public static void Run(Action action, DialogResult result = DialogResult.OK)
        {
            Run(action, f => result);
        }

        /// <summary>Clicks the toolbar button with this key on the form, answering dialogs with result.</summary>
        public static void Click(Form form, string key, DialogResult result = DialogResult.OK)
        {
            Click(form, key, f => result);
        }

        /// <summary>Clicks the toolbar button with this key on the form; each dialog is handed to answer.</summary>
        public static void Click(Form form, string key, Func<Form, DialogResult> answer)
        {
            ToolStripItem item = Find<ToolStrip>(form).SelectMany(s => s.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.Name == key);
            if (item == null)
                throw new ArgumentException("No toolbar button " + key + " on " + form.Name);
            Run(() => { item.PerformClick(); Pump(); }, answer);
        }

        /// <summary>Answers an open or save file dialog: types the path as its file name and presses its OK button.</summary>
        public static DialogResult AnswerFileDialog(Form dialog, string path)
        {
            ComboBox name = Find<ComboBox>(dialog).FirstOrDefault(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
            if (name == null || dialog.AcceptButton == null)
                throw new ArgumentException("Not a file dialog: " + TextOf(dialog));
            name.Text = path;
            dialog.AcceptButton.PerformClick();
            return DialogResult.OK;
        }

        /// <summary>Answers a folder browser dialog: chooses the folder and presses OK.</summary>
        public static DialogResult AnswerFolderDialog(Form dialog, string path)
        {
            // Mono's dialog window keeps the FolderBrowserDialog it shows in a private field.
            System.Reflection.FieldInfo owner = dialog.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            FolderBrowserDialog folder = owner == null ? null : owner.GetValue(dialog) as FolderBrowserDialog;
            if (folder == null)
                throw new ArgumentException("Not a folder dialog: " + TextOf(dialog));
            folder.SelectedPath = path;
            return DialogResult.OK;
        }

        /// <summary>Clicks a cell of a grid as the user's mouse does (a check box cell toggles).</summary>
        public static void ClickCell(FarPoint.Win.Spread.FpSpread grid, int row, int column)
        {
            DataGridView view = Find<DataGridView>(grid).First();
            System.Reflection.MethodInfo click = typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            click.Invoke(view, new object[] { new DataGridViewCellEventArgs(column, row) });
            Pump();
        }

        /// <summary>The form's controls of type T, depth first.</summary>
        public static IEnumerable<T> Find<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T)
                    yield return (T)c;
                foreach (T t in Find<T>(c))
                    yield return t;
            }
        }

        /// <summary>The caption, the message of a message box, and every label and button text of a window.</summary>
        public static string TextOf(Form form)
        {
            // Mono's message box draws its message itself and keeps it in a private field.
            System.Reflection.FieldInfo message = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            string text = message == null ? "" : message.GetValue(form) as string;
            return form.Text + "|" + text + "|" + string.Join("|", Find<Control>(form).Where(c => c is Label || c is TextBoxBase || c is ButtonBase).Select(c => c.Text));
        }

        /// <summary>Lets the message loop run what is queued (Load handlers, BeginInvoke calls).</summary>
        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
                Application.DoEvents();
        }
    }
}
