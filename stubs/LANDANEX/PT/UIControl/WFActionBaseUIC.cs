// Stand-in for the platform's LANDANEX.PT.UIControl.WFActionBaseUIC: the base of an action
// controller (the Pre<Act>UI / <Act>BO / <Act>UI methods a workflow button runs). Column 0 of the
// main grid is the action column: a tick box to choose rows, and the id of the action a row is
// being edited for until it is saved.
using System;
using System.Reflection;
using FarPoint.Win.Spread;
using LANDANEX.DC;
using LANDANEX.Framework.DTO;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.PT.FpSpeadControl;

namespace LANDANEX.PT.UIControl
{
    public class WFActionBaseUIC : BaseUIC
    {
        public WFActionBaseUIC(BaseForm bussnessForm, FpSpread fpMainVoucher, FpSpread fpDetailVoucher)
            : base(bussnessForm, fpMainVoucher, fpDetailVoucher)
        {
        }

        /// <summary>Whether any row of the grid has the tick box in that column set.</summary>
        protected bool HaveCheckedCellsInOnColumn(FpSpread grid, int column)
        {
            for (int i = 0; i < grid.ActiveSheet.RowCount; i++)
            {
                if (IsChecked(grid.ActiveSheet.Cells[i, column].Value))
                    return true;
            }
            return false;
        }

        private static bool IsChecked(object value)
        {
            if (value == null || value == DBNull.Value)
                return false;
            if (value is bool)
                return (bool)value;
            bool flag;
            return bool.TryParse(value.ToString(), out flag) && flag;
        }

        /// <summary>Before acting on the ticked rows: there are rows, some are ticked, and the user confirms.</summary>
        protected virtual bool UnivPreCheckUI(string voucherName, string actionName)
        {
            if (FPMainVoucher.ActiveSheet.RowCount == 0)
            {
                ShowInformationMsg("没有可以" + actionName + "的" + voucherName + "。");
                return false;
            }
            if (!HaveCheckedCellsInOnColumn(FPMainVoucher, 0))
            {
                ShowInformationMsg("请选择要" + actionName + "的" + voucherName + "。");
                return false;
            }
            return ShowQuestionMsg("确实要" + actionName + "选中的" + voucherName + "吗？") == System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>After acting on the ticked rows: they leave the list; the first row left becomes current.</summary>
        protected void UnivCheckUI(string actionName)
        {
            SheetView sheet = FPMainVoucher.ActiveSheet;
            for (int i = sheet.RowCount - 1; i >= 0; i--)
            {
                if (IsChecked(sheet.Cells[i, 0].Value))
                    sheet.RemoveRows(i, 1);
            }
            if (sheet.RowCount > 0)
            {
                sheet.ActiveRowIndex = 0;
                FPMainVoucher.Focus();
                BaseBussnessForm.CurRow = 0;
            }
            else
            {
                BaseBussnessForm.CurRow = -1;
            }
        }

        /// <summary>The must-input columns of the main row and of every detail row (sum rows left out) are filled.</summary>
        protected bool ValidateMustInputColumns(int mainVoucherRowIndex, FpSpreadStyle dataGridStyleUIC, ref string errMsg)
        {
            string message;
            if (!dataGridStyleUIC.ValidateMustInputColumn(1, mainVoucherRowIndex, out message))
            {
                errMsg = message;
                return false;
            }
            if (FPDetailVoucher != null)
            {
                for (int i = 0; i < FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    if (!dataGridStyleUIC.IsSumRow(FPDetailVoucher, i) && !dataGridStyleUIC.ValidateMustInputColumn(2, i, out message))
                    {
                        errMsg = message;
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>The bill id of the main row, from its BILLID column.</summary>
        protected int GetCurrentBillId(int row, FpSpreadStyle dataGridStyleUIC)
        {
            return GetCurrentBillId("BILLID", row, dataGridStyleUIC);
        }

        /// <summary>The id in the main row's column with that code (0 when empty).</summary>
        protected int GetCurrentBillId(string keyColumnName, int row, FpSpreadStyle dataGridStyleUIC)
        {
            int col = dataGridStyleUIC.GetFieldVColNo(1, keyColumnName);
            if (col < 0)
                throw new ArgumentException("表格中没有列：" + keyColumnName);
            string text = FPMainVoucher.ActiveSheet.Cells[row, col].Text;
            return string.IsNullOrEmpty(text) ? 0 : Convert.ToInt32(Convert.ToDecimal(text));
        }

        /// <summary>
        /// Sets the DTO property named by the cell's column code from the cell: an element column
        /// gives its item's id (the code itself for a "####" column), a number column its number
        /// (an amount in format 15.2 times MoneyUnits), any other column its text. Detail rows
        /// (mainOrDetailVoucher 2) are read the same way.
        /// </summary>
        protected void GetColumnInfoAndSetProperyOfDTO(VoucherDTO dto, Type dtoType, FpSpread grid, int row, int col, int mainOrDetailVoucher)
        {
            ColumnInfo info = grid.ActiveSheet.ColumnHeader.Cells[0, col].Tag as ColumnInfo;
            if (info == null || info.DicColumn == null)
                return;
            PropertyInfo property = GetPropertyInfo(dtoType, info.DicColumn.ColumnCode);
            if (property == null || !property.CanWrite)
                return;
            string text = FpSpreadStyle.CellValue(grid, row, col);
            Type target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            object value;
            if (target == typeof(string))
                value = text;
            else if (string.IsNullOrEmpty(text))
                value = Convert.ChangeType(0, target);
            else if (target == typeof(bool))
                value = text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
            else
            {
                decimal number = Convert.ToDecimal(text);
                if (info.DicColumn.DataType == "N" && info.DicColumn.CodeFormat == "15.2")
                    number = number * Convert.ToDecimal(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits);
                value = Convert.ChangeType(number, target);
            }
            property.SetValue(dto, value, null);
        }

        /// <summary>Ends the row's action: clears its action column and makes it, and the detail rows, read-only.</summary>
        protected void ClearActionColumnAndSetCurrentRowReadonly(int curRow)
        {
            SheetView sheet = FPMainVoucher.ActiveSheet;
            sheet.Cells[curRow, 0].Text = "";
            sheet.Rows[curRow].Locked = true;
            for (int i = 0; i < sheet.ColumnCount; i++)
                sheet.Cells[curRow, i].Locked = true;
            if (FPDetailVoucher != null)
            {
                SheetView detail = FPDetailVoucher.ActiveSheet;
                for (int i = 0; i < detail.RowCount; i++)
                {
                    detail.Rows[i].Locked = true;
                    for (int j = 0; j < detail.ColumnCount; j++)
                        detail.Cells[i, j].Locked = true;
                }
            }
            FPMainVoucher.Focus();
        }
    }
}
