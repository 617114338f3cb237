/*
 * Drives the tutorial overlay. GuideMessage carries a page and an operation over
 * "cmd_guide_notification", and GuideMediator both listens for it and sends it. On registration
 * the mediator opens the guide window, gathers its child objects by name and pairs eleven
 * clickable frames with eleven guide pages by index. Show and hide messages toggle a page, and
 * showing also records the page with the user data and logs an event. A play-animation message
 * flies the manager figure away and closes the window. Frame clicks log events and are
 * re-broadcast as DidClick messages.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;

public class GuideMessage {
    
    public GuideMessage(GuidePage pageNumber, GuideOperation operation) {
        
        this.pageNumber = pageNumber;
        this.operation = operation;
    }

    public GuidePage pageNumber {
        get;
        set;
    }

    public GuideOperation operation {
        get;
        set;
    }
}

public class GuideMediator : WindowMediator
{
    public new const string NAME = "GuideMediator";
    /// <summary>
    /// InitControl expects objects frame_0 through frame_10 and guide_0 through guide_10; a missing
    /// name makes the dictionary lookup throw.
    /// </summary>
    public const int guideCount = 11;

    private GameObject _MonoView;
    private Dictionary<string, GameObject> allObjects;
    private List<GameObject> guideList = new List<GameObject>();
    /// <summary>
    /// Counts clicks on the first-click page while this mediator lives; the count is appended to
    /// the logged label, giving click_wheat_1, click_wheat_2 and so on.
    /// </summary>
    private int firstGuideClickTime;

    public GuideMediator() : base(NAME) {
    }

    #region override

    // Called when the Mediator is registered
    public override void OnRegister() {


        WindowBridgeView windowBridgeView = ShowCommonWindow(WindowID.WindowID_Guide, "guidePanel");
        _MonoView = windowBridgeView.gameObject;
        // The window root becomes the view component, so the mediator is tied to this window
        // instance.
        ViewComponent = _MonoView;

        // allObjects must be filled before InitControl, which looks up every frame and page by
        // name.
        allObjects = GameUIUtils.CollectAllGameObjects(_MonoView);
        InitControl();
    }

    public override IEnumerable<string> ListNotificationInterests {
        get {

            List<string> interestNotificationList = new List<string>();
            interestNotificationList.Add("cmd_guide_notification");
            return interestNotificationList;
        }
    }

    // Handle Notifications
    public override void HandleNotification(PureMVC.Interfaces.INotification notification) {

        switch (notification.Name) {

            case "cmd_guide_notification": {

                // The cast throws if any other body type is sent with this notification name.
                GuideMessage message = (GuideMessage)notification.Body;
                if (message.operation == GuideOperation.GuideOperationShowPage) {

                    // The page value is used directly as an index into guideList, so pages shown
                    // or hidden must lie in 0 to 10; a DidClick message matches no branch here.
                    guideList[(int)message.pageNumber].SetActive(true);
                    Singleton<UserDataManager>.Instance.ShowGuideAtIndex((int)message.pageNumber);

                    Singleton<EventLogger>.Instance.LogEventByMap("display_guide_page", "guide_ID_", message.pageNumber.ToString());
                }else if (message.operation == GuideOperation.GuideOperationHidePage) {

                    guideList[(int)message.pageNumber].SetActive(false);
                }else if (message.operation == GuideOperation.GuideOperationPlayAnim) {

                    PlayManagerAmin();
                }
            }
                break;
        }
    }
    #endregion

    private void InitControl() {

        for (int i = 0; i < guideCount; i++) {
            
            string entryName = string.Format("frame_{0}", i);
            GameObject entryObj = allObjects[entryName];
            // Renaming the frame to its index is what lets ClickItem recover the page number from
            // obj.name.
            entryObj.name = i.ToString();
            UIEventListener.Get(entryObj).onClick = ClickItem;

            string guideName = string.Format("guide_{0}", i);
            GameObject guideObj = allObjects[guideName];
            this.guideList.Add(guideObj);
        }
    }

    private void PlayManagerAmin() {

        // Swaps the worker figure for the manager figure before animating it.
        GameObject peopleObj = allObjects["people_5"];
        peopleObj.SetActive(false);
        GameObject managerObj = allObjects["manager_5"];
        managerObj.SetActive(true);

        // The three tweens on managerObj run together for 0.5 seconds: it moves from (-219, 17) to
        // (340, 380), shrinks from 0.4 to 0 and fades from 1 to 0.
        TweenPosition positionTween = UITweener.Begin<TweenPosition>(managerObj, 0.5f);
        positionTween.from = new Vector3(-219, 17, 0);
        positionTween.to = new Vector3(340, 380, 0);
        positionTween.style = UITweener.Style.Once;
        positionTween.duration = 0.5f;
        positionTween.PlayForward();

        // Only the position tween closes the window, at the same moment the others end.
        EventDelegate.Callback finishAction = () => { GameUIUtils.OnCloseWindow(WindowID.WindowID_Guide); };
        EventDelegate.Add(positionTween.onFinished, finishAction);

        TweenScale scaleTween = UITweener.Begin<TweenScale>(managerObj, 0.5f);
        scaleTween.from = new Vector3(0.4f, 0.4f, 0);
        scaleTween.to = new Vector3(0.0f, 0.0f, 0);
        scaleTween.style = UITweener.Style.Once;
        scaleTween.duration = 0.5f;
        scaleTween.PlayForward();

        TweenAlpha alphaTween = UITweener.Begin<TweenAlpha>(managerObj, 0.5f);
        alphaTween.from = 1;
        alphaTween.to = 0;
        alphaTween.style = UITweener.Style.Once;
        alphaTween.duration = 0.5f;
        alphaTween.PlayForward();
    }

    private void ClickItem(GameObject obj) {

        // Parses back the index written into the name by InitControl.
        int showtingValue = ConvertUtil.Str2Int(obj.name);
        // Each listed page logs its own fixed label; any other page only sends the click message
        // below.
        if (showtingValue == (int)GuidePage.GuidePageFirstClick) {
            firstGuideClickTime++;
            Singleton<EventLogger>.Instance.LogEventTotal("guide_on_begin", string.Empty, "click_wheat_" + firstGuideClickTime);
        }

        if (showtingValue == (int)GuidePage.GuidePageFirstExpandWheat) {
            Singleton<EventLogger>.Instance.LogEventTotal("guide_on_begin", string.Empty, "expand_wheat_1");
        }

        if (showtingValue == (int)GuidePage.GuidePageSecondClick) {
            Singleton<EventLogger>.Instance.LogEventTotal("guide_on_begin", string.Empty, "click_wheat_5");
        }

        if (showtingValue == (int)GuidePage.GuidePageThreeClick) {
            Singleton<EventLogger>.Instance.LogEventTotal("guide_on_begin", string.Empty, "click_wheat_6");
        }

        if (showtingValue == (int)GuidePage.GuidePageFourClick) {
            Singleton<EventLogger>.Instance.LogEventTotal("guide_on_begin", string.Empty, "click_wheat_7");
        }

        if (showtingValue == (int)GuidePage.GuidePageFiveClick) {
            Singleton<EventLogger>.Instance.LogEventTotal("guide_on_begin", string.Empty, "hire_manager");
        }

        if (showtingValue == (int)GuidePage.GuidePageSecondExpandWheat) {
            Singleton<EventLogger>.Instance.LogEventTotal("guide_on_begin", string.Empty, "expand_wheat_2");
        }

        if (showtingValue == (int)GuidePage.GuidePageLucky) {
            Singleton<EventLogger>.Instance.LogEventTotal("guide_on_begin", string.Empty, "unlock_farming");
        }

        // The cast does not check the value, so any frame index becomes a GuidePage.
        GuidePage pageNumber = (GuidePage)showtingValue;
        GuideMessage message = new GuideMessage(pageNumber, GuideOperation.GuideOperationDidClick);
        Facade.Instance.SendNotification("cmd_guide_notification", message);
    }
}
