// Stand-in for the game server (not the real server), run in-process: sign-in gives a new user
// id or keeps a known one, the remote config is the JSON file beside this one, and synced names
// are stored. Its state is a JSON file in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class GameServer
{
    private static string StoreFile
    {
        get { return Path.Combine(Application.persistentDataPath, "GameServer.json"); }
    }

    public static string SignIn(string userId)
    {
        Dictionary<string, string> users = Load();
        if (string.IsNullOrEmpty(userId))
        {
            userId = "u" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }
        if (!users.ContainsKey(userId))
        {
            users[userId] = string.Empty;
            Save(users);
        }
        return userId;
    }

    public static string GetRemoteConfig()
    {
        return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "stubs", "GameServer", "remote_config.json"));
    }

    public static void SyncName(string userId, string name)
    {
        Dictionary<string, string> users = Load();
        users[userId] = name;
        Save(users);
    }

    /// <summary>The name last synced for a user, empty when none was.</summary>
    public static string GetName(string userId)
    {
        string name;
        return Load().TryGetValue(userId, out name) ? name : string.Empty;
    }

    private static Dictionary<string, string> Load()
    {
        return File.Exists(StoreFile)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(StoreFile))
            : new Dictionary<string, string>();
    }

    private static void Save(Dictionary<string, string> users)
    {
        File.WriteAllText(StoreFile, JsonSerializer.Serialize(users));
    }
}
