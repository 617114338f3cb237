public class ShopConst
{
    /// <summary>
    /// Where the shop was opened from.
    /// </summary>
    public enum ShopOpenSource
    {
        Props
    }

    /// <summary>
    /// Prop types as in the prop table's type column.
    /// </summary>
    public enum ShopPropType
    {
        INSTANTCASH = 1
    }
}
