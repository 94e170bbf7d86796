// Stand-in for the platform's names of VmVoucherMainShow.InputStyle values (VM numbering: 0 typed,
// 1 and 2 an element item picked from a list, 3 a date), as two older spellings use them.
namespace LANDANEX.PT.FpSpeadControl
{
    public class emVoucherInputStyleType
    {
        public enum InputStyle
        {
            emInputText = 0,
            emSelectElement = 1,
            emSelectElementWithoutPlaceholder = 2,
            emInputDate = 3,
        }
    }

    public class GlobalTypeDefine
    {
        public enum MVInputStyle
        {
            IsInputText = 0,
            IsSelectItemWithPlaceholder = 1,
            IsSelectItemWithoutPlaceholder = 2,
            IsInputDate = 3,
        }
    }
}
