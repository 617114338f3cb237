/*
 * Guides the player through refreshing the map: a tap on the button, if the player has more money
 * than the current map cost, pays it and loads the next map level, then slides the guide away and
 * closes it when the slide ends.
 */
using UnityEngine;

namespace Jalsarix.GoldMiner
{
    public class RefreshMapGuide : WindowBase
    {
        [SerializeField] GameObject btn;
        [SerializeField] GameObject hand;
        GuideType type = GuideType.RefreshMap;
        [SerializeField] TweenPosition TweenPos;
        protected override void InitWindow(BaseWindowContextData baseWindowContextData)
        {
            UIEventListener.Get(btn).onClick = OnClickBtn;
        }

        public void ShowHand() {
            hand.SetActive(true);
        }
        private void OnClickBtn(GameObject go) {
            LevelManager levelManager = LevelManager.Instance;
            if (MoneyDataManager.Instance.CurrentUserMoney.isBiggerThan(LevelManager.Instance.curMapCost))
            {
                MoneyDataManager.Instance.MinMoneyData(LevelManager.Instance.curMapCost);
                // The pre-increment stores the new level before loading it, e.g. level 4 becomes 5
                // and map 5 is loaded.
                levelManager.LoadMapLeve(++CommonDataManager.Instance.UserMapLevel, false);
            }
            TweenPos.PlayReverse();
            TweenPos.SetOnFinished(ComeOut);
        }

        private void ComeOut() {
            GuideManager.Instance.CloseGuide(type);
        }

        protected override void OnDestroyWindow()
        {
        }
    }
}
