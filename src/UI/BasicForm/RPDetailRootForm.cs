/*
 * Extends RPRootForm with the query panel, status bar and detail group built in its constructor.
 */
#region Using Directives
using System.Data.SqlClient;
using System.Windows.Forms;
using LANDANEX.Framework.DTO;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;


#endregion

namespace LANDANEX.SF.UI.BasicForm
{
    /// <summary>
    /// 支付令基于BaseForm的模块
    /// </summary>
    public partial class RPDetailRootForm : RPRootForm
    {

        public RPDetailRootForm()
        {
            // Runs after the base constructor, so 1016x734 replaces its 752x571.
            InitializeComponent();
        }
    }
}
