/*
 * Holds the player's money balance as a BigNumber kept as JSON in CommonDataManager.UserMoneyNum
 * and read when the singleton is built. Adds and subtractions change the balance in place, save it
 * at once and send a notification, and only the add notification carries the amount.
 */
using UnityEngine;
using LitJson;
namespace Jalsarix.GoldMiner
{
    public class MoneyDataManager : Singleton<MoneyDataManager>
    {
        private BigNumber currentUserMoney;

        public MoneyDataManager()
        {
            this.InitMoneyData();
        }

        public BigNumber CurrentUserMoney
        {
            get
            {
                return currentUserMoney;
            }
        }

        public bool isDoubleGet = false;

        private void InitMoneyData()
        {
            string userMoneyNum = Singleton<CommonDataManager>.Instance.UserMoneyNum;
           
            // With no stored value the balance starts new and receives 14000 through AddMoneyData,
            // which also saves it and sends GET_MONEY_SUCCESS during construction; isDoubleGet is
            // still false then, so exactly 14000 is added.
            if (string.IsNullOrEmpty(userMoneyNum))
            {
                currentUserMoney = new BigNumber();
                AddMoneyData(new BigNumber().SetNumber(14000));
            }
            else
            {
                currentUserMoney = JsonMapper.ToObject<BigNumber>(Singleton<CommonDataManager>.Instance.UserMoneyNum);
            }
        }

        private void SaveMoneyData()
        {
            Singleton<CommonDataManager>.Instance.UserMoneyNum = JsonMapper.ToJson(currentUserMoney);
        }

        public void AddMoneyData(BigNumber add)
        {
            currentUserMoney.Add(add);
            // When set, the amount is added twice, so 100 raises the balance by 200 while the
            // notification still carries 100.
            if (isDoubleGet)
            {
                currentUserMoney.Add(add);
            }

            SaveMoneyData();
            Singleton<NotificationController>.Instance.SendNotification((uint)InGameCommand.GET_MONEY_SUCCESS, new object[] { add});
        }

        public void MinMoneyData(BigNumber min)
        {
            currentUserMoney.Minus(min);
            SaveMoneyData();
            Singleton<NotificationController>.Instance.SendNotification((uint)InGameCommand.USE_MONEY_SUCCESS);

        }
    }
}
