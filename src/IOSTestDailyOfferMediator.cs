/*
 * Test window that lets a tester open the daily-buy offer at a chosen slot. Each of three sprites
 * writes an offer position to the shared DailyBuyProxy and then opens the daily-buy window, so the
 * position is in place before that window opens. The back button closes this window.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using PureMVC.Patterns;
/// <summary>
/// speical discount 
/// </summary>
public class IOSTestDailyOfferMediator : WindowMediator
{
	public new const string NAME = "IOSTestDailyOfferMediator";
	
	private GameObject _MonoView;
	
	private Dictionary<string ,GameObject> allObjects;
    private DailyBuyProxy dailyBuyProxy;

	public IOSTestDailyOfferMediator() : base(NAME)
	{
	}
	
	public override void OnRegister()
	{
		WindowBridgeView windowView = ShowCommonWindow(WindowID.WindowID_TestDailyOffer,"TestDailyOffer");
		
		_MonoView = windowView.gameObject;
        ViewComponent = _MonoView;
		allObjects = GameUIUtils.CollectAllGameObjects(_MonoView);
        // Looked up once by name and kept for the click handlers.
        dailyBuyProxy = Facade.Instance.RetrieveProxy("DailyBuyProxy") as DailyBuyProxy;
		
		InitView();
	}
 
	/// <summary>
	/// Inits the view.
	/// </summary>
	private void InitView()
	{
		GameObject obj_1 = allObjects["Sprite_1"];
		UIEventListener.Get(obj_1).onClick = ClickOffer1;
		GameObject obj_2 = allObjects["Sprite_2"];
		UIEventListener.Get(obj_2).onClick = ClickOffer2;
		GameObject obj_3 = allObjects["Sprite_3"];
		UIEventListener.Get(obj_3).onClick = ClickOffer3;
		GameObject button = allObjects["Backwards"];
        UIEventListener.Get(button).onClick = CloseWindow;
	}

    /// <summary>
    /// The three offer handlers differ only in the position they set: 0, 2 and 4.
    /// </summary>
    private void ClickOffer1(GameObject go)
    {
        SoundManager.Instance.playButtonClip();
        dailyBuyProxy.TestOfferPos = 0;
        GameUIUtils.OnShowWindow(WindowID.WindowID_Daily_Buy);
		
    }
    private void ClickOffer2(GameObject go)
    {
        SoundManager.Instance.playButtonClip();
        dailyBuyProxy.TestOfferPos = 2;
        GameUIUtils.OnShowWindow(WindowID.WindowID_Daily_Buy);
    }

    private void ClickOffer3(GameObject go)
    {
        SoundManager.Instance.playButtonClip();
        dailyBuyProxy.TestOfferPos = 4;
        GameUIUtils.OnShowWindow(WindowID.WindowID_Daily_Buy);
    }

    private void CloseWindow(GameObject go)
    {
        // Unlike the offer clicks, closing plays no button sound.
        GameUIUtils.OnCloseWindow(WindowID.WindowID_TestDailyOffer);
    }

}
