// Stand-in for the platform's UtilityNumPub: named whole-number constants the UI code uses
// (60 is the phrase code the bill screens read balances under).
namespace LANDANEX.PT.UIControl
{
    public static class UtilityNumPub
    {
        public static int MinusOne { get { return -1; } }
        public static int Zero { get { return 0; } }
        public static int One { get { return 1; } }
        public static int Two { get { return 2; } }
        public static int Three { get { return 3; } }
        public static int Sixty { get { return 60; } }
    }
}
