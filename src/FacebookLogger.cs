using UnityEngine;

/// <summary>
/// Facebook app events. The service is not rebuilt: each event goes to the Unity log.
/// </summary>
public static class FacebookLogger
{
    public static void LogCompletedTutorialEvent(string contentId, bool success)
    {
        Debug.Log("facebook tutorial " + contentId + ": " + success);
    }
}
