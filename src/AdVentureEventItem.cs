/*
 * Draws one event card for an AdventureEventModel in one of three phases. An upcoming event shows
 * a countdown to its start. A running event shows a countdown to its finish, the rank and a button
 * into the event scene, and a finished event shows the rank only. Init stores the model, draws its
 * phase and loads the event's sprites, and only then lets Update run. Every frame, Update re-reads
 * the model's phase flags, redraws the card when a phase has passed and refreshes the visible
 * countdown.
 */
using UnityEngine;
using System;

public class AdVentureEventItem : MonoBehaviour
{
    private AdventureEventModel adventureEventModel;
    [SerializeField]
    private GameObject _LaunchButton;
    [SerializeField]
    private GameObject _TimeSpr;
    [SerializeField]
    private GameObject _RankSpr;
    [SerializeField]
    private GameObject _StartEventBanner;
    [SerializeField]
    private UILabel _RankLabel;
    [SerializeField]
    private UILabel _TimeLabel;
    [SerializeField]
    private UILabel _StartEventLabel;
    [SerializeField]
    private UILabel _EventDiscrip;

    [Header("需要手动替换的Image")]
    [SerializeField]
    private UISprite _TitleSprite;
    [SerializeField]
    private UISprite _BackgroundSprite;
    [SerializeField]
    private UISprite _AvatorSprite;
    [SerializeField]
    private UISprite _RankSprite;
    [SerializeField]
    private UISprite _TimeSprite;


    /// <summary>
    /// Stays false until Init runs, so Update does nothing before a model is set.
    /// </summary>
    private bool InitItem;
    public void Init(AdventureEventModel model)
    {
        this.adventureEventModel = model;

        InitControl();
        InitSprite();
        InitItem = true;
    }
    public void InitControl()
    {
        // Phases are tried in the order upcoming, running, finished; the first flag that is set
        // wins, and if none is set the card is left as the prefab made it.
        if(adventureEventModel.ForeShowActiv)
        {
            InitForeEvent();
        }else if(adventureEventModel.BeginEventActiv)
        {
            InitBeginEvent();
        }else if (adventureEventModel.FinishEventActiv)
        {
            InitFinishEvent();
        }
    }

    private void InitSprite()
    {
        // Each sprite is looked up by the event's name and a key; the rank and time backgrounds
        // share one key.
        Singleton<AdventureEventManager>.Instance.SetLevelSprite(adventureEventModel.name, ref _TitleSprite, "Event_Title");
        Singleton<AdventureEventManager>.Instance.SetLevelSprite(adventureEventModel.name, ref _BackgroundSprite, "Card_BG");
        Singleton<AdventureEventManager>.Instance.SetLevelSprite(adventureEventModel.name, ref _AvatorSprite, "Double_People");
        Singleton<AdventureEventManager>.Instance.SetLevelSprite(adventureEventModel.name, ref _RankSprite, "Event_Time_BG");
        Singleton<AdventureEventManager>.Instance.SetLevelSprite(adventureEventModel.name, ref _TimeSprite, "Event_Time_BG");
    }

    private void InitForeEvent()
    {
        _StartEventBanner.SetActive(true);
        _EventDiscrip.text = "New story coming soon!";
        UpdateForeEventTime();
    }
    private void InitBeginEvent()
    {
        _StartEventBanner.SetActive(false);
        _EventDiscrip.text = adventureEventModel.description;
        _TimeSpr.SetActive(true);
        _RankSpr.SetActive(true);
        UpdateEventTime();
        // The rank comes from CommonNativaDataManager, not from the model, so every running or
        // finished card shows the same value.
        _RankLabel.text = Singleton<CommonNativaDataManager>.Instance.EventRank.ToString();
        _LaunchButton.SetActive(true);
        // The handler is assigned with =, so redrawing the card replaces the click handler instead
        // of adding a second one.
        UIEventListener.Get(_LaunchButton).onClick = GOToEventScene;
    }
    private void InitFinishEvent()
    {
        _StartEventBanner.SetActive(false);
        _EventDiscrip.text = "Previous Events";
        _TimeSpr.SetActive(false);
        _RankSpr.SetActive(true);
        _RankLabel.text = Singleton<CommonNativaDataManager>.Instance.EventRank.ToString();
        _LaunchButton.SetActive(false);
    }
    private void Update()
    {
        if (!InitItem)
        {
            return;
        }

        // Finished events have no countdown, so per-frame work stops here. An item that was drawn
        // running (its timer shows) is drawn again as a past event when its finish passes.
        if(adventureEventModel.FinishEventActiv)
        {
            if (_TimeSpr.activeSelf)
                InitFinishEvent();
            return;
        }

        if (adventureEventModel.BeginEventActiv)
        {
            // An item that was drawn upcoming (its banner shows) is drawn again as running when
            // its start passes.
            if (_StartEventBanner.activeSelf)
                InitBeginEvent();
            UpdateEventTime();
        }

        if(adventureEventModel.ForeShowActiv)
        {
            UpdateForeEventTime();
        }
        
    }

    private void UpdateForeEventTime()
    {
        // The seconds left become a TimeSpan: 93784 seconds is 1 day, 2 h, 3 min and 4 s, shown as
        // Starts at 01:02:03:04.
        TimeSpan time = TimeSpan.FromSeconds(adventureEventModel.GetStartEventTime() - TimeUtils.GetCurrentUTSeconds());
        _StartEventLabel.text = string.Format("Starts at {0:D2}:{1:D2}:{2:D2}:{3:D2}", time.Days, time.Hours, time.Minutes, time.Seconds);
    }

    private void UpdateEventTime()
    {
        // Uses the same layout as the start countdown, but counts down to the finish.
        TimeSpan time = TimeSpan.FromSeconds(adventureEventModel.GetFinishEventTime() - TimeUtils.GetCurrentUTSeconds());
        _TimeLabel.text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}", time.Days, time.Hours, time.Minutes, time.Seconds);
    }

    void GOToEventScene(GameObject obj)
    {
        Singleton<SoundManager>.Instance.playButtonClip();
        LevelManager.Instance.SwitchSences(LevelManager.LevelId.level_event);
    }

    /// <summary>
    /// Removes the card's whole GameObject, not only this component.
    /// </summary>
    public void Destroy()
    {
        GameObject.Destroy(gameObject);
    }
}
