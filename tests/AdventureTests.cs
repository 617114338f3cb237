/*
 * Checks the adventure window, which lists map regions and timed events and moves the player
 * between levels when one is launched. Tests reach the window either from a started game through
 * the menu, or through OpenOnLevel, which sets the level pref, builds a facade and opens the
 * window directly. Prices, label colors and click results are compared before and after paying.
 * Balances are read back per level by switching the CurrentLevel pref, and event countdowns are
 * moved by editing the event models between frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdventureTests : TestGame
{
    /// <summary>
    /// These are the label colors for a region the player can or cannot afford; Color32 converts
    /// implicitly to Color, so they compare directly with UILabel.color.
    /// </summary>
    private static readonly Color CanBuy = new Color32(64, 103, 22, 255);
    private static readonly Color CanNotBuy = new Color32(60, 60, 60, 255);

    private static void OpenFromMenu()
    {
        Click("menu");
        Click("adventure");
    }

    /// <summary>Opens the window as the program does, on a level, without the main scene.</summary>
    private static void OpenOnLevel(int level, params AdventureEventModel[] events)
    {
        PlayerPrefs.SetInt("CurrentLevel", level);
        // Restart sets the facade instance to null, so a fresh AppFacade is built before the
        // window is shown; the single Step then lets the window run its first frame.
        new AppFacade();
        UserDataManager.Instance.mRemoteConfig.mAdventureEvent = events;
        GameUIUtils.OnShowWindow(WindowID.WindowID_Adventure);
        PlayerLoop.Step();
    }

    private static void RunUntilMainScene()
    {
        // Ten frames cover the scene load that a region purchase starts, and the assert fails if
        // the bottom bar has not appeared by then.
        for (int i = 0; i < 10; i++)
        {
            PlayerLoop.Step();
        }
        Assert.NotNull(Find("BottomBar"));
    }

    private static UILabel LabelOf(string name)
    {
        return Find(name).GetComponent<UILabel>();
    }

    private static AdventureEventModel Event(string name, long start, long finish)
    {
        // Start and finish are offsets in seconds from now, so -10 means started ten seconds ago.
        long now = TimeUtils.GetCurrentUTSeconds();
        return new AdventureEventModel { name = name, description = name, startEventTime = now + start, finishEventTime = now + finish };
    }

    [Fact]
    public void NewUserCannotBuyThenPaysForAfricaAndTravelsThere()
    {
        StartGame();
        OpenFromMenu();
        Assert.Equal("$10B", Label("label_africa"));
        Assert.Equal("$100B", Label("label_europe"));
        Assert.Equal(CanNotBuy, LabelOf("label_africa").color);
        Assert.Equal(CanNotBuy, LabelOf("label_europe").color);
        // Player.Click returns false when it finds nothing clickable, so while money is short
        // neither button reacts.
        Assert.False(Player.Click("button_africa"));
        Assert.False(Player.Click("button_europe"));

        // Adds 25 at unit 3, which the money labels show as B, as the 20B check in the next test
        // also shows.
        UserDataManager.Instance.AddUserMoney(new BigNumber().SetNumber(25, 3));
        Click("close");
        Assert.Null(Find("AdventurePanel"));
        OpenFromMenu();
        Assert.Equal(CanBuy, LabelOf("label_africa").color);
        Click("button_africa");
        RunUntilMainScene();

        Assert.Equal(2, LevelManager.Instance.GetCurrentLevel());
        Assert.True(CommonNativaDataManager.Instance.GetIsLaunchedAfrica());
        // Setting the pref to 1 reads the level-1 balance, where 25B less the $10B price leaves
        // 15B; the pref is set back to 2 so the next open sees the new level.
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Assert.Equal("15B", SaveDataHelper.GetCurrentMoney().ToIntegerString(0, true));
        PlayerPrefs.SetInt("CurrentLevel", 2);

        OpenFromMenu();
        // On level 2 the Africa item, the current region, is not listed at all.
        Assert.Equal("Launch!", Label("label_america"));
        Assert.Equal("R1T", Label("label_europe"));
        Assert.Null(Find("map_africa_item"));
    }

    [Fact]
    public void RegionsReadLaunchWhenOwnedTravelFreeAndLockOnTheEventLevel()
    {
        // With Africa already launched, one click moves to level 2 with no scene wait and no
        // price.
        UserDataManager.Instance.SetIsLaunchedAfrica(true);
        OpenOnLevel(3);
        Assert.Null(Find("map_europe_item"));
        Assert.Equal("Launch!", Label("label_america"));
        Assert.Equal("Launch!", Label("label_africa"));
        Assert.Equal(CanBuy, LabelOf("label_africa").color);
        Click("button_africa");
        Assert.Equal(2, LevelManager.Instance.GetCurrentLevel());

        Restart();
        UserDataManager.Instance.SetIsLaunchedAfrica(false);
        // With the IsAfricaUnlock pref, travel is also free, and level 1 keeps the full 20B.
        PlayerPrefs.SetInt("IsAfricaUnlock", 1);
        OpenOnLevel(1);
        UserDataManager.Instance.AddUserMoney(new BigNumber().SetNumber(20, 3));
        Click("button_africa");
        Assert.Equal(2, LevelManager.Instance.GetCurrentLevel());
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Assert.Equal("20B", UserDataManager.Instance.GetUserMoney().ToIntegerString(0, true));

        Restart();
        PlayerPrefs.SetInt("IsAfricaUnlock", 0);
        PlayerPrefs.SetInt("CurrentLevel", 102);
        UserDataManager.Instance.AddUserMoney(new BigNumber().SetNumber(1, 6));
        OpenOnLevel(102, Event("Harvest Festival", -10, 1000));
        // The children of the first table are compared in order: America, Africa, Europe.
        Assert.Equal(new[] { "map_america_item", "map_africa_item", "map_europe_item" }, Find("UITable_1").transform.Cast<Transform>().Select(t => t.gameObject.name));
        Assert.Equal("Lock!", Label("label_africa"));
        Assert.Equal("Lock!", Label("label_europe"));
        Assert.False(Player.Click("button_africa"));
        // On the event level, regions read Lock! and no events title appears, even with an event
        // running.
        Assert.Null(Find("title_with_event"));
    }

    [Fact]
    public void EuropeTakesItsPriceOnceAndItsLevelIsReached()
    {
        PlayerPrefs.SetInt("CurrentLevel", 2);
        UserDataManager.Instance.AddUserMoney(new BigNumber().SetNumber(1, 4));
        OpenOnLevel(2);
        Assert.Equal(CanNotBuy, LabelOf("label_europe").color);
        Assert.False(Player.Click("button_europe"));
        GameUIUtils.OnCloseWindow(WindowID.WindowID_Adventure);

        UserDataManager.Instance.AddUserMoney(new BigNumber().SetNumber(500, 3));
        GameUIUtils.OnShowWindow(WindowID.WindowID_Adventure);
        Click("button_europe");
        RunUntilMainScene();
        Assert.Equal(3, LevelManager.Instance.GetCurrentLevel());
        Assert.True(UserDataManager.Instance.GetIsLaunchedEurope());
        PlayerPrefs.SetInt("CurrentLevel", 2);
        // After paying for Europe, the level-2 balance is 500B; the second launch below leaves it
        // at 500B, so the price is taken only once.
        Assert.Equal("500B", UserDataManager.Instance.GetUserMoney().ToIntegerString(0, true));

        GameUIUtils.OnShowWindow(WindowID.WindowID_Adventure);
        PlayerLoop.Step();
        Assert.Equal("Launch!", Label("label_europe"));
        Click("button_europe");
        Assert.Equal(3, LevelManager.Instance.GetCurrentLevel());
        PlayerPrefs.SetInt("CurrentLevel", 2);
        Assert.Equal("500B", UserDataManager.Instance.GetUserMoney().ToIntegerString(0, true));
    }

    [Fact]
    public void EventsListRunningThenComingThenPastWithMovingCountdowns()
    {
        // Harvest Festival ends in 90061 s, or 1 day 1 h 1 min 1 s, shown as 01:01:01:01; Winter
        // Market starts in 3725 s, or 1 h 2 min 5 s.
        AdventureEventModel running = Event("Harvest Festival", -100, 90061);
        AdventureEventModel coming = Event("Winter Market", 3725, 9000);
        OpenOnLevel(2, running, coming, Event("Music Festival", -900, -500), Event("Winter Market", -50, 200));
        Assert.NotNull(Find("new_event"));
        Click("title_with_event");
        Assert.Null(Find("new_event"));

        Transform[] items = Find("UITable_1").transform.Cast<Transform>().ToArray();
        // Running events come first, then the coming one as "New story coming soon!", then the
        // past one as "Previous Events".
        Assert.Equal(new[] { "Winter Market", "Harvest Festival", "New story coming soon!", "Previous Events" },
            items.Select(t => t.Find("description").GetComponent<UILabel>().text));
        Assert.Equal("Level_103/Card_BG", items[1].GetComponent<UISprite>().spriteName);
        // Each pair of accepted texts allows for one second passing before the label is drawn.
        Assert.Contains(items[1].Find("time/time_label").GetComponent<UILabel>().text, new[] { "01:01:01:01", "01:01:01:00" });
        Assert.Contains(items[2].Find("start_banner/start_label").GetComponent<UILabel>().text, new[] { "Starts at 00:01:02:05", "Starts at 00:01:02:04" });
        Assert.True(items[1].Find("launch_button").gameObject.activeSelf);
        Assert.False(items[3].Find("launch_button").gameObject.activeSelf);
        Assert.False(items[3].Find("time").gameObject.activeSelf);

        // With a day taken off, 3661 s remain, so the same item's label turns to 00:01:01:0x after
        // one frame.
        running.finishEventTime -= 86400;
        PlayerLoop.Step();
        Assert.StartsWith("00:01:01:0", items[1].Find("time/time_label").GetComponent<UILabel>().text);
        // The start is now 75 s in the past, so the coming event turns running: its banner hides
        // and its launch button shows.
        coming.startEventTime -= 3800;
        PlayerLoop.Step();
        Assert.False(items[2].Find("start_banner").gameObject.activeSelf);
        Assert.True(items[2].Find("launch_button").gameObject.activeSelf);
        // The finish is now 100 s in the past, so the item becomes a past event with no launch
        // button.
        coming.finishEventTime -= 9100;
        PlayerLoop.Step();
        Assert.Equal("Previous Events", items[2].Find("description").GetComponent<UILabel>().text);
        Assert.False(items[2].Find("launch_button").gameObject.activeSelf);

        // The title toggles between the events list and the region map, so a second click returns
        // to the list.
        Click("title_with_event");
        Assert.NotNull(Find("map_europe_item"));
        Click("title_with_event");
        Click("launch_button");
        Assert.Equal(102, LevelManager.Instance.GetCurrentLevel());

        Restart();
        // After a restart the manager holds no new-event flag, and on level 1 the events title is
        // absent.
        Assert.False(AdventureEventManager.Instance.HadNewEvent);
        OpenOnLevel(1, running);
        Assert.Null(Find("title_with_event"));
    }

    [Fact]
    public void FacebookSignInHidesTheButtonSyncsTheNameAndRewardsOnce()
    {
        OpenOnLevel(1);
        Click("facebook_button");
        Assert.Null(Find("facebook_button"));
        Assert.Equal(50, UserDataManager.Instance.GetUserDiamond());
        Assert.True(CommonNativaDataManager.Instance.HasFacebookLogin);
        Assert.Equal("Test Player", GameServer.GetName(CommonNativaDataManager.Instance.UserID));

        Restart();
        OpenOnLevel(1);
        // The login survives a restart: the button stays gone, and a second reward confirmation
        // leaves the diamonds at 50.
        Assert.Null(Find("facebook_button"));
        Assert.NotNull(Find("UITable_2/map_africa_item"));
        FacebookManager.Instance.ConfirmLoginReward();
        Assert.Equal(50, UserDataManager.Instance.GetUserDiamond());
    }
}
