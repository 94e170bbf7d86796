// Stand-in for the HongXin ticket printing service's ITicketService: a ticket printer bound to one
// template file. It raises BeforePrint once, then BeforePrintOnePage / AfterPrintOnePage for each
// page while AfterPrintOnePage reports more pages, then AfterPrint; PrintError on a failure.
using System.Windows.Forms;

namespace HongXin.TMS.DevLibrary
{
    public interface ITicketService
    {
        event BeforePrintEventHandle BeforePrint;
        event BeforePrintOnePageEventHandle BeforePrintOnePage;
        event AfterPrintOnePageEventHandle AfterPrintOnePage;
        event AfterPrintEventHandle AfterPrint;
        event PrintErrorEventHandle PrintError;

        /// <summary>The form the printer's dialogs belong to.</summary>
        Form RelateForm { get; set; }

        /// <summary>Prints the pages under the given job caption.</summary>
        void Print(string caption);

        void Preview();

        /// <summary>Drops every handler attached to the events.</summary>
        void ReleaseEventDelegate();

        void ChangePrintSetting();
        void SavePrintSetting();
        void ChangeOffset();
        void SaveOffset();
        void DesignTemplate();
    }
}
