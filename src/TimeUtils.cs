using System;

/// <summary>
/// Time helpers on UTC seconds since the Unix epoch.
/// </summary>
public static class TimeUtils
{
    public static long GetCurrentUTSeconds()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    public static DateTime ConvertUTCSecondToDateTime(long seconds)
    {
        return DateTimeOffset.FromUnixTimeSeconds(seconds).UtcDateTime;
    }

    /// <summary>
    /// Milliseconds since the Unix epoch.
    /// </summary>
    public static long GetTimestamp()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    /// <summary>
    /// Hours, minutes and seconds, two digits each, e.g. 3725 gives "01:02:05"; hours go past 24.
    /// </summary>
    public static string GetTimeFormat(long seconds)
    {
        TimeSpan time = TimeSpan.FromSeconds(Math.Max(0, seconds));
        return string.Format("{0:D2}:{1:D2}:{2:D2}", (long)time.TotalHours, time.Minutes, time.Seconds);
    }
}
