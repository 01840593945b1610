using System;
using UnityEngine;

/// <summary>
/// Saves the time the player left each map in PlayerPrefs (UTC ticks as a string) and measures the
/// time away on return, in whole seconds.
/// </summary>
public class PlayerLevelTimeDB
{
    public const string OldMapDateKey = "UseEnegyDate";
    public const string NewMapDateKey = "NewMapDate";
    public static PlayerLevelTimeDB Instance = new PlayerLevelTimeDB();

    /// <summary>
    /// Saves now as the time the player left the old map.
    /// </summary>
    public void SaveUseEnegyDate()
    {
        PlayerPrefs.SetString(OldMapDateKey, DateTime.UtcNow.Ticks.ToString());
    }

    /// <summary>
    /// Seconds since SaveUseEnegyDate; 0 if no time was saved.
    /// </summary>
    public int GetAddEnegy()
    {
        return GetSecondsSince(OldMapDateKey);
    }

    /// <summary>
    /// Saves now as the time the player left the new map.
    /// </summary>
    public void SaveNewMapDate()
    {
        PlayerPrefs.SetString(NewMapDateKey, DateTime.UtcNow.Ticks.ToString());
    }

    /// <summary>
    /// Seconds since SaveNewMapDate; 0 if no time was saved.
    /// </summary>
    public int GetNewMapOfflineTime()
    {
        return GetSecondsSince(NewMapDateKey);
    }

    /// <summary>
    /// Whole seconds from the time saved under key to now, 0 when nothing is saved.
    /// </summary>
    private int GetSecondsSince(string key)
    {
        string saved = PlayerPrefs.GetString(key, "");
        if (string.IsNullOrEmpty(saved))
        {
            return 0;
        }
        return (int)((DateTime.UtcNow.Ticks - long.Parse(saved)) / TimeSpan.TicksPerSecond);
    }
}
