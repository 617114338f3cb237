/*
 * Guide window that points at the daily bonus button. Clicking that button marks the slots guide
 * seen through GuideManager and opens the slots window, and the guide character sprite is replaced
 * with its check-mode art when that mode applies.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using PureMVC.Patterns;

public class SlotsGuideView : WindowMediator
{
    public new const string NAME = "SlotsGuideView";
	
	private Dictionary<string ,GameObject> allObjects;
	private GuideID currentID;
    public SlotsGuideView() : base(NAME)
	{
	}
	
	public override void OnRegister()
	{
		WindowBridgeView windowView = ShowCommonGuideWindow (WindowID.WindowID_SlotsGuide,NAME);
        ViewComponent = windowView.gameObject;
		allObjects = GameUIUtils.CollectAllGameObjects(windowView.gameObject);
		UISprite sprite = allObjects["people"].GetComponent<UISprite>();
		CheckModeHelper.Instance.SetGuideSpriteInCheckMode(ref sprite,"Guide");
		currentID  = GuideManager.Instance.CurrentGuideID;
		InitControl ();

	}

	private void InitControl()
	{
		GameObject bonus = allObjects["DailyBonus_Button"];
		UIEventListener.Get(bonus).onClick = CloseGuide;
	}

	private void CloseGuide(GameObject obj)
	{
			SoundManager.Instance.playButtonClip();
		GuideManager.Instance.CloseGuideView(WindowID.WindowID_SlotsGuide);
		// The slots window opens only after the guide has been closed, so its window is gone and
		// no guide is active.
		GameUIUtils.OnShowWindow(WindowID.WindowID_Slots);
	}

}
