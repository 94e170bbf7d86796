/*
 * Declares the internal action contract for bill forms. The add, modify, delete, check and down
 * actions share one shape: a bool-returning pre step that takes a WFActionDesc, a BO step that
 * takes a BOInvokeResult and returns a list of ints, and a void UI step. The remaining members are
 * parameterless commands.
 */
using System.Collections.Generic;
using LANDANEX.WF.Model;
using System.Windows.Forms;
using LANDANEX.PT.WFButtonCtrl;

namespace LANDANEX.SF.UI.BasicUIC
{
    interface ISFActionUIC
    {
        bool PreAddUI(WFActionDesc actionDesc);
        List<int> AddBO(BOInvokeResult boInvokeResult);
        void AddUI(WFActionDesc actionDesc);

        bool PreModiUI(WFActionDesc actionDesc);
        List<int> ModiBO(BOInvokeResult boInvokeResult);
        void ModiUI(WFActionDesc actionDesc);

        bool PreDelUI(WFActionDesc actionDesc);
        List<int> DelBO(BOInvokeResult boInvokeResult);
        void DelUI(WFActionDesc actionDesc);

        /// <summary>
        /// Check and uncheck have separate pre steps but share CheckBO and CheckUI, and down and
        /// undown below follow the same pattern.
        /// </summary>
        bool PreCheckUI(WFActionDesc actionDesc);
        bool PreUnCheckUI(WFActionDesc actionDesc);
        List<int> CheckBO(BOInvokeResult boInvokeResult);

        void CheckUI(WFActionDesc actionDesc);

        bool PreDownUI(WFActionDesc actionDesc);
        bool PreUnDownUI(WFActionDesc actionDesc);
        List<int> DownBO(BOInvokeResult boInvokeResult);
        void DownUI(WFActionDesc actionDesc);

        void QueryBill();//查询单据
        void GetBillHistory();//查询单据历史
        void SaveBill();
        void Cancel();
        void Preview();
        void SelectAllBill();
        void UnSelectAllBill();
        void CloseForm();//关闭窗口
        void CancelAddData();
        void CancelEditData();
        void SaveExcelFile();//保存为EXCEL
    }
}
