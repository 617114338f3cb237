using System;
using Facebook.Unity;
using PureMVC.Patterns;

/// <summary>
/// Facebook sign-in: a successful login keeps the user's name, calls back with it and sends
/// facebook_login_success; a failed one sends facebook_login_fail. The first confirmed login
/// earns a diamond reward.
/// </summary>
public class FacebookManager : Singleton<FacebookManager>
{
    private const int LOGIN_REWARD_DIAMONDS = 50;

    public void Login(Action<string> callback)
    {
        FB.LogIn((success, userName) =>
        {
            if (!success)
            {
                Facade.Instance.SendNotification("facebook_login_fail");
                return;
            }
            Singleton<UserDataManager>.Instance.UserName = userName;
            callback(userName);
            Facade.Instance.SendNotification("facebook_login_success");
        });
    }

    /// <summary>
    /// Grants the login reward once and records that the player has logged in.
    /// </summary>
    public void ConfirmLoginReward()
    {
        if (Singleton<CommonNativaDataManager>.Instance.HasFacebookLogin)
        {
            return;
        }
        Singleton<UserDataManager>.Instance.AddUserDiamond("facebook_login", LOGIN_REWARD_DIAMONDS);
        Singleton<CommonNativaDataManager>.Instance.HasFacebookLogin = true;
    }
}
