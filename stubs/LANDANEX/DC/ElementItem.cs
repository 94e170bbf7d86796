// Stand-in for the platform's LANDANEX.DC.ElementItem: one item of an element (an account set, a
// bill-generation type, ...): its id, code and name (the API spells the name ElemnetItemName).
namespace LANDANEX.DC
{
    public class ElementItem
    {
        public int ElementItemID { get; set; }

        public string ElementItemCode { get; set; }

        public string ElemnetItemName { get; set; }

        /// <summary>The display text, "[code]name".</summary>
        public override string ToString()
        {
            return "[" + ElementItemCode + "]" + ElemnetItemName;
        }
    }
}
