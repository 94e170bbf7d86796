// Stand-in for the Infragistics controls: the status bar of Infragistics.Win.UltraWinStatusBar, a WinForms
// StatusStrip whose panels are ToolStripStatusLabels.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public class UltraStatusBar : StatusStrip
    {
        private readonly StatusPanelsCollection panels;

        public UltraStatusBar()
        {
            panels = new StatusPanelsCollection(this);
        }

        public StatusPanelsCollection Panels
        {
            get { return panels; }
        }
    }

    /// <summary>One panel of the status bar; its text shows on the bar.</summary>
    public class UltraStatusPanel
    {
        /// <summary>
        /// Each panel here is only a text label in the strip; the real UltraStatusPanel also has a
        /// Style setting for other kinds of panel, such as a progress bar, which this stub does not
        /// offer.
        /// </summary>
        private readonly ToolStripStatusLabel label = new ToolStripStatusLabel();

        public UltraStatusPanel()
        {
            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }

        public string Key { get; set; }

        public string Text
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public int Width
        {
            get { return label.Width; }
            set
            {
                label.AutoSize = false;
                label.Width = value;
            }
        }

        public string ToolTipText
        {
            get { return label.ToolTipText; }
            set { label.ToolTipText = value; }
        }

        internal ToolStripStatusLabel Label
        {
            get { return label; }
        }
    }

    public class StatusPanelsCollection
    {
        private readonly UltraStatusBar owner;
        private readonly List<UltraStatusPanel> panels = new List<UltraStatusPanel>();

        internal StatusPanelsCollection(UltraStatusBar owner)
        {
            this.owner = owner;
        }

        public UltraStatusPanel this[int index]
        {
            get { return panels[index]; }
        }

        /// <summary>The panel with this key; KeyNotFoundException when there is none.</summary>
        public UltraStatusPanel this[string key]
        {
            get
            {
                foreach (UltraStatusPanel panel in panels)
                {
                    if (panel.Key == key)
                    {
                        return panel;
                    }
                }
                throw new KeyNotFoundException("No status panel with key '" + key + "'.");
            }
        }

        public void AddRange(UltraStatusPanel[] newPanels)
        {
            if (newPanels == null)
            {
                throw new ArgumentNullException("newPanels");
            }
            foreach (UltraStatusPanel panel in newPanels)
            {
                panels.Add(panel);
                owner.Items.Add(panel.Label);
            }
        }
    }
}
