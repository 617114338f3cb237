/*
 * Saves and loads one level's user progress (claim count, current money and total money) to a file
 * in a folder named after the current level, under the app's persistent data path. Saving collects
 * the values from UserDataManager. Each getter reads and deserializes the whole file again. A
 * failed read deletes the file and falls back to a fresh model.
 */
using UnityEngine;

public static class SaveDataHelper
{
    /// <summary>
    /// Built once when the class is first used, so the base folder is fixed for the rest of the
    /// session.
    /// </summary>
    private static string dirPath = Application.persistentDataPath + "/userData";

    public static void SaveUserData(bool isPause)
    {
        // A call with false does nothing, so only the paused path writes anything.
        if (isPause)
        {
            // The level folder is created first so that the file's parent directory exists before
            // SetData writes.
            IOHelper.CreateDirectory(GetCurrentDirPath());

            SaveDataModel model = new SaveDataModel();
            model.ClaimedTimes = UserDataManager.Instance.GetClaimTimes(true);
            model.CurrentUserMoney = UserDataManager.Instance.GetUserMoney(true);
            model.TotalUserMoney = UserDataManager.Instance.GetTotalMoney();

            IOHelper.SetData(GetCurrentFilePath(), model);
        }
    }

    public static BigNumber GetUserTotalMoney()
    {
        return GetSaveDataModel().TotalUserMoney;
    }

    public static int GetClaimTimes()
    {
        return GetSaveDataModel().ClaimedTimes;
    }

    public static BigNumber GetCurrentMoney()
    {
        return GetSaveDataModel().CurrentUserMoney;
    }

    public static void DeleteFileData()
    {
        try
        {
            string path = GetCurrentFilePath();
            // Any error while deleting is swallowed, so this method never throws.
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }
        }
        catch (System.Exception)
        {
        }
    }

    private static string GetCurrentDirPath()
    {
        // With a current level of 3, files go to dirPath + "/3/saveData".
        return dirPath + "/" + LevelManager.Instance.GetCurrentLevel();
    }

    private static string GetCurrentFilePath()
    {
        return GetCurrentDirPath() + "/" + "saveData";
    }

    private static SaveDataModel GetSaveDataModel()
    {
        string path = GetCurrentFilePath();
        try
        {
            if (IOHelper.IsFileExists(path))
            {
                return IOHelper.GetData<SaveDataModel>(path);
            }
        }
        catch (System.Exception)
        {
            // The file could not be read, so it is removed. Later reads then start from defaults
            // instead of failing again.
            try
            {
                if (IOHelper.IsFileExists(path))
                {
                    System.IO.File.Delete(path);
                }
            }
            catch (System.Exception)
            {

            }
        }

        // Reached when the file is missing or unreadable: the claim count is 0 and both money
        // values are new BigNumber instances.
        return new SaveDataModel();
    }
}
