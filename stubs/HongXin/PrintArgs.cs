// Stand-in for the HongXin ticket printing service's event arguments and handler delegates (one
// argument, no sender).
using System;
using System.Collections.Generic;

namespace HongXin.TMS.DevLibrary
{
    public delegate void BeforePrintEventHandle(BeforePrintArgs e);
    public delegate void BeforePrintOnePageEventHandle(BeforePrintOnePageArgs e);
    public delegate void AfterPrintOnePageEventHandle(AfterPrintOnePageArgs e);
    public delegate void AfterPrintEventHandle(AfterPrintArgs e);
    public delegate void PrintErrorEventHandle(PrintErrorArgs e);

    public class BeforePrintArgs : EventArgs
    {
    }

    public class AfterPrintArgs : EventArgs
    {
    }

    /// <summary>Before one page prints: the handler fills ControlValues (template control name → value).</summary>
    public class BeforePrintOnePageArgs : EventArgs
    {
        private readonly int printPageSNO;

        public BeforePrintOnePageArgs(int printPageSNO)
        {
            this.printPageSNO = printPageSNO;
        }

        /// <summary>The page's number, from 1.</summary>
        public int PrintPageSNO
        {
            get { return printPageSNO; }
        }

        public IDictionary<string, object> ControlValues { get; set; }
    }

    /// <summary>After one page printed: the handler says whether more pages follow.</summary>
    public class AfterPrintOnePageArgs : EventArgs
    {
        private readonly int printPageSNO;

        public AfterPrintOnePageArgs(int printPageSNO)
        {
            this.printPageSNO = printPageSNO;
        }

        public int PrintPageSNO
        {
            get { return printPageSNO; }
        }

        public bool HasMorePages { get; set; }
    }

    public class PrintErrorArgs : EventArgs
    {
    }
}
