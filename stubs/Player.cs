// The host program's part (stand-in for the Unity player; not Unity's code): the program's Main.
// It sets persistentDataPath, loads the first scene, runs frames and reads typed commands:
//   show            prints the active objects with their labels and sprite names (the renderer)
//   click NAME      clicks the active object of that name or path (the topmost when several)
//   wait SECONDS    runs frames for that long, at the pace of the real clock
//   quit            sends OnApplicationPause(true) and ends
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Player
{
    public const string FirstScene = "Init";

    public static int Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "PersistentData"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] parts = line.Trim().Split(new[] { ' ' }, 2);
            string argument = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            switch (parts[0])
            {
                case "show":
                    Console.Write(Show());
                    break;
                case "click":
                    if (!Click(argument))
                    {
                        Console.WriteLine("nothing to click: " + argument);
                    }
                    PlayerLoop.Step();
                    break;
                case "wait":
                    Wait(float.Parse(argument, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "quit":
                    Quit();
                    return 0;
                case "":
                    break;
                default:
                    Console.WriteLine("commands: show, click NAME, wait SECONDS, quit");
                    break;
            }
        }
        Quit();
        return 0;
    }

    /// <summary>Starts the program on a data folder: a fresh engine, the first scene, one frame.</summary>
    public static void Start(string dataPath)
    {
        Application.persistentDataPath = dataPath;
        Directory.CreateDirectory(dataPath);
        PlayerLoop.Reset();
        SceneManager.LoadScene(FirstScene);
        PlayerLoop.Step();
    }

    /// <summary>Runs frames for the given seconds, each frame waiting for its time on the real clock.</summary>
    public static void Wait(float seconds)
    {
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        for (int frame = 1; frame * PlayerLoop.FrameTime <= seconds + 0.001f; frame++)
        {
            PlayerLoop.Step();
            int ahead = (int)(frame * PlayerLoop.FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (ahead > 0)
            {
                System.Threading.Thread.Sleep(ahead);
            }
        }
    }

    public static void Quit()
    {
        PlayerLoop.Broadcast("OnApplicationPause", true);
    }

    /// <summary>Clicks the topmost active object whose name or path ends with the given text.</summary>
    public static bool Click(string nameOrPath)
    {
        GameObject target = null;
        foreach (GameObject root in PlayerLoop.RootObjects())
        {
            target = FindLast(root, string.Empty, nameOrPath) ?? target;
        }
        UIEventListener listener = target == null ? null : target.GetComponent<UIEventListener>();
        if (listener == null || listener.onClick == null)
        {
            return false;
        }
        try
        {
            listener.onClick(target);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        return true;
    }

    private static GameObject FindLast(GameObject go, string parentPath, string nameOrPath)
    {
        if (!go.activeInHierarchy)
        {
            return null;
        }
        string path = parentPath + go.name;
        GameObject found = path == nameOrPath || path.EndsWith("/" + nameOrPath) ? go : null;
        foreach (Transform child in go.transform)
        {
            found = FindLast(child.gameObject, path + "/", nameOrPath) ?? found;
        }
        return found;
    }

    public static string Show()
    {
        StringBuilder text = new StringBuilder();
        foreach (GameObject root in PlayerLoop.RootObjects())
        {
            Show(root, 0, text);
        }
        return text.ToString();
    }

    private static void Show(GameObject go, int depth, StringBuilder text)
    {
        if (!go.activeInHierarchy)
        {
            return;
        }
        text.Append(' ', depth * 2).Append(go.name);
        UILabel label = go.GetComponent<UILabel>();
        if (label != null)
        {
            text.Append(" \"").Append(label.text.Replace("\r", string.Empty).Replace("\n", "\\n")).Append('"');
            if (!label.color.Equals(Color.white))
            {
                text.Append(' ').Append(label.color);
            }
        }
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null && sprite.spriteName.Length > 0)
        {
            text.Append(" [").Append(sprite.spriteName).Append(']');
        }
        if (sprite != null && sprite.fillAmount < 1f)
        {
            text.Append(" fill ").Append(sprite.fillAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
        }
        text.Append('\n');
        foreach (Transform child in go.transform)
        {
            Show(child.gameObject, depth + 1, text);
        }
    }
}
