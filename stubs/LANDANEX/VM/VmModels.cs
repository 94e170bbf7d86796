// Stand-in for the platform's voucher-model types (LANDANEX.VM.Model): a voucher definition
// (T_VMVOUCHERDEFINE) and the column lists of its main grid, detail grid, selection dialog and
// source (T_VMVOUCHERMAINSHOW, T_VMVOUCHERDETAILCFG, T_VMVOUCHERMAINSELECT, T_VMVOUCHERSOURCE).
namespace LANDANEX.VM.Model
{
    public class VmVoucherDefine
    {
        public int VoucherID { get; set; }

        public string VoucherCode { get; set; }

        public string VoucherName { get; set; }

        public string VoucherCaption { get; set; }

        /// <summary>The DC table id of the voucher's main table.</summary>
        public int VoucherMainTable { get; set; }

        /// <summary>The DC table id of the voucher's detail table (0 when it has none).</summary>
        public int VoucherDetailTable { get; set; }

        /// <summary>A VoucherStyleEnum value.</summary>
        public int VoucherStyle { get; set; }
    }

    public class VmVoucherMainShow
    {
        public int ColumnID { get; set; }

        /// <summary>0 typed, 1 or 2 an element item, 3 a date.</summary>
        public int InputStyle { get; set; }

        /// <summary>1 the item's code, 2 its name, 3 "[code]name".</summary>
        public int ShowStyle { get; set; }

        public int ShowWidth { get; set; }

        public int IsReadOnly { get; set; }

        public int IsMustInput { get; set; }

        public int COMPUTETYPE { get; set; }
    }

    public class VmVoucherDetailCfg
    {
        public int ColumnID { get; set; }

        /// <summary>The grid field code of the column.</summary>
        public string FColCode { get; set; }

        public int InputStyle { get; set; }

        public int ShowStyle { get; set; }

        public int IsReadOnly { get; set; }
    }

    public class VmVoucherMainSelect
    {
        public int ColumnID { get; set; }
    }

    public class VmVoucherSource
    {
        public int ColumnID { get; set; }
    }

    public enum VoucherStyleEnum
    {
        OneToOne = 0,
        OneToMany = 1,
    }

    /// <summary>VmVoucherMainShow.InputStyle values.</summary>
    public enum InputStyleEnum
    {
        InputElement = 0,
        SelectElement = 1,
    }

    /// <summary>The 0/1 flags of the column lists (IsReadOnly, IsMustInput).</summary>
    public enum IsUsedEnum
    {
        NotUsed = 0,
        IsUsed = 1,
    }
}
