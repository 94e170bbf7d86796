// Stand-in for the FarPoint Spread grid: the enums the module's code sets.
// Most of them only affect how the grid looks; OperationMode also decides what the user may edit.
namespace FarPoint.Win.Spread
{
    public enum ScrollBarPolicy
    {
        AsNeeded = 0,
        Never = 1,
    }

    public enum SplitBoxPolicy
    {
        Always = 0,
        Never = 1,
    }

    /// <summary>How the user works in a sheet: Normal edits cells, RowMode edits cells and selects
    /// whole rows, SingleSelect selects one whole row and edits nothing.</summary>
    public enum OperationMode
    {
        Normal = 0,
        RowMode = 1,
        SingleSelect = 2,
    }

    public enum CellHorizontalAlignment
    {
        Left = 0,
        Center = 1,
    }

    public enum CellVerticalAlignment
    {
        Center = 0,
    }

    public enum GridLineType
    {
        Flat = 0,
    }
}

namespace FarPoint.Win.Spread.Model
{
    public enum ReferenceStyle
    {
        A1 = 0,
        R1C1 = 1,
    }
}

namespace FarPoint.Win
{
    public enum VisualStyles
    {
        Off = 0,
    }

    public enum BevelBorderType
    {
        Lowered = 0,
        Raised = 1,
    }
}

namespace FarPoint.Excel
{
    /// <summary>How SaveExcel writes a workbook. SaveCustomColumnHeaders puts the column header
    /// captions in the first rows of each sheet.</summary>
    [System.Flags]
    public enum ExcelSaveFlags
    {
        DataOnly = 0x1,
        SaveCustomColumnHeaders = 0x2,
        SaveAsFiltered = 0x4,
    }

    public enum ExcelOpenFlags
    {
        DataAndFormulasOnly = 0x1,
    }
}
