// Stand-in for the Infragistics controls: the appearance object and the shared enums of Infragistics.Win
// that the module's designer code sets.
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>Look of a tool or editor. <see cref="Image"/> is an index into the owner's image list, or an Image.</summary>
    public class Appearance
    {
        public Appearance()
        {
            BackColor = Color.Empty;
        }

        public object Image { get; set; }

        public Color BackColor { get; set; }
    }

    public enum DefaultableBoolean
    {
        False,
        True
    }

    public enum TextPlacement
    {
        None,
        Left,
        Right,
        Top,
        Above,
        North,
        After,
        LeftOfImage,
        RightOfImage,
        AboveImage,
        BelowImage
    }
}
