/// <summary>
/// The daily offer drawn for the player; an activeTime of 0 means it has no deadline yet.
/// </summary>
public class DailyBuyModel
{
    public RemoteConfig.DailyOffer offer;
    public long activeTime;
    public long buyTime;
    public bool isBuy;

    public DailyBuyModel()
    {
    }

    public DailyBuyModel(RemoteConfig.DailyOffer offer)
    {
        this.offer = offer;
    }
}
