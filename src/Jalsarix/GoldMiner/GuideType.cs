namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// The gold miner's one-time guides; their names key the saved guide data.
    /// </summary>
    public enum GuideType
    {
        HookGuide,
        UnlockBusiness,
        RefreshMap
    }
}
