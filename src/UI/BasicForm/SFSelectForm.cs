/*
 * Empty base selection form whose constructor only applies designer settings.
 */
using System.Windows.Forms;

namespace LANDANEX.SF.UI.BasicForm
{
    public partial class SFSelectForm : SFRootForm
    { 
        public SFSelectForm()
        {
            InitializeComponent();
        }
    }
}
