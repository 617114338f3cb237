using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The region the player is in: 1 America, 2 Africa, 3 Europe, 102 the event level. It is kept
/// across starts, and switching rebuilds the main scene for the new level.
/// </summary>
public class LevelManager : Singleton<LevelManager>
{
    public enum LevelId
    {
        level_1,
        level_2,
        level_3,
        level_event
    }

    private const string CURRENT_LEVEL = "CurrentLevel";
    private const string MAIN_SCENE = "MainSences";
    private static readonly int[] levels = { 1, 2, 3, 102 };

    public int GetCurrentLevel()
    {
        return PlayerPrefs.GetInt(CURRENT_LEVEL, 1);
    }

    public bool IsLevel_1()
    {
        return GetCurrentLevel() == 1;
    }

    public bool IsLevelEvent()
    {
        return GetCurrentLevel() == 102;
    }

    public string GetCurrentMoneySymbol()
    {
        switch (GetCurrentLevel())
        {
            case 2:
                return "R";
            case 3:
                return "€";
            default:
                return "$";
        }
    }

    /// <summary>
    /// Saves the level being left, stores the new one and reloads the main scene.
    /// </summary>
    public void SwitchSences(LevelId id)
    {
        SaveDataHelper.SaveUserData(true);
        PlayerPrefs.SetInt(CURRENT_LEVEL, levels[(int)id]);
        SceneManager.LoadScene(MAIN_SCENE);
    }
}
