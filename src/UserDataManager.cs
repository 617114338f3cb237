/*
 * Most members read and write PlayerPrefs directly on each call, with flags stored as ints where 1
 * means true and a missing key reads as 0 or empty. The per-level money figures instead sit in
 * three fields that every money method refreshes through LoadLevelData before using them. UserData
 * is parsed or built once and then kept. Diamonds are written together with a check copy that
 * VerifyDiamond compares.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The player's data. Flags, records and the business list live in PlayerPrefs; the current
/// level's money, total earnings and claims come from SaveDataHelper's file for that level and
/// are kept in memory until the level changes.
/// </summary>
public class UserDataManager : Singleton<UserDataManager>
{
    private const string USER_DATA = "UserData";
    private const string LAUNCHED_AFRICA = "IsLaunchedAfrica";

    public RemoteConfig mRemoteConfig;

    private UserData userData;
    /// <summary>
    /// The level that the three fields below were loaded for. It starts at 0, so a null userMoney
    /// is what marks that nothing is loaded yet.
    /// </summary>
    private int dataLevel;
    private BigNumber userMoney;
    private BigNumber totalMoney;
    private int claimTimes;

    /// <summary>
    /// A new player gets every product of the product table with only the first unlocked, and
    /// the install time is stored then.
    /// </summary>
    public UserData UserData
    {
        get
        {
            if (userData == null)
            {
                string json = PlayerPrefs.GetString(USER_DATA);
                if (string.IsNullOrEmpty(json))
                {
                    List<UserProductModel> products = Singleton<ModelManager>.Instance.GetProductList();
                    // The product table must not be empty, or this throws. The new data is stored
                    // at once, so the next start parses it instead of building it again.
                    products[0].Locked = false;
                    userData = new UserData { mainList = products.ToArray() };
                    PlayerPrefs.SetString(USER_DATA, JsonMapper.ToJson(userData));
                    // Called only so that the install time gets stored; the returned value is
                    // dropped.
                    getFirstInstallTime();
                }
                else
                {
                    userData = JsonMapper.ToObject<UserData>(json);
                }
            }
            return userData;
        }
    }

    public string UserName
    {
        get { return PlayerPrefs.GetString("UserName"); }
        set { PlayerPrefs.SetString("UserName", value); }
    }

    public bool DailyBuyLocked
    {
        // Defaults to 1, so the daily buy counts as locked until something stores 0.
        get { return PlayerPrefs.GetInt("DailyBuyLocked", 1) == 1; }
        set { PlayerPrefs.SetInt("DailyBuyLocked", value ? 1 : 0); }
    }

    public DailyBuyModel DailyOffer
    {
        get
        {
            string json = PlayerPrefs.GetString("DailyOffer");
            // Each read parses a new object, so changing the result has no effect until it is
            // assigned back.
            return string.IsNullOrEmpty(json) ? null : JsonMapper.ToObject<DailyBuyModel>(json);
        }
        set
        {
            // Assigning null deletes the key, so the getter gives null again.
            if (value == null)
            {
                PlayerPrefs.DeleteKey("DailyOffer");
            }
            else
            {
                PlayerPrefs.SetString("DailyOffer", JsonMapper.ToJson(value));
            }
        }
    }

    public string GetUserId()
    {
        return Singleton<CommonNativaDataManager>.Instance.UserID;
    }

    public bool IsPadScreen()
    {
        // Width over height: 1080 by 1920 gives 0.5625 and is not a pad, while 1536 by 2048 gives
        // 0.75 and is.
        return (float)Screen.width / Screen.height > 0.6f;
    }

    #region money of the current level
    public BigNumber GetUserMoney(bool fromSave = false)
    {
        LoadLevelData();
        // Returns the cached object itself, so the same instance comes back on each call while the
        // level stays the same.
        return userMoney;
    }

    public BigNumber GetTotalMoney()
    {
        LoadLevelData();
        return totalMoney;
    }

    public int GetClaimTimes(bool fromSave = false)
    {
        LoadLevelData();
        return claimTimes;
    }

    public void AddUserMoney(BigNumber money)
    {
        LoadLevelData();
        // Earnings raise both the balance and the running total, while MinusUserMoney lowers only
        // the balance. totalMoney therefore counts everything added on this level.
        userMoney.Add(money);
        totalMoney.Add(money);
    }

    public void MinusUserMoney(BigNumber money)
    {
        LoadLevelData();
        userMoney.Minus(money);
    }

    private void LoadLevelData()
    {
        int level = LevelManager.Instance.GetCurrentLevel();
        // A level change reloads all three figures from SaveDataHelper, replacing the ones held
        // for the previous level.
        if (userMoney == null || dataLevel != level)
        {
            dataLevel = level;
            userMoney = SaveDataHelper.GetCurrentMoney();
            totalMoney = SaveDataHelper.GetUserTotalMoney();
            claimTimes = SaveDataHelper.GetClaimTimes();
        }
    }
    #endregion

    #region regions
    /// <summary>
    /// Each call makes a new BigNumber, so callers may change the result freely.
    /// </summary>
    public BigNumber getAfricaLockedNumber()
    {
        return new BigNumber().SetNumber(10, 3);
    }

    public BigNumber getEurope1LockNumber()
    {
        return new BigNumber().SetNumber(100, 3);
    }

    public BigNumber getEurope2LockNumber()
    {
        return new BigNumber().SetNumber(1, 4);
    }

    public bool GetIsAfricaUnlock()
    {
        return PlayerPrefs.GetInt("IsAfricaUnlock") == 1;
    }

    public bool GetIsLaunchedAfrica()
    {
        return PlayerPrefs.GetInt(LAUNCHED_AFRICA) == 1;
    }

    public void SetIsLaunchedAfrica(bool value)
    {
        PlayerPrefs.SetInt(LAUNCHED_AFRICA, value ? 1 : 0);
    }

    public bool GetIsLaunchedEurope()
    {
        return PlayerPrefs.GetInt("IsLaunchedEurope") == 1;
    }

    public void SetIsLaunchedEurope(bool value)
    {
        PlayerPrefs.SetInt("IsLaunchedEurope", value ? 1 : 0);
    }
    #endregion

    #region diamonds
    public int GetUserDiamond()
    {
        return PlayerPrefs.GetInt("UserDiamond");
    }

    /// <summary>
    /// True while the stored diamonds match the copy written beside them.
    /// </summary>
    public bool VerifyDiamond()
    {
        // Both keys default to 0, so a fresh install passes. A value written to UserDiamond
        // without going through SetUserDiamond fails the check.
        return PlayerPrefs.GetInt("UserDiamond") == PlayerPrefs.GetInt("UserDiamondCheck");
    }

    public void AddUserDiamond(string reason, int num)
    {
        // The result is not checked, so subtracting more than the count leaves it negative.
        SetUserDiamond(GetUserDiamond() + num);
        Debug.Log("diamonds +" + num + " (" + reason + ")");
    }

    public void MinusUserDiamond(string reason, int num)
    {
        SetUserDiamond(GetUserDiamond() - num);
        Debug.Log("diamonds -" + num + " (" + reason + ")");
    }

    private void SetUserDiamond(int num)
    {
        PlayerPrefs.SetInt("UserDiamond", num);
        // The check copy always gets the same value, which keeps VerifyDiamond true for every
        // change made here.
        PlayerPrefs.SetInt("UserDiamondCheck", num);
    }
    #endregion

    #region records
    public List<int> GetManagerRecord()
    {
        return GetIntList("ManagerRecord");
    }

    public List<int> GetUpgradeAngelRecord()
    {
        return GetIntList("UpgradeAngelRecord");
    }

    public Dictionary<int, UserUpgradeModel> GetUserUpgradeList()
    {
        Dictionary<int, UserUpgradeModel> upgrades = new Dictionary<int, UserUpgradeModel>();
        foreach (int id in GetIntList("UpgradeRecord"))
        {
            // Only ids are stored, so each model has just its id set. A repeated id leaves a
            // single entry.
            upgrades[id] = new UserUpgradeModel { id = id };
        }
        return upgrades;
    }

    public BigNumber GetClaimedAngleNum()
    {
        string json = PlayerPrefs.GetString("ClaimedAngel");
        // With nothing stored, this gives a new BigNumber from its parameterless constructor.
        return string.IsNullOrEmpty(json) ? new BigNumber() : JsonMapper.ToObject<BigNumber>(json);
    }

    public void AddFreeBonusSuccessTimes()
    {
        // A missing key counts as 0, so the first call stores 1.
        PlayerPrefs.SetInt("FreeBonusSuccessTimes", PlayerPrefs.GetInt("FreeBonusSuccessTimes") + 1);
    }

    /// <summary>
    /// Seconds left of the running ad boost, 0 when none runs.
    /// </summary>
    public long GetAdsRewardLength()
    {
        long end = ConvertUtil.Str2Long(PlayerPrefs.GetString("AdsRewardEndTime"));
        // For example, end 1000 and now 940 give 60. Once the current time passes the end, Max
        // keeps the result at 0.
        return System.Math.Max(0, end - TimeUtils.GetCurrentUTSeconds());
    }

    /// <summary>
    /// The first call stores the current time as the install time.
    /// </summary>
    public long getFirstInstallTime()
    {
        if (!PlayerPrefs.HasKey("FirstInstallTime"))
        {
            // Stored as a string of seconds and read back through ConvertUtil.Str2Long.
            PlayerPrefs.SetString("FirstInstallTime", TimeUtils.GetCurrentUTSeconds().ToString());
        }
        return ConvertUtil.Str2Long(PlayerPrefs.GetString("FirstInstallTime"));
    }

    /// <summary>
    /// Seconds since the game was installed.
    /// </summary>
    public long GetUserTotalTime()
    {
        // Goes through getFirstInstallTime, so if no install time was stored yet, this stores it
        // and gives about 0.
        return TimeUtils.GetCurrentUTSeconds() - getFirstInstallTime();
    }

    public bool GetIsUserRateUs()
    {
        return PlayerPrefs.GetInt("IsUserRateUs") == 1;
    }

    public void SetIsUserRateUs(bool value)
    {
        PlayerPrefs.SetInt("IsUserRateUs", value ? 1 : 0);
    }

    public long GetUserQuitRateUsTime()
    {
        return ConvertUtil.Str2Long(PlayerPrefs.GetString("UserQuitRateUsTime"));
    }

    public void SaveUserQuitRateUsTime(long time)
    {
        PlayerPrefs.SetString("UserQuitRateUsTime", time.ToString());
    }

    public void ShowGuideAtIndex(int index)
    {
        PlayerPrefs.SetInt("ShowGuideIndex", index);
    }

    private List<int> GetIntList(string key)
    {
        string json = PlayerPrefs.GetString(key);
        // A missing key gives a new empty list, never null.
        return string.IsNullOrEmpty(json) ? new List<int>() : JsonMapper.ToObject<List<int>>(json);
    }
    #endregion
}
