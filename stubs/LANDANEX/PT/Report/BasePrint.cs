// Stand-in for the platform's report printing (LANDANEX.PT.Report.FastReportNet.BasePrint), a
// renderer. A report template is a row of T_PTREPORT naming the query of its main band and of its
// detail band; the caller hands the condition (" WHERE ... IN (...)") each band's query is run with,
// or, for a query with a parameter mark, the value it takes.
// Prview shows the rows in a plain preview window; Print sends the same rows to the printer dialog,
// or to a text file when no printer is installed.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LANDANEX.Common;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.PT.UI;
using Raltetec.Tools.DAC;

namespace LANDANEX.PT.Report.FastReportNet
{
    public class BasePrint
    {
        private readonly string templateCode;
        private readonly string mainCondition;
        private readonly string detailCondition;
        private readonly int menuId;

        /// <param name="templateCode">the report template (T_PTREPORT.REPORTCODE)</param>
        /// <param name="mainCondition">the condition of the main band's query; empty leaves the band out</param>
        /// <param name="detailCondition">the condition of the detail band's query; empty leaves the band out</param>
        /// <param name="unitReportCondition">the condition of the unit sub-report (the templates here have none)</param>
        /// <param name="menuId">the menu the report is printed from</param>
        public BasePrint(string templateCode, string mainCondition, string detailCondition, string unitReportCondition, int menuId)
        {
            this.templateCode = templateCode;
            this.mainCondition = mainCondition ?? "";
            this.detailCondition = detailCondition ?? "";
            this.menuId = menuId;
        }

        /// <summary>
        /// The template to print a bill screen's bills with: the only one set up for its voucher, or
        /// the one the user picks; "" when none is set up or the user cancels.
        /// </summary>
        public static string GetTemplateCodeForPrint(BaseForm form)
        {
            ChooseTemplate choose = new ChooseTemplate(form.MainBillTypeID);
            if (choose.TemplateCount == 0)
            {
                MessageBox.Show(form, "没有为该单据设置打印模板。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return "";
            }
            if (choose.TemplateCount == 1)
                return choose.DefaultTemplateCode;
            return choose.ShowDialog(form) == DialogResult.OK ? choose.SelectTemplateCode : "";
        }

        public void Prview()
        {
            string title;
            List<DataTable> bands = Run(out title);
            using (Form preview = new Form())
            {
                preview.Text = title + " - 预览";
                preview.Name = "BasePrintPreview";
                preview.StartPosition = FormStartPosition.CenterScreen;
                preview.Size = new Size(900, 600);
                TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = bands.Count };
                foreach (DataTable band in bands)
                {
                    layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / bands.Count));
                    DataGridView grid = new DataGridView
                    {
                        Name = band.TableName,
                        Dock = DockStyle.Fill,
                        ReadOnly = true,
                        AllowUserToAddRows = false,
                        AllowUserToDeleteRows = false,
                        DataSource = band
                    };
                    layout.Controls.Add(grid);
                }
                Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
                Button print = new Button { Text = "打印(&P)" };
                Button close = new Button { Text = "关闭(&C)", DialogResult = DialogResult.Cancel };
                print.SetBounds(700, 8, 80, 25);
                close.SetBounds(790, 8, 80, 25);
                print.Click += delegate { Output(title, bands, preview); };
                bottom.Controls.Add(print);
                bottom.Controls.Add(close);
                preview.CancelButton = close;
                preview.Controls.Add(layout);
                preview.Controls.Add(bottom);
                preview.ShowDialog();
            }
        }

        public void Print()
        {
            string title;
            List<DataTable> bands = Run(out title);
            Output(title, bands, null);
        }

        /// <summary>Runs each band's query with the condition it was handed.</summary>
        private List<DataTable> Run(out string title)
        {
            DataTable template = PlatformData.Query("SELECT REPORTNAME, MAINSQL, DETAILSQL FROM " + PlatformData.T("T_PTREPORT")
                + " WHERE REPORTCODE = ?", templateCode);
            if (template.Rows.Count == 0)
                throw new ApplicationException("报表模板不存在：" + templateCode);
            DataRow row = template.Rows[0];
            title = PlatformData.Str(row, "REPORTNAME") ?? templateCode;
            List<DataTable> bands = new List<DataTable>();
            AddBand(bands, "Main", PlatformData.Str(row, "MAINSQL"), mainCondition);
            AddBand(bands, "Detail", PlatformData.Str(row, "DETAILSQL"), detailCondition);
            return bands;
        }

        private static void AddBand(List<DataTable> bands, string name, string sql, string condition)
        {
            if (string.IsNullOrEmpty(sql) || condition.Trim().Length == 0)
                return;
            // A query with a parameter mark takes the condition as its value (the plan screens hand
            // a plan number); any other query is followed by the condition.
            DataTable rows = sql.IndexOf('?') >= 0 ? PlatformData.Query(sql, condition.Trim())
                : DBAccess.ExecuteDataTable(CommandType.Text, sql + " " + condition, name);
            rows.TableName = name;
            bands.Add(rows);
        }

        /// <summary>The bands as text: a title, then each band's header and rows, tab-separated.</summary>
        private static string AsText(string title, List<DataTable> bands)
        {
            StringBuilder text = new StringBuilder(title).AppendLine();
            foreach (DataTable band in bands)
            {
                text.AppendLine();
                List<string> cells = new List<string>();
                foreach (DataColumn column in band.Columns)
                    cells.Add(column.ColumnName);
                text.AppendLine(string.Join("\t", cells.ToArray()));
                foreach (DataRow dataRow in band.Rows)
                {
                    cells.Clear();
                    foreach (object value in dataRow.ItemArray)
                        cells.Add(Convert.ToString(value));
                    text.AppendLine(string.Join("\t", cells.ToArray()));
                }
            }
            return text.ToString();
        }

        /// <summary>To the printer the user picks, or to a file when no printer is installed.</summary>
        private static void Output(string title, List<DataTable> bands, IWin32Window owner)
        {
            string text = AsText(title, bands);
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                using (SaveFileDialog save = new SaveFileDialog())
                {
                    save.Title = "没有安装打印机，打印到文件";
                    save.Filter = "文本文件(*.txt)|*.txt";
                    save.FileName = title + ".txt";
                    if (save.ShowDialog(owner) == DialogResult.OK)
                        File.WriteAllText(save.FileName, text, Encoding.UTF8);
                }
                return;
            }
            using (PrintDocument document = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog())
            {
                document.DocumentName = title;
                dialog.Document = document;
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return;
                string[] lines = text.Split('\n');
                int next = 0;
                using (Font font = new Font(FontFamily.GenericMonospace, 9f))
                {
                    document.PrintPage += delegate (object sender, PrintPageEventArgs e)
                    {
                        float y = e.MarginBounds.Top;
                        while (next < lines.Length && y + font.Height <= e.MarginBounds.Bottom)
                        {
                            e.Graphics.DrawString(lines[next++].TrimEnd('\r'), font, Brushes.Black, e.MarginBounds.Left, y);
                            y += font.Height;
                        }
                        e.HasMorePages = next < lines.Length;
                    };
                    document.Print();
                }
            }
        }
    }
}
