/*
 * Checks lower-level services: per-level save files written on quit and read on the next start,
 * recovery from unreadable saves, and the Debugger switch with its log file. It also covers crash
 * dumps for exceptions thrown from clicks and scene loading. The helpers build the save path for a
 * level and format the current money.
 */
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SystemTests : TestGame
{
    private static string SaveFile(int level)
    {
        return Application.persistentDataPath + "/userData/" + level + "/saveData";
    }

    private static string Money()
    {
        return Singleton<UserDataManager>.Instance.GetUserMoney().ToIntegerString(2, true);
    }

    [Fact]
    public void MoneyIsSavedPerLevelOnlyOnPauseAndReadBackOnTheNextStart()
    {
        StartGame();
        Singleton<UserDataManager>.Instance.AddUserMoney(new BigNumber().SetNumber(5, 1));
        // A pause broadcast with false writes no save; only Player.Quit does.
        PlayerLoop.Broadcast("OnApplicationPause", false);
        Assert.False(File.Exists(SaveFile(1)));
        Player.Quit();
        Assert.Contains("\"CurrentUserMoney\":{", File.ReadAllText(SaveFile(1)));

        Restart();
        // Level 2 has its own file and starts at 0. Returning to level 1 reads back the 5K saved
        // earlier, as both current and total money.
        PlayerPrefs.SetInt("CurrentLevel", 2);
        StartGame();
        Assert.Equal("0", Money());
        Player.Quit();
        Assert.True(File.Exists(SaveFile(2)));
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Restart();
        StartGame();
        Assert.Equal("5K", Money());
        Assert.Equal("5K", Singleton<UserDataManager>.Instance.GetTotalMoney().ToIntegerString(2, true));
    }

    [Fact]
    public void AnUnreadableSaveFileIsDeletedAndGivesDefaults()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(SaveFile(1)));
        // Cut-off JSON and an empty file are handled alike: money and claims fall back to 0 and
        // the file is removed.
        foreach (string text in new[] { "{\"ClaimedTimes\":3,\"Tot", "" })
        {
            Restart();
            File.WriteAllText(SaveFile(1), text);
            Assert.Equal("0", Money());
            Assert.Equal(0, Singleton<UserDataManager>.Instance.GetClaimTimes());
            Assert.False(File.Exists(SaveFile(1)));
        }
    }

    [Fact]
    public void DebuggerLogsOnlyWhenIsLogAndAppendsToGame2Log()
    {
        string file = Path.Combine(Application.persistentDataPath, "game2.log");
        int logs = 0;
        Application.logMessageReceived += (text, stack, type) => logs++;
        // While IsLog is off nothing reaches Unity's log and no file is made. Once it is on, each
        // LogToFile call appends one line to game2.log.
        ALRALOR.Debugger.Log("hidden");
        ALRALOR.Debugger.LogError("hidden");
        ALRALOR.Debugger.LogToFile("tag", "hidden");
        Assert.Equal(0, logs);
        Assert.False(File.Exists(file));

        ALRALOR.Debugger.IsLog = true;
        ALRALOR.Debugger.LogFormat("{0}", "shown");
        ALRALOR.Debugger.LogToFile("tag", "one");
        ALRALOR.Debugger.LogToFile("tag", "two");
        Assert.Equal(1, logs);
        string[] lines = File.ReadAllLines(file);
        Assert.Equal(2, lines.Length);
        Assert.EndsWith("tag:tag   msg:two  ", lines[1]);
    }

    [Fact]
    public void OnlyTheFirstThreeExceptionsOfARunAreDumped()
    {
        new AppFacade();
        GameObject button = new GameObject("boom");
        UIEventListener.Get(button).onClick = go => throw new System.InvalidOperationException("boom");
        // Four throwing clicks leave only three dump files in the folder for this app version.
        for (int i = 0; i < 4; i++)
        {
            Thread.Sleep(5);
            Click("boom");
        }
        string[] dumps = Directory.GetFiles(Application.persistentDataPath + "/csharpcrash/" + Application.version);
        Assert.Equal(3, dumps.Length);
        Assert.StartsWith("InvalidOperationException: boom\nStackTrace : \n", File.ReadAllText(dumps[0]));
    }

    [Fact]
    public void ScenesLoadUnlessActiveAndBecomeActive()
    {
        StartGame();
        GameObject bar = Find("BottomBar");
        // Loading the active scene, async or sync, changes nothing, so the same bottom bar object
        // survives. Loading Init replaces it after one frame.
        GameSceneManager.LoadSceneAsync("MainSences");
        GameSceneManager.LoadSceneSync("MainSences");
        PlayerLoop.Run(1f);
        Assert.Same(bar, Find("BottomBar"));

        GameSceneManager.LoadSceneSync("Init");
        PlayerLoop.Step();
        Assert.Equal("Init", SceneManager.GetActiveScene().name);
        Assert.Null(Find("BottomBar"));
    }
}
