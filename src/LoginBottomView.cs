/*
 * Drives the bottom bar of buttons: shop, watch-ad, adventure event and the menu toggle. Init has
 * to run before Update does anything. It collects child objects by name into a dictionary that
 * every other method indexes, wires the click handlers and decides whether the buttons start out
 * visible. After that, Update polls at a fixed interval to refresh the ad reward countdown, the
 * menu red dot, the menu label and the adventure "new" marker. The menu button switches between
 * opening and closing the menu window by swapping its click handler, and the static
 * changeMenuState delegate lets other code ask for the same switch.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using LitJson;
using ALRALOR;

public class LoginBottomView : MonoBehaviour
{
    /// <summary>
    /// Seconds of Time.time between two polling refreshes in Update.
    /// </summary>
    private const float UPDATE_MENU_INTERVAL = 0.8f;

    public delegate void ChangeMenuStateEvent(State state);
    /// <summary>
    /// Menu means the label reads "Menu" and a click opens the menu window; Close means the window
    /// is open and a click closes it.
    /// </summary>
    public enum State
    {
        Menu = 1,
        Close = 2
    }

    /// <summary>
    /// InitData clears this delegate before subscribing, so any handler added earlier is dropped
    /// and this instance's ChangeMenuState becomes its subscriber.
    /// </summary>
    public static ChangeMenuStateEvent changeMenuState;
    private State currentState;

    /// <summary>
    /// Child objects keyed by name; every lookup uses a fixed key, and a missing key throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<string, GameObject> allObjects;
    private RedDotController redDotController;
    private UISprite _MenuRedDot;

    /// <summary>
    /// Starts at 0, so the first refresh happens once Time.time reaches the interval.
    /// </summary>
    private float lastUpdateTime;

    /// <summary>
    /// Keeps Update from running before Init has filled allObjects and the widget fields.
    /// </summary>
    private bool isInitDone;

    //当前是否显示右上角的红点
    private bool isShowRedDot;

    // ad
    private GameObject adsRewardTimeLabel;
    private GameObject adsEndsInTimeLabel;
    private GameObject adIcon;
    private GameObject adBoostlabel;
    private GameObject AdSprite;

    private GameObject flash;
    private GameObject tv;
    
    /// <summary>
    /// InitData has to come first, because InitView and InitBottomView read allObjects.
    /// </summary>
    public void Init()
    {        
         InitData();
         InitView();

         InitBottomView();

         isInitDone = true;
    }

    private void InitData()
    {
        allObjects = GameUIUtils.CollectAllGameObjects(gameObject);
        redDotController = new RedDotController();
        //Note:BottomView的初始化，务必放在LoginView和AchieveView的初始化之前
        currentState = State.Menu;
        // Assigning null removes handlers from any earlier instance before this one subscribes.
        changeMenuState = null;
        changeMenuState += ChangeMenuState;

    }

    private void InitView()
    {
        InitShopButton();
        InitMenuView();
        InitWatchAd();
        InitAdventureEventView();
    }
    
    // watch ad
    private void InitWatchAd()
    {
        adsRewardTimeLabel = allObjects["ad_time"];
        adsEndsInTimeLabel = allObjects["ad_endin_time"];

        GameObject adsBtn = allObjects["ad_sprite"];
        UIEventListener.Get(adsBtn).onClick = ShowAD;

        adIcon = allObjects["ad_boost_icon_none"];
        adBoostlabel = allObjects["ad_boost_label"];
        // AdSprite holds the same "ad_sprite" object that got the ShowAD click handler above.
        AdSprite = allObjects["ad_sprite"];

        flash = allObjects["bgFlash"];
        tv = allObjects["ad_boost_icon"];
    }

    //检查是已显示过广告引导
    private bool HadShowAdGuide()
    {
        // ShowedGuide is a JSON array of guide ids. An empty or missing string counts as not shown.
        string json = Singleton<CommonNativaDataManager>.Instance.ShowedGuide;
        if (!string.IsNullOrEmpty(json))
        {
            List<int> guideItemList = JsonMapper.ToObject<List<int>>(json);
            if (guideItemList.Contains((int)GuideID.WatchAD))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A length of 0 means no boost is running: the reward label, the plain ad icon and the
    /// "ad_down" sprite are shown. Otherwise the countdown, the multiplier label ("x" followed by
    /// UserAdRate) and the "Double_Home_Blue" sprite are shown.
    /// </summary>
    public void UpdateAdsRewardTime()
    {
        long length = Singleton<UserDataManager>.Instance.GetAdsRewardLength();

        if (length == 0)
        {
            adsRewardTimeLabel.SetActive(true);
            adsEndsInTimeLabel.SetActive(false);

            ShowAnim(true);
            adIcon.SetActive(true);
            adBoostlabel.SetActive(false);
            AdSprite.GetComponent<UISprite>().spriteName = "ad_down";
        } else 
        {
            adsRewardTimeLabel.SetActive(false);
            adsEndsInTimeLabel.SetActive(true);

            ShowAnim(false);
            adIcon.SetActive(false);
            adBoostlabel.SetActive(true);
            adBoostlabel.GetComponent<UILabel>().text = "x" + Singleton<NativeDataManager>.Instance.UserAdRate;
            AdSprite.GetComponent<UISprite>().spriteName = "Double_Home_Blue";
        }

        // The countdown text is set in both branches; when length is 0 the label is hidden anyway.
        adsEndsInTimeLabel.GetComponent<UILabel>().text = TimeUtils.GetTimeFormat(length);
    }

    /// <summary>
    /// isLock is true when no boost is active; the flash and the TV animation run only when the ad
    /// guide has also been shown.
    /// </summary>
    private void ShowAnim(bool isLock)
    {
        if (isLock && HadShowAdGuide())
        {
            flash.SetActive(true);
            tv.GetComponent<Animator>().enabled = true;

        }
        else
        {
            flash.SetActive(false);
            tv.GetComponent<Animator>().enabled = false;
            // Disabling the Animator leaves the transform wherever the animation stopped, so the
            // TV icon is put back to a fixed position and scale.
            tv.transform.localPosition = new Vector3(65, 10, 0);
            tv.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    //显示广告窗口
    public void ShowAD(GameObject obj)
    {
        Singleton<SoundManager>.Instance.playButtonClip();
        GameUIUtils.OnShowWindow(WindowID.WindowID_WatchAd);
    }

    private void Update()
    {
        if (!isInitDone)
        {
            return;
        }
         // Example: after a refresh at Time.time 10.0, the next one happens on the first frame
         // where Time.time is at least 10.8.
         if (Time.time - lastUpdateTime >= UPDATE_MENU_INTERVAL)
         {
             UpdateAdsRewardTime();
             lastUpdateTime = Time.time;
             UpdateMenuView();
             UpdateEventState();
         }
    }

    private void InitShopButton()
    {
        GameObject shopButton = allObjects["diamond_store"];
        UIEventListener.Get(shopButton).onClick = ShowPropsShop;
    }

    private void ShowPropsShop(GameObject obj)
    {
        Singleton<SoundManager>.Instance.playButtonClip();
        ShopController.ShowShopMediator(ShopConst.ShopOpenSource.Props, false);
    }
    
    private void InitMenuView()
    {
        _MenuRedDot = allObjects["menu_red_dot"].GetComponent<UISprite>();
        UISprite menuSprite = allObjects["menu"].GetComponent<UISprite>();
        UIEventListener.Get(menuSprite.gameObject).onClick += ClickShowMenu;
        Singleton<ResourceHelper>.Instance.SetSpriteByLevel(ref menuSprite, "menu");
        UpdateMenuView();
    }

    private void InitAdventureEventView()
    {
        GameObject adventureObj = allObjects["adventure_event"];
        UIEventListener.Get(adventureObj).onClick = GOAdventureEventView;
        UpdateEventState();
    }

    /// <summary>
    /// On level 1 with zero claims the method returns early and leaves the "new" marker in whatever
    /// state it already had.
    /// </summary>
    private void UpdateEventState()
    {
        GameObject newbg = allObjects["new_spritebg"];
        if (LevelManager.Instance.IsLevel_1() && Singleton<UserDataManager>.Instance.GetClaimTimes() == 0)
        {
            return;
        }

        if (Singleton<AdventureEventManager>.Instance.BeginEventActiv && Singleton<AdventureEventManager>.Instance.HadNewEvent)
        {
            newbg.SetActive(true);
        }
        else
        {
            newbg.SetActive(false);
        }
    }

    private void GOAdventureEventView(GameObject obj)
    {
        Singleton<SoundManager>.Instance.playButtonClip();
        GameUIUtils.OnShowWindow(WindowID.WindowID_Adventure);
        // The adventure guide opens only on the first visit, judged by GuideManager's list of
        // shown guides.
        if (!Singleton<GuideManager>.Instance.ShowedGuideList.Contains((int)GuideID.AdventureAfricaGuide))
        {
            Singleton<GuideManager>.Instance.ShowGuideView((int)GuideID.AdventureAfricaGuide);
            Facade.Instance.SendNotification("cmd_show_adventure_guide");
        }
    }

    private void InitBottomView()
    {
        // The shop, ad and adventure buttons are hidden until the second-product guide has been
        // shown. The later check overrides that once mainList[1] is unlocked.
        if (Singleton<GuideManager>.Instance.ShowedGuideList == null || (!Singleton<GuideManager>.Instance.ShowedGuideList.Contains((int)GuideID.BuySecondProduct)))
        {
            ShowBottomViews(false);
        }
        else
        {
            ShowBottomViews(true);
        }
        // mainList needs at least two entries, or this index throws.
        if (!Singleton<UserDataManager>.Instance.UserData.mainList[1].Locked)
        {
            ShowBottomViews(true);
        }
    }

    private void UpdateMenuView()
    {
        // The flag flips only when it differs from the controller's answer, so SetActive is called
        // only when the red dot actually changes.
        if (redDotController != null && isShowRedDot != redDotController.IsMenuShowRedDot())
        {
            isShowRedDot = !isShowRedDot;
            _MenuRedDot.gameObject.SetActive(isShowRedDot);
        }

       // Runs on every poll so the label recovers when the menu window is closed by something
       // other than this button.
       CheckMenuState();
    }

    /// <summary>
    /// 判断菜单的状态，当用户点击Close关闭菜单后，此时返回为false，Label文本自动切换为"Menu"
    /// </summary>
    private void CheckMenuState()
    {
        // Exceptions are logged and swallowed, so a failure here does not escape Update, and the
        // next poll tries again.
        try
        {
            // Example: the menu window is closed from inside while state is Close, so the button
            // goes back to Menu and gets the open handler again.
            if (!GameUIUtils.IsShowWindow(WindowID.WindowID_Menu) && currentState == State.Close)
            {
                ChangeMenuState(State.Menu);
            }
            SetMenuLabelColor();
        }
        catch (System.Exception e)
        {
            Debugger.LogError(e.ToString());
        }
    }
    /// <summary>
    /// 菜单的状态
    /// </summary>
    /// <param name="currentState">menu, close</param>
    private void ChangeMenuState(State currentState)
    {
        GameObject obj = allObjects["menu"];
        UILabel menuLabel = allObjects["menu_label"].GetComponent<UILabel>();
        // Each case removes the other handler before adding its own; removing a delegate that is
        // not subscribed does nothing in C#.
        switch(currentState)
        {
            case State.Menu:
                this.currentState = State.Menu;
                menuLabel.text = "Menu";
                UIEventListener.Get(obj).onClick -= ClickCloseMenu;
                UIEventListener.Get(obj).onClick += ClickShowMenu;                
                break;
            case State.Close:
                this.currentState = State.Close;
                menuLabel.text = "Close";
                UIEventListener.Get(obj).onClick -= ClickShowMenu;
                UIEventListener.Get(obj).onClick += ClickCloseMenu;          
                break;
        }
        //Note:每次切换状态后都要检查一次颜色
        SetMenuLabelColor();
    }

    /// <summary>
    /// 基于活动的menu文本颜色切换
    /// </summary>
    private void SetMenuLabelColor()
    {
        UILabel menuLabel = allObjects["menu_label"].GetComponent<UILabel>();
        int currentLevel = LevelManager.Instance.GetCurrentLevel();
        switch(currentLevel)
        {
            // Only level 102 recolours the label, using the current event decoration or "#000000"
            // when there is none; on any other level the colour stays as it is.
            case 102:
                DecorationModel currentDecotion = Singleton<AdventureEventManager>.Instance.CurrentEventDecorationModel;
                menuLabel.color = GameUIUtils.GetColorFromString(currentDecotion != null ? currentDecotion.menu_btn_color : "#000000");
                break;
            default:
                break;
        }
    }

    public void ShowBottomViews(bool isActive)
    {
        // On pad screens the buttons are always shown, whatever the caller passes.
        if (Singleton<UserDataManager>.Instance.IsPadScreen())
        {
            isActive = true;
        }

        GameObject goShopIcon = allObjects["diamond_store"];
        goShopIcon.SetActive(isActive);

        GameObject goAdIcon = allObjects["ad_sprite"];
        goAdIcon.SetActive(isActive);

        GameObject goAdventureEvent = allObjects["adventure_event"];
        goAdventureEvent.SetActive(isActive);
    }
    /// <summary>
    /// 关闭菜单
    /// </summary>
    /// <param name="obj"></param>
    private void ClickCloseMenu(GameObject obj)
    {
        // A click while the menu window is not open is ignored: no sound and no state change.
        if (GameUIUtils.IsShowWindow(WindowID.WindowID_Menu))
        {
            Singleton<SoundManager>.Instance.playButtonClip();
            ChangeMenuState(State.Menu);
            GameUIUtils.OnCloseWindow(WindowID.WindowID_Menu);
        }
    }
    /// <summary>
    /// 显示菜单
    /// </summary>
    /// <param name="obj"></param>
    private void ClickShowMenu(GameObject obj)
    {
        Singleton<SoundManager>.Instance.playButtonClip();
        GameUIUtils.OnShowWindow(WindowID.WindowID_Menu);
        // Switching to Close after opening the window routes the next click to ClickCloseMenu.
        ChangeMenuState(State.Close);
    }

    public  void Destory()
    {
        // Destroys the whole GameObject at once, this component included.
        DestroyImmediate(gameObject);
    }
}
