// Stand-in for the platform's LANDANEX.DC.Enum.VoucherQueryColumn: which grid of a voucher a column
// belongs to (the grid style's 1 = main, 2 = detail).
namespace LANDANEX.DC.Enum
{
    public enum VoucherQueryColumn
    {
        MainVoucher = 1,
        DetailVoucher = 2,
    }
}
