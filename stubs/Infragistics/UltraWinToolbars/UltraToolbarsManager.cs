// Stand-in for the Infragistics controls: the toolbars manager of Infragistics.Win.UltraWinToolbars.
// It holds the root tools (the tools' shared props, by key) and the toolbars; each toolbar shows as a
// ToolStrip docked at the top of the manager's top dock area, or, with no dock area, directly in
// DockWithinContainer. A click on a button raises ToolClick with the tool, whose Key is the key it was
// made with.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private readonly ToolbarsCollection toolbars;
        private readonly RootToolsCollection tools;
        private readonly List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
        private Control dockWithinContainer;
        private ImageList imageListSmall;
        private Control directHost;
        private bool initializing;
        private bool refreshing;

        public UltraToolbarsManager(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
            toolbars = new ToolbarsCollection(this);
            tools = new RootToolsCollection(this);
        }

        public event ToolClickEventHandler ToolClick;

        public ToolbarsCollection Toolbars
        {
            get { return toolbars; }
        }

        public RootToolsCollection Tools
        {
            get { return tools; }
        }

        /// <summary>The control (form or panel) the toolbars dock in.</summary>
        public Control DockWithinContainer
        {
            get { return dockWithinContainer; }
            set
            {
                dockWithinContainer = value;
                RefreshToolbars();
            }
        }

        /// <summary>Images for the tools: AppearancesSmall.Appearance.Image indexes this list.</summary>
        public ImageList ImageListSmall
        {
            get { return imageListSmall; }
            set
            {
                imageListSmall = value;
                RefreshToolbars();
            }
        }

        /// <summary>
        /// ImageListLarge, DesignerFlags, ShowFullMenusDelay, MdiMergeable and Style are only
        /// stored in this stub; the real manager uses them for large images, menus, MDI merging and
        /// the toolbars' look.
        /// </summary>
        public ImageList ImageListLarge { get; set; }

        public int DesignerFlags { get; set; }

        public int ShowFullMenusDelay { get; set; }

        public bool MdiMergeable { get; set; }

        public ToolbarStyle Style { get; set; }

        internal void OnToolClick(ToolClickEventArgs e)
        {
            ToolClickEventHandler handler = ToolClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void AddDockArea(UltraToolbarsDockArea area)
        {
            if (!dockAreas.Contains(area))
            {
                dockAreas.Add(area);
            }
            RefreshToolbars();
        }

        internal void RemoveDockArea(UltraToolbarsDockArea area)
        {
            dockAreas.Remove(area);
            RefreshToolbars();
        }

        /// <summary>Share root tools' props with the toolbar tools of the same key, update every ToolStrip and dock it.</summary>
        internal void RefreshToolbars()
        {
            if (initializing || refreshing)
            {
                return;
            }
            refreshing = true;
            try
            {
                for (int i = 0; i < toolbars.Count; i++)
                {
                    UltraToolbar toolbar = toolbars[i];
                    for (int j = 0; j < toolbar.Tools.Count; j++)
                    {
                        ToolBase tool = toolbar.Tools[j];
                        ToolBase root = tools.Find(tool.Key);
                        tool.BindTo(root == null ? null : root.OwnProps);
                    }
                }
                for (int i = 0; i < toolbars.Count; i++)
                {
                    toolbars[i].Sync(imageListSmall);
                }
                PlaceToolbars();
            }
            finally
            {
                refreshing = false;
            }
        }

        /// <summary>
        /// Only the first dock area docked at the top receives toolbars; bottom, left and right
        /// areas stay empty and hidden in this stub, unlike the real manager, which puts each
        /// toolbar in the dock area for its own docked position.
        /// </summary>
        private void PlaceToolbars()
        {
            Control host = null;
            foreach (UltraToolbarsDockArea area in dockAreas)
            {
                if (area.DockedPosition == DockedPosition.Top)
                {
                    host = area;
                    break;
                }
            }
            SetDirectHost(host == null ? dockWithinContainer : null);
            if (host == null)
            {
                host = dockWithinContainer;
            }
            if (host == null)
            {
                return;
            }
            // Toolbar 0 outermost: docking runs from the last child to the first, so the strips go last,
            // toolbar 0 at the very end.
            for (int i = toolbars.Count - 1; i >= 0; i--)
            {
                ToolStrip strip = toolbars[i].Strip;
                if (strip.Parent != host)
                {
                    host.Controls.Add(strip);
                }
                int wantedIndex = host.Controls.Count - 1 - i;
                if (host.Controls.GetChildIndex(strip) != wantedIndex)
                {
                    host.Controls.SetChildIndex(strip, wantedIndex);
                }
            }
        }

        /// <summary>With no dock area the strips sit in the container itself and must stay its outermost controls.</summary>
        private void SetDirectHost(Control host)
        {
            if (directHost == host)
            {
                return;
            }
            if (directHost != null)
            {
                directHost.ControlAdded -= OnDirectHostControlAdded;
            }
            directHost = host;
            if (directHost != null)
            {
                directHost.ControlAdded += OnDirectHostControlAdded;
            }
        }

        private void OnDirectHostControlAdded(object sender, ControlEventArgs e)
        {
            if (!(e.Control is ToolStrip) || !OwnsStrip((ToolStrip)e.Control))
            {
                RefreshToolbars();
            }
        }

        private bool OwnsStrip(ToolStrip strip)
        {
            for (int i = 0; i < toolbars.Count; i++)
            {
                if (toolbars[i].Strip == strip)
                {
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetDirectHost(null);
            }
            base.Dispose(disposing);
        }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            RefreshToolbars();
        }
    }

    public class ToolbarsCollection
    {
        private readonly UltraToolbarsManager owner;
        private readonly List<UltraToolbar> toolbars = new List<UltraToolbar>();

        internal ToolbarsCollection(UltraToolbarsManager owner)
        {
            this.owner = owner;
        }

        public UltraToolbar this[int index]
        {
            get { return toolbars[index]; }
        }

        internal int Count
        {
            get { return toolbars.Count; }
        }

        public void AddRange(UltraToolbar[] newToolbars)
        {
            if (newToolbars == null)
            {
                throw new ArgumentNullException("newToolbars");
            }
            foreach (UltraToolbar toolbar in newToolbars)
            {
                if (toolbar != null && !toolbars.Contains(toolbar))
                {
                    toolbar.Manager = owner;
                    toolbars.Add(toolbar);
                }
            }
            owner.RefreshToolbars();
        }
    }

    /// <summary>The manager's root tools: one per key, holding the props its toolbar placements share.</summary>
    public class RootToolsCollection
    {
        private readonly UltraToolbarsManager owner;
        private readonly List<ToolBase> tools = new List<ToolBase>();

        internal RootToolsCollection(UltraToolbarsManager owner)
        {
            this.owner = owner;
        }

        public void AddRange(ToolBase[] newTools)
        {
            if (newTools == null)
            {
                throw new ArgumentNullException("newTools");
            }
            foreach (ToolBase tool in newTools)
            {
                if (tool == null || tools.Contains(tool))
                {
                    continue;
                }
                if (Find(tool.Key) != null)
                {
                    throw new ArgumentException("A tool with key '" + tool.Key + "' is already in the manager's tools.");
                }
                tools.Add(tool);
            }
            owner.RefreshToolbars();
        }

        internal ToolBase Find(string key)
        {
            foreach (ToolBase tool in tools)
            {
                if (tool.Key == key)
                {
                    return tool;
                }
            }
            return null;
        }
    }
}
