using UnityEngine;

namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// A business the player levels up with money.
    /// </summary>
    public class BusinessItem
    {
        public int level = 1;
        public BigNumber upgradeCost;

        /// <summary>
        /// Levels up when the money is bigger than the cost, paying the cost.
        /// </summary>
        public void OnClickLvUp(GameObject go)
        {
            if (Singleton<MoneyDataManager>.Instance.CurrentUserMoney.isBiggerThan(upgradeCost))
            {
                Singleton<MoneyDataManager>.Instance.MinMoneyData(upgradeCost);
                level++;
            }
        }
    }
}
