namespace LANDANEX.SF.UI.BasicUIC
{
    /// <summary>
    /// Where a usage value comes from; GS and Zy are used as they stand.
    /// </summary>
    enum YTLY
    {
        XMMC, //选择项目名称
        YT, //选择用途
        Custom,//自定义
        GS,
        Zy
    }

}
