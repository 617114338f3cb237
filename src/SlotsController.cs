/*
 * Supplies the entries for the free and the paid slot wheels, copying the remote config lists and
 * falling back to local model lists when the copy throws, for example on a null config or a null
 * array.
 */
using System;
using System.Collections.Generic;

public class SlotsController
{
    public SlotsController() {
    }

    public List<SlotsModel> GetFreeSlotsList() {

        RemoteConfig remoteConfig = Singleton<UserDataManager>.Instance.mRemoteConfig;

        try {

            // The copy gives the caller its own list, separate from the config array.
            return new List<SlotsModel>(remoteConfig.mFreeTurnTable);

        }catch (Exception) {

            return Singleton<ModelManager>.Instance.GetFreeSlotsList();
        }
    }

    public List<SlotsModel> GetMoneySlotsList() {
        
        RemoteConfig remoteConfig = Singleton<UserDataManager>.Instance.mRemoteConfig;
        
        try {
            
            return new List<SlotsModel>(remoteConfig.mMoneyTurnTable);
            
        } catch (Exception) {
            
            return Singleton<ModelManager>.Instance.GetGoldSlotsList();
        }
    }
}
