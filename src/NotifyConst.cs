public class NotifyConst
{
    /// <summary>
    /// Body of cmd_money_changed: what changed the money.
    /// </summary>
    public enum MonenyChanged
    {
        MoneyChangedFromOther
    }
}
