// Stand-in for the platform's LANDANEX.PT.UI.MCForm.MCSelForm: confirm which source records become
// bills of the target voucher; McsList holds the ones left ticked.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANDANEX.PT.Model.MC;
using LANDANEX.VM;
using LANDANEX.VM.Model;

namespace LANDANEX.PT.UI.MCForm
{
    public class MCSelForm : Form
    {
        private readonly List<MCSOURCEDTO> sources;
        private readonly CheckedListBox list = new CheckedListBox();
        private readonly List<MCSOURCEDTO> picked = new List<MCSOURCEDTO>();

        public MCSelForm(int sourceVoucherId, int targetVoucherId, List<MCSOURCEDTO> sources)
        {
            this.sources = sources;
            IVMService vm = VMServiceFactory.GetVMService();
            VmVoucherDefine target = vm.GetSingleVoucherDefineByID(targetVoucherId);
            Text = "生成" + (target == null ? "" : target.VoucherName);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 360);
            list.SetBounds(8, 8, 404, 308);
            list.CheckOnClick = true;
            foreach (MCSOURCEDTO source in sources)
            {
                VmVoucherDefine from = vm.GetSingleVoucherDefineByID(source.VOUCHERID);
                list.Items.Add((from == null ? source.VOUCHERID.ToString() : from.VoucherName) + "  " + source.PKVALUE, true);
            }
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            ok.SetBounds(252, 326, 75, 25);
            cancel.SetBounds(337, 326, 75, 25);
            Controls.AddRange(new Control[] { list, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += delegate
            {
                picked.Clear();
                for (int i = 0; i < list.Items.Count; i++)
                {
                    if (list.GetItemChecked(i))
                        picked.Add(this.sources[i]);
                }
            };
        }

        /// <summary>The source records confirmed.</summary>
        public List<MCSOURCEDTO> McsList
        {
            get { return picked; }
        }
    }
}
