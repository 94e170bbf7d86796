// Stand-in for the platform's LANDANEX.PT.WFButtonCtrl.BOInvokeResult: what an action controller's
// <Act>BO step reports back to the workflow button control (success, or the message to show).
namespace LANDANEX.PT.WFButtonCtrl
{
    public class BOInvokeResult
    {
        public BOInvokeResult()
        {
            Success = true;
            ErrMsg = "";
        }

        public bool Success { get; set; }

        public string ErrMsg { get; set; }
    }
}
