/*
 * Reads and changes the diamond count held in CommonDataManager's UserDiamondNum. AddDiamond
 * writes first and notifies after, so listeners already see the new count. A negative num
 * subtracts, and there is no lower bound.
 */
namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// The gold miner's diamonds; every change sends DIAMOND_CHANGED.
    /// </summary>
    public class DiamondDataManager : Singleton<DiamondDataManager>
    {
        public int CurUserDiamond
        {
            get { return Singleton<CommonDataManager>.Instance.UserDiamondNum; }
        }

        public void AddDiamond(int num)
        {
            Singleton<CommonDataManager>.Instance.UserDiamondNum += num;
            Singleton<NotificationController>.Instance.SendNotification((uint)InGameCommand.DIAMOND_CHANGED);
        }
    }
}
