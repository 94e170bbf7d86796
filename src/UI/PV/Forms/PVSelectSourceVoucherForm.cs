/*
 * Form half whose constructor runs the base constructor, then builds the grids, toolbar and
 * settings panel.
 */
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using Infragistics.Win.UltraWinTree;
using Microsoft.VisualBasic;
using LANDANEX.SF.UI.BasicForm;

namespace LANDANEX.SF.UI.PV.Forms
{
	internal partial class PVSelectSourceVoucherForm : RPSelectSourceVoucherRootForm
	{
		public PVSelectSourceVoucherForm() : base()
		{
			// Builds the designer controls once the base form is constructed.
			InitializeComponent();
		}
	}
}
