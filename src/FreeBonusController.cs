/*
 * Reads free-bonus entries from remote config, falling back to the local model list when that read
 * throws, and returns the entry of type 2. AddBonusToUser credits cash to the user, announces the
 * money change, then counts one more successful bonus.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using ALRALOR;

public class FreeBonusController
{
    public FreeBonusController() {
    }

    #region API
    public FreeBonusModel GetFreeBonusModel() {

        List<FreeBonusModel> modelList = null;
        FreeBonusModel model = new FreeBonusModel();

        // A null config or null bonus array makes the List constructor throw, so the local list is
        // used instead.
        try {

            modelList = new List<FreeBonusModel>(Singleton<UserDataManager>.Instance.mRemoteConfig.mFreeBonus);
        }catch (System.Exception ex) {

            Debugger.Log(ex.Message);
            modelList = Singleton<ModelManager>.Instance.GetFreeBonusList();
        }

        // If several entries have type 2 the last one wins; if none does, the empty model created
        // above is returned.
        foreach (FreeBonusModel bonusModel in modelList) {

            if (bonusModel.type == 2) {
                
                model = bonusModel;
            }
        }

        return model;
    }

    public void AddBonusToUser(BigNumber instantCash) {
        
        Singleton<UserDataManager>.Instance.AddUserMoney(instantCash);
        Facade.Instance.SendNotification("cmd_money_changed", NotifyConst.MonenyChanged.MoneyChangedFromOther);
        Singleton<UserDataManager>.Instance.AddFreeBonusSuccessTimes();
    }
    #endregion
}
