// Stand-in helper for the platform's pick dialogs (LANDANEX.PT.UI): a list with columns and
// OK/Cancel buttons, which the choose forms fill from the platform tables.
using System.Drawing;
using System.Windows.Forms;

namespace LANDANEX.PT.UI
{
    public class PickListForm : Form
    {
        private readonly ListView listView = new ListView();
        private readonly Panel bottom = new Panel();

        public PickListForm(string title, params string[] columns)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 400);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            listView.View = View.Details;
            listView.FullRowSelect = true;
            listView.MultiSelect = false;
            listView.HideSelection = false;
            listView.Dock = DockStyle.Fill;
            foreach (string column in columns)
                listView.Columns.Add(column, column.Length == 0 ? 0 : 120);
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 40;
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            ok.SetBounds(250, 8, 75, 25);
            cancel.SetBounds(335, 8, 75, 25);
            bottom.Controls.Add(ok);
            bottom.Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            listView.DoubleClick += delegate { if (listView.SelectedItems.Count > 0) DialogResult = DialogResult.OK; };
            Controls.Add(listView);
            Controls.Add(bottom);
        }

        /// <summary>The list; an item's Text is the id, its second sub-item the name.</summary>
        public ListView ListView
        {
            get { return listView; }
        }

        protected Panel BottomPanel
        {
            get { return bottom; }
        }

        protected void AddRow(params string[] values)
        {
            ListViewItem item = new ListViewItem(values[0]);
            for (int i = 1; i < values.Length; i++)
                item.SubItems.Add(values[i]);
            listView.Items.Add(item);
            if (listView.Items.Count == 1)
                item.Selected = true;
        }
    }
}
