// Stand-in for the FarPoint Spread grid: reading and writing .xls workbooks (BIFF8) through NPOI.
// Numbers are written as numeric cells and every other value as its text; reading gives each
// cell's value (number, text, bool or date) and each sheet's name.
using System;
using System.Collections.Generic;
using System.IO;
using FarPoint.Excel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace FarPoint.Win.Spread
{
    internal static class ExcelFile
    {
        private const int MaxColumnWidth = 255 * 256;

        /// <summary>
        /// Only values, header captions and column widths are written here. Cell types, colours,
        /// borders and alignment are left out, and the DataOnly and SaveAsFiltered flags are
        /// ignored. Spread's SaveExcel writes the cell formatting as well unless DataOnly is set.
        /// </summary>
        internal static void Write(FpSpread spread, string fileName, ExcelSaveFlags flags)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            bool headers = (flags & ExcelSaveFlags.SaveCustomColumnHeaders) != 0;
            HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < spread.Sheets.Count; i++)
            {
                SheetView sheet = spread.Sheets[i];
                ISheet target = workbook.CreateSheet(UniqueName(sheet.SheetName, i, names));
                int first = 0;
                if (headers)
                {
                    for (int h = 0; h < sheet.ColumnHeaderRowCount; h++)
                    {
                        IRow row = target.CreateRow(first++);
                        for (int c = 0; c < sheet.ColumnCount; c++)
                        {
                            string caption = sheet.ColumnHeader.Cells[h, c].Text;
                            if (!string.IsNullOrEmpty(caption))
                            {
                                row.CreateCell(c).SetCellValue(caption);
                            }
                        }
                    }
                }
                for (int r = 0; r < sheet.RowCount; r++)
                {
                    IRow row = target.CreateRow(first + r);
                    for (int c = 0; c < sheet.ColumnCount; c++)
                    {
                        ICell cell = row.CreateCell(c);
                        CellData data = sheet.FindCell(CellArea.Data, r, c);
                        if (data == null || !data.HasContent)
                        {
                            continue;
                        }
                        if (CellValues.IsNumber(data.Value))
                        {
                            cell.SetCellValue(Convert.ToDouble(data.Value, System.Globalization.CultureInfo.InvariantCulture));
                        }
                        else if (!string.IsNullOrEmpty(data.Text))
                        {
                            cell.SetCellValue(data.Text);
                        }
                    }
                }
                for (int c = 0; c < sheet.ColumnCount; c++)
                {
                    float width = sheet.Columns[c].Width;
                    if (width > 0)
                    {
                        // Excel measures columns in 1/256 of a character, about 7 pixels.
                        target.SetColumnWidth(c, Math.Min(MaxColumnWidth, (int)(width * 256 / 7)));
                    }
                }
            }
            if (workbook.NumberOfSheets == 0)
            {
                workbook.CreateSheet("Sheet1");
            }
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }

        private static string UniqueName(string name, int index, HashSet<string> used)
        {
            string safe = WorkbookUtil.CreateSafeSheetName(string.IsNullOrEmpty(name) ? "Sheet" + (index + 1) : name);
            string result = safe;
            int n = 2;
            while (used.Contains(result))
            {
                string suffix = "(" + n++ + ")";
                result = (safe.Length + suffix.Length > 31 ? safe.Substring(0, 31 - suffix.Length) : safe) + suffix;
            }
            used.Add(result);
            return result;
        }

        /// <summary>The sheets of a workbook, each with the file's rows and cells as values.</summary>
        internal static SheetView[] Read(string fileName)
        {
            IWorkbook workbook;
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                workbook = new HSSFWorkbook(stream);
            }
            SheetView[] sheets = new SheetView[workbook.NumberOfSheets];
            for (int i = 0; i < workbook.NumberOfSheets; i++)
            {
                ISheet source = workbook.GetSheetAt(i);
                SheetView sheet = new SheetView();
                sheet.SheetName = source.SheetName;
                int rowCount = source.PhysicalNumberOfRows > 0 ? source.LastRowNum + 1 : 0;
                int columnCount = 0;
                for (int r = 0; r < rowCount; r++)
                {
                    IRow row = source.GetRow(r);
                    if (row != null)
                    {
                        columnCount = Math.Max(columnCount, (int)row.LastCellNum);
                    }
                }
                sheet.ColumnCount = columnCount;
                sheet.RowCount = rowCount;
                for (int r = 0; r < rowCount; r++)
                {
                    IRow row = source.GetRow(r);
                    if (row == null)
                    {
                        continue;
                    }
                    foreach (ICell cell in row.Cells)
                    {
                        object value = ValueOf(cell, cell.CellType);
                        if (value != null)
                        {
                            sheet.LoadValue(r, cell.ColumnIndex, value);
                        }
                    }
                }
                sheets[i] = sheet;
            }
            return sheets;
        }

        private static object ValueOf(ICell cell, NPOI.SS.UserModel.CellType type)
        {
            switch (type)
            {
                case NPOI.SS.UserModel.CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell))
                    {
                        object date = cell.DateCellValue;
                        return date;
                    }
                    return cell.NumericCellValue;
                case NPOI.SS.UserModel.CellType.String:
                    string text = cell.StringCellValue;
                    return string.IsNullOrEmpty(text) ? null : text;
                case NPOI.SS.UserModel.CellType.Boolean:
                    return cell.BooleanCellValue;
                case NPOI.SS.UserModel.CellType.Formula:
                    return ValueOf(cell, cell.CachedFormulaResultType);
                default:
                    return null;
            }
        }
    }
}
