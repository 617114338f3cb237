/*
 * Guide window for the angel feature, shared by two guide steps. On registration it shows the
 * current angel count, reads the active guide ID that GuideManager set before opening this window,
 * and turns on the matching dialog. The first step shows an arrow and sends a click on the frame
 * to the angel panel; the second only dismisses the guide when the mask is clicked. Both handlers
 * close through GuideManager so the step is marked seen.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using PureMVC.Patterns;

public class MainLayerAngelGuide : WindowMediator
{
    public new const string NAME = "MainLayerAngelGuide";

	private Dictionary<string ,GameObject> allObjects;
    private GuideID currentID;
    public MainLayerAngelGuide() : base(NAME)
	{
	}
	
	public override void OnRegister()
	{
		WindowBridgeView windowView = ShowCommonGuideWindow(WindowID.WindowID_MainLayerAngelGuide,NAME);
        ViewComponent = windowView.gameObject;
		allObjects = GameUIUtils.CollectAllGameObjects(windowView.gameObject);
		UISprite sprite = allObjects["people"].GetComponent<UISprite>();
		CheckModeHelper.Instance.SetGuideSpriteInCheckMode(ref sprite,"Guide");
        // InitData must run before InitView, which branches on currentID.
        InitData();
        InitView();
	}
	/// <summary>
	/// Inits the data.
	/// </summary>
	private void InitData()
	{
        currentID  = GuideManager.Instance.CurrentGuideID;
	}
	/// <summary>
	/// Inits the view.
	/// </summary>
	private void InitView()
	{
		UILabel angelLabel = allObjects["angel_number_label"].GetComponent<UILabel>();
        angelLabel.text = AngelManager.Instance.GetCurrentAngel().ToAngelString(1, true);
        // Any other guide ID leaves both dialogs as they are and binds no click.
        switch (currentID)
        {
            case GuideID.MainLayerFirstAngelGuide:
                GameObject container1 = allObjects["dialog_1"];
                container1.SetActive(true);
                GameObject arrow = allObjects["arrow_1"];
                arrow.SetActive(true);
                GameObject frame = allObjects["frame"];
                UIEventListener.Get(frame).onClick = ShowAngelView;
                break;
            case GuideID.MainLayerSecondAngelGuide:
                GameObject container2 = allObjects["dialog_2"];
                container2.SetActive(true);
                GameObject angelMask = allObjects["angel_mask"];
                UIEventListener.Get(angelMask).onClick = ClickSecondMask;
                break;
        }
	}

    private void ShowAngelView(GameObject obj)
    {
        SoundManager.Instance.playButtonClip();
        // Closing first clears the active guide, so the angel panel opens with no guide marked
        // active.
        GuideManager.Instance.CloseGuideView(WindowID.WindowID_MainLayerAngelGuide);
        GameUIUtils.OnShowWindow(WindowID.WindowID_AnglePanel);
    }

    private void ClickSecondMask(GameObject obj)
    {
        SoundManager.Instance.playButtonClip();
        GuideManager.Instance.CloseGuideView(WindowID.WindowID_MainLayerAngelGuide);
    }
}
