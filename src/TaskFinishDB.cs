using UnityEngine;

/// <summary>
/// Static PlayerPrefs-backed counts of clicks on the links to the studio's other games.
/// </summary>
public class TaskFinishDB
{
    /// <summary>
    /// Counts clicks on the Suzi download link: a negative v resets the count to 0, anything
    /// else adds one.
    /// </summary>
    public static void SetDowmSuZiCount(int v)
    {
        PlayerPrefs.SetInt("DowmSuZiCount", v < 0 ? 0 : PlayerPrefs.GetInt("DowmSuZiCount", 0) + 1);
    }

    /// <summary>
    /// Counts clicks on the Path Pursuit download link: a negative v resets the count to 0,
    /// anything else adds one.
    /// </summary>
    public static void SetDowmPathCount(int v)
    {
        PlayerPrefs.SetInt("DowmPathCount", v < 0 ? 0 : PlayerPrefs.GetInt("DowmPathCount", 0) + 1);
    }
}
