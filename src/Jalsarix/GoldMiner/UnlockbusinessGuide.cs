/*
 * Walks the player through two business upgrades. The first tap upgrades the first business,
 * changes the dialog text, reveals the second business and slides the dialog out and back in,
 * ending with the hand shown; the second tap upgrades again and closes the guide once the dialog
 * has slid out. After the first tap a progress sprite fills over five seconds and then restarts.
 */
using UnityEngine;

namespace Jalsarix.GoldMiner
{
    public class UnlockbusinessGuide : WindowBase
    {
        [SerializeField] GameObject btn;
        [SerializeField] GameObject btn2;
        [SerializeField] GameObject secondBusiness;

        [SerializeField] UILabel DialogLabel;
        string TAP_TO_UPGRADE = "Tap to upgrade the business.";

        [SerializeField] UISprite progresSprite;
        [SerializeField] TweenPosition DialogTween;

        [SerializeField] GameObject hand;

        const float second = 5.0f;
        private float time = 0.0f;
        private float fillAmount;
        private bool first = true;
        protected override void InitWindow(BaseWindowContextData baseWindowContextData)
        {
            UIEventListener.Get(btn).onClick = OnClickBtn;
            UIEventListener.Get(btn2).onClick = OnClickBtn;



        }

        public void ShowHead() {
            hand.SetActive(true);
        }
        private void OnClickBtn(GameObject go) {

            // Both buttons upgrade the first business in BusinessManager's list, passing no sender
            // object.
            BusinessManager.Instance.businessList[0].OnClickLvUp(null);            
            hand.SetActive(false);
            if (first) {
                DialogLabel.text = TAP_TO_UPGRADE;
                first = false;
                secondBusiness.SetActive(true);
                btn.SetActive(false);
                DialogTween.PlayReverse();
                DialogTween.SetOnFinished(ComeIn);

            }
            else {
                DialogTween.PlayReverse();
                DialogTween.SetOnFinished(Finished);
            }
            
        }

        private void ComeIn() {
            // Keeps the tween returned by Begin in DialogTween, so later reverse plays act on it.
            DialogTween = UITweener.Begin<TweenPosition>(DialogTween.gameObject, 0.5f);
            DialogTween.PlayForward();
            DialogTween.SetOnFinished(ShowHead);

        }

        private void Finished() {
            GuideManager.Instance.CloseGuide(GuideType.UnlockBusiness);
        }

        void Update() {

            if (!first)
            {
                this.time += Time.deltaTime;
                // Fill runs from 0 to 1 over five seconds, e.g. 2.5 s gives 0.5; the fill is set
                // before the reset, so the sprite shows full until the next frame.
                this.fillAmount = this.time / second;
                progresSprite.fillAmount = fillAmount;
                if (this.time >= second)
                {
                    time = 0.0f;                    
                }

            }
        }
        protected override void OnDestroyWindow()
        {
        }
    }
}
