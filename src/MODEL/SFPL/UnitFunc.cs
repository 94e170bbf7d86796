namespace LANDANEX.SF.Model.SFPL
{
    /// <summary>
    /// 预算单位是否为部门试点单位（单位表UNITFUNC列的值）。
    /// </summary>
    public enum UnitFunc
    {
        /// <summary>
        /// 是试点单位
        /// </summary>
        是 = 1,
    }
}
