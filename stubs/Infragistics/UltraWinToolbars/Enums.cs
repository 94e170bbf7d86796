// Stand-in for the Infragistics controls: the enums of Infragistics.Win.UltraWinToolbars that the module's
// designer code sets.
namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public enum ToolDisplayStyle
    {
        ImageAndText,
        ImageAndTextOnRight,
        ImageAndTextOnRightShared,
        ImageAndTextOnRightSelective
    }

    public enum ToolbarStyle
    {
        Office2003,
        WindowsXP
    }
}
