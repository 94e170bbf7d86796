/*
 * Specialises the FarPoint spread style base. Both constructors pass their arguments to
 * FpSpreadStyle unchanged, and only the constructor that takes grids adds behaviour of its own.
 */
using System.Windows.Forms;
using LANDANEX.PT.FpSpeadControl;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

namespace LANDANEX.SF.UI.BasicUIC
{
    class RPManageDataGridStyleUIC : FpSpreadStyle
    {
        #region 构造

        /// <param name="fs1">表格对象1</param>
        /// <param name="fs2">表格对象2</param>
        /// <param name="tp">对应tablelayout里的tableid</param>
        /// <param name="tid1">对应tablelayout里的行id</param>
        /// <param name="vid1">对应tablelayout里的列id</param>
        /// <param name="mid">对应table里的BillType</param>
        public RPManageDataGridStyleUIC(FpSpread fs1, FpSpread fs2, TableLayoutPanel tp, int tid1,int vid1,  int mid)
            : base( fs1,  fs2,  tp,  tid1, vid1, mid)
        {
            // The base still receives fs2 even when it is null, and this guard keeps the mode
            // change from dereferencing a null grid.
            if (fs2 != null)
            {
                // RowMode makes the second grid select whole rows instead of single cells.
                fs2.ActiveSheet.OperationMode = FarPoint.Win.Spread.OperationMode.RowMode;
            }
        }

        /// <summary>
        /// This overload takes only ids and no grids, so it sets no operation mode.
        /// </summary>
        public RPManageDataGridStyleUIC(int tid1,int tid2,int vid1,int vid2,int mid)
            : base( tid1, tid2,vid1,vid2, mid)
        {
        }
        #endregion
    }
}
