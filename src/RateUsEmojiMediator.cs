/*
 * Drives a five-emoji rating window: OnRegister opens the window, finds its child objects by name
 * and wires click handlers to the close button and to each unselected emoji. A click on emoji 1 to
 * 4 logs the score, swaps in that emoji's selected image, detaches all emoji handlers and hands
 * over to the feedback window. Emoji 5 does the same but hands over to the rate-us window instead.
 * Closing without choosing logs the close, stores the current time as the quit time and marks the
 * user as not having rated.
 */
using UnityEngine;
using System.Collections.Generic;
public class RateUsEmojiMediator : WindowMediator
{
    public const string NAME = "RateUsEmojiMediator";
    
    private GameObject _Monoview;
    private GameObject emoji1_unselected;
    private GameObject emoji2_unselected;
    private GameObject emoji3_unselected;
    private GameObject emoji4_unselected;
    private GameObject emoji5_unselected;
    private GameObject emoji1_selected;
    private GameObject emoji2_selected;
    private GameObject emoji3_selected;
    private GameObject emoji4_selected;
    private GameObject emoji5_selected;
    
    /// <summary>
    /// Maps child object names to objects. It is filled in OnRegister and read by initControl, and
    /// looking up a name the window lacks throws.
    /// </summary>
    private Dictionary<string, GameObject> allObjects;

	public RateUsEmojiMediator() : base(NAME)
    {
	}

    public override void OnRegister()
	{
		// The window has to be shown before its objects are collected, since allObjects is built
		// from this instance's game object.
		var ui = ShowCommonWindow(WindowID.WindowID_RateUsEmoji, "RateUsPanel_1");
        _Monoview = ui.gameObject;
        ViewComponent = _Monoview;
        allObjects = GameUIUtils.CollectAllGameObjects(_Monoview);
        initControl();
	}
    
    private void initControl()
    {
        GameObject closeButton = allObjects["Backwards_Button"];
        UIEventListener.Get(closeButton).onClick = clickCloseWindow;
        
        emoji1_unselected = allObjects["emoji_1_unselected"];
        // Each unselected emoji gets its own handler, while the selected versions get none and are
        // only switched on when chosen.
        UIEventListener.Get(emoji1_unselected).onClick = clickEmoji1;
        
        emoji2_unselected = allObjects["emoji_2_unselected"];
        UIEventListener.Get(emoji2_unselected).onClick = clickEmoji2;
        
        emoji3_unselected = allObjects["emoji_3_unselected"];
        UIEventListener.Get(emoji3_unselected).onClick = clickEmoji3;
        
        emoji4_unselected = allObjects["emoji_4_unselected"];
        UIEventListener.Get(emoji4_unselected).onClick = clickEmoji4;
        
        emoji5_unselected = allObjects["emoji_5_unselected"];
        UIEventListener.Get(emoji5_unselected).onClick = clickEmoji5;
        
        emoji1_selected = allObjects["emoji_1_selected"];
        emoji2_selected = allObjects["emoji_2_selected"];
        emoji3_selected = allObjects["emoji_3_selected"];
        emoji4_selected = allObjects["emoji_4_selected"];
        emoji5_selected = allObjects["emoji_5_selected"];
    }
    
    private void clickCloseWindow(GameObject obj)
    {
        Singleton<SoundManager>.Instance.playButtonClip();
        Singleton<EventLogger>.Instance.LogEventByMap( "display_rate_page", "action", "rate us close" );
        // Stores the quit time in seconds and clears the rated flag, so closing here is recorded
        // as not rating.
        Singleton<UserDataManager>.Instance.SaveUserQuitRateUsTime(TimeUtils.GetCurrentUTSeconds());
        Singleton<UserDataManager>.Instance.SetIsUserRateUs(false);
        closeWindow();
    }

    private void clickEmoji1(GameObject obj)
    {
        // The score is concatenated into the event text, giving for example "rate scores : 1".
        Singleton<EventLogger>.Instance.LogEventByMap("display_rate_page", "action", "rate scores : " + 1);
        emoji1_unselected.SetActive(false);
        emoji1_selected.SetActive(true);
        ShowFeedbackWindow();
    }
    
    private void clickEmoji2(GameObject obj)
    {
        Singleton<EventLogger>.Instance.LogEventByMap("display_rate_page", "action", "rate scores : " + 2);
        emoji2_unselected.SetActive(false);
        emoji2_selected.SetActive(true);
        ShowFeedbackWindow();
    }
    
    private void clickEmoji3(GameObject obj)
    {
        Singleton<EventLogger>.Instance.LogEventByMap("display_rate_page", "action", "rate scores : " + 3);
        emoji3_unselected.SetActive(false);
        emoji3_selected.SetActive(true);
        ShowFeedbackWindow();
    }
    
    private void clickEmoji4(GameObject obj)
    {
        Singleton<EventLogger>.Instance.LogEventByMap("display_rate_page", "action", "rate scores : " + 4);
        emoji4_unselected.SetActive(false);
        emoji4_selected.SetActive(true);
        ShowFeedbackWindow();
    }
    
    private void clickEmoji5(GameObject obj)
    {
        Singleton<EventLogger>.Instance.LogEventByMap("display_rate_page", "action", "rate scores : " + 5);
        emoji5_unselected.SetActive(false);
        emoji5_selected.SetActive(true);
        // Only the top score goes to the rate-us window, while scores 1 to 4 go to the feedback
        // window.
        ShowRateUsWindow();
    }

    private void ShowFeedbackWindow()
    {
        Singleton<SoundManager>.Instance.playButtonClip();
        // The emoji handlers are detached before switching windows, so a second emoji click cannot
        // log another score or open another window.
        clearClickListener();
        GameUIUtils.OnShowWindow(WindowID.WindowID_Feedback);
        closeWindow();
    }
    
    private void ShowRateUsWindow()
    {
        Singleton<SoundManager>.Instance.playButtonClip();
        clearClickListener();
        GameUIUtils.OnShowWindow(WindowID.WindowID_RateUs);
        closeWindow();
    }
    
    private void clearClickListener()
    {
        // Only the five emoji handlers are cleared, and the close button keeps its handler.
        UIEventListener.Get(emoji1_unselected).onClick = null;
        UIEventListener.Get(emoji2_unselected).onClick = null;
        UIEventListener.Get(emoji3_unselected).onClick = null;
        UIEventListener.Get(emoji4_unselected).onClick = null;
        UIEventListener.Get(emoji5_unselected).onClick = null;
    }

    private void closeWindow()
    {
        GameUIUtils.OnCloseWindow(WindowID.WindowID_RateUsEmoji);
    }
}
