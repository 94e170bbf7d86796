// Stand-in for what FpSpreadStyle.GetCCID returns: a row's CCID, which the module's callers take
// both as an int and as a string.
namespace LANDANEX.PT.FpSpeadControl
{
    public struct CCIDValue
    {
        private readonly int ccid;

        public CCIDValue(int ccid)
        {
            this.ccid = ccid;
        }

        public static implicit operator int(CCIDValue value)
        {
            return value.ccid;
        }

        public static implicit operator string(CCIDValue value)
        {
            return value.ccid.ToString();
        }

        public override string ToString()
        {
            return ccid.ToString();
        }
    }
}
