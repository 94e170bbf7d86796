/*
 * Prints pay vouchers from the PV screen and checks, page by page, the values that printing hands
 * to the ticket template's controls. Two RecordingTicketService instances, standard and
 * telegraphic, live for the whole run. The constructor, which runs before each test, puts them
 * into the client cache and empties their pages. Print answers the print dialog, and each test
 * then compares the recorded pages with the vouchers it made through PayVoucherTests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HongXin.TMS.DevLibrary;
using LANDANEX.PT.CacheManager;
using LANDANEX.SF.UI.PV.Forms;
using Xunit;

namespace LANDANEX.SF.Tests.PV
{
    /// <summary>
    /// Printing pay vouchers behind the ticket service's licence check: the test's own ticket
    /// service sits in the client cache under the key VoucherPrint reads first, and records what
    /// each page hands to the template's controls.
    /// </summary>
    [Collection("PayVoucherScreens")]
    public class VoucherPrintTests
    {
        /// <summary>A ticket service that prints each page into a list of control values.</summary>
        private class RecordingTicketService : ITicketService
        {
            public readonly List<Dictionary<string, object>> Pages = new List<Dictionary<string, object>>();
            public readonly List<string> Captions = new List<string>();

            public event BeforePrintEventHandle BeforePrint;
            public event BeforePrintOnePageEventHandle BeforePrintOnePage;
            public event AfterPrintOnePageEventHandle AfterPrintOnePage;
            public event AfterPrintEventHandle AfterPrint;
            public event PrintErrorEventHandle PrintError;

            public Form RelateForm { get; set; }

            public void Print(string caption)
            {
                Captions.Add(caption);
                if (BeforePrint != null) BeforePrint(new BeforePrintArgs());
                // Pages start at 1 and continue until the AfterPrintOnePage handler leaves
                // HasMorePages false. Neither page event is null-checked, so both need a handler
                // before Print is called.
                for (int page = 1; ; page++)
                {
                    BeforePrintOnePageArgs before = new BeforePrintOnePageArgs(page);
                    BeforePrintOnePage(before);
                    // ControlValues is copied into a new dictionary for each page, so the recorded
                    // page keeps the values it had when it was printed.
                    Pages.Add(new Dictionary<string, object>(before.ControlValues));
                    AfterPrintOnePageArgs after = new AfterPrintOnePageArgs(page);
                    AfterPrintOnePage(after);
                    if (!after.HasMorePages)
                        break;
                }
                if (AfterPrint != null) AfterPrint(new AfterPrintArgs());
            }

            /// <summary>
            /// Preview records the caption "preview" and prints exactly as Print does.
            /// </summary>
            public void Preview() { Print("preview"); }
            public void ReleaseEventDelegate() { BeforePrint = null; BeforePrintOnePage = null; AfterPrintOnePage = null; AfterPrint = null; PrintError = null; }
            /// <summary>
            /// The settings and design members do nothing, and PrintError is never raised.
            /// </summary>
            public void ChangePrintSetting() { }
            public void SavePrintSetting() { }
            public void ChangeOffset() { }
            public void SaveOffset() { }
            public void DesignTemplate() { }
        }

        /// <summary>
        /// These instances are static, so they are shared by every test in the class.
        /// </summary>
        private static readonly RecordingTicketService Standard = new RecordingTicketService();
        private static readonly RecordingTicketService Telegraphic = new RecordingTicketService();

        public VoucherPrintTests()
        {
            // The services are registered again for each test. Pages are cleared, but Captions
            // keeps growing across tests.
            ClientCacheManager.AddCacheObject("RP_Print_YSBKPZ.TIC", Standard);
            ClientCacheManager.AddCacheObject("RP_Print_YSBKPZ_DH.TIC", Telegraphic);
            Standard.Pages.Clear();
            Telegraphic.Pages.Clear();
        }

        /// <summary>Clicks Print and fills the print dialog: the scheme, the print date, the standard / telegraphic choice.</summary>
        private static void Print(PVManageForm form, string scheme, DateTime date, bool byAgency)
        {
            PayVoucherTests.Click(form, "Print", f =>
            {
                // A window with no ComboBox, such as a message box, is simply answered OK. In the
                // print dialog, the scheme is picked by item text, and FindIndex gives -1 if no
                // item matches. The first DateTimePicker takes the date, the first CheckBox sets
                // the by-agency choice, and the button whose text starts with 确 confirms.
                ComboBox type = UiDriver.Find<ComboBox>(f).FirstOrDefault();
                if (type == null)
                    return DialogResult.OK;
                type.SelectedIndex = type.Items.Cast<object>().ToList().FindIndex(o => o.ToString() == scheme);
                UiDriver.Find<DateTimePicker>(f).First().Value = date;
                UiDriver.Find<CheckBox>(f).First().Checked = byAgency;
                UiDriver.Find<Button>(f).First(b => b.Text.StartsWith("确")).PerformClick();
                return DialogResult.OK;
            });
        }

        [Fact]
        public void TicksVouchersPrintThroughTheFieldMappingWithThePrintDate()
        {
            PVManageForm form = PayVoucherTests.Open("PV");
            try
            {
                string first = PayVoucherTests.NewVoucher(form, 11001, 10m, 20m);
                string second = PayVoucherTests.NewVoucher(form, 11001, 5m);
                PayVoucherTests.Tick(form, first);
                PayVoucherTests.Tick(form, second);
                DateTime date = new DateTime(2024, 3, 15);
                Print(form, "付款凭证（标准格式）", date, false);

                // Because Captions accumulates across tests, only the last caption is compared.
                Assert.Equal(new[] { "财政专户付款凭证" }, Standard.Captions.Skip(Standard.Captions.Count - 1));
                // There is one page per ticked voucher, in tick order. Without the by-agency
                // choice, nothing goes to the telegraphic service.
                Assert.Equal(2, Standard.Pages.Count);
                Assert.Empty(Telegraphic.Pages);
                Dictionary<string, object> page = Standard.Pages[0];
                // Template controls: the scheme's field mapping, the agency through its item table, the print date.
                Assert.Equal(new[] { "DATPRINTDATE", "txtAgency", "txtAmt", "txtDigest", "txtPayNo", "txtReciAccount", "txtReciBank", "txtReciName" },
                    page.Keys.OrderBy(k => k, StringComparer.Ordinal).ToArray());
                Assert.Equal(first, page["txtPayNo"]);
                Assert.Equal("市教育局", page["txtAgency"]);
                // The first voucher summed 10 + 20, so its amount is 30.
                Assert.Equal(30m, Convert.ToDecimal(page["txtAmt"]));
                Assert.Equal("市第二中学", page["txtReciName"]);
                Assert.Equal("6228000055550001", page["txtReciAccount"]);
                // Only the date part is compared, so any time of day on the print date passes.
                Assert.Equal(date, ((DateTime)page["DATPRINTDATE"]).Date);
                Assert.Equal(second, Standard.Pages[1]["txtPayNo"]);
            }
            finally
            {
                PayVoucherTests.Close(form);
            }
        }

        [Fact]
        public void ByAgencyTheLocalOnesPrintStandardAndTheOthersTelegraphic()
        {
            PVManageForm form = PayVoucherTests.Open("PV");
            try
            {
                string local = PayVoucherTests.NewVoucher(form, 11001, 8m);
                string away = PayVoucherTests.NewVoucher(form, 11002, 9m);
                PayVoucherTests.Tick(form, local);
                PayVoucherTests.Tick(form, away);
                Print(form, "付款凭证（标准格式）", DateTime.Today, true);

                // With the by-agency choice, the agency 11001 voucher prints standard and the
                // 11002 voucher prints telegraphic. The telegraphic page also carries the bank
                // number 105009 from the outgo line.
                Assert.Equal(new[] { local }, Standard.Pages.Select(p => p["txtPayNo"]).ToArray());
                Assert.Equal(new[] { away }, Telegraphic.Pages.Select(p => p["txtPayNo"]).ToArray());
                Assert.Equal("驻京办事处", Telegraphic.Pages[0]["txtAgency"]);
                Assert.Equal("105009", Telegraphic.Pages[0]["txtReciBankNo"]);
            }
            finally
            {
                PayVoucherTests.Close(form);
            }
        }
    }
}
