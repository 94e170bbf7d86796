namespace LANDANEX.SF.Model.SFPL
{
    /// <summary>
    /// 试点单位控制下的支付方式（支付方式要素项的ID）。
    /// </summary>
    public enum PayTypeWithUnitFunc
    {
        /// <summary>
        /// 拨款支付
        /// </summary>
        拨款支付 = 1,

        /// <summary>
        /// 授权支付
        /// </summary>
        授权支付 = 2,
    }
}
