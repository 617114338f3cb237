using PureMVC.Patterns;

/// <summary>
/// Holds which test offer the daily-buy window shows.
/// </summary>
public class DailyBuyProxy : Proxy
{
    public new const string NAME = "DailyBuyProxy";

    public DailyBuyProxy() : base(NAME)
    {
    }

    public int TestOfferPos { get; set; }
}
