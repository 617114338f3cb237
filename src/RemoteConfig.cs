/// <summary>
/// The configuration the game server sends at sign-in. A missing section stays null, and the
/// callers then fall back to the local tables.
/// </summary>
public class RemoteConfig
{
    public class Switchers
    {
        public bool isLady_user;
        public bool isShowAngelGuide;
        public bool isShowOverGlid;
    }

    public class DailyOffer
    {
        public string product_id;
        public string price;
    }

    public class DialProduct
    {
        public string product_id;
    }

    public class EuropeProduct
    {
        public string product_id;
        public string price;
        public int need_diamonds;
        public int reward_diamonds;
    }

    public Switchers switchers;
    public DailyOffer[] mDailyOffer;
    public DialProduct[] mDialProducts;
    public FreeBonusModel[] mFreeBonus;
    public SlotsModel[] mFreeTurnTable;
    public SlotsModel[] mMoneyTurnTable;
    public AdventureEventModel[] mAdventureEvent;
}
