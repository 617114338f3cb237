/*
 * Holds the player's gold balance as a BigNumber, read from the JSON string in
 * CommonDataManager.UserGoldNum when the singleton is built. Each add or subtract changes the
 * balance in place, writes it straight back as JSON, then sends a notification carrying the amount
 * passed in.
 */
using UnityEngine;
using LitJson;
namespace Jalsarix.GoldMiner
{
    public class GoldDataManager : Singleton<GoldDataManager>
    {
        private BigNumber currentUserGold;

        public GoldDataManager()
        {
            this.InitGoldData();
        }

        public BigNumber CurrentUserGold
        {
            get
            {
                return currentUserGold;
            }
        }
        /// <summary>
        /// When true, AddUserGold adds the amount twice, so adding 50 raises the balance by 100,
        /// while the GET_GOLD_RESULT notification still carries 50.
        /// </summary>
        public bool isDouble = false;
        private void InitGoldData()
        {
            string userGoldNum = Singleton<CommonDataManager>.Instance.UserGoldNum;
            // An empty or missing stored string starts the balance at a new BigNumber.
            if (string.IsNullOrEmpty(userGoldNum))
            {
                currentUserGold = new BigNumber();
            }
            else
            {
                currentUserGold = JsonMapper.ToObject<BigNumber>(userGoldNum);
            }
        }

        public void AddUserGold(BigNumber num)
        {
            currentUserGold.Add(num);
            if(isDouble)
            {
                currentUserGold.Add(num);
            }
            SaveCurrentUserGold();
            Singleton<NotificationController>.Instance.SendNotification((uint)InGameCommand.GET_GOLD_RESULT, new object[] { num });
        }

        public void MinUserGold(BigNumber num)
        {
            currentUserGold.Minus(num);
            SaveCurrentUserGold();
            Singleton<NotificationController>.Instance.SendNotification((uint)InGameCommand.BUY_MINE_RESULT,new object[] { num});
        }

        private void SaveCurrentUserGold()
        {
            Singleton<CommonDataManager>.Instance.UserGoldNum = JsonMapper.ToJson(currentUserGold);
        }
    }
}
