using UnityEngine;

/// <summary>
/// Attribution events. The attribution service is not rebuilt: each event goes to the Unity log.
/// </summary>
public static class AppsFlyerLogger
{
    public static void trackEvent(string eventName, string key, string value)
    {
        Debug.Log("appsflyer " + eventName + ": " + key + "=" + value);
    }
}
