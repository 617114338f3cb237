/*
 * Decides which menu entries are shown, starting from the full list that the model manager
 * provides at construction. When both the angel and gold checks pass, that full list is returned
 * as it is. Otherwise a reused list is cleared and refilled with new models on each call, skipping
 * index 2 when the angel check fails and index 4 when the gold check fails.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;

public class MenuProxy : Proxy 
{
    private     List<MenuModel>     menuModelList;
    private     List<MenuModel>     allMenuList;

    public  new     const   string  NAME = "MenuProxy";

    public MenuProxy() 
        : base(NAME) 
    {
        menuModelList = new List<MenuModel>();
        allMenuList = Singleton<ModelManager>.Instance.GetMenuModels();
    }

    public List<MenuModel> GetMenuViewList()
    {
        menuModelList.Clear();
        if (AngelIsActive() && GoldIsActive())
        {
            return allMenuList;
        }else
        {
            for (int i = 0; i < allMenuList.Count; i++)
            {
                MenuModel m = new MenuModel();
                if (!AngelIsActive() && i == 2) {
                     continue;                
                }
                if (!GoldIsActive() && i == 4) {
					continue;
                }

                // Only ID and Name are copied, so the filtered entries keep MenuModel's defaults
                // for isActive and showRedDot.
                m.ID = allMenuList[i].ID;
                m.Name = allMenuList[i].Name;
                menuModelList.Add(m);
            }

            return menuModelList;
        }
    }

    private bool AngelIsActive()
    {
        // The angel entry is hidden only when all three conditions hold: claim times is zero, main
        // list entry 9 is locked, and the level is level 1.
        if (Singleton<UserDataManager>.Instance.GetClaimTimes() == 0 &&
            Singleton<UserDataManager>.Instance.UserData.mainList[9].Locked &&
            LevelManager.Instance.IsLevel_1())
        {
            return false;
        }
        return true;
    }

    private bool GoldIsActive()
    {
        // The gold entry is hidden when the remote config marks the user as isLady_user, or when
        // the switchers manager says not to show it.
        if (Singleton<UserDataManager>.Instance.mRemoteConfig != null &&
            Singleton<UserDataManager>.Instance.mRemoteConfig.switchers != null &&
            Singleton<UserDataManager>.Instance.mRemoteConfig.switchers.isLady_user)
        {
            return false;
        }

        if (!Singleton<SwitchersManager>.Instance.ShouldShowOverGlid)
        {
            return false;
        }
        

        return true;
    }

}
