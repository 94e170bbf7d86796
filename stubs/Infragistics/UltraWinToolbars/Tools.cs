// Stand-in for the Infragistics controls: the toolbar tools of Infragistics.Win.UltraWinToolbars.
// A tool is known by its key. A tool placed on a toolbar shares the SharedProps (caption, image, enabled,
// visible, tooltip) of the manager's root tool with the same key, so setting them on either shows on the
// toolbar's button; a tool with no root tool keeps its own.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public abstract class ToolBase
    {
        private readonly SharedProps ownProps = new SharedProps();
        private readonly InstanceProps instanceProps;
        private SharedProps sharedProps;

        protected ToolBase(string key)
        {
            Key = key;
            instanceProps = new InstanceProps(this);
            sharedProps = ownProps;
            sharedProps.Changed += OnSharedPropsChanged;
        }

        public string Key { get; private set; }

        public SharedProps SharedProps
        {
            get { return sharedProps; }
        }

        public SharedProps SharedPropsInternal
        {
            get { return sharedProps; }
        }

        public InstanceProps InstanceProps
        {
            get { return instanceProps; }
        }

        /// <summary>Raised when anything that shows on this tool's button changes.</summary>
        internal event EventHandler Changed;

        /// <summary>This tool's own props: what a toolbar tool with the same key shares when this is a root tool.</summary>
        internal SharedProps OwnProps
        {
            get { return ownProps; }
        }

        /// <summary>Share <paramref name="props"/> (a root tool's), or go back to this tool's own when null.</summary>
        internal void BindTo(SharedProps props)
        {
            SharedProps target = props ?? ownProps;
            if (target == sharedProps)
            {
                return;
            }
            sharedProps.Changed -= OnSharedPropsChanged;
            sharedProps = target;
            sharedProps.Changed += OnSharedPropsChanged;
            RaiseChanged();
        }

        internal abstract ToolStripItem CreateItem();

        internal void RaiseChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void OnSharedPropsChanged(object sender, EventArgs e)
        {
            RaiseChanged();
        }
    }

    /// <summary>A push button; a click raises the manager's ToolClick with this tool.</summary>
    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key)
            : base(key)
        {
        }

        internal override ToolStripItem CreateItem()
        {
            return new ToolStripButton();
        }
    }

    /// <summary>A caption on the toolbar; it raises no ToolClick.</summary>
    public class LabelTool : ToolBase
    {
        public LabelTool(string key)
            : base(key)
        {
        }

        internal override ToolStripItem CreateItem()
        {
            return new ToolStripLabel();
        }
    }

    /// <summary>What a tool shows, shared by every placement of the tool's key.</summary>
    public class SharedProps
    {
        private readonly AppearancesSmall appearancesSmall;
        private string caption;
        private string toolTipText;
        private bool enabled = true;
        private bool visible = true;

        internal SharedProps()
        {
            appearancesSmall = new AppearancesSmall(this);
        }

        internal event EventHandler Changed;

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                RaiseChanged();
            }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                RaiseChanged();
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                RaiseChanged();
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                RaiseChanged();
            }
        }

        /// <summary>The small image: AppearancesSmall.Appearance.Image, an index into the manager's ImageListSmall.</summary>
        public AppearancesSmall AppearancesSmall
        {
            get { return appearancesSmall; }
        }

        public ToolDisplayStyle DisplayStyle { get; set; }

        public string CustomizerCaption { get; set; }

        public string CustomizerDescription { get; set; }

        internal void RaiseChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    public class AppearancesSmall
    {
        private readonly SharedProps owner;
        private Appearance appearance;

        internal AppearancesSmall(SharedProps owner)
        {
            this.owner = owner;
        }

        public Appearance Appearance
        {
            get { return appearance; }
            set
            {
                appearance = value;
                owner.RaiseChanged();
            }
        }
    }

    /// <summary>What belongs to one placement of a tool on a toolbar.</summary>
    public class InstanceProps
    {
        private readonly ToolBase tool;
        private bool isFirstInGroup;

        internal InstanceProps(ToolBase tool)
        {
            this.tool = tool;
        }

        /// <summary>A separator goes before the tool on its toolbar.</summary>
        public bool IsFirstInGroup
        {
            get { return isFirstInGroup; }
            set
            {
                isFirstInGroup = value;
                tool.RaiseChanged();
            }
        }
    }

    public class ToolClickEventArgs : EventArgs
    {
        internal ToolClickEventArgs(ToolBase tool)
        {
            Tool = tool;
        }

        public ToolBase Tool { get; private set; }
    }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
}
