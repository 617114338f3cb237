/*
 * Runs the adventure window as a PureMVC mediator. OnRegister opens the panel, indexes its
 * children by name, builds an AdVentureController, sorts the event models and draws the region
 * list. A title toggle swaps the single UITable between region cards and event cards, clearing it
 * each time. Region cards launch their level, first buying Africa or Europe through the controller
 * with in-game money, or buying Europe with diamonds or a store purchase when EuropeProduct is
 * set. A Facebook login button appears on one of two layouts; login notifications hide it and
 * confirm the login reward.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using PureMVC.Interfaces;
using UnityEngine;

public class AdVentureMediator : WindowMediator
{
	/// <summary>
	/// Seconds in one day, 24 × 3600.
	/// </summary>
	public const long ONE_DAY = 86400L;

    private const string NAME = "AdVentureMediator";
    #region controls
    private GameObject _MonoView;
    /// <summary>
    /// Children of the panel keyed by name; every lookup below uses the indexer, which throws
    /// KeyNotFoundException for a missing name.
    /// </summary>
    private Dictionary<string, GameObject> allObjects;

    private AdVentureViewModel adVentureViewModel;
    private AdventureEventModel adventureEventModel;
    private List<AdventureEventModel> adventureEventModelList;
    #region Africa
    private UILabel _AfricaLabel;
    private UILabel _AfricaMoneyLabel;
    private GameObject _AfricaLockedOb;
    #endregion

    #region Europe
    private UILabel _EuropeLabel;
    private UILabel _DiamodLabel;
    private UILabel _EuropeMoneyLabel;
    private GameObject _EuropeLockedOb;
    #endregion

    #region America
    private UILabel _AmericaLabel;
    #endregion

    private GameObject _AfricaButton;
    private GameObject _AmericaButton;
    private GameObject _EuropeButton;

    private GameObject _FacebookButton;

    private UITable _UITable;
    private TweenPosition _TopTitleAnim;

    private UIScrollView _ScrollView;

    /// <summary>
    /// Set in InitData when an event is running and marked new; cleared, together with the
    /// manager's flag, the first time the event list is opened.
    /// </summary>
    private bool shouldShowEvent;
    /// <summary>
    /// True while a Facebook login started here is pending, so further clicks are ignored; both
    /// login notifications clear it.
    /// </summary>
    private bool isLoading;
    #endregion

    AdVentureController controller;

    /// <summary>
    /// InitData resets this to null. While it is null, Europe is bought with money through the
    /// controller; when it is set, its diamond price and store product are used instead.
    /// </summary>
    private RemoteConfig.EuropeProduct EuropeProduct;

    /// <summary>
    /// True only when the remote config, its switchers and the isLady_user switch are all present
    /// and set; in that mode regions are shown locked and events are hidden.
    /// </summary>
    bool isCheckMode
    {
        get
        {
            return Singleton<UserDataManager>.Instance.mRemoteConfig != null &&
            Singleton<UserDataManager>.Instance.mRemoteConfig.switchers != null &&
            Singleton<UserDataManager>.Instance.mRemoteConfig.switchers.isLady_user;
        }
    }

    public AdVentureMediator() : base(NAME)
    {
      
    }

    public override void OnRegister()
    {
        WindowBridgeView view = ShowCommonWindow(WindowID.WindowID_Adventure, "AdventurePanel");
        _MonoView = view.gameObject;
        ViewComponent = _MonoView;
        allObjects = GameUIUtils.CollectAllGameObjects(_MonoView);

        // The controller reads its prices now, so they match the level that is open when the
        // window is registered.
        controller = new AdVentureController();
        InitData();

        // InitCommonView must run before CurrentState, because it picks the _UITable and
        // _ScrollView that every card-adding method uses.
        InitCommonView();
        CurrentState(DisplayState.adventures);
        Debug.Log("facebook name "+Singleton<UserDataManager>.Instance.UserName);
    }

    private void InitData()
    {
        adventureEventModelList = Singleton<AdventureEventManager>.Instance.AdventureEventModelList;
        // Sorts finished events first, then upcoming, then running, each group by ascending start
        // time. AddEventItem walks the list backwards, so running cards come out first, with the
        // latest start leading.
        adventureEventModelList.Sort((prev, next) =>
         {
             if (prev.BeginEventActiv)
             {
                if (next.BeginEventActiv)
                {
                    return prev.startEventTime.CompareTo(next.startEventTime);
                }
                return 1;
             }
             if (prev.FinishEventActiv)
             {
                if (next.BeginEventActiv)
                {
                    return -1;
                }
                if (next.ForeShowActiv)
                {
                    return -1;
                }
                return prev.startEventTime.CompareTo(next.startEventTime);
             }
             if (prev.ForeShowActiv)
             {
                if (next.BeginEventActiv)
                {
                    return -1;
                }
                if (next.FinishEventActiv)
                {
                    return 1;
                }
                return prev.startEventTime.CompareTo(next.startEventTime);
             }
             return 0;
         });
        adVentureViewModel = AdVentureViewModel.InitData();

        if(Singleton<AdventureEventManager>.Instance.BeginEventActiv && Singleton<AdventureEventManager>.Instance.HadNewEvent)
        {
            shouldShowEvent = true;
        }
        EuropeProduct = null;
    }

    public override IEnumerable<string> ListNotificationInterests
    {
        get
        {
            // Only the two Facebook login results are routed to HandleNotification.
            return new List<string>(){
                "facebook_login_fail",
                "facebook_login_success"
            };
        }
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "facebook_login_fail":
                // A failed login only clears isLoading, which leaves the button visible for
                // another try.
                isLoading = false;
                break;
            case "facebook_login_success":
                Debug.Log(" facebook LOGIN_SUCCESS");
                isLoading = false;
                // Success hides the button, confirms the login reward and sends a name sync
                // through NetworkManager.
                _FacebookButton.SetActive(false);
                Singleton<FacebookManager>.Instance.ConfirmLoginReward();
                Singleton<NetworkManager>.Instance.SendNameSync();
                break;
        }
    }

    #region switch state

    enum DisplayState
    {
        /// <summary>
        /// Adventures is set explicitly to 1, so events is 2.
        /// </summary>
        adventures=1,
        events
    }

    private void CurrentState(DisplayState currentState)
    {
        GameObject _DisplayAdventuresOb = allObjects["title_with_event"];
        switch (currentState)
        {
            case DisplayState.adventures:
                // Old cards are removed before the new set is added, so switching back and forth
                // never piles up cards.
                NGUITools.DestroyChildren(_UITable.transform);
                // Region cards get 20 units of vertical padding and event cards 10.
                _UITable.padding.y = 20;
                InitControllerByLevel();
                // Removing a handler that is not attached does nothing. Starting from the
                // adventures call in OnRegister, each click flips the state, so only one of
                // DisplayAdventures and DisplayEvents is subscribed at a time.
                UIEventListener.Get(_DisplayAdventuresOb).onClick -= DisplayAdventures;
                UIEventListener.Get(_DisplayAdventuresOb).onClick += DisplayEvents;
                break;
            case DisplayState.events:
                NGUITools.DestroyChildren(_UITable.transform);
                _UITable.padding.y = 10;
                AddEventItem();
                UIEventListener.Get(_DisplayAdventuresOb).onClick += DisplayAdventures;
                UIEventListener.Get(_DisplayAdventuresOb).onClick -= DisplayEvents;
                break;
        }
    }

    void DisplayAdventures(GameObject obj)
    {
        // The scroll view goes back to its start before the list is refilled.
        _ScrollView.ResetPosition();
        _TopTitleAnim.PlayReverse();
        CurrentState(DisplayState.adventures);
        Singleton<SoundManager>.Instance.playButtonClip();
    }

    void DisplayEvents(GameObject obj)
    {
        _ScrollView.ResetPosition();
        if(shouldShowEvent)
        {
            shouldShowEvent = false;
            // Hiding the new-event badge and clearing the manager's HadNewEvent means the next
            // InitData will not raise the badge again.
            Singleton<AdventureEventManager>.Instance.HadNewEvent = false;
            GameObject _NewEvent = allObjects["new_event"];
            _NewEvent.SetActive(false);
        }
        // The tween is enabled before it plays forward; going back, DisplayAdventures plays it in
        // reverse.
        _TopTitleAnim.enabled = true;
        _TopTitleAnim.PlayForward();
        CurrentState(DisplayState.events);
        Singleton<SoundManager>.Instance.playButtonClip();
    }
    #endregion

    #region init common view
    void InitCommonView()
    {
        GameObject _CloseOb = allObjects["close"];
        UIEventListener.Get(_CloseOb).onClick = CloseWindows;
        _TopTitleAnim = allObjects["title_bg"].GetComponent<TweenPosition>();

        InitLoginFaceBookState();
        GameObject _TitleWithEvent = allObjects["title_with_event"];
        GameObject _TitleWithoutEvent = allObjects["title_without_event"];
        // The events toggle is hidden in check mode, on level 1 while the claim count is 0, when
        // there are no event models, and on the event level itself. In those cases only the plain
        // title shows and the region list cannot be switched away from.
        if (isCheckMode || (LevelManager.Instance.IsLevel_1() && Singleton<UserDataManager>.Instance.GetClaimTimes() == 0) || adventureEventModelList.Count == 0 || LevelManager.Instance.IsLevelEvent())
        {
            _TitleWithEvent.SetActive(false);
            _TitleWithoutEvent.SetActive(true);
        }
        else
        {
            _TitleWithEvent.SetActive(true);
            _TitleWithoutEvent.SetActive(false);
            // The new-event badge only appears when the toggle is available.
            if (shouldShowEvent)
            {
                GameObject _NewEvent = allObjects["new_event"];
                _NewEvent.SetActive(true);
            }
        }
        
    }

    private void InitLoginFaceBookState()
    {
        GameObject _inside_bg_1 = allObjects["inside_bg_1"];
        GameObject _inside_bg_2 = allObjects["inside_bg_2"];
        _FacebookButton = allObjects["facebook_button"];
        Debug.Log("facebook load");
        // With no user id, or after a Facebook login, layout 2 is used without the button;
        // otherwise layout 1 shows the button. The UITable and ScrollView chosen here are the ones
        // every later fill and reset uses.
        if (string.IsNullOrEmpty(Singleton<UserDataManager>.Instance.GetUserId()) || Singleton<CommonNativaDataManager>.Instance.HasFacebookLogin)
        {
            _UITable = allObjects["UITable_2"].GetComponent<UITable>();
            _ScrollView = allObjects["ScrollView_2"].GetComponent<UIScrollView>();
            _inside_bg_1.SetActive(false);
            _inside_bg_2.SetActive(true);
            _FacebookButton.SetActive(false);
        }
        else
        {
            _UITable = allObjects["UITable_1"].GetComponent<UITable>();
            _ScrollView = allObjects["ScrollView_1"].GetComponent<UIScrollView>();
            _inside_bg_1.SetActive(true);
            _inside_bg_2.SetActive(false);
            _FacebookButton.SetActive(true);
            // The click starts the login; results arrive through the login callback and
            // HandleNotification.
            UIEventListener.Get(_FacebookButton).onClick = OnFacebookButtonClick;
        }
    }
    #endregion

    #region create Title Button
    private void InitControllerByLevel()
    {
        // The current level's own region is left out: level 1 is America, 2 is Africa and 3 is
        // Europe. The event level 102 lists all three, and any other level adds no region card.
        switch (LevelManager.Instance.GetCurrentLevel())
        {
            case 1:
                InitAmericaState();
                break;
            case 2:
                InitAfricaState();
                break;
            case 3:
                InitEuropeState();
                break;
            case 102:
                InitEventState();
                break;
        }
    }

    private void InitAmericaState()
    {
        AddAfricaItem();
        AddEuropeItem();
        // Reposition lays out the newly added children.
        _UITable.Reposition();
    }

    private void InitAfricaState()
    {
        AddAmericaItem();
        AddEuropeItem();
        _UITable.Reposition();
    }

    private void InitEuropeState()
    {
        AddAmericaItem();
        AddAfricaItem();
        _UITable.Reposition();
    }

    private void InitEventState()
    {
        AddAmericaItem();
        AddAfricaItem();
        AddEuropeItem();
        _UITable.Reposition();
    }

    private void AddAfricaItem()
    {
        // Instantiates the card prefab as a child of the current table; the paths below are looked
        // up inside it.
        GameObject _AfricaItemOb = NGUITools.AddChild(_UITable.gameObject, ResourceUtils.LoadPrefabs("item/map_africa_item"));
        UISprite africa_sprite= _AfricaItemOb.transform.Find("map_africa/avator_africa").GetComponent<UISprite>();
        CheckModeHelper.Instance.SetSpriteInCheckMode(ref africa_sprite, "Double_Africa_Image");
        _AfricaLabel = _AfricaItemOb.transform.Find("button_africa/label_africa").GetComponent<UILabel>();
        _AfricaButton = _AfricaItemOb.transform.Find("button_africa").gameObject;
        // The money label and the button label are the same UILabel, so in InitCanBuyLabelColor
        // and InitCanotBuyLabelColor the later button colour is the one that stays.
        _AfricaMoneyLabel = _AfricaLabel;
        _AfricaMoneyLabel.text = controller.GetAfricaMoneyStr();
        _AfricaLockedOb = _AfricaItemOb.transform.Find("map_africa/Sprite").gameObject;
        // The lock overlay starts hidden; InitAfricaButtonState shows it in check mode and in both
        // buy states outside the event level.
        _AfricaLockedOb.SetActive(false);
        InitAfricaButtonState();
    }

    private void AddEuropeItem()
    {
        GameObject _EuropeItemOb = NGUITools.AddChild(_UITable.gameObject, ResourceUtils.LoadPrefabs("item/map_europe_item"));

        UISprite europe_sprite=_EuropeItemOb.transform.Find("map_europe/avator_europe").GetComponent<UISprite>();
        CheckModeHelper.Instance.SetSpriteInCheckMode(ref europe_sprite, "Watch_Image");
        _EuropeLabel = _EuropeItemOb.transform.Find("button_europe/label_europe").GetComponent<UILabel>();
        _EuropeButton = _EuropeItemOb.transform.Find("button_europe").gameObject;
        _DiamodLabel = _EuropeItemOb.transform.Find("button_europe/diamod_text").gameObject.GetComponent<UILabel>();
        // As with Africa, both label fields point at one UILabel.
        _EuropeMoneyLabel = _EuropeLabel;
        _EuropeMoneyLabel.text = controller.GetEuropeMoneyStr();
        _EuropeLockedOb = _EuropeItemOb.transform.Find("map_europe/Sprite").gameObject;
        _EuropeLockedOb.SetActive(false);
        InitEuropeButtonState();
    }

    private void AddAmericaItem()
    {
        GameObject _AmericaItemOb = NGUITools.AddChild(_UITable.gameObject, ResourceUtils.LoadPrefabs("item/map_america_item"));
        _AmericaLabel = _AmericaItemOb.transform.Find("button_america/label_america").GetComponent<UILabel>();
        _AmericaButton = _AmericaItemOb.transform.Find("button_america").gameObject;
        InitAmericaButtonState();
    }

    private void AddEventItem()
    {
        // Walks the sorted list from its end, so with models [finished, upcoming, running] the
        // cards are added running, upcoming, finished.
        for (int i = adventureEventModelList.Count; i > 0; i--)
        {
            GameObject _EventItemOb = NGUITools.AddChild(_UITable.gameObject, ResourceUtils.LoadPrefabs("item/map_event_item"));
            // Each card gets its own model and from then on draws and times itself.
            _EventItemOb.GetComponent<AdVentureEventItem>().Init(adventureEventModelList[i-1]);
        }
        _UITable.Reposition();
    }

    private void InitAfricaButtonState()
    {
        // Check mode shows the overlay and returns before any click handler is assigned.
        if (isCheckMode)
        {
            _AfricaLockedOb.SetActive(true);
            return;
        }
        switch (controller.GetAfricaState())
        {
            case AdVentureController.AdventureStatus.hasBuy:
                ActivateAfricaButton();
                InitCanBuyLabelColor(_AfricaLabel, _AfricaMoneyLabel);
                break;
            case AdVentureController.AdventureStatus.canBuy:
                // On the event level, a region that is buyable or unaffordable shows a grey Lock!
                // and gets no click handler.
                if (LevelManager.Instance.IsLevelEvent())
                {
                    _AfricaLabel.text = "Lock!";
                    _AfricaLabel.color = new Color32(60, 60, 60, 255);
                }
                else
                {
                    // ActivateAfricaButton writes Launch!, and then the price overwrites it; the
                    // click still runs SwitchAfirca, which pays through UnlockAfrica.
                    ActivateAfricaButton();
                    _AfricaLockedOb.SetActive(true);
                    _AfricaLabel.text = controller.GetAfricaMoneyStr();
                    InitCanBuyLabelColor(_AfricaLabel, _AfricaMoneyLabel);
                }
                break;
            case AdVentureController.AdventureStatus.canNotBuy:
                if (LevelManager.Instance.IsLevelEvent())
                {
                    _AfricaLabel.text = "Lock!";
                    _AfricaLabel.color = new Color32(60, 60, 60, 255);
                }
                else
                {
                    // An unaffordable region shows its price in warning colours and gets no click
                    // handler, so tapping does nothing.
                    _AfricaLockedOb.SetActive(true);
                    _AfricaLabel.text = controller.GetAfricaMoneyStr();
                    InitCanotBuyLabelColor(_AfricaLabel, _AfricaMoneyLabel);
                }
                break;
        }
    }

    private void InitEuropeButtonState()
    {
        if (isCheckMode)
        {
            _EuropeLockedOb.SetActive(true);
            return;
        }
        switch (controller.GetEuropeState())
        {
            case AdVentureController.AdventureStatus.hasBuy:
                ActivateEuropeButton();
                InitCanBuyLabelColor(_EuropeLabel, _EuropeMoneyLabel);
                // Owned Europe hides the diamond price and shows the Launch! label.
                _DiamodLabel.gameObject.SetActive(false);
                _EuropeLabel.gameObject.SetActive(true);
                break;
            case AdVentureController.AdventureStatus.canBuy:
                if (LevelManager.Instance.IsLevelEvent())
                {
                    _EuropeLabel.text = "Lock!";
                    _EuropeLabel.color = new Color32(60, 60, 60, 255);
                }
                else
                {
                    // With EuropeProduct set, the diamond price replaces the money label, and the
                    // click goes to the diamond path of SwitchEurope.
                    if (EuropeProduct != null)
                    {
                        ActivateEuropeButton();
                        InitCanBuyLabelColor(_EuropeLabel, _EuropeMoneyLabel);
                        _DiamodLabel.text = EuropeProduct.need_diamonds.ToString();
                        _DiamodLabel.gameObject.SetActive(true);
                        _EuropeLabel.gameObject.SetActive(false);
                        _EuropeLockedOb.SetActive(true);
                    }
                    else
                    {
                        ActivateEuropeButton();
                        InitCanBuyLabelColor(_EuropeLabel, _EuropeMoneyLabel);
                        _EuropeLabel.text = controller.GetEuropeMoneyStr();
                        _EuropeLockedOb.SetActive(true);
                    }
                }
                break;
            case AdVentureController.AdventureStatus.canNotBuy:
                // This branch has no event-level check: with EuropeProduct set, even an
                // unaffordable Europe is clickable, since diamonds or a store purchase can pay for
                // it.
                if (EuropeProduct != null)
                {
                    ActivateEuropeButton();
                    InitCanBuyLabelColor(_EuropeLabel, _EuropeMoneyLabel);
                    _DiamodLabel.text = EuropeProduct.need_diamonds.ToString();
                    _DiamodLabel.gameObject.SetActive(true);
                    _EuropeLabel.gameObject.SetActive(false);
                    _EuropeLockedOb.SetActive(true);
                }
                else
                {
                    _EuropeLockedOb.SetActive(true);
                    _EuropeLabel.text = controller.GetEuropeMoneyStr();
                    InitCanotBuyLabelColor(_EuropeLabel, _EuropeMoneyLabel);
                }
                break;
        }
    }

    private void InitAmericaButtonState()
    {
        // America is always launchable.
        ActivateAmericaButton();
    }

    /// <summary>
    /// 可购买的标签颜色
    /// </summary>
    /// <param name="_ButtonLabel">所要更改颜色的label</param>
    /// <param name="_MoneyLabel">所要更改颜色的moneylabel</param>
    private void InitCanBuyLabelColor(UILabel _ButtonLabel, UILabel _MoneyLabel)
    {
        // White money text and green button text.
        _MoneyLabel.color = new Color32(255, 255, 255, 255);
        _ButtonLabel.color = new Color32(64, 103, 22, 255);
    }

    /// <summary>
    /// 金钱不够时的标签颜色
    /// </summary>
    /// <param name="_ButtonLabel">所要更改颜色的label</param>
    /// <param name="_MoneyLabel">所要更改颜色的moneylabel</param>
    private void InitCanotBuyLabelColor(UILabel _ButtonLabel, UILabel _MoneyLabel)
    {
        // Orange money text and grey button text.
        _MoneyLabel.color = new Color32(246, 106, 65, 255);
        _ButtonLabel.color = new Color32(60, 60, 60, 255);
    }

    void SwitchAmerica(GameObject obj)
    {
        // There is no ownership check; the game switches to America directly.
        LevelManager.Instance.SwitchSences(LevelManager.LevelId.level_1);
    }
    void SwitchAfirca(GameObject obj)
    {
        // UnlockAfrica returns true for an owned region or after charging, so every successful
        // click logs the total launch and switches to level 2.
        if (controller.UnlockAfrica())
        {
            // First-launch events depend on CommonNativaDataManager's launch flag, not on the
            // UserDataManager flag the controller sets.
            if (Singleton<CommonNativaDataManager>.Instance.GetIsLaunchedAfrica())
            {
                Singleton<EventLogger>.Instance.LogEventTotal("launch_africa_first_time","action", "launch");
                // Counts whole days between install and now, truncated: an install 36 hours ago
                // gives 1.
                int _Days = TimeUtils.ConvertUTCSecondToDateTime(TimeUtils.GetCurrentUTSeconds()).Subtract(TimeUtils.ConvertUTCSecondToDateTime(Singleton<UserDataManager>.Instance.getFirstInstallTime())).Days;
                Singleton<EventLogger>.Instance.LogEventTotal("days_unlock_africa","time", _Days.ToString());
            }
            Singleton<EventLogger>.Instance.LogEventTotal("launch_africa_total","action", "launch");
            LevelManager.Instance.SwitchSences(LevelManager.LevelId.level_2);
            AppsFlyerLogger.trackEvent("UnlockAfrica", "action","1");
        }
    }
    void SwitchEurope(GameObject obj)
    {
        // The diamond path is taken only while Europe is not launched and EuropeProduct is set.
        // Enough diamonds and a passing VerifyDiamond spend the diamonds and enter Europe.
        // Otherwise a store purchase for the product starts, and PurchaseCallback finishes the
        // job.
        if (Singleton<UserDataManager>.Instance.GetIsLaunchedEurope() == false && EuropeProduct != null)
        {
            if (Singleton<UserDataManager>.Instance.GetUserDiamond() >= EuropeProduct.need_diamonds && Singleton<UserDataManager>.Instance.VerifyDiamond())
            {
                Singleton<UserDataManager>.Instance.MinusUserDiamond("open_europe",EuropeProduct.need_diamonds);
                Singleton<UserDataManager>.Instance.SetIsLaunchedEurope(true);

                FirstEnterEurope();
            }
            else
            {
                PlatfromHelper.Instance.PurchaseItem(EuropeProduct.product_id, EuropeProduct.reward_diamonds, PurchaseCallback);
            }
        }
        else if (controller.UnlockEurope())
        {
            if (Singleton<UserDataManager>.Instance.GetIsLaunchedEurope())
            {
                Singleton<EventLogger>.Instance.LogEventTotal("launch_europe_first_time","action", "launch");
                int _Days = TimeUtils.ConvertUTCSecondToDateTime(TimeUtils.GetCurrentUTSeconds()).Subtract(TimeUtils.ConvertUTCSecondToDateTime(Singleton<UserDataManager>.Instance.getFirstInstallTime())).Days;
                Singleton<EventLogger>.Instance.LogEventTotal("days_unlock_africa","time", _Days.ToString());
            }
            Singleton<EventLogger>.Instance.LogEventTotal("launch_europe_total","action", "launch");
            LevelManager.Instance.SwitchSences(LevelManager.LevelId.level_3);
            AppsFlyerLogger.trackEvent("UnlockEurope", "action", "1");
        }
    }

    void OnFacebookButtonClick(GameObject go)
    {
        // Clicks are ignored while a login is pending; isLoading is set after Login is called and
        // cleared by either result.
        if(isLoading)
        {
            return;
        }
        // The callback does the success handling itself, except for the name sync that
        // HandleNotification adds.
        Singleton<FacebookManager>.Instance.Login(delegate(string obj) {
            Debug.Log(" facebook LOGIN_SUCCESS");
            isLoading = false;
            _FacebookButton.SetActive(false);
            Singleton<FacebookManager>.Instance.ConfirmLoginReward();
        });
        Singleton<EventLogger>.Instance.LogEventTotal("connect_facebook", "action", "adventure-click");
        isLoading = true;
    }

    void FirstEnterEurope()
    {
        // Runs only when the launched flag is set, then logs the first-launch and total events and
        // switches to level 3.
        if(Singleton<UserDataManager>.Instance.GetIsLaunchedEurope())
        {
            Singleton<EventLogger>.Instance.LogEventTotal("launch_europe_first_time", "action", "launch");
            int _Days = TimeUtils.ConvertUTCSecondToDateTime(TimeUtils.GetCurrentUTSeconds()).Subtract(TimeUtils.ConvertUTCSecondToDateTime(Singleton<UserDataManager>.Instance.getFirstInstallTime())).Days;
            Singleton<EventLogger>.Instance.LogEventTotal("days_unlock_africa", "time", _Days.ToString());
            Singleton<EventLogger>.Instance.LogEventTotal("launch_europe_total", "action", "launch");
            LevelManager.Instance.SwitchSences(LevelManager.LevelId.level_3);
        }
    }

    void PurchaseCallback(PlatfromHelper.PurchaseResult result, string id)
    {
        // Purchase results other than ok and cancel are ignored.
        switch (result)
        {
            case PlatfromHelper.PurchaseResult.ok:
                Singleton<SoundManager>.Instance.playShopClip();
                // A purchase of any other product id only plays the shop sound.
                if (id.Equals(EuropeProduct.product_id))
                {
                    string _pricestr = EuropeProduct.price;
                    // The store price loses its dollar sign before ConvertUtil.Str2Double, so the
                    // string $4.99 becomes 4.99.
                    _pricestr = _pricestr.Replace("$", string.Empty);
                    // Europe is marked launched as soon as the product is bought; the diamonds are
                    // spent and the scene switched only if the balance and VerifyDiamond then
                    // allow it.
                    Singleton<UserDataManager>.Instance.SetIsLaunchedEurope(true);
                    if (Singleton<UserDataManager>.Instance.GetUserDiamond() >= EuropeProduct.need_diamonds && Singleton<UserDataManager>.Instance.VerifyDiamond())
                    {
                        Singleton<UserDataManager>.Instance.MinusUserDiamond("open_europe",EuropeProduct.need_diamonds);
                        FirstEnterEurope();
                    }
                    Singleton<EventLogger>.Instance.LogFirstEventByTime("timeto_unlock_europe",true);
                    // The button label reads Launch! afterwards, even when there is no scene
                    // switch.
                    _EuropeLabel.text = "Launch!";
                    Singleton<EventLogger>.Instance.payProp(ConvertUtil.Str2Double(_pricestr), "unlockmap", 1);
                }
                break;
            case PlatfromHelper.PurchaseResult.cancel:
                Singleton<SoundManager>.Instance.playButtonClip();
                break;
        }
    }
    /// <summary>
    /// Sets the launch look and replaces any earlier click handler with SwitchAfirca.
    /// </summary>
    private void ActivateAfricaButton()
    {
        _AfricaLabel.text = "Launch!";
        _AfricaButton.GetComponent<UISprite>().spriteName = "Scene_Menu_Btn_1";
        _AfricaButton.GetComponent<UIButton>().enabled = true;
        UIEventListener.Get(_AfricaButton).onClick = SwitchAfirca;
    }

    private void ActivateEuropeButton()
    {
        _EuropeLabel.text = "Launch!";
        _EuropeButton.GetComponent<UISprite>().spriteName = "Scene_Menu_Btn_1";
        _EuropeButton.GetComponent<UIButton>().enabled = true;
        UIEventListener.Get(_EuropeButton).onClick = SwitchEurope;
    }

    private void ActivateAmericaButton()
    {
        _AmericaLabel.text = "Launch!";
        _AmericaButton.GetComponent<UISprite>().spriteName = "Scene_Menu_Btn_1";
        UIEventListener.Get(_AmericaButton).onClick = SwitchAmerica;
    }
    #endregion

    #region DisplayControler 
    /// <summary>
    /// Plays the click sound and closes the window by its id.
    /// </summary>
    void CloseWindows(GameObject obj)
    {
        Singleton<SoundManager>.Instance.playButtonClip();
        GameUIUtils.OnCloseWindow(WindowID.WindowID_Adventure);
    }
    #endregion
}
