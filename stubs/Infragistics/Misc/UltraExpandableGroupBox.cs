// Stand-in for the Infragistics controls: the expandable group box of Infragistics.Win.Misc and its panel,
// on WinForms' GroupBox and Panel. Collapsed, the box shrinks to its caption and hides its panel;
// a click on the caption expands or collapses it.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>The content area of an <see cref="UltraExpandableGroupBox"/>; it fills the box while expanded.</summary>
    public class UltraExpandableGroupBoxPanel : Panel
    {
    }

    public class UltraExpandableGroupBox : GroupBox, ISupportInitialize
    {
        private bool expanded = true;
        private Size expandedSize;

        public bool SupportThemes { get; set; }

        public GroupBoxViewStyle ViewStyle { get; set; }

        /// <summary>Size the box takes when expanded; while collapsed it only shows its caption.</summary>
        public Size ExpandedSize
        {
            get { return expandedSize; }
            set
            {
                expandedSize = value;
                if (expanded)
                {
                    Size = value;
                }
            }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value)
                {
                    return;
                }
                if (!value)
                {
                    expandedSize = Size;
                }
                expanded = value;
                SuspendLayout();
                if (expanded)
                {
                    if (!expandedSize.IsEmpty)
                    {
                        Size = expandedSize;
                    }
                }
                else
                {
                    Height = CollapsedHeight;
                }
                ShowPanels();
                ResumeLayout(true);
            }
        }

        private int CollapsedHeight
        {
            get { return Font.Height + 10; }
        }

        private void ShowPanels()
        {
            foreach (Control child in Controls)
            {
                if (child is UltraExpandableGroupBoxPanel)
                {
                    child.Visible = expanded;
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is UltraExpandableGroupBoxPanel)
            {
                e.Control.Dock = DockStyle.Fill;
                e.Control.Visible = expanded;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && e.Y < CollapsedHeight)
            {
                Expanded = !Expanded;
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
