using UnityEngine;

/// <summary>
/// Analytics events. The analytics service is not rebuilt: each event goes to the Unity log.
/// </summary>
public class EventLogger : Singleton<EventLogger>
{
    public void LogEventByMap(string eventName, string key, string value)
    {
        Log(eventName, key + "=" + value);
    }

    public void LogEventTotal(string eventName, string key, string value)
    {
        Log(eventName, key + "=" + value + " (total)");
    }

    /// <summary>
    /// Logs the event only the first time, with the seconds since install; isTotal picks the
    /// total stream.
    /// </summary>
    public void LogFirstEventByTime(string eventName, bool isTotal)
    {
        string key = "FirstEvent_" + eventName;
        if (PlayerPrefs.HasKey(key))
        {
            return;
        }
        PlayerPrefs.SetInt(key, 1);
        string seconds = Singleton<UserDataManager>.Instance.GetUserTotalTime().ToString();
        if (isTotal)
        {
            LogEventTotal(eventName, "time", seconds);
        }
        else
        {
            LogEventByMap(eventName, "time", seconds);
        }
    }

    public void startLevel(string level)
    {
        Log("start_level", level);
    }

    public void finishLevel(string level)
    {
        Log("finish_level", level);
    }

    public void unlockItem(string itemId)
    {
        Log("unlock_item", itemId);
    }

    public void payProp(double price, string item, int count)
    {
        Log("pay_prop", item + " x" + count + " for " + price);
    }

    private static void Log(string eventName, string detail)
    {
        Debug.Log("event " + eventName + ": " + detail);
    }
}
