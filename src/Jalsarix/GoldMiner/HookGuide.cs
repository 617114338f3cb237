/*
 * Shows the hook tutorial: it turns its demo mine to match a cached mine, and a tap on the
 * background hides the hint and hand, sends a notification and plays the hook tween backward at
 * once. It listens for the catch-result command and closes its guide when that arrives.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Jalsarix.GoldMiner
{
    public class HookGuide : WindowBase
    {

        /// <summary>
        /// Position in MineManager's cached mine list whose rotation the demo mine copies; the list
        /// must hold at least 18 entries.
        /// </summary>
        const int index = 17;
        [SerializeField] GameObject BackGround;
        [SerializeField] GameObject mine;
        [SerializeField] GameObject hookShow;
        [SerializeField] GameObject hand;
        [SerializeField] TweenPosition hookTween;

        GuideType guideType;
        // Use this for initialization  
        protected override void InitWindow(BaseWindowContextData baseWindowContextData)
        {
            mine.transform.rotation = MineManager.Instance.CacheMineList[index].transform.rotation;
            UIEventListener.Get(BackGround).onClick = OnClickBG;

            NotificationController.Instance.SendNotification(17u);
        }

        public void ShowHand() {
            hand.SetActive(true);
        }
        private void OnClickBG(GameObject go) {
            hookShow.SetActive(false);
            hand.SetActive(false);
            NotificationController.Instance.SendNotification(1u);
            // Zeroing the delay makes the reverse play start at once instead of waiting out the
            // tween's configured delay.
            hookTween.delay = 0.0f;
            hookTween.PlayReverse();            
        }

        protected override List<uint> AddNotify()
        {
            notifyList.Add((uint)InGameCommand.CATCH_MINE_RESULT);
            return notifyList;
        }

        protected override void HandleNoti(Notification notification)
        {
            switch (notification.name)
            {
                case (uint)InGameCommand.CATCH_MINE_RESULT:
                    // A catch ends this guide.
                    GuideManager.Instance.CloseGuide(guideType);

                    break;
            }
        }

        protected override void OnDestroyWindow()
        {

        }
    }
}
