/*
 * Checks the popups and offer rules around the main game. These are the achievement popup raised
 * by CheckFakeRank, the rate-us flow, the guide panel driven by guide notifications, the
 * daily-offer position picker, and the rules by which the daily-buy manager creates, keeps or
 * clears the user's offer. Results are read back from labels, window state, proxies, player prefs
 * and the collected log lines.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class PopupTests : TestGame
{
    private static bool Shown(WindowID id)
    {
        return GameUIUtils.IsShowWindow(id);
    }

    private static int Rank()
    {
        // Pulls the digits after "NO." from the achievement label; if the label lacks that
        // pattern, int.Parse throws and the test fails.
        return int.Parse(Regex.Match(Label("achieve_unlocks_label"), @"NO\.(\d+)").Groups[1].Value);
    }

    [Fact]
    public void AchievementPopupShowsEarnedTimeRankAndClosesOnBackground()
    {
        StartGame();
        long installed = long.Parse(PlayerPrefs.GetString("FirstInstallTime"));
        // Moving the install time back 3725 seconds makes the elapsed time 1 h 2 min 5 s, shown as
        // 01:02:05. The regex also accepts 01:02:06 in case a second passes during the test.
        PlayerPrefs.SetString("FirstInstallTime", (installed - 3725).ToString());
        // The 1500 added here is what the label formats as 1.5K.
        UserDataManager.Instance.AddUserMoney(new BigNumber().SetNumber(1500));
        new LoginHelper().CheckFakeRank(4);
        Assert.Matches(@"Earned \[168B00\]1\.5K\[-\] with \[168B00\]01:02:0[56]\[-\]", Label("achieve_unlocks_label"));
        // The rank is checked only against bounds, not as an exact value.
        Assert.InRange(Rank(), 3557, 3756);
        Assert.Equal("Level_1/group_5", Find("product_icon").GetComponent<UISprite>().spriteName);
        Assert.Equal("Level_1/Unlocks_people", Find("People_sprite").GetComponent<UISprite>().spriteName);
        Click("bg");
        Assert.False(Shown(WindowID.WindowID_AchieveUnlocks));
        Assert.Null(Find("achieve_unlocks_pannel"));
    }

    [Fact]
    public void AchievementPopupOnlyOnLevelOneAboveThreeAndAboveTheMark()
    {
        StartGame();
        // Level 2 keeps the popup away, and so does an index of 3 on level 1. Index 9 shows it and
        // is stored as the unlock index, after which the lower index 6 no longer shows it.
        PlayerPrefs.SetInt("CurrentLevel", 2);
        new LoginHelper().CheckFakeRank(5);
        Assert.False(Shown(WindowID.WindowID_AchieveUnlocks));
        PlayerPrefs.SetInt("CurrentLevel", 1);
        new LoginHelper().CheckFakeRank(3);
        Assert.False(Shown(WindowID.WindowID_AchieveUnlocks));
        new LoginHelper().CheckFakeRank(9);
        Assert.InRange(Rank(), 1027, 1226);
        Assert.Equal(9, NativeDataManager.Instance.AchievementUnlockIndex);
        Click("bg");
        new LoginHelper().CheckFakeRank(6);
        Assert.False(Shown(WindowID.WindowID_AchieveUnlocks));
    }

    [Fact]
    public void RateUsFacesLogAndMoveOnAndBackRecordsTheQuit()
    {
        StartGame();
        List<string> logs = Logs();
        UserProductModel product = UserDataManager.Instance.UserData.mainList[5];
        // With the product count at 5 no rate-us window is asked for; at 6 it is, which the log
        // line records.
        product.Number = 5;
        new LoginHelper().CheckGuide(5, product);
        Assert.DoesNotContain("window WindowID_RateUs is not in this version", logs);
        product.Number = 6;
        new LoginHelper().CheckGuide(5, product);
        Assert.Contains("window WindowID_RateUs is not in this version", logs);

        GameUIUtils.OnShowWindow(WindowID.WindowID_RateUsEmoji);
        // The selected sprite is taken through its panel's transform and kept, so its active state
        // can be checked after the click.
        GameObject chosen = Find("RateUsPanel_1").transform.Find("emoji_3_selected").gameObject;
        Click("emoji_3_unselected");
        Assert.True(chosen.activeSelf);
        Assert.Contains("event display_rate_page: action=rate scores : 3", logs);
        // A score of 3 asks for the feedback window. The score of 5 below asks for the rate-us
        // window instead, and the log must hold exactly those two lines in that order.
        Assert.Contains("window WindowID_Feedback is not in this version", logs);
        Assert.False(Shown(WindowID.WindowID_RateUsEmoji));

        logs.Clear();
        GameUIUtils.OnShowWindow(WindowID.WindowID_RateUsEmoji);
        Click("emoji_5_unselected");
        Assert.Equal(new[] { "event display_rate_page: action=rate scores : 5", "window WindowID_RateUs is not in this version" }, logs);
        Assert.False(Shown(WindowID.WindowID_RateUsEmoji));

        GameUIUtils.OnShowWindow(WindowID.WindowID_RateUsEmoji);
        Click("Backwards_Button");
        Assert.Contains("event display_rate_page: action=rate us close", logs);
        // Leaving through the back button records a quit time and no rating. After that,
        // CheckGuide with the same count logs nothing.
        Assert.True(UserDataManager.Instance.GetUserQuitRateUsTime() > 0);
        Assert.False(UserDataManager.Instance.GetIsUserRateUs());
        Assert.Null(Find("RateUsPanel_1"));
        logs.Clear();
        new LoginHelper().CheckGuide(5, product);
        Assert.Empty(logs);
    }

    [Fact]
    public void GuidePanelShowsHidesReportsTapsAndClosesAfterTheAnimation()
    {
        StartGame();
        List<string> logs = Logs();
        TestListener listener = new TestListener("cmd_guide_notification");
        GameUIUtils.OnShowWindow(WindowID.WindowID_Guide);
        Facade.Instance.SendNotification("cmd_guide_notification", new GuideMessage(GuidePage.GuidePageFiveClick, GuideOperation.GuideOperationShowPage));
        Assert.NotNull(Find("guidePanel/guide_5"));
        Assert.Equal(5, PlayerPrefs.GetInt("ShowGuideIndex"));
        Assert.Contains("event display_guide_page: guide_ID_=GuidePageFiveClick", logs);

        Click("guide_5/5");
        Assert.Contains("event guide_on_begin: =hire_manager (total)", logs);
        // The show-page notification sent above is heard first, so the tap report sits at index 1.
        GuideMessage click = (GuideMessage)listener.Heard[1].Body;
        Assert.Equal(GuidePage.GuidePageFiveClick, click.pageNumber);
        Assert.Equal(GuideOperation.GuideOperationDidClick, click.operation);

        // The play-anim step keeps manager_5 and removes people_5. After 0.25 s the manager is
        // midway in position, scale and alpha and the panel is still open; 0.3 s later the panel
        // has closed itself.
        Facade.Instance.SendNotification("cmd_guide_notification", new GuideMessage(GuidePage.GuidePageFiveClick, GuideOperation.GuideOperationPlayAnim));
        GameObject manager = Find("guide_5/manager_5");
        Assert.Null(Find("guide_5/people_5"));
        PlayerLoop.Run(0.25f);
        Assert.InRange(manager.transform.localPosition.x, -200f, 320f);
        Assert.InRange(manager.transform.localScale.x, 0.01f, 0.39f);
        Assert.InRange(manager.GetComponent<UISprite>().alpha, 0.01f, 0.99f);
        Assert.True(Shown(WindowID.WindowID_Guide));
        PlayerLoop.Run(0.3f);
        Assert.False(Shown(WindowID.WindowID_Guide));

        GameUIUtils.OnShowWindow(WindowID.WindowID_Guide);
        Facade.Instance.SendNotification("cmd_guide_notification", new GuideMessage(GuidePage.GuidePageLucky, GuideOperation.GuideOperationShowPage));
        // Hiding right after showing leaves no guide_7 child.
        Facade.Instance.SendNotification("cmd_guide_notification", new GuideMessage(GuidePage.GuidePageLucky, GuideOperation.GuideOperationHidePage));
        Assert.Null(Find("guidePanel/guide_7"));
    }

    [Fact]
    public void DailyOfferPickerSetsThePositionAndBackCloses()
    {
        StartGame();
        List<string> logs = Logs();
        DailyBuyProxy proxy = (DailyBuyProxy)Facade.Instance.RetrieveProxy("DailyBuyProxy");
        GameUIUtils.OnShowWindow(WindowID.WindowID_TestDailyOffer);
        // Sprite_2, Sprite_3 and Sprite_1 set positions 2, 4 and 0, and each click also asks for
        // the daily-buy window, which gives three log lines.
        Click("Sprite_2");
        Assert.Equal(2, proxy.TestOfferPos);
        Click("Sprite_3");
        Assert.Equal(4, proxy.TestOfferPos);
        Click("Sprite_1");
        Assert.Equal(0, proxy.TestOfferPos);
        Assert.Equal(3, logs.FindAll(l => l == "window WindowID_Daily_Buy is not in this version").Count);
        Click("Backwards");
        Assert.Null(Find("TestDailyOffer"));
    }

    [Fact]
    public void CheckDailyBuyFollowsLockOfferDeadlineAndBuyRules()
    {
        StartGame();
        UserDataManager user = UserDataManager.Instance;
        DailyBuyManager daily = DailyBuyManager.Instance;
        // While mainList[9] is locked the check fails and no offer exists. Unlocking it makes the
        // check create an offer with a daily_offer_ id and an active time of 0.
        Assert.False(daily.CheckDailyBuy());
        Assert.Null(user.DailyOffer);

        user.UserData.mainList[9].Locked = false;
        Assert.True(daily.CheckDailyBuy());
        Assert.False(user.DailyBuyLocked);
        DailyBuyModel offer = user.DailyOffer;
        Assert.StartsWith("daily_offer_", offer.offer.product_id);
        Assert.Equal(0, offer.activeTime);

        // An active time one minute ahead passes. One minute past fails but keeps the offer, and
        // two days past also clears it.
        long now = TimeUtils.GetCurrentUTSeconds();
        offer.activeTime = now + 60;
        user.DailyOffer = offer;
        Assert.True(daily.CheckDailyBuy());
        offer.activeTime = now - 60;
        user.DailyOffer = offer;
        Assert.False(daily.CheckDailyBuy());
        Assert.NotNull(user.DailyOffer);
        offer.activeTime = now - 2 * 86400;
        user.DailyOffer = offer;
        Assert.False(daily.CheckDailyBuy());
        Assert.Null(user.DailyOffer);

        // A bought offer always fails the check; bought now it is kept, bought two days ago it is
        // cleared.
        offer.isBuy = true;
        offer.buyTime = now;
        user.DailyOffer = offer;
        Assert.False(daily.CheckDailyBuy());
        Assert.NotNull(user.DailyOffer);
        offer.buyTime = now - 2 * 86400;
        user.DailyOffer = offer;
        Assert.False(daily.CheckDailyBuy());
        Assert.Null(user.DailyOffer);

        // An empty remote offer list leaves nothing to pick, so the check fails and stores no
        // offer.
        user.mRemoteConfig.mDailyOffer = new RemoteConfig.DailyOffer[0];
        Assert.False(daily.CheckDailyBuy());
        Assert.Null(user.DailyOffer);
    }
}
