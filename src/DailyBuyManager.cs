/*
 * Decides whether the daily offer may be shown, keeping its state in the UserDataManager
 * singleton: the DailyBuyLocked flag, the stored DailyOffer and the main product list, whose tenth
 * entry gates the feature. When no offer is stored, one is picked at random from remote config and
 * saved with activeTime 0. A bought offer is never shown and is cleared once enough time has
 * passed since purchase, and an unbought one is cleared once its show window has passed.
 */
using System;
using System.Collections.Generic;

public class DailyBuyManager : Singleton<DailyBuyManager>
{
    public DailyBuyManager() {
    }

    public bool CheckDailyBuy() {
        
        // The list must hold at least ten entries, since index 9 is read below.
        List<UserProductModel> mainList = new List<UserProductModel>(Singleton<UserDataManager>.Instance.UserData.mainList);
        if (!LevelManager.Instance.IsLevel_1()) return false;
        // While both the flag and the tenth product are locked, nothing shows; once that product
        // unlocks, the next line clears the flag, so this check passes from then on.
        if (Singleton<UserDataManager>.Instance.DailyBuyLocked && mainList[9].Locked) return false;
        if (!mainList[9].Locked) Singleton<UserDataManager>.Instance.DailyBuyLocked = false;

        DailyBuyModel dailyOfferModel = Singleton<UserDataManager>.Instance.DailyOffer;
        if (dailyOfferModel == null) {
            
            dailyOfferModel = NewDailyBuyModel();
            Singleton<UserDataManager>.Instance.DailyOffer = dailyOfferModel;
        }
            
        // NewDailyBuyModel gives null when config has no usable offer; DailyOffer then stays null
        // and the next call tries again.
        if (dailyOfferModel == null) return false;
        if (dailyOfferModel.isBuy) {

            DateTime buyTime = TimeUtils.ConvertUTCSecondToDateTime(dailyOfferModel.buyTime);

            // For example, a purchase at 09:00 the previous day gives 15 hours from midnight
            // today, which is over one hour, so the offer is cleared; a purchase after midnight
            // today gives a negative span and is kept.
            TimeSpan tSpan = DateTime.Today-buyTime;
            TimeSpan timeSpan = new TimeSpan(1, 0, 0);

            if (tSpan.TotalSeconds > timeSpan.TotalSeconds) {               
                Singleton<UserDataManager>.Instance.DailyOffer = null;
            }

            return false;
        }
        
        long activeTime = dailyOfferModel.activeTime;
        long currentTime = TimeUtils.GetCurrentUTSeconds();
        
        // A freshly created offer has activeTime 0, so it is always shown.
        if (activeTime == 0) return true;

        // The window opens 600 seconds before activeTime; with activeTime 300 seconds ahead,
        // showTime is 300 seconds ago, Days is 0, and the offer shows because activeTime is still
        // in the future.
        DateTime showTime = TimeUtils.ConvertUTCSecondToDateTime(activeTime - 600);
        bool isToday = DateTime.Now.Subtract(showTime).Days == 0;
        if (isToday) {
            
            return activeTime - currentTime > 0;
        }else {
            Singleton<UserDataManager>.Instance.DailyOffer = null;
            return false;
        } 
    }

    private DailyBuyModel NewDailyBuyModel() {
        
        RemoteConfig remoteConfig = Singleton<UserDataManager>.Instance.mRemoteConfig;
        if (remoteConfig == null || remoteConfig.mDailyOffer == null) return null;
        
        RemoteConfig.DailyOffer[] offerList = remoteConfig.mDailyOffer;
        if (offerList.Length == 0) return null;

        // Picks one configured offer by random index.
        int rNumber = RandomUtil.GetRandomNumber(0, offerList.Length);
        RemoteConfig.DailyOffer dailyOffer = offerList[rNumber];
        
        if (dailyOffer == null) return null;

        return new DailyBuyModel(dailyOffer) {
            
            activeTime = 0
        };
    }
}
