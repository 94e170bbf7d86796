// Stand-in for the platform's LANDANEX.PT.FpSpeadControl.ColumnInfo: what a grid column (or a
// query-panel field) shows, kept in its header cell's Tag: the DC column definition and the VM
// row (main-grid VmVoucherMainShow or detail-grid VmVoucherDetailCfg) it was built from.
using LANDANEX.DC.Model.Table;
using LANDANEX.VM.Model;

namespace LANDANEX.PT.FpSpeadControl
{
    public class ColumnInfo
    {
        public ColumnInfo(DicTableColumn dicColumn, VmVoucherMainShow vmMainShow)
        {
            DicColumn = dicColumn;
            VmMainShow = vmMainShow;
        }

        public ColumnInfo(DicTableColumn dicColumn, VmVoucherDetailCfg vmDetailCfg)
        {
            DicColumn = dicColumn;
            VmDetailCfg = vmDetailCfg;
        }

        public DicTableColumn DicColumn { get; private set; }

        public VmVoucherMainShow VmMainShow { get; private set; }

        public VmVoucherDetailCfg VmDetailCfg { get; private set; }

        /// <summary>The user may not change the value (a query-panel field fixed by the caller).</summary>
        public bool ForbidModify { get; set; }

        /// <summary>1 = a main-grid column, 2 = a detail-grid column.</summary>
        internal int Level
        {
            get { return VmDetailCfg != null ? 2 : 1; }
        }

        /// <summary>The column's input style, from whichever VM row it has.</summary>
        internal int InputStyle
        {
            get { return VmMainShow != null ? VmMainShow.InputStyle : (VmDetailCfg != null ? VmDetailCfg.InputStyle : 0); }
        }

        /// <summary>1 code, 2 name, 3 "[code]name".</summary>
        internal int ShowStyle
        {
            get { return VmMainShow != null ? VmMainShow.ShowStyle : (VmDetailCfg != null ? VmDetailCfg.ShowStyle : 0); }
        }

        internal bool IsReadOnly
        {
            get { return (VmMainShow != null && VmMainShow.IsReadOnly == 1) || (VmDetailCfg != null && VmDetailCfg.IsReadOnly == 1); }
        }

        internal bool IsMustInput
        {
            get { return VmMainShow != null && VmMainShow.IsMustInput == 1; }
        }

        public ColumnInfo Clone()
        {
            ColumnInfo copy = (ColumnInfo)MemberwiseClone();
            return copy;
        }
    }
}
