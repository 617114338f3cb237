using UnityEngine;

/// <summary>
/// Per-device progress values kept in PlayerPrefs.
/// </summary>
public class NativeDataManager : Singleton<NativeDataManager>
{
    /// <summary>
    /// The highest product index whose achievement popup was shown.
    /// </summary>
    public int AchievementUnlockIndex
    {
        get { return PlayerPrefs.GetInt("AchievementUnlockIndex"); }
        set { PlayerPrefs.SetInt("AchievementUnlockIndex", value); }
    }

    /// <summary>
    /// UTC seconds of the last daily progress log, as text.
    /// </summary>
    public string LastLogProductTime
    {
        get { return PlayerPrefs.GetString("LastLogProductTime"); }
        set { PlayerPrefs.SetString("LastLogProductTime", value); }
    }

    /// <summary>
    /// The income multiplier while an ad boost runs.
    /// </summary>
    public int UserAdRate
    {
        get { return PlayerPrefs.GetInt("UserAdRate", 2); }
    }
}
