// Stand-in for the Unity engine (not Unity's code): Application, Debug, Time, Screen and
// PlayerPrefs. The host sets persistentDataPath; PlayerPrefs live in one JSON file there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Unity's persistentDataPath is read-only and chosen by the platform. In this stub the
        /// host sets it, and it starts as the working directory.
        /// </summary>
        public static string persistentDataPath { get; set; } = ".";

        public static string version
        {
            // Unity returns the version from the player settings. This stub always returns a fixed
            // string.
            get { return "1.0.0"; }
        }

        internal static void ResetState()
        {
            logMessageReceived = null;
        }

        internal static void Report(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }

    public class Debug
    {
        public static void Log(object message)
        {
            Write(message, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Write(message, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Write(message, LogType.Error);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write(string.Format(format, args), LogType.Log);
        }

        public static void LogException(Exception exception)
        {
            string condition = exception.GetType().Name + ": " + exception.Message;
            Console.WriteLine("[Exception] " + condition);
            Application.Report(condition, exception.StackTrace ?? string.Empty, LogType.Exception);
        }

        private static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine("[" + type + "] " + text);
            Application.Report(text, string.Empty, type);
        }
    }

    public class Time
    {
        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }

        public static float deltaTime
        {
            // Unity's deltaTime changes with each frame's real length. Here it is always the fixed
            // PlayerLoop frame length.
            get { return PlayerLoop.FrameTime; }
        }
    }

    public sealed class Screen
    {
        public static int width { get; private set; } = 750;

        public static int height { get; private set; } = 1334;

        /// <summary>
        /// Unity applies a resolution change at the end of the frame. This stub changes width and
        /// height at once and ignores fullscreen.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public sealed class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedFrom;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        internal static void Reload()
        {
            values = null;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out string value) && float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float number) ? number : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // Unity keeps changes in memory until Save or quit. This stub rewrites the whole file
            // on every set or delete.
            Save();
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void SetFloat(string key, float value)
        {
            SetString(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }
}
