// Stand-in for the Infragistics controls: a toolbar of Infragistics.Win.UltraWinToolbars, shown as a
// WinForms ToolStrip with one item per tool (a ToolStripButton for a ButtonTool, a ToolStripLabel for a
// LabelTool) and a separator before each tool that starts a group.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class UltraToolbar
    {
        private readonly ToolStrip strip = new ToolStrip();
        private readonly ToolbarSettings settings = new ToolbarSettings();
        private readonly ToolsCollection tools;
        private readonly Dictionary<ToolBase, ToolItems> items = new Dictionary<ToolBase, ToolItems>();
        private UltraToolbarsManager manager;

        public UltraToolbar(string key)
        {
            tools = new ToolsCollection(this);
            strip.Name = key;
            strip.Dock = DockStyle.Top;
            // The grip is hidden and the strip cannot be dragged or floated, unlike the real
            // toolbar, which a user can move between dock areas.
            strip.GripStyle = ToolStripGripStyle.Hidden;
        }

        public ToolbarSettings Settings
        {
            get { return settings; }
        }

        public ToolsCollection Tools
        {
            get { return tools; }
        }

        /// <summary>
        /// DockedColumn and DockedRow are only stored in this stub; the real toolbar is placed at
        /// that row and column of its dock area, while here the order comes from the toolbar's
        /// index in the manager's collection.
        /// </summary>
        public int DockedColumn { get; set; }

        public int DockedRow { get; set; }

        public string Text
        {
            get { return strip.Text; }
            set { strip.Text = value; }
        }

        internal ToolStrip Strip
        {
            get { return strip; }
        }

        internal UltraToolbarsManager Manager
        {
            get { return manager; }
            set { manager = value; }
        }

        internal void ToolsAdded(IEnumerable<ToolBase> added)
        {
            foreach (ToolBase tool in added)
            {
                tool.Changed += OnToolChanged;
            }
            OnToolChanged(this, EventArgs.Empty);
        }

        private void OnToolChanged(object sender, EventArgs e)
        {
            if (manager != null)
            {
                manager.RefreshToolbars();
            }
        }

        /// <summary>Bring the ToolStrip's items in line with the tools and their props.</summary>
        internal void Sync(ImageList images)
        {
            List<ToolStripItem> wanted = new List<ToolStripItem>();
            for (int i = 0; i < tools.Count; i++)
            {
                ToolBase tool = tools[i];
                ToolItems ti;
                if (!items.TryGetValue(tool, out ti))
                {
                    ti = CreateItems(tool);
                    items.Add(tool, ti);
                }
                SharedProps props = tool.SharedProps;
                if (tool.InstanceProps.IsFirstInGroup && i > 0)
                {
                    ti.Separator.Available = props.Visible;
                    wanted.Add(ti.Separator);
                }
                ToolStripItem item = ti.Item;
                item.Text = string.IsNullOrEmpty(props.Caption) ? tool.Key : props.Caption;
                item.ToolTipText = props.ToolTipText;
                item.Enabled = props.Enabled;
                item.Available = props.Visible;
                object source = props.AppearancesSmall.Appearance == null ? null : props.AppearancesSmall.Appearance.Image;
                if (!Equals(source, ti.ImageSource) || images != ti.ImageList)
                {
                    ti.ImageSource = source;
                    ti.ImageList = images;
                    item.Image = ResolveImage(source, images);
                }
                wanted.Add(item);
            }

            bool same = wanted.Count == strip.Items.Count;
            for (int i = 0; same && i < wanted.Count; i++)
            {
                same = strip.Items[i] == wanted[i];
            }
            if (!same)
            {
                strip.SuspendLayout();
                strip.Items.Clear();
                strip.Items.AddRange(wanted.ToArray());
                strip.ResumeLayout(true);
            }
        }

        private ToolItems CreateItems(ToolBase tool)
        {
            ToolItems ti = new ToolItems();
            ti.Item = tool.CreateItem();
            ti.Item.Name = tool.Key;
            ti.Separator = new ToolStripSeparator();
            if (tool is ButtonTool)
            {
                ToolStripItem item = ti.Item;
                item.Click += delegate
                {
                    // A disabled or hidden button is not clicked (PerformClick included).
                    if (manager != null && item.Enabled && item.Available)
                    {
                        manager.OnToolClick(new ToolClickEventArgs(tool));
                    }
                };
            }
            return ti;
        }

        /// <summary>An int is an index into the image list (no image when the list lacks it); an Image is itself.</summary>
        private static Image ResolveImage(object source, ImageList images)
        {
            Image image = source as Image;
            if (image != null)
            {
                return image;
            }
            if (source is int && images != null)
            {
                int index = (int)source;
                if (index >= 0 && index < images.Images.Count)
                {
                    return images.Images[index];
                }
            }
            return null;
        }

        private class ToolItems
        {
            public ToolStripItem Item;
            public ToolStripSeparator Separator;
            public object ImageSource;
            public ImageList ImageList;
        }
    }

    /// <summary>A toolbar's docking and display settings; set by the designer and kept.</summary>
    public class ToolbarSettings
    {
        /// <summary>
        /// These values are kept, but nothing in this stub acts on them; in the real control they
        /// govern the caption, docking, floating, hiding and customizing of the toolbar.
        /// </summary>
        internal ToolbarSettings()
        {
        }

        public TextPlacement CaptionPlacement { get; set; }

        public DefaultableBoolean AllowCustomize { get; set; }

        public DefaultableBoolean AllowDockTop { get; set; }

        public DefaultableBoolean AllowDockBottom { get; set; }

        public DefaultableBoolean AllowDockLeft { get; set; }

        public DefaultableBoolean AllowDockRight { get; set; }

        public DefaultableBoolean AllowFloating { get; set; }

        public DefaultableBoolean AllowHiding { get; set; }

        public ToolDisplayStyle ToolDisplayStyle { get; set; }
    }

    /// <summary>The tools placed on one toolbar, in order.</summary>
    public class ToolsCollection
    {
        private readonly UltraToolbar owner;
        private readonly List<ToolBase> tools = new List<ToolBase>();

        internal ToolsCollection(UltraToolbar owner)
        {
            this.owner = owner;
        }

        /// <summary>The tool on this toolbar with this key; KeyNotFoundException when there is none.</summary>
        public ToolBase this[string key]
        {
            get
            {
                foreach (ToolBase tool in tools)
                {
                    if (tool.Key == key)
                    {
                        return tool;
                    }
                }
                throw new KeyNotFoundException("No tool with key '" + key + "' on this toolbar.");
            }
        }

        internal ToolBase this[int index]
        {
            get { return tools[index]; }
        }

        internal int Count
        {
            get { return tools.Count; }
        }

        public void AddRange(ToolBase[] newTools)
        {
            if (newTools == null)
            {
                throw new ArgumentNullException("newTools");
            }
            List<ToolBase> added = new List<ToolBase>();
            foreach (ToolBase tool in newTools)
            {
                if (tool != null && !tools.Contains(tool))
                {
                    tools.Add(tool);
                    added.Add(tool);
                }
            }
            owner.ToolsAdded(added);
        }
    }
}
