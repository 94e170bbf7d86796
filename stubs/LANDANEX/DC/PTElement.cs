// Stand-in for the platform's LANDANEX.PT.DC.PTElement: element items as a user sees them through a
// menu (filtered by the data rights, CA), and a small dialog to pick one.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANDANEX.CA;
using LANDANEX.DC;

namespace LANDANEX.PT.DC
{
    public static class PTElement
    {
        /// <summary>The element's items of the level (0 = every level) the user may see through the menu.</summary>
        public static List<ElementItem> GetElementItemsByLevel(string elementCode, int level, int userId, int menuId)
        {
            return Visible(new DCService().ReadItems(elementCode, null, null, level), elementCode, userId, menuId);
        }

        /// <summary>The element's items the user may see through the menu.</summary>
        public static List<ElementItem> GetElementItemsByCode(string elementCode, int userId, int menuId)
        {
            return Visible(new DCService().ReadItems(elementCode, null, null), elementCode, userId, menuId);
        }

        /// <summary>
        /// Lets the user pick one of the element's items (those the menu's data rights allow when
        /// a user and menu are given, -1 for none). Cancelling gives an empty item (id 0, no code).
        /// </summary>
        public static ElementItem GetSingleElementItemByForm(string elementCode, int userId, int menuId, int acctId)
        {
            List<ElementItem> items = new DCService().ReadItems(elementCode, null, null);
            if (userId >= 0 && menuId >= 0)
                items = Visible(items, elementCode, userId, menuId);
            return GetSingleElementItemByFormWithList(items);
        }

        public static ElementItem GetSingleElementItemByFormWithList(List<ElementItem> items)
        {
            using (Form form = new Form())
            using (ListBox list = new ListBox())
            using (Button ok = new Button())
            using (Button cancel = new Button())
            {
                form.Text = "选择";
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(320, 360);
                list.SetBounds(8, 8, 304, 308);
                foreach (ElementItem item in items)
                    list.Items.Add(item);
                if (list.Items.Count > 0)
                    list.SelectedIndex = 0;
                ok.Text = "确定";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(148, 326, 78, 26);
                cancel.Text = "取消";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(234, 326, 78, 26);
                list.DoubleClick += delegate { form.DialogResult = DialogResult.OK; };
                form.Controls.AddRange(new Control[] { list, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() == DialogResult.OK && list.SelectedItem != null)
                    return (ElementItem)list.SelectedItem;
                return new ElementItem();
            }
        }

        private static List<ElementItem> Visible(List<ElementItem> items, string elementCode, int userId, int menuId)
        {
            CAService ca = new CAService();
            return items.FindAll(item => ca.Allows(userId, menuId, elementCode, item.ElementItemID));
        }
    }
}
