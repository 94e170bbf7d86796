// Stand-in for the Infragistics controls: a toolbars dock area of Infragistics.Win.UltraWinToolbars, a
// control docked at one edge of the form that holds the manager's ToolStrips and fits itself to them.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class UltraToolbarsDockArea : Control
    {
        private DockedPosition dockedPosition;
        private UltraToolbarsManager toolbarsManager;

        public UltraToolbarsDockArea()
        {
            Dock = DockStyle.Top;
        }

        public DockedPosition DockedPosition
        {
            get { return dockedPosition; }
            set
            {
                dockedPosition = value;
                switch (value)
                {
                    case DockedPosition.Bottom:
                        Dock = DockStyle.Bottom;
                        break;
                    case DockedPosition.Left:
                        Dock = DockStyle.Left;
                        break;
                    case DockedPosition.Right:
                        Dock = DockStyle.Right;
                        break;
                    default:
                        Dock = DockStyle.Top;
                        break;
                }
                FitToToolbars();
            }
        }

        /// <summary>The manager whose toolbars this area shows.</summary>
        public UltraToolbarsManager ToolbarsManager
        {
            get { return toolbarsManager; }
            set
            {
                if (toolbarsManager == value)
                {
                    return;
                }
                if (toolbarsManager != null)
                {
                    toolbarsManager.RemoveDockArea(this);
                }
                toolbarsManager = value;
                FitToToolbars();
                if (toolbarsManager != null)
                {
                    toolbarsManager.AddDockArea(this);
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.SizeChanged += OnChildSizeChanged;
            FitToToolbars();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            e.Control.SizeChanged -= OnChildSizeChanged;
            FitToToolbars();
        }

        private void OnChildSizeChanged(object sender, EventArgs e)
        {
            FitToToolbars();
        }

        /// <summary>As tall (top, bottom) or wide (left, right) as the toolbars it holds; hidden when it holds none.</summary>
        private void FitToToolbars()
        {
            int extent = 0;
            bool across = dockedPosition == DockedPosition.Top || dockedPosition == DockedPosition.Bottom;
            foreach (Control child in Controls)
            {
                extent += across ? child.Height : child.Width;
            }
            if (across)
            {
                Height = extent;
            }
            else
            {
                Width = extent;
            }
            // An empty area takes no room (a docked zero-size control may still be laid out a pixel wide).
            Visible = Controls.Count > 0;
        }
    }
}
