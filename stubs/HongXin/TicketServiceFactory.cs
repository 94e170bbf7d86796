// Stand-in for the HongXin ticket printing service's factory. The real factory hands out a ticket
// service for a template file once the licence key it is given checks out. No licence key exists
// for this stand-in, so the check refuses every key and no ticket service is ever handed out.
using System;
using System.Windows.Forms;

namespace HongXin.TMS.DevLibrary
{
    public static class TicketServiceFactory
    {
        public static ITicketService GetTicketService(Form owner, string templateFile, string licenseKey)
        {
            throw new UnauthorizedAccessException(string.IsNullOrEmpty(licenseKey)
                ? "未提供票据打印服务授权码。"
                : "票据打印服务授权码无效：" + licenseKey);
        }
    }
}
