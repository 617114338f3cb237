using UnityEngine;

/// <summary>
/// Device-wide values kept in PlayerPrefs: the signed-in user, the seen guides, Facebook login.
/// </summary>
public class CommonNativaDataManager : Singleton<CommonNativaDataManager>
{
    public string UserID
    {
        get { return PlayerPrefs.GetString("UserID"); }
        set { PlayerPrefs.SetString("UserID", value); }
    }

    /// <summary>
    /// JSON array of the guide ids already seen.
    /// </summary>
    public string ShowedGuide
    {
        get { return PlayerPrefs.GetString("ShowedGuide"); }
        set { PlayerPrefs.SetString("ShowedGuide", value); }
    }

    public string IsGoodUser
    {
        get { return PlayerPrefs.GetString("IsGoodUser"); }
        set { PlayerPrefs.SetString("IsGoodUser", value); }
    }

    public bool HasFacebookLogin
    {
        get { return PlayerPrefs.GetInt("HasFacebookLogin") == 1; }
        set { PlayerPrefs.SetInt("HasFacebookLogin", value ? 1 : 0); }
    }

    public int EventRank
    {
        get { return PlayerPrefs.GetInt("EventRank"); }
    }

    /// <summary>
    /// The install channel the attribution service reported, empty when none did.
    /// </summary>
    public string GetAppFly()
    {
        return PlayerPrefs.GetString("AppFly");
    }

    /// <summary>
    /// The same stored flag as UserDataManager.GetIsLaunchedAfrica.
    /// </summary>
    public bool GetIsLaunchedAfrica()
    {
        return Singleton<UserDataManager>.Instance.GetIsLaunchedAfrica();
    }
}
