using UnityEngine;

/// <summary>
/// Starts the main scene: the new-user guides, then the bottom bar. Saves the level's money and
/// claims when the game is paused.
/// </summary>
public class LoginView : MonoBehaviour
{
    void Start()
    {
        GuideManager.Instance.Init();
        GetComponent<LoginBottomView>().Init();
    }

    void OnApplicationPause(bool pause)
    {
        SaveDataHelper.SaveUserData(pause);
    }
}
