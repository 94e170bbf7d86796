/*
 * Declares print event delegates. Each one passes an event-args type from HongXin.TMS.DevLibrary
 * together with a VoucherPrint.
 */
using System.Data;
using HongXin.TMS.DevLibrary;

namespace LANDANEX.SF.UI.BasicUIC
{
    public delegate void VoucherPrintErrorEventHandle(PrintErrorArgs e, VoucherPrint vp);

    public delegate void VoucherAfterPrintOnePageEventHandle(AfterPrintOnePageArgs e, VoucherPrint vp);

    public delegate void VoucherAfterPrintEventHandle(AfterPrintArgs e, VoucherPrint vp);

    /// <summary>
    /// Only the before-one-page handler also receives a cached DataTable of print data.
    /// </summary>
    public delegate void VoucherBeforePrintOnePageEventHandle(BeforePrintOnePageArgs e, VoucherPrint vp, DataTable cachedPrintData);

    public delegate void VoucherBeforePrintEventHandle(BeforePrintArgs e, VoucherPrint vp);

    public delegate void SetSpecialValuesEventHandle(SetSpecialValuesArgs e, VoucherPrint vp);
}
