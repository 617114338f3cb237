/// <summary>
/// Decides whether the Africa and Europe regions are owned, affordable or out of reach, and buys
/// them with in-game money. The constructor reads both prices once from UserDataManager, taking the
/// Europe price that belongs to the current level. The state and unlock methods then compare the
/// player's money against those stored prices, and the string methods format the prices for
/// display.
/// </summary>
public class AdVentureController
{
    public enum AdventureStatus
    {
        canNotBuy=0,
        hasBuy=1,
        canBuy=2
    }

    private BigNumber mAfricaNumber;
    private BigNumber mEuropeNumber;
    public AdVentureController()
    {
        this.mAfricaNumber = Singleton<UserDataManager>.Instance.getAfricaLockedNumber();
        this.mEuropeNumber = new BigNumber();
        // Level 1 and level 2 each have their own Europe price; on any other level the freshly
        // constructed BigNumber stays as the price.
        if(LevelManager.Instance.GetCurrentLevel() ==1)
        {
            this.mEuropeNumber = Singleton<UserDataManager>.Instance.getEurope1LockNumber();
        }
        if (LevelManager.Instance.GetCurrentLevel() == 2)
        {
            this.mEuropeNumber = Singleton<UserDataManager>.Instance.getEurope2LockNumber();
        }
    }
    /// <summary>
    /// Ownership is checked before money, so an owned region reads as hasBuy whatever the balance;
    /// otherwise isBiggerThan against the stored price picks canBuy or canNotBuy.
    /// </summary>
    public AdventureStatus GetAfricaState()
    {
        if (Singleton<UserDataManager>.Instance.GetIsAfricaUnlock() || Singleton<UserDataManager>.Instance.GetIsLaunchedAfrica())
        {
            return AdventureStatus.hasBuy;
        }
        if (Singleton<UserDataManager>.Instance.GetUserMoney().isBiggerThan(this.mAfricaNumber))
        {
            return AdventureStatus.canBuy;
        }
        return AdventureStatus.canNotBuy;
    }
    public bool UnlockAfrica()
    {
        // An owned region (either flag, as in GetAfricaState) returns true without charging, so
        // calling this again to travel is free.
        if (Singleton<UserDataManager>.Instance.GetIsAfricaUnlock() || Singleton<UserDataManager>.Instance.GetIsLaunchedAfrica())
            return true;
        // Money is taken before the launched flag is set and the first-unlock time event is
        // logged; with too little money nothing changes and false is returned.
        if (Singleton<UserDataManager>.Instance.GetUserMoney().isBiggerThan(this.mAfricaNumber))
        {
            Singleton<UserDataManager>.Instance.MinusUserMoney(this.mAfricaNumber);
            Singleton<UserDataManager>.Instance.SetIsLaunchedAfrica(true);
            Singleton<EventLogger>.Instance.LogFirstEventByTime("timeto_unlock_africa",true);
            return true;
        }
        return false;
    }
    public AdventureStatus GetEuropeState()
    {
        // Europe counts as owned on the launched flag alone.
        if (Singleton<UserDataManager>.Instance.GetIsLaunchedEurope())
        {
            return AdventureStatus.hasBuy;
        }
        if (Singleton<UserDataManager>.Instance.GetUserMoney().isBiggerThan(this.mEuropeNumber))
        {
            return AdventureStatus.canBuy;
        }
        return AdventureStatus.canNotBuy;
    }
    public bool UnlockEurope()
    {
        if (Singleton<UserDataManager>.Instance.GetIsLaunchedEurope())
            return true;
        if (Singleton<UserDataManager>.Instance.GetUserMoney().isBiggerThan(this.mEuropeNumber))
        {
            Singleton<UserDataManager>.Instance.MinusUserMoney(this.mEuropeNumber);
            Singleton<UserDataManager>.Instance.SetIsLaunchedEurope(true);
            Singleton<EventLogger>.Instance.LogFirstEventByTime("timeto_unlock_europe",true);
            return true;
        }
        return false;
    }
    public string GetAfricaMoneyStr()
    {
        // The current level's currency symbol is followed by the price as an integer string.
        return string.Format("{0}{1}",LevelManager.Instance.GetCurrentMoneySymbol(), this.mAfricaNumber.ToIntegerString(0, true));
    }
    public string GetEuropeMoneyStr()
    {
        return string.Format("{0}{1}", LevelManager.Instance.GetCurrentMoneySymbol(), this.mEuropeNumber.ToIntegerString(0, true));
    }
}
