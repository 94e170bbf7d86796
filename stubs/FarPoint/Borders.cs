// Stand-in for the FarPoint Spread grid: cell borders and grid lines (looks only).
using System.Drawing;

namespace FarPoint.Win
{
    public interface IBorder
    {
    }

    public class BevelBorder : IBorder
    {
        internal readonly BevelBorderType Type;

        public BevelBorder(BevelBorderType type)
        {
            Type = type;
        }
    }

    public class CompoundBorder : IBorder
    {
        internal readonly IBorder Inner;
        internal readonly IBorder Outer;

        public CompoundBorder(IBorder inner, IBorder outer)
        {
            Inner = inner;
            Outer = outer;
        }
    }
}

namespace FarPoint.Win.Spread
{
    public class GridLine
    {
        internal readonly GridLineType Type;
        internal readonly Color Color;

        public GridLine(GridLineType type, Color color)
        {
            Type = type;
            Color = color;
        }
    }
}
