/*
 * Checks the shop, manager, upgrade, slots and free-bonus controllers, and the analytics log lines
 * of the main game, against the data tables and player prefs. Most tests build controllers right
 * after a fresh facade, seed prefs such as ManagerRecord or ClaimedAngel, and read the resulting
 * view models. TestListener records the facade notifications a change sends, and Logs collects the
 * log text. Money goes through Money, a BigNumber made of a number and a unit index, and is
 * compared as formatted strings.
 */
using System.Collections.Generic;
using System.Linq;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

public class EconomyTests : TestGame
{
    private static UserDataManager User
    {
        get { return Singleton<UserDataManager>.Instance; }
    }

    /// <summary>
    /// The unit picks the scale shown when formatted: Money(2, 1) less Money(1.5, 1) reads "500",
    /// so unit 1 shows as K.
    /// </summary>
    private static BigNumber Money(double number, int unit = 0)
    {
        return new BigNumber().SetNumber(number, unit);
    }

    [Fact]
    public void ShopListsDiamondsAndPropsAndOpensWithItsSource()
    {
        new AppFacade();
        TestListener listener = new TestListener("cmd_show_diamond_not_enough");
        // The first business's count feeds the instant-cash props checked below, where 864K is 24
        // times the 36K of the first prop.
        User.UserData.mainList[0].Number = 10;
        ShopController shop = new ShopController();

        List<DiamodViewModel> diamonds = shop.GetDiamodViewList();
        Assert.Equal(new[] { "d1", "d2", "d3" }, diamonds.Select(d => d.id));
        Assert.Equal("10%", diamonds[1].discount);
        Assert.Equal("diamond_1200", diamonds[2].product_key);
        List<PropViewModel> props = shop.GetPropViewList();
        Assert.Equal("36K", props[0].instantCash.ToIntegerString(2, true));
        Assert.Equal("864K", props[1].instantCash.ToIntegerString(2, true));
        Assert.Equal(0.25f, props[2].angelBonus);
        Assert.Null(props[2].instantCash);
        // Hours are shown whole up to a day, then in whole days rounded down, so 47 hours reads "1
        // day" and 48 reads "2 days".
        Assert.Equal(new[] { "1 hour", "5 hours", "1 day", "2 days" }, new[] { 1, 5, 47, 48 }.Select(shop.GetTimeText));

        // The static hook is swapped for the list's Add, and restored in finally so that a failed
        // assert cannot leave it pointing at this test's list.
        System.Action<ShopConst.ShopOpenSource> old = ShopMediator.openSourceChanged;
        List<ShopConst.ShopOpenSource> sources = new List<ShopConst.ShopOpenSource>();
        ShopMediator.openSourceChanged = sources.Add;
        try
        {
            // Without the flag no diamond-not-enough notification is sent, and with it exactly one
            // is sent; both calls still report their source, giving two entries.
            ShopController.ShowShopMediator(ShopConst.ShopOpenSource.Props, false);
            Assert.Empty(listener.Heard);
            ShopController.ShowShopMediator(ShopConst.ShopOpenSource.Props, true);
        }
        finally
        {
            ShopMediator.openSourceChanged = old;
        }
        Assert.Single(listener.Heard);
        Assert.Equal(2, sources.Count);
    }

    [Fact]
    public void ManagersLeaveOutHiredOnesAndAreAffordableByMoneyOrAngels()
    {
        // ManagerRecord lists hired managers, so manager 1 is left out and ids 2 to 5 remain.
        PlayerPrefs.SetString("ManagerRecord", "[1]");
        PlayerPrefs.SetString("ClaimedAngel", "{\"number\":20,\"unit\":0}");
        User.UserData.mainList[1].Locked = false;
        User.AddUserMoney(Money(20, 1));

        List<ManagerViewModel> managers = new ManagerContorller().GetManagerViewList();
        Assert.Equal(new[] { 2, 3, 4, 5 }, managers.Select(m => m.id));
        Assert.Equal(new[] { true, false, false, true }, managers.Select(m => m.isAfford));
        Assert.Equal(new[] { true, false, true, true }, managers.Select(m => m.isPropertyUnlocked));
        Assert.Equal("Ben runs the Dairy Farm for you", managers[0].description);
        Assert.Equal("The Wheat Field costs 50% less", managers[2].description);
        Assert.Equal("The Dairy Farm costs 75% less and shows its countdown", managers[3].description);

        PlayerPrefs.SetString("ClaimedAngel", "{\"number\":5,\"unit\":0}");
        // With 5 claimed angels instead of 20, manager 5 is no longer affordable, so its price is
        // in angels.
        Assert.False(new ManagerContorller().GetManagerViewList()[3].isAfford);
    }

    [Fact]
    public void UpgradePagesSkipBoughtOnesAndLockUnaffordableOrLockedBusinesses()
    {
        UpgradeController upgrades = new UpgradeController();
        // A page holds 15 upgrades; once 1 and 2 are bought, the page shifts to ids 3 to 17.
        Assert.Equal(Enumerable.Range(1, 15), upgrades.GetShowUpgradeViewList().Select(u => u.id));

        PlayerPrefs.SetString("UpgradeRecord", "[1,2]");
        User.AddUserMoney(Money(3, 5));
        List<UpgradeViewModel> page = upgrades.GetShowUpgradeViewList();
        Assert.Equal(Enumerable.Range(3, 15), page.Select(u => u.id));
        Dictionary<int, UpgradeViewModel> byId = page.ToDictionary(u => u.id);
        // With the same balance, some upgrades are locked and others not, as checked by id; locks
        // are read through a dictionary so page order does not matter.
        Assert.True(byId[3].islocked);
        Assert.False(byId[11].islocked);
        Assert.False(byId[16].islocked);
        Assert.True(byId[17].islocked);
        Assert.Equal("Bakery profit x3", byId[3].description);
        Assert.Equal("All profits x3", byId[16].description);
        Assert.Equal("Angel effectiveness +10%", byId[17].description);

        PlayerPrefs.SetString("UpgradeAngelRecord", "[2]");
        PlayerPrefs.SetString("ClaimedAngel", "{\"number\":200,\"unit\":0}");
        List<UpgradeAngelViewModel> angels = new UpgradeController().GetShowUpgradeAngelViewList();
        // The bought angel upgrade 2 is left out, and with 200 angels only id 4 is still locked.
        Assert.Equal(new[] { 1, 3, 4 }, angels.Select(u => u.id));
        Assert.Equal(new[] { false, false, true }, angels.Select(u => u.islocked));
        Assert.Equal("+25 units of Dairy Farm", angels[2].description);
    }

    [Fact]
    public void MenuRedDotFollowsMoneyAddedAndTakenForManagersAndUpgrades()
    {
        StartGame();
        TestListener listener = new TestListener("cmd_money_changed");
        LoginHelper helper = new LoginHelper();
        GameObject dot = Find("BottomBar/menu").transform.Find("menu_red_dot").gameObject;
        Assert.False(dot.activeSelf);

        helper.AddUserMoney(Money(2, 1));
        // One second of frames lets the menu red dot react to the change before it is read.
        PlayerLoop.Run(1f);
        Assert.True(dot.activeSelf);
        helper.MinusUserMoney(Money(1.5, 1));
        PlayerLoop.Run(1f);
        // Taking 1.5K from 2K leaves 500, no longer enough to buy anything, so the dot goes off;
        // each change sends one money-changed notification.
        Assert.False(dot.activeSelf);
        Assert.Equal("500", User.GetUserMoney().ToIntegerString(2, true));
        Assert.Equal(2, listener.Heard.Count);

        // With manager 1 recorded as hired, 300K turns the dot on again.
        PlayerPrefs.SetString("ManagerRecord", "[1]");
        helper.AddUserMoney(Money(300, 1));
        PlayerLoop.Run(1f);
        Assert.True(dot.activeSelf);
    }

    [Fact]
    public void SlotsAndFreeBonusUseTheRemoteTablesElseTheLocalOnes()
    {
        new AppFacade();
        TestListener listener = new TestListener("cmd_money_changed");
        Assert.Equal(30, new SlotsController().GetFreeSlotsList()[5].diamond);
        Assert.Equal(2, new FreeBonusController().GetFreeBonusModel().type);
        // With no remote config, the local table is used, whose sixth money slot pays 60 diamonds.
        User.mRemoteConfig = null;
        Assert.Equal(60, new SlotsController().GetMoneySlotsList()[5].diamond);

        FreeBonusModel last = new FreeBonusModel { type = 2 };
        User.mRemoteConfig = new RemoteConfig
        {
            mFreeTurnTable = new[] { new SlotsModel { diamond = 7 } },
            mMoneyTurnTable = new[] { new SlotsModel { diamond = 8 } },
            mFreeBonus = new[] { new FreeBonusModel { type = 2 }, last, new FreeBonusModel { type = 1 } }
        };
        Assert.Equal(7, new SlotsController().GetFreeSlotsList().Single().diamond);
        Assert.Equal(8, new SlotsController().GetMoneySlotsList().Single().diamond);
        // Of the three remote bonuses, the controller returns the second, and Assert.Same checks
        // it is that instance itself.
        Assert.Same(last, new FreeBonusController().GetFreeBonusModel());

        new FreeBonusController().AddBonusToUser(Money(5, 1));
        new FreeBonusController().AddBonusToUser(Money(5, 1));
        // Two 5K bonuses give 10K; each counts in FreeBonusSuccessTimes, and the notification body
        // names the other-source change.
        Assert.Equal("10K", User.GetUserMoney().ToIntegerString(2, true));
        Assert.Equal(NotifyConst.MonenyChanged.MoneyChangedFromOther, listener.Heard[0].Body);
        Assert.Equal(2, PlayerPrefs.GetInt("FreeBonusSuccessTimes"));
    }

    [Fact]
    public void UnlockLogsFunnelOnlyBeforeClaimsAndTheNextOrAllUnlockedEvents()
    {
        new AppFacade();
        List<string> logs = Logs();
        new LoginHelper().UnlockItemLogEvent(1);
        new LoginHelper().UnlockItemLogEvent(9);
        // Before any claim, each unlock logs a funnel of lines; the timeto_unlock_allus line is
        // filtered out because it carries a time, making 11 listed lines plus it for 12.
        Assert.Equal(new[]
        {
            "event unlock_item: 1", "event finish_level: Dairy Farm", "event unlock_business_maps: bussiness=1",
            "event start_level: Bakery", "appsflyer unlock_business_2: action=1", "facebook tutorial unlock_business_2: True",
            "event unlock_item: 9", "event finish_level: Bank", "event unlock_business_maps: bussiness=9",
            "event start_level: all_25_2_0_0", "appsflyer unlock_business_10: action=1"
        }, logs.Where(log => !log.StartsWith("event timeto_unlock_allus: time=")));
        Assert.Equal(12, logs.Count);

        System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/userData/2");
        // A save for level 2 with a claim recorded, and the level pref set to 2, leave only the
        // unlock_item lines.
        System.IO.File.WriteAllText(Application.persistentDataPath + "/userData/2/saveData", "{\"ClaimedTimes\":1}");
        PlayerPrefs.SetInt("CurrentLevel", 2);
        logs.Clear();
        new LoginHelper().UnlockItemLogEvent(1);
        new LoginHelper().UnlockItemLogEvent(9);
        Assert.Equal(new[] { "event unlock_item: 1", "event unlock_item: 9" }, logs);
    }

    [Fact]
    public void ProductProgressIsLoggedAtMostOnceADay()
    {
        new AppFacade();
        long now = TimeUtils.GetCurrentUTSeconds();
        // The install time is set three and a half days back, 3 × 86400 + 43200 seconds.
        PlayerPrefs.SetString("FirstInstallTime", (now - 3 * 86400 - 43200).ToString());
        User.UserData.mainList[2].Number = 650;
        User.AddUserMoney(Money(2, 2));
        List<string> logs = Logs();
        LoginHelper helper = new LoginHelper();

        helper.ProductEventLog();
        // The second call on the same day adds nothing, so only the first call's two lines appear.
        helper.ProductEventLog();
        Assert.Equal(new[] { "event money_progress: result=3_2", "event industry_progress: result=3_3" }, logs);

        // A last log 100 s short of a day adds nothing, while exactly 86400 s back logs the pair
        // again, making 4 lines.
        Singleton<NativeDataManager>.Instance.LastLogProductTime = (now - 86300).ToString();
        helper.ProductEventLog();
        Assert.Equal(2, logs.Count);
        Singleton<NativeDataManager>.Instance.LastLogProductTime = (now - 86400).ToString();
        helper.ProductEventLog();
        Assert.Equal(4, logs.Count);
    }
}
