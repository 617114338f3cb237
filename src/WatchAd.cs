/*
 * Guide window that marks the watch-ad guide seen through GuideManager when its frame is clicked,
 * then sends two notifications by name for other mediators to handle.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using PureMVC.Patterns;

public class WatchAd : WindowMediator
{
    public new const string NAME = "WatchAd";
	
	private Dictionary<string ,GameObject> allObjects;
    public WatchAd() : base(NAME)
	{
	}
	
	public override void OnRegister()
	{
		WindowBridgeView windowView = ShowCommonGuideWindow(WindowID.WindowID_WatchADGuide,"WatchAD");
        ViewComponent = windowView.gameObject;
		allObjects = GameUIUtils.CollectAllGameObjects(windowView.gameObject);
		
		UISprite sprite = allObjects["people"].GetComponent<UISprite>();
		CheckModeHelper.Instance.SetGuideSpriteInCheckMode(ref sprite,"Guide");

        InitView();
	}
 
	/// <summary>
	/// Inits the view.
	/// </summary>
	private void InitView()
	{
		GameObject frame = allObjects["frame"];
        UIEventListener.Get(frame).onClick = ClickFrameBuy;
	}


    /// <summary>
    /// Clicks the frame buy.
    /// </summary>
    private void ClickFrameBuy(GameObject obj)
    {
        SoundManager.Instance.playButtonClip();
        // The guide is closed before the notifications go out, so if their handlers call
        // ShowGuideView, this guide no longer counts as active and does not block them.
        GuideManager.Instance.CloseGuideView(WindowID.WindowID_WatchADGuide);
        Facade.Instance.SendNotification("cmd_watch_ad_guide_show_ad");
		Facade.Instance.SendNotification("cmd_ad_view_show_guide");
    }


}
