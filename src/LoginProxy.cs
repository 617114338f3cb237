using System.Collections.Generic;
using LitJson;
using PureMVC.Patterns;

/// <summary>
/// Signs the player in when registered: a new player gets a user id from the server, a returning
/// one signs in with the stored id; the server's remote config is kept in UserDataManager.
/// </summary>
public class LoginProxy : Proxy
{
    public new const string NAME = "LoginProxy";

    public LoginProxy() : base(NAME)
    {
    }

    public List<UserProductModel> UserProductList
    {
        get { return new List<UserProductModel>(Singleton<UserDataManager>.Instance.UserData.mainList); }
    }

    public override void OnRegister()
    {
        Singleton<NetworkManager>.Instance.SignIn(Singleton<CommonNativaDataManager>.Instance.UserID, OnSignedIn);
    }

    private void OnSignedIn(string userId, string remoteConfig)
    {
        Singleton<CommonNativaDataManager>.Instance.UserID = userId;
        Singleton<UserDataManager>.Instance.mRemoteConfig = JsonMapper.ToObject<RemoteConfig>(remoteConfig);
    }
}
