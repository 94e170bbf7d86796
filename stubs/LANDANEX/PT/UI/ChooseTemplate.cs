// Stand-in for the platform's LANDANEX.PT.UI.ChooseTemplate: pick one of the print templates set up
// for a voucher (T_PUBVOUCHERPRINT); the first is the default.
using System.Data;
using System.Windows.Forms;
using LANDANEX.Common;

namespace LANDANEX.PT.UI
{
    public class ChooseTemplate : PickListForm
    {
        private readonly string defaultTemplateCode = "";

        public ChooseTemplate(int voucherId)
            : base("选择打印模板", "模板", "说明")
        {
            DataTable templates = PlatformData.Query("SELECT PRINTTEMPLATE, MEMO FROM " + PlatformData.T("T_PUBVOUCHERPRINT")
                + " WHERE VOUCHERID = ? ORDER BY VOUCHERPRINTID", voucherId);
            foreach (DataRow row in templates.Rows)
                AddRow(PlatformData.Str(row, "PRINTTEMPLATE") ?? "", PlatformData.Str(row, "MEMO") ?? "");
            if (templates.Rows.Count > 0)
                defaultTemplateCode = PlatformData.Str(templates.Rows[0], "PRINTTEMPLATE") ?? "";
        }

        public int TemplateCount
        {
            get { return ListView.Items.Count; }
        }

        public string DefaultTemplateCode
        {
            get { return defaultTemplateCode; }
        }

        /// <summary>The template picked ("" when none is).</summary>
        public string SelectTemplateCode
        {
            get { return DialogResult == DialogResult.OK && ListView.SelectedItems.Count > 0 ? ListView.SelectedItems[0].Text : ""; }
        }
    }
}
