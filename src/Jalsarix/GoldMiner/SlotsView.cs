/*
 * Runs a paid wheel spin that awards diamonds. The spin button starts a platform purchase; on
 * success a weighted random pick chooses a slot, the wheel turns to it over five seconds, the
 * panel slides and shrinks away, and the chosen slot's diamond amount is handed to
 * CommonDataManager before the diamond animation window opens and this one closes. Rotation and
 * position tweens are added at run time and kept in fields so they can be destroyed at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Jalsarix.GoldMiner
{
    public class SlotsView : WindowBase
    {
        [SerializeField]
        GameObject CloseBtn;
        [SerializeField]
        GameObject SpinBtn;
        [SerializeField]
        GameObject mSlotsBg;
        [SerializeField]
        GameObject goldSlotsPanel;

        List<SlotsModel> goldSlotsList;
        private TweenRotation mNowTween;
        private TweenPosition mNowPosition;
        private TweenScale mNowScale;

        /// <summary>
        /// Set once a spin starts so a further successful purchase callback does not start another
        /// spin.
        /// </summary>
        private bool isGoldRounding;
        private string spinProductId;

        private int currentGoldBonusId = -1;

        protected override void InitWindow(BaseWindowContextData baseWindowContextData)
        {
            goldSlotsList = new List<SlotsModel>();
            // Six equal-weight slots with ids 0 to 5 paying 10 to 60 diamonds, matching the
            // 60-degree step in GetRotation.
            for (int i = 0; i < 6; i++)
            {
                SlotsModel model = new SlotsModel();
                model.diamond = (i + 1) * 10;
                model.id = i;
                model.weight = 1;
                goldSlotsList.Add(model);
            }

            UIEventListener.Get(SpinBtn).onClick = ClickButton;
            UIEventListener.Get(CloseBtn).onClick = OnClickClose;
        }

        private void OnClickClose(GameObject obj)
        {
            GameUIUtils.OnCloseWindow(_WindowID);
        }

        protected override void OnDestroyWindow()
        {

        }

        private void ClickButton(GameObject obj)
        {
            Buy();
        }

        public void Buy()
        {

            if (UserDataManager.Instance.mRemoteConfig != null && UserDataManager.Instance.mRemoteConfig.mDialProducts != null)
            {
                // Uses the first dial product from the remote config when present; otherwise the
                // id keeps its previous value.
                spinProductId = UserDataManager.Instance.mRemoteConfig.mDialProducts[0].product_id;
            }
            PlatfromHelper.Instance.PurchaseItem(spinProductId, 0, PurchaseCallback);
        }

        void PurchaseCallback(PlatfromHelper.PurchaseResult result, string id)
        {
            switch (result)
            {
                case PlatfromHelper.PurchaseResult.ok:
                    if (isGoldRounding)
                    {
                        return;
                    }                    
                    isGoldRounding = true;
                    // Adds six full backward turns so the wheel spins before stopping; e.g. a pick
                    // of 3 gives -120 - 2160 = -2280 degrees.
                    float degress = GetRotation(goldSlotsList) - 360 * 6;
                    StartCoroutine(StartGoldSpin(degress));
                    break;
                case PlatfromHelper.PurchaseResult.cancel:
                    SoundManager.Instance.playButtonClip();
                    break;
            }
        }

        IEnumerator StartGoldSpin(float rotation)
        {            
            yield return new WaitForSeconds(0.6f);
            StartTurntableRotation(rotation);
            
        }

        void StartTurntableRotation(float rotation)
        {
            mSlotsBg.GetComponent<EffectFlowLightForTex>().PauseFlash();
            // The existing TweenRotation serves only as a template for its curve; a fresh one
            // starts from the wheel's current z angle so a spin continues from where the wheel
            // rests.
            TweenRotation tweenRotation = mSlotsBg.GetComponent<TweenRotation>();
            TweenRotation tw = mSlotsBg.AddComponent<TweenRotation>();
            tw.from = new Vector3(0, 0, tweenRotation.transform.localEulerAngles.z);
            tw.to = new Vector3(0.0f, 0.0f, rotation);
            tw.duration = 5;
            tw.animationCurve = tweenRotation.animationCurve;
            tw.onFinished.Add(new EventDelegate(GoldSlotsDisappear));
            tw.Play(true);
            mNowTween = tw;
        }

        void GoldSlotsDisappear()
        {
            // DestroyGoldTween runs when the 0.25 s slide ends, before the 0.5 s shrink has
            // finished.
            TweenPos(goldSlotsPanel, new Vector3(0,0,0), new Vector3(0,-1500,0), 0.25f, DestroyGoldTween);
            TweenSca(goldSlotsPanel, new Vector3(1, 1, 1), new Vector3( 0, 0, 0 ), 0.5f);
        }

        private void DestroyGoldTween() {
            Destroy(mNowTween);
            Destroy(mNowPosition);
            Destroy(mNowScale);
            // The slot id maps to the list entry one position lower, e.g. id 3 pays
            // goldSlotsList[2], which is 30 diamonds.
            if(currentGoldBonusId > 0) {
                CommonDataManager.Instance.NeedAddDiamondNum = goldSlotsList[currentGoldBonusId - 1].diamond;
            }
            GameUIUtils.OnShowWindow(WindowID.WindowID_DiamondAnim);
            GameUIUtils.OnCloseWindow(_WindowID);
        }
        private void TweenPos(GameObject obj, Vector3 from, Vector3 to, float duration, EventDelegate.Callback call)
        {
            TweenPosition tp = obj.AddComponent<TweenPosition>();
            tp.from = from;
            tp.to = to;
            tp.duration = duration;
            tp.onFinished.Add(new EventDelegate(call));
            tp.Play(true);
            mNowPosition = tp;
        }

        private void TweenSca(GameObject obj, Vector3 from, Vector3 to, float duration)
        {
            TweenScale ts = obj.AddComponent<TweenScale>();
            ts.from = from;
            ts.to = to;
            ts.duration = duration;
            ts.Play(true);
        }



        /// <summary>
        /// Builds weight and id pairs, takes the index RandomUtil returns, remembers it for the
        /// payout, and turns it into an angle of -60 degrees per step from 1, e.g. 1 gives 0 and 4
        /// gives -180.
        /// </summary>
        float GetRotation(List<SlotsModel> currenSlotsList)
        {
            float delta = 60;
            List<RandomUtil.RandomObject> randomList = new List<RandomUtil.RandomObject>();
            foreach (SlotsModel slotsModel in currenSlotsList)
            {
                randomList.Add(new RandomUtil.RandomObject(slotsModel.weight, slotsModel.id));
            }
            int index = RandomUtil.GetRandomNumberByWeight(randomList);
            currentGoldBonusId = index;
            return -delta * (index - 1);
        }
    }
}
