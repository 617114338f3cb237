/*
 * Exercises start-up from the loading screen to the main scene. It covers user-id creation and
 * reuse, check mode, the new-event badge, the menu window and its rows, and the conditions for the
 * shop, ad and adventure buttons. Tests first set player prefs, remote-config switches, save files
 * or product lock flags, then call StartGame or RunToMainScene, because these values are read
 * while the main scene is built.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The start, the bottom bar and the menu.</summary>
public class StartTests : TestGame
{
    [Fact]
    public void StartFillsTheBarSignsInAndLoadsTheMainScene()
    {
        // Player.Start alone shows the loading screen at 0%. Two seconds of frames fill it to 100%
        // without building the bottom bar, which appears only after StartGame.
        Player.Start(Application.persistentDataPath);
        Assert.Equal("0%", Label("LoadingLabel"));
        Assert.Equal("Atlas/Common/Material/LoadingMaterial", Find("Background").GetComponent<UITexture>().material.name);
        PlayerLoop.Run(2f);
        Assert.Equal("100%", Label("LoadingLabel"));
        Assert.Null(Find("BottomBar"));
        StartGame();
        Assert.Null(Find("LoadingPanel"));
        Assert.NotNull(Find("BottomBar/menu"));
        // A new user id starts with "u"; by default the over-glid switch is on and no check-mode
        // atlas is loaded.
        Assert.StartsWith("u", CommonNativaDataManager.Instance.UserID);
        Assert.True(SwitchersManager.Instance.ShouldShowOverGlid);
        Assert.Null(CheckModeHelper.Instance.CheckModeAtlas);
    }

    [Fact]
    public void ALadyUserStartsInCheckMode()
    {
        Player.Start(Application.persistentDataPath);
        // The switch is set between Player.Start and RunToMainScene, so it is in place when the
        // main scene builds and picks the check-mode atlas and menu sprite.
        UserDataManager.Instance.mRemoteConfig.switchers.isLady_user = true;
        RunToMainScene();
        Assert.NotNull(CheckModeHelper.Instance.CheckModeAtlas);
        Click("menu");
        Assert.Equal("CheckMode/Menu_Avator", Find("with_angel_click_people").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void NewEventBadgeShowsWhileAnUnseenEventRunsOnceClaimed()
    {
        // A level-1 save with one claim is written and mainList[1] is unlocked before start. The
        // event began a minute ago and ends in an hour, so it counts as running.
        IOHelper.CreateDirectory(Application.persistentDataPath + "/userData/1");
        IOHelper.SetData(Application.persistentDataPath + "/userData/1/saveData", new SaveDataModel { ClaimedTimes = 1 });
        UserDataManager.Instance.UserData.mainList[1].Locked = false;
        Player.Start(Application.persistentDataPath);
        long now = TimeUtils.GetCurrentUTSeconds();
        UserDataManager.Instance.mRemoteConfig.mAdventureEvent = new[] { new AdventureEventModel { name = "Harvest Festival", startEventTime = now - 60, finishEventTime = now + 3600 } };
        RunToMainScene();
        Assert.NotNull(Find("new_spritebg"));
        // Clearing HadNewEvent and running a second of frames removes the badge, so the badge
        // follows the flag after start.
        AdventureEventManager.Instance.HadNewEvent = false;
        PlayerLoop.Run(1f);
        Assert.Null(Find("new_spritebg"));
    }

    [Fact]
    public void ASecondStartKeepsTheUserId()
    {
        StartGame();
        string userId = CommonNativaDataManager.Instance.UserID;
        Restart();
        StartGame();
        Assert.Equal(userId, CommonNativaDataManager.Instance.UserID);
    }

    [Fact]
    public void MenuButtonOpensAndClosesTheMenu()
    {
        StartGame();
        Click("menu");
        Assert.True(GameUIUtils.IsShowWindow(WindowID.WindowID_Menu));
        Assert.Equal("Close", Label("menu_label"));
        Click("menu");
        Assert.False(GameUIUtils.IsShowWindow(WindowID.WindowID_Menu));
        Assert.Equal("Menu", Label("menu_label"));

        Click("menu");
        // Closing the menu window directly, not through the button, also resets the label once
        // frames run.
        GameUIUtils.OnCloseWindow(WindowID.WindowID_Menu);
        PlayerLoop.Run(1f);
        Assert.Equal("Menu", Label("menu_label"));
    }

    [Fact]
    public void MenuListsItsRowsAndClosesOnTheMaskOrTheAdventureRow()
    {
        StartGame();
        Click("menu");
        Assert.Equal(new[] { "Managers", "Upgrades", "Unlocks", "Gold", "Settings" }, RowNames());
        // A new game lists five rows, laid out with 16 units of vertical padding.
        Assert.Equal(16f, Find("TableView").GetComponent<UITable>().padding.y);
        Assert.Equal("Menu_People_1", Find("with_angel_click_people").GetComponent<UISprite>().spriteName);
        Click("mask");
        Assert.False(GameUIUtils.IsShowWindow(WindowID.WindowID_Menu));
        Assert.Equal("Menu", Label("menu_label"));

        Click("menu");
        Click("MenuPanel/adventure");
        Assert.False(GameUIUtils.IsShowWindow(WindowID.WindowID_Menu));
        Assert.True(GameUIUtils.IsShowWindow(WindowID.WindowID_Adventure));
        Assert.Equal("Menu", Label("menu_label"));
    }

    [Fact]
    public void MenuHidesTheAngelAndGoldEntriesByTheirRules()
    {
        StartGame();
        MenuProxy proxy = new MenuProxy();
        UserDataManager.Instance.UserData.mainList[9].Locked = false;
        // With mainList[9] unlocked the list has six entries. Either the lady-user switch or
        // turning the over-glid switch off removes Gold, while Angels stays listed.
        Assert.Equal(6, proxy.GetMenuViewList().Count);
        UserDataManager.Instance.mRemoteConfig.switchers.isLady_user = true;
        Assert.DoesNotContain(proxy.GetMenuViewList(), model => model.Name == "Gold");
        UserDataManager.Instance.mRemoteConfig.switchers.isLady_user = false;
        UserDataManager.Instance.mRemoteConfig.switchers.isShowOverGlid = false;
        Assert.DoesNotContain(proxy.GetMenuViewList(), model => model.Name == "Gold");
        Assert.Contains(proxy.GetMenuViewList(), model => model.Name == "Angels");
    }

    [Fact]
    public void ShopAdAndAdventureButtonsShowOnlyAfterGuideSevenProductTwoOrOnAPad()
    {
        StartGame();
        // A new game shows neither button. Having seen guide 7 brings the shop, a 1536x2048 screen
        // brings the ad button, and unlocking mainList[1] brings the adventure button.
        Assert.Null(Find("diamond_store"));
        Assert.Null(Find("adventure_event"));

        CommonNativaDataManager.Instance.ShowedGuide = "[7]";
        Restart();
        StartGame();
        Assert.NotNull(Find("diamond_store"));

        CommonNativaDataManager.Instance.ShowedGuide = "[]";
        Restart();
        Screen.SetResolution(1536, 2048, true);
        StartGame();
        Assert.NotNull(Find("ad_sprite"));

        Restart();
        Screen.SetResolution(750, 1334, true);
        UserDataManager.Instance.UserData.mainList[1].Locked = false;
        StartGame();
        Assert.NotNull(Find("adventure_event"));
        List<string> logs = Logs();
        Click("diamond_store");
        Assert.Contains("shop opened from Props", logs);
        Click("adventure_event");
        Assert.True(GameUIUtils.IsShowWindow(WindowID.WindowID_Adventure));
    }

    [Fact]
    public void AdButtonShowsTheRunningBoostOrTheOffer()
    {
        UserDataManager.Instance.UserData.mainList[1].Locked = false;
        StartGame();
        Assert.Equal("ad_down", Find("ad_sprite").GetComponent<UISprite>().spriteName);
        Assert.NotNull(Find("ad_time"));
        Assert.Null(Find("ad_endin_time"));

        // A reward end 3725 s ahead switches the button to the running x2 boost. After a second of
        // frames the countdown reads 01:02:05 or 01:02:04, so only the prefix is checked.
        PlayerPrefs.SetString("AdsRewardEndTime", (TimeUtils.GetCurrentUTSeconds() + 3725).ToString());
        PlayerLoop.Run(1f);
        Assert.Equal("Double_Home_Blue", Find("ad_sprite").GetComponent<UISprite>().spriteName);
        Assert.Equal("x2", Label("ad_boost_label"));
        Assert.StartsWith("01:02:0", Label("ad_endin_time"));
        Assert.Null(Find("ad_time"));
    }

    private static List<string> RowNames()
    {
        List<string> names = new List<string>();
        // Rows are read in transform child order and compared by position with the expected names.
        foreach (Transform row in Find("TableView").transform)
        {
            names.Add(row.Find("name").GetComponent<UILabel>().text);
        }
        return names;
    }
}
