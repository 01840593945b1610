using UnityEngine;

/// <summary>
/// Static PlayerPrefs-backed counts of clicks on the links to the studio's other games.
/// </summary>
public class TaskFinishDB
{
    static int m_DowmSuZiCount;

    /// <summary>
    /// Counts clicks on the Suzi download link: a negative v resets the count to 0, anything
    /// else adds one.
    /// </summary>
    public static void SetDowmSuZiCount(int v)
    {
        if (v < 0)
        {
            m_DowmSuZiCount = 0;
        }
        else
        {
            m_DowmSuZiCount = PlayerPrefs.GetInt("DowmSuZiCount", 0);
            m_DowmSuZiCount++;
        }
        PlayerPrefs.SetInt("DowmSuZiCount", m_DowmSuZiCount);
    }

    static int m_DowmPathCount;

    /// <summary>
    /// Counts clicks on the Path Pursuit download link: a negative v resets the count to 0,
    /// anything else adds one.
    /// </summary>
    public static void SetDowmPathCount(int v)
    {
        if (v < 0)
        {
            m_DowmPathCount = 0;
        }
        else
        {
            m_DowmPathCount = PlayerPrefs.GetInt("DowmPathCount", 0);
            m_DowmPathCount++;
        }
        PlayerPrefs.SetInt("DowmPathCount", m_DowmPathCount);
    }
}
