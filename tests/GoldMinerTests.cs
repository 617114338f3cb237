/*
 * Checks the gold miner mode: its first map and mines, catching mines for gold, the hook,
 * map-refresh and business guides, and the charge and slot windows. StartMiner hooks the log into
 * this instance's list and then gets the miner's LevelManager instance, which starts the mode on
 * the saved data. NoErrors then fails on any line not of type Log. Restart followed by StartMiner
 * checks what survives in the saved data, and Store.Paid decides whether purchases go through.
 */
using System.Collections.Generic;
using System.Linq;
using Jalsarix.GoldMiner;
using UnityEngine;
using Xunit;
using Levels = Jalsarix.GoldMiner.LevelManager;
using Guides = Jalsarix.GoldMiner.GuideManager;

public class GoldMinerTests : TestGame
{
    private readonly List<string> log = new List<string>();

    /// <summary>The gold miner as the program joins it, recording the log (an error fails the test).</summary>
    private Levels StartMiner()
    {
        // Lines are recorded as "type text", so NoErrors can tell Log lines from warnings and
        // errors by their prefix.
        Application.logMessageReceived += (text, trace, type) => log.Add(type + " " + text);
        return Levels.Instance;
    }

    private static List<int> Indices()
    {
        return MineManager.Instance.CacheMineList.Select(mine => mine.index).ToList();
    }

    private static string Money()
    {
        return MoneyDataManager.Instance.CurrentUserMoney.ToIntegerString(2, true);
    }

    private void NoErrors()
    {
        Assert.DoesNotContain(log, line => !line.StartsWith("Log "));
    }

    [Fact]
    public void FirstUseLoadsMapOneWithItsMinesAndOpensTheHookGuide()
    {
        StartMiner();
        Assert.Equal(1, CommonDataManager.Instance.UserMapLevel);
        Assert.Equal(Enumerable.Range(0, 20), Indices());
        // The remembered mines are saved as a JSON-style list of indices, and this list shrinks as
        // mines are caught.
        Assert.Equal("[0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19]", CommonDataManager.Instance.UserCacheMine);
        Assert.IsType<Gold>(MineManager.Instance.CacheMineList[0]);
        Assert.IsType<Stone>(MineManager.Instance.CacheMineList[2]);
        Assert.True(GameUIUtils.IsShowWindow(WindowID.WindowID_HookGuide));
        Assert.Equal("14K", Money());
        NoErrors();
    }

    [Fact]
    public void CatchingAMinePaysItsGoldRemovesItAndClosesTheHookGuide()
    {
        StartMiner();
        Mine caught = MineManager.Instance.CacheMineList[1];
        HookManager.Instance.curCatcheMine = caught;
        HookManager.Instance.GetMine();
        Assert.Equal("500", GoldDataManager.Instance.CurrentUserGold.ToIntegerString(2, true));
        // Unity's == reports a destroyed object as null, so this shows the caught mine was
        // destroyed.
        Assert.True(caught == null);
        Assert.DoesNotContain(1, Indices());
        Assert.Equal(19, Indices().Count);
        Assert.False(GameUIUtils.IsShowWindow(WindowID.WindowID_HookGuide));
        NoErrors();

        // With model 1's picture set to a name that does not exist, the refreshed list still fills
        // position 19; catching it leaves 18 as the last remembered index.
        CSVModelManager.Instance.MineModelList[1].picture = "missing";
        MineManager.Instance.RefreshMine();
        Mine last = MineManager.Instance.CacheMineList[19];
        HookManager.Instance.curCatcheMine = last;
        HookManager.Instance.GetMine();
        Assert.True(last == null);
        Assert.EndsWith(",18]", CommonDataManager.Instance.UserCacheMine);
    }

    [Fact]
    public void AfterARestartOnlyTheRememberedMinesComeBackAndTheHookGuideStaysDone()
    {
        StartMiner();
        HookManager.Instance.curCatcheMine = MineManager.Instance.CacheMineList[5];
        HookManager.Instance.GetMine();
        Restart();
        StartMiner();
        // Only mine 5 is missing after the restart, and the 500 gold and the finished hook guide
        // are kept.
        Assert.Equal(Enumerable.Range(0, 20).Where(i => i != 5), Indices());
        Assert.Equal("500", GoldDataManager.Instance.CurrentUserGold.ToIntegerString(2, true));
        Assert.False(GameUIUtils.IsShowWindow(WindowID.WindowID_HookGuide));
        NoErrors();
    }

    [Fact]
    public void RefreshMapGuidePaysTheMapAndLoadsTheNextThenSlidesOutAndCloses()
    {
        StartMiner();
        Guides.Instance.CloseGuide(GuideType.HookGuide);
        Guides.Instance.ShowGuide(GuideType.RefreshMap);
        Click("btn");
        // The refresh costs 10K here, taking the starting 14K down to 4K; map 2 has 12 mines.
        Assert.Equal("4K", Money());
        Assert.Equal(2, CommonDataManager.Instance.UserMapLevel);
        Assert.Equal(Enumerable.Range(0, 12), Indices());
        // A little over one second lets the guide slide out and close.
        PlayerLoop.Run(1.1f);
        Assert.False(GameUIUtils.IsShowWindow(WindowID.WindowID_RefreshMapGuide));
        Restart();
        StartMiner();
        Assert.Equal("4K", Money());
        Assert.Equal(Enumerable.Range(0, 12), Indices());
        Guides.Instance.ShowGuide(GuideType.RefreshMap);
        // Once done, the refresh guide does not open again, even after a restart.
        Assert.False(GameUIUtils.IsShowWindow(WindowID.WindowID_RefreshMapGuide));
        NoErrors();
    }

    [Fact]
    public void RefreshAtTheLastMapReloadsItAndWithoutEnoughMoneyOnlyCloses()
    {
        Guides.Instance.CloseGuide(GuideType.HookGuide);
        CommonDataManager.Instance.UserMapLevel = 3;
        StartMiner();
        // This adds 1986K at map level 3, the last one; the refresh there reloads the same map
        // rather than moving on.
        MoneyDataManager.Instance.AddMoneyData(new BigNumber().SetNumber(1986, 1));
        GameUIUtils.OnShowWindow(WindowID.WindowID_RefreshMapGuide);
        Click("btn");
        Assert.Equal("1M", Money());
        Assert.Equal(3, CommonDataManager.Instance.UserMapLevel);
        Assert.Equal(Enumerable.Range(0, 12), Indices());
        PlayerLoop.Run(1.1f);
        GameUIUtils.OnShowWindow(WindowID.WindowID_RefreshMapGuide);
        Click("btn");
        PlayerLoop.Run(1.1f);
        // The second tap leaves the 1M balance untouched and only closes the guide.
        Assert.Equal("1M", Money());
        Assert.False(GameUIUtils.IsShowWindow(WindowID.WindowID_RefreshMapGuide));
        NoErrors();
    }

    [Fact]
    public void UnlockBusinessGuideUpgradesTheFirstBusinessOnEachTapAndClosesAfterTheSecond()
    {
        StartMiner();
        Guides.Instance.ShowGuide(GuideType.UnlockBusiness);
        Click("btn");
        Assert.Equal(2, BusinessManager.Instance.businessList[0].level);
        // Each tap takes 1K and raises the first business one level: 14K, then 13K, then 12K.
        Assert.Equal("13K", Money());
        Assert.Equal("Tap to upgrade the business.", Label("DialogLabel"));
        Assert.Null(Find("UnlockbusinessGuide/btn"));
        Assert.Null(Find("UnlockbusinessGuide/hand"));
        // The first tap removes the button and hides the hand, and one second later the hand
        // returns with the second business's progress part filled.
        PlayerLoop.Run(1f);
        Assert.NotNull(Find("UnlockbusinessGuide/hand"));
        Assert.InRange(Find("secondBusiness/progress").GetComponent<UISprite>().fillAmount, 0.1f, 0.3f);
        Click("btn2");
        Assert.Equal(3, BusinessManager.Instance.businessList[0].level);
        Assert.Equal("12K", Money());
        PlayerLoop.Run(1f);
        Assert.False(GameUIUtils.IsShowWindow(WindowID.WindowID_UnlockBusinessGuide));
        NoErrors();
    }

    [Fact]
    public void ChargeViewListsPacksAndOffersSwitchesTabsBuysAndOpensTheWheel()
    {
        StartMiner();
        GameUIUtils.OnShowWindow(WindowID.WindowID_ChargeView);
        Assert.NotNull(Find("ChargeView/Diamond"));
        Assert.Null(Find("ChargeView/LimitedOffer"));
        Assert.Equal("0", Label("ChargeView/DiamondNumLabel"));
        Assert.Equal("X330", Label("DiamondTable/1/DiamondNumLabel"));
        Assert.Equal("$4.99", Label("DiamondTable/1/DiamondPrice"));
        Assert.Equal("Diamond_2", Find("DiamondTable/1/DiamondIcon").GetComponent<UISprite>().spriteName);
        Click("LimitedOfferBtn");
        Assert.Null(Find("ChargeView/Diamond"));
        Assert.NotNull(Find("LimitedOfferBtn/BackGround"));
        Assert.Null(Find("DiamondBtn/BackGround"));
        // Switching tabs moves the BackGround highlight to the chosen tab button and swaps the
        // lists.
        Assert.Equal("30000", Label("LimitedOfferTable/1/GoldIcon/Num"));
        Assert.Equal("150000", Label("LimitedOfferTable/1/MoneyIcon/Num"));
        Store.Paid = true;
        // A paid offer adds 100 diamonds, 5K gold and 20K money, taking 14K to 34K; the second
        // diamond pack then adds 700, for 800.
        Click("LimitedOfferTable/0");
        Assert.Equal("100", Label("ChargeView/DiamondNumLabel"));
        Assert.Equal("5K", GoldDataManager.Instance.CurrentUserGold.ToIntegerString(2, true));
        Assert.Equal("34K", Money());
        Click("DiamondBtn");
        Click("DiamondTable/2");
        Assert.Equal("800", Label("ChargeView/DiamondNumLabel"));
        Click("DailyBtn");
        Assert.True(GameUIUtils.IsShowWindow(WindowID.WindowID_SlotView));
        NoErrors();
    }

    [Fact]
    public void UnpaidPurchasesGiveNothingAndSpinNothing()
    {
        StartMiner();
        GameUIUtils.OnShowWindow(WindowID.WindowID_ChargeView);
        Click("DiamondTable/0");
        Assert.Equal("0", Label("ChargeView/DiamondNumLabel"));
        Assert.Equal(0, CommonDataManager.Instance.UserDiamondNum);
        Click("DailyBtn");
        Click("SpinBtn");
        // Seven seconds, longer than a paid spin takes, pass with the wheel still at 0 degrees and
        // its light still on.
        PlayerLoop.Run(7f);
        Assert.True(GameUIUtils.IsShowWindow(WindowID.WindowID_SlotView));
        Assert.True(Find("goldSlotsPanel/SlotsBg").GetComponent<EffectFlowLightForTex>().enabled);
        Assert.Equal(0f, Find("goldSlotsPanel/SlotsBg").transform.localEulerAngles.z);
        Assert.Equal(0, CommonDataManager.Instance.NeedAddDiamondNum);
        NoErrors();
    }

    [Fact]
    public void PaidSpinTurnsForFiveSecondsSlidesAwaySetsTheDiamondsAndAsksForTheAnimation()
    {
        StartMiner();
        Store.Paid = true;
        GameUIUtils.OnShowWindow(WindowID.WindowID_SlotView);
        GameObject wheel = Find("goldSlotsPanel/SlotsBg");
        Click("SpinBtn");
        // After 5.5 s the wheel has stopped and its light is off, but no diamonds are set until
        // the window leaves about half a second later.
        PlayerLoop.Run(5.5f);
        Assert.False(wheel.GetComponent<EffectFlowLightForTex>().enabled);
        Assert.True(GameUIUtils.IsShowWindow(WindowID.WindowID_SlotView));
        Assert.Equal(0, CommonDataManager.Instance.NeedAddDiamondNum);
        PlayerLoop.Run(0.5f);
        Assert.False(GameUIUtils.IsShowWindow(WindowID.WindowID_SlotView));
        Assert.InRange(CommonDataManager.Instance.NeedAddDiamondNum, 10, 60);
        // The request for the animation window appears as a plain Log line, so NoErrors still
        // passes.
        Assert.Contains("Log window WindowID_DiamondAnim is not in this version", log);
        NoErrors();
    }

    [Fact]
    public void EverySegmentCanBeWonAndPaysWhereTheWheelStops()
    {
        StartMiner();
        Store.Paid = true;
        HashSet<int> won = new HashSet<int>();
        // Spins repeat until all six segments are won, with the 200-spin cap keeping the
        // chance-based loop finite; the payout is reset so each spin is read alone.
        for (int spin = 0; spin < 200 && won.Count < 6; spin++)
        {
            CommonDataManager.Instance.NeedAddDiamondNum = 0;
            GameUIUtils.OnShowWindow(WindowID.WindowID_SlotView);
            GameObject wheel = Find("goldSlotsPanel/SlotsBg");
            Click("SpinBtn");
            PlayerLoop.Run(6f);
            int segment = CommonDataManager.Instance.NeedAddDiamondNum / 10;
            // A payout of 10 to 60 gives segment 1 to 6; the wheel ends six full backward turns
            // (-2160 degrees) plus 60 degrees per segment, so 30 diamonds stop at -2280.
            Assert.Equal(-2160f - 60f * (segment - 1), wheel.transform.localEulerAngles.z);
            won.Add(segment);
        }
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, won.OrderBy(s => s));
        NoErrors();
    }
}
