/// <summary>
/// 商品信息: one entry of GameInfoController.items, keyed by the item's code.
/// </summary>
public class ItemsInfo
{
    /// <summary>
    /// Price as text; the pages int.Parse it.
    /// </summary>
    public string price;
}
