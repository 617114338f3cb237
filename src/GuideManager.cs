/*
 * Tracks which tutorial guides the player has already seen and opens a guide window when asked.
 * Init builds a dictionary of all guide models, removes those in the JSON list saved in native
 * storage, then offers the first unseen forced guide. ShowGuideView records the active guide in
 * currentGuideID and opens its window. Guide windows read CurrentGuideID and call CloseGuideView
 * when dismissed, which marks the guide seen, saves the list and clears the active guide so
 * another can be shown. At most one guide is active at a time.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class GuideManager : Singleton<GuideManager>
{
	/// <summary>
	/// Guide IDs 0 to 6 form the forced new-user sequence that CheckNewGuide scans.
	/// </summary>
	private const int TOTAL_FORCE_NEW_USER_GUIDE = 7;
	private List<int> showedGuideList;
	/// <summary>
	/// Gets the showed guide list.
	/// </summary>
	/// <value>The showed guide list.</value>
	public List<int> ShowedGuideList{
		get{return showedGuideList;}
	}
	/// <summary>
	/// Guides not yet seen, keyed by ID; an entry leaves when its guide is marked seen, so
	/// ShowGuideView's checks then reject it.
	/// </summary>
	private Dictionary<int,GuideModel> unShownGuideDic = new Dictionary<int, GuideModel>();
	
	public void Init()
	{
		// A non-null list means Init has already run, so repeat calls do nothing and the
		// dictionary is not filled twice.
		if(showedGuideList!=null)
			return;
		List<GuideModel> list = ModelManager.Instance.GetGuideModels();
		foreach (GuideModel item in list) {
			// Add throws if two models share an ID.
			unShownGuideDic.Add(item.ID,item);
		}
		InitShowedGuideList();
		if(showedGuideList!=null && showedGuideList.Count>0)
		{
			foreach (int item in showedGuideList) {
				if(unShownGuideDic.ContainsKey(item))
				{
					unShownGuideDic.Remove(item);
				}
			}
		}

		CheckNewGuide();

	}
	
	/// <summary>
	/// 初始化刚已经看过的引导信息
	/// </summary>
	private void InitShowedGuideList()
	{
		string str = CommonNativaDataManager.Instance.ShowedGuide;
		if(string.IsNullOrEmpty(str))
		{
			showedGuideList = new List<int>();
		}
		else
			showedGuideList = JsonMapper.ToObject<List<int>>(str);
	}

	public void CheckNewGuide()
	{
        // Scans IDs in ascending order and offers only the first one still unseen: if guide 0 is
        // seen and 1 is not, guide 1 is offered, though ShowGuideView may still refuse it.
        for (int i = 0; i < TOTAL_FORCE_NEW_USER_GUIDE; i++) {
            if (unShownGuideDic.ContainsKey (i)) {
                ShowGuideView (i);
                return;
            }
        }
	}

	private GuideID currentGuideID = GuideID.InVaild;
	/// <summary>
	/// Gets the current guide I.
	/// </summary>
	/// <value>The current guide I.</value>
	public GuideID CurrentGuideID{
		get{ return currentGuideID;}
	}

	/// <summary>
	/// Does nothing outside level 1, while another guide is active, or on a pad-sized screen.
	/// </summary>
	public void ShowGuideView(int guideID)
	{
		//新手引导只在第一个层显示
		if(!LevelManager.Instance.IsLevel_1() || currentGuideID!=GuideID.InVaild)
			return;
		//mini 平板屏不弹出
		if(UserDataManager.Instance.IsPadScreen())
			return;
		// The first-product, buy-first-product and buy-manager guides open without checking for
		// another popup or the unseen dictionary. The rest need no popup open and the guide still
		// unseen; some also need a remote switch, and the adventure guide skips the popup check.
		// currentGuideID is set before the window opens so the window can read it while
		// registering. An ID that matches no case shows nothing.
		switch ((GuideID)guideID) 
		{
		case GuideID.FirstProductClick:
		case GuideID.FirstProductClickAgain1:
		case GuideID.FirstProductClickAgain2:
		case GuideID.FirstProductClickAgain3:
			currentGuideID = (GuideID)guideID;
			GameUIUtils.OnShowWindow(WindowID.WindowID_FirstProductClick);
			break;
		case GuideID.BuyFirstProduct:
		case GuideID.BuyFirstProductAgain:
            currentGuideID = (GuideID)guideID;
			GameUIUtils.OnShowWindow(WindowID.WindowID_BuyFirstProduct);	
			break;
		case GuideID.BuyManager:
            currentGuideID = (GuideID)guideID;
			GameUIUtils.OnShowWindow(WindowID.WindowID_BuyManager);
			break;
		case GuideID.BuySecondProduct:
			if(!GameUIUtils.HasPopupWindow() && IsUnShownDicContainsKey(GuideID.BuySecondProduct))
			{
                currentGuideID = (GuideID)guideID;
				GameUIUtils.OnShowWindow(WindowID.WindowID_BuySecondProduct);	
			}
			break;
		case GuideID.ChangeBuyRate:
			if(!GameUIUtils.HasPopupWindow() && IsUnShownDicContainsKey(GuideID.ChangeBuyRate))
			{
                currentGuideID = (GuideID)guideID;
				GameUIUtils.OnShowWindow(WindowID.WindowID_ChangeBuyRate);	
			}
			break;
		case GuideID.WatchAD:
			if(!GameUIUtils.HasPopupWindow() && IsUnShownDicContainsKey(GuideID.WatchAD))
			{
                currentGuideID = (GuideID)guideID;
				GameUIUtils.OnShowWindow(WindowID.WindowID_WatchADGuide);	
			}
			break;
		case GuideID.Achievement:
            if(!GameUIUtils.HasPopupWindow() && IsUnShownDicContainsKey(GuideID.Achievement))
            {
                currentGuideID = (GuideID)guideID;
                GameUIUtils.OnShowWindow(WindowID.WindowID_AchievementGuide);
            }

			break;
		case GuideID.MainLayerFirstAngelGuide:
            if(!GameUIUtils.HasPopupWindow()&& IsUnShownDicContainsKey(GuideID.MainLayerFirstAngelGuide) && SwitchersManager.Instance.ShouldShowAngelGuide)
			{
                currentGuideID = (GuideID)guideID;
				GameUIUtils.OnShowWindow(WindowID.WindowID_MainLayerAngelGuide);	
			}
			break;
		case GuideID.MainLayerSecondAngelGuide:
            if(!GameUIUtils.HasPopupWindow()&& IsUnShownDicContainsKey(GuideID.MainLayerSecondAngelGuide) && SwitchersManager.Instance.ShouldShowAngelGuide)
			{
                currentGuideID = (GuideID)guideID;
				GameUIUtils.OnShowWindow(WindowID.WindowID_MainLayerAngelGuide);	
			}
			break;
		case GuideID.AdventureAfricaGuide:
			if(IsUnShownDicContainsKey(GuideID.AdventureAfricaGuide))
			{
                currentGuideID = (GuideID)guideID;
				GameUIUtils.OnShowWindow(WindowID.WindowID_AdventureGuide);	
			}
			break;
		case GuideID.SlotsGuide:
			if(!GameUIUtils.HasPopupWindow()&& IsUnShownDicContainsKey(GuideID.SlotsGuide))
			{
                currentGuideID = (GuideID)guideID;
				GameUIUtils.OnShowWindow(WindowID.WindowID_SlotsGuide);	

			}
			break;
		case GuideID.GoldsGuide:
            if(!GameUIUtils.HasPopupWindow()&&IsUnShownDicContainsKey(GuideID.GoldsGuide) && SwitchersManager.Instance.ShouldShowOverGlid)
			{
                currentGuideID = (GuideID)guideID;
				GameUIUtils.OnShowWindow(WindowID.WindowID_MainLayerGoldGuide);	
			}
			break;
		case GuideID.CashExpressGuide:
			if(!GameUIUtils.HasPopupWindow() && 	IsUnShownDicContainsKey(GuideID.CashExpressGuide))
			{
                currentGuideID = (GuideID)guideID;
				GameUIUtils.OnShowWindow(WindowID.WindowID_CashExpressGuide);		
			}
			break;
		}

	}

    /// <summary>
    /// Determines whether this instance is un shown dic contains key the specified guideID.
    /// </summary>
    /// <returns><c>true</c> if this instance is un shown dic contains key the specified guideID; otherwise, <c>false</c>.</returns>
    /// <param name="guideID">Guide I.</param>
    private bool IsUnShownDicContainsKey(GuideID guideID)
    {
        if(unShownGuideDic.ContainsKey((int)guideID))
        {
            return true;
        }
        return false;
    }
	/// <summary>
	/// Closes the window if it is still shown, then records the active guide as seen and clears it;
	/// AddShowedGuide must run before the reset because it reads currentGuideID.
	/// </summary>
	public void CloseGuideView(WindowID windowID)
	{
		if(GameUIUtils.IsShowWindow(windowID))
		{
			GameUIUtils.OnCloseWindow(windowID);
		}
		AddShowedGuide();
		currentGuideID = GuideID.InVaild;
	}


	private void AddShowedGuide()
	{
		RemoveGuide(currentGuideID);
	}
	
	/// <summary>
	/// Public, so a guide can be marked seen without being shown. The list is saved only when the
	/// ID is new, so duplicates are neither stored nor written again.
	/// </summary>
	public void RemoveGuide(GuideID guide)
	{
		int guideID = (int)guide;
		if(!showedGuideList.Contains(guideID))
		{
			showedGuideList.Add(guideID);
			SaveShowedGuideList();	
		}
		if(unShownGuideDic.ContainsKey(guideID))
		{
			unShownGuideDic.Remove(guideID);
		}
	}
	
	private void SaveShowedGuideList()
	{
		// Replaces the whole stored value with the current list in JSON form.
		if(showedGuideList!=null)
			CommonNativaDataManager.Instance.ShowedGuide = JsonMapper.ToJson(showedGuideList);
	}

}
