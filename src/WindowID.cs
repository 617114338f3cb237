/// <summary>
/// Every window the game asks for; GameUIUtils knows which of them this version has.
/// </summary>
public enum WindowID
{
    /// <summary>
    /// The values are numbered by position from 0, so WindowID_Menu is 0 and
    /// WindowID_RefreshMapGuide is 30. Inserting or moving an entry renumbers every entry after it,
    /// including any number already stored or compared elsewhere.
    /// </summary>
    WindowID_Menu,
    WindowID_Shop,
    WindowID_WatchAd,
    WindowID_Adventure,
    WindowID_AchieveUnlocks,
    WindowID_RateUs,
    WindowID_RateUsEmoji,
    WindowID_Feedback,
    WindowID_Guide,
    WindowID_TestDailyOffer,
    WindowID_Daily_Buy,
    WindowID_AnglePanel,
    WindowID_Slots,
    WindowID_FirstProductClick,
    WindowID_BuyFirstProduct,
    WindowID_BuyManager,
    WindowID_BuySecondProduct,
    WindowID_ChangeBuyRate,
    WindowID_WatchADGuide,
    WindowID_AchievementGuide,
    WindowID_MainLayerAngelGuide,
    WindowID_AdventureGuide,
    WindowID_SlotsGuide,
    WindowID_MainLayerGoldGuide,
    WindowID_CashExpressGuide,
    WindowID_ChargeView,
    WindowID_SlotView,
    WindowID_DiamondAnim,
    WindowID_HookGuide,
    WindowID_UnlockBusinessGuide,
    WindowID_RefreshMapGuide
}
