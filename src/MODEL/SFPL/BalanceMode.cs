namespace LANDANEX.SF.Model.SFPL
{
    /// <summary>
    /// 指标余额的计算方法。菜单的Para4等于某一方法的数值时，选择指标按该方法取余额。
    /// </summary>
    public enum BalanceMode
    {
        /// <summary>
        /// 永久累计结余法（业务费）：可用数 = 指标数 - 已支用数。
        /// </summary>
        永久累计结余法 = 1,

        /// <summary>
        /// 定额预付法（补助费）：可用数取余额表的可用数。
        /// </summary>
        定额预付法 = 2,
    }
}
