/*
 * Ids are cast to uint for NotificationController. The numbers are explicit, and none here uses 1
 * or 8 to 12.
 */
namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// Gold-miner notification ids.
    /// </summary>
    public enum InGameCommand : uint
    {
        GET_GOLD_RESULT = 2,
        BUY_MINE_RESULT = 3,
        CATCH_MINE_RESULT = 4,
        REFRESH_MINE_MAP = 5,
        GET_MONEY_SUCCESS = 6,
        USE_MONEY_SUCCESS = 7,
        DIAMOND_CHANGED = 13
    }
}
