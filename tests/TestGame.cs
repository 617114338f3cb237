using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests' own helper: every test starts from an empty data folder, fresh singletons and no
/// facade, and drives the program through the stand-in host.
/// </summary>
public abstract class TestGame
{
    private static readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

    protected TestGame()
    {
        Application.persistentDataPath = DataPath;
        if (Directory.Exists(DataPath))
        {
            Directory.Delete(DataPath, true);
        }
        Directory.CreateDirectory(DataPath);
        Screen.SetResolution(750, 1334, true);
        Store.Paid = false;
        SetStatic(typeof(ALRALOR.Debugger), "_nDumpCount", 0);
        ALRALOR.Debugger.IsLog = false;
        Restart();
    }

    /// <summary>A new process on the same data: engine, singletons, windows and facade are fresh.</summary>
    protected static void Restart()
    {
        PlayerLoop.Reset();
        foreach (Type type in typeof(Player).Assembly.GetTypes())
        {
            Type baseType = type.BaseType;
            if (baseType != null && baseType.IsGenericType && (baseType.GetGenericTypeDefinition() == typeof(Singleton<>) || baseType.GetGenericTypeDefinition() == typeof(MonoSingleton<>)))
            {
                SetStatic(baseType, "instance", null);
            }
        }
        SetStatic(typeof(Facade), "instance", null);
        ((System.Collections.IDictionary)typeof(GameUIUtils).GetField("openWindows", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
    }

    /// <summary>Starts the program and runs it until the main scene is up.</summary>
    protected static void StartGame()
    {
        Player.Start(DataPath);
        RunToMainScene();
    }

    /// <summary>Runs the started program until the main scene is up.</summary>
    protected static void RunToMainScene()
    {
        for (int i = 0; i < 1200 && GameObject.Find("BottomBar") == null; i++)
        {
            PlayerLoop.Step();
        }
        PlayerLoop.Step();
    }

    /// <summary>Starts collecting log lines (after a start: a start clears the log hooks).</summary>
    protected static List<string> Logs()
    {
        List<string> logs = new List<string>();
        Application.logMessageReceived += (text, stack, type) => logs.Add(text);
        return logs;
    }

    protected static void Click(string name)
    {
        Assert.True(Player.Click(name), "nothing to click: " + name);
        PlayerLoop.Step();
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string Label(string name)
    {
        return Find(name).GetComponent<UILabel>().text;
    }

    private static void SetStatic(Type type, string field, object value)
    {
        type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }
}

/// <summary>Records the notifications it lists, as a window's mediator would hear them.</summary>
public class TestListener : Mediator
{
    private readonly string[] names;
    public readonly List<INotification> Heard = new List<INotification>();

    public TestListener(params string[] names) : base("TestListener")
    {
        this.names = names;
        Facade.Instance.RegisterMediator(this);
    }

    public override IEnumerable<string> ListNotificationInterests
    {
        get { return names; }
    }

    public override void HandleNotification(INotification notification)
    {
        Heard.Add(notification);
    }
}
