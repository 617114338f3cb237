using System;

/// <summary>
/// Talks to the game server.
/// </summary>
public class NetworkManager : Singleton<NetworkManager>
{
    /// <summary>
    /// Signs in with the stored user id (empty for a new player) and calls back with the user id
    /// and the remote config JSON.
    /// </summary>
    public void SignIn(string userId, Action<string, string> onSignedIn)
    {
        string signedInId = GameServer.SignIn(userId);
        onSignedIn(signedInId, GameServer.GetRemoteConfig());
    }

    /// <summary>
    /// Sends the player's name to the server.
    /// </summary>
    public void SendNameSync()
    {
        GameServer.SyncName(Singleton<CommonNativaDataManager>.Instance.UserID, Singleton<UserDataManager>.Instance.UserName);
    }
}
