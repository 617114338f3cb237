/*
 * Drives the guide manager through guides chosen by numeric id and checks what each guide shows
 * and what its buttons trigger. It also checks which commands are sent, how the list of seen
 * guides is kept, and that this list survives a restart. Every test starts the game first, then
 * calls ShowGuideView and clicks objects by name, so the guides run against the real UI tree.
 */
using System.Collections.Generic;
using LitJson;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class GuideTests : TestGame
{
    private static GuideManager Guides
    {
        get { return GuideManager.Instance; }
    }

    [Fact]
    public void WatchAdGuideFrameClosesItMarksItSeenAndAsksForTheAd()
    {
        StartGame();
        // The listener is created before the guide opens so it hears both commands, and the frame
        // click must send the ad command before the ad-view guide command, as the ordered check
        // below requires.
        TestListener listener = new TestListener("cmd_watch_ad_guide_show_ad", "cmd_ad_view_show_guide");
        Guides.ShowGuideView(9);
        Assert.Equal(GuideID.WatchAD, Guides.CurrentGuideID);
        Click("WatchAD/frame");
        Assert.Null(Find("WatchAD"));
        Assert.Equal(GuideID.InVaild, Guides.CurrentGuideID);
        Assert.Equal(new[] { "cmd_watch_ad_guide_show_ad", "cmd_ad_view_show_guide" }, listener.Heard.ConvertAll(n => n.Name));
        // The seen list is stored as JSON text, so seeing only guide 9 reads back as "[9]".
        Assert.Equal("[9]", CommonNativaDataManager.Instance.ShowedGuide);
    }

    [Fact]
    public void AngelGuidesShowTheirDialogAndAngelsAndClose()
    {
        // The claimed-angel count is put into player prefs before start so the angel guide reads
        // 12 into its label.
        PlayerPrefs.SetString("ClaimedAngel", JsonMapper.ToJson(new BigNumber().SetNumber(12)));
        StartGame();
        List<string> logs = Logs();
        Guides.ShowGuideView(11);
        Assert.Equal("12", Label("angel_number_label"));
        Assert.NotNull(Find("dialog_1/arrow_1"));
        Assert.Null(Find("dialog_2"));
        Click("dialog_1/frame");
        Assert.Null(Find("MainLayerAngelGuide"));
        Assert.Contains("window WindowID_AnglePanel is not in this version", logs);

        Guides.ShowGuideView(12);
        Assert.NotNull(Find("dialog_2"));
        Assert.Null(Find("dialog_1"));
        Click("angel_mask");
        Assert.Null(Find("MainLayerAngelGuide"));
        Assert.Equal(new List<int> { 11, 12 }, Guides.ShowedGuideList);
    }

    [Fact]
    public void SlotsGuideButtonClosesItAndOpensTheSlots()
    {
        StartGame();
        List<string> logs = Logs();
        Guides.ShowGuideView(14);
        Click("DailyBonus_Button");
        Assert.Null(Find("SlotsGuideView"));
        Assert.Contains("window WindowID_Slots is not in this version", logs);
        Assert.Equal("[14]", CommonNativaDataManager.Instance.ShowedGuide);
    }

    [Fact]
    public void GuidesShowOneAtATimeOnlyOnLevelOneOffPadWithNoPopupAndSwitchOn()
    {
        StartGame();
        // Each block below breaks one condition and checks that guide 14 stays hidden, then
        // restores that condition. The conditions are: another guide already open, a popup window
        // showing, a 1536x2048 pad screen, and level 2.
        Guides.ShowGuideView(9);
        Guides.ShowGuideView(14);
        Assert.Null(Find("SlotsGuideView"));
        Click("WatchAD/frame");

        GameUIUtils.OnShowWindow(WindowID.WindowID_TestDailyOffer);
        Guides.ShowGuideView(14);
        Assert.Null(Find("SlotsGuideView"));
        Click("Backwards");

        Screen.SetResolution(1536, 2048, true);
        Guides.ShowGuideView(14);
        Assert.Null(Find("SlotsGuideView"));
        Screen.SetResolution(750, 1334, true);

        PlayerPrefs.SetInt("CurrentLevel", 2);
        Guides.ShowGuideView(14);
        Assert.Null(Find("SlotsGuideView"));
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Assert.Equal(GuideID.InVaild, Guides.CurrentGuideID);

        // Guide 11 is refused while the angel switch is off; once every condition is restored,
        // guide 14 finally shows.
        UserDataManager.Instance.mRemoteConfig.switchers.isShowAngelGuide = false;
        Guides.ShowGuideView(11);
        Assert.Null(Find("MainLayerAngelGuide"));
        UserDataManager.Instance.mRemoteConfig.switchers.isShowAngelGuide = true;
        Guides.ShowGuideView(14);
        Assert.NotNull(Find("SlotsGuideView"));
    }

    [Fact]
    public void SeenGuideStaysSeenAfterRestart()
    {
        StartGame();
        Guides.ShowGuideView(9);
        Click("WatchAD/frame");
        // Restart followed by StartGame reloads saved state, so guide 9 stays refused because its
        // id was stored, while the unseen guide 14 still opens.
        Restart();
        StartGame();
        Guides.ShowGuideView(9);
        Assert.Null(Find("WatchAD"));
        Guides.ShowGuideView(14);
        Assert.NotNull(Find("SlotsGuideView"));
    }
}
