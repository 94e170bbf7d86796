// Stand-in for the Infragistics controls: the text editor of Infragistics.Win.UltraWinEditors, a WinForms
// TextBox with a WinForms Button for each editor button; clicking one raises EditorButtonClick.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraTextEditor : Control, ISupportInitialize
    {
        private readonly TextBox textBox;
        private readonly EditorButtonsCollection buttonsRight;
        private Appearance appearance;

        public UltraTextEditor()
        {
            textBox = new TextBox();
            textBox.Dock = DockStyle.Fill;
            textBox.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
            Controls.Add(textBox);
            buttonsRight = new EditorButtonsCollection(this);
            Size = new Size(100, 21);
        }

        public event EditorButtonEventHandler EditorButtonClick;

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public bool ReadOnly
        {
            get { return textBox.ReadOnly; }
            set { textBox.ReadOnly = value; }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                textBox.BackColor = value;
            }
        }

        /// <summary>The editor's look; a back color set on it colours the text area.</summary>
        public Appearance Appearance
        {
            get { return appearance; }
            set
            {
                appearance = value;
                if (value != null && !value.BackColor.IsEmpty)
                {
                    textBox.BackColor = value.BackColor;
                }
            }
        }

        public EditorButtonsCollection ButtonsRight
        {
            get { return buttonsRight; }
        }

        internal void ShowButton(EditorButton editorButton)
        {
            Button button = new Button();
            button.Text = "...";
            button.Width = 24;
            button.Dock = DockStyle.Right;
            button.TabStop = false;
            button.Click += delegate { OnEditorButtonClick(new EditorButtonEventArgs()); };
            Controls.Add(button);
            // A docked control laid out after the text box: keep the text box last so it fills what is left.
            textBox.BringToFront();
        }

        private void OnEditorButtonClick(EditorButtonEventArgs e)
        {
            EditorButtonEventHandler handler = EditorButtonClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            textBox.Focus();
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
