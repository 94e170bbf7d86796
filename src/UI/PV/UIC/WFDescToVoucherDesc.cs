/*
 * Holds a PreWFDescList of ints together with a VmVoucherDefine and three strings: SourceSumUIC,
 * BillGenType and TypeName. It has no logic beyond getting and setting them.
 */
using System.Collections.Generic;
using LANDANEX.VM.Model;

namespace LANDANEX.SF.UI.PV.UIC
{
    internal class WFDescToVoucherDesc
    {
        private List<int> preWFDescList;
        private VmVoucherDefine voucherDefine;
        private string sourceSumUIC;
        private string billGenType;
        private string typeName;

        public List<int> PreWFDescList
        {
            get { return preWFDescList; }
            set { preWFDescList = value; }
        }

        public VmVoucherDefine VoucherDefine
        {
            get { return voucherDefine; }
            set { voucherDefine = value; }
        }

        public string SourceSumUIC
        {
            get { return sourceSumUIC; }
            set { sourceSumUIC = value; }
        }

        public string BillGenType
        {
            get { return billGenType; }
            set { billGenType = value; }
        }

        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }

        public WFDescToVoucherDesc()
        {
            // Starts as an empty list so callers can add ids without a null check; the setter can
            // still replace it, null included.
            this.preWFDescList = new List<int>();
        }
    }
}
