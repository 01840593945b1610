using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Static PlayerPrefs-backed data of the daily tasks: the day's three task ids and their claimed
/// flags, the daily reward base, the per-map progress counters, today's play counters and the boss
/// timer. Every getter re-reads the stored value; the static fields only hold the last value read
/// or written.
/// </summary>
public class DayTaskSaveDB
{
    /// <summary>
    /// How long a boss stays on the map after SaveCurrentTime, in seconds (30 minutes).
    /// </summary>
    const int BossShowSeconds = 30 * 60;

    static int m_ChangeDayTask;

    /// <summary>
    /// Compares the saved day with today's local date. On the same day it returns 0. On another
    /// day, or when no day is saved yet, it saves today, resets today's game count and play
    /// minutes, and returns 1 so the caller rolls new tasks.
    /// </summary>
    public static int GetChangeDayTask()
    {
        string today = DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        if (PlayerPrefs.GetString("DayTaskDate", "") == today)
        {
            m_ChangeDayTask = 0;
        }
        else
        {
            PlayerPrefs.SetString("DayTaskDate", today);
            SetTodayPlayGameCount(-1);
            SetTodayPlayTimer(-1);
            m_ChangeDayTask = 1;
        }
        return m_ChangeDayTask;
    }

    /// <summary>
    /// Saves now as the time the boss appeared, as UTC ticks in a string.
    /// </summary>
    public static void SaveCurrentTime()
    {
        PlayerPrefs.SetString("BossShowTime", DateTime.UtcNow.Ticks.ToString());
    }

    /// <summary>
    /// Seconds the boss has left: BossShowSeconds minus the time since SaveCurrentTime, never
    /// below 0. Returns 0 when no time was saved.
    /// </summary>
    public static int GetBossHaveTime()
    {
        long saved = long.Parse(PlayerPrefs.GetString("BossShowTime", "0"));
        long passed = (DateTime.UtcNow.Ticks - saved) / TimeSpan.TicksPerSecond;
        long left = BossShowSeconds - passed;
        if (left < 0)
        {
            left = 0;
        }
        return (int)left;
    }

    static int m_FirstDayTaskId;

    /// <summary>
    /// Id of the day's first task (0 until one is rolled).
    /// </summary>
    public static int GetFirstDayTaskId
    {
        get
        {
            m_FirstDayTaskId = PlayerPrefs.GetInt("FirstDayTaskId", 0);
            return m_FirstDayTaskId;
        }
    }

    public static void SetFirstDayTaskId(int v)
    {
        m_FirstDayTaskId = v;
        PlayerPrefs.SetInt("FirstDayTaskId", v);
    }

    static int m_DaySecoedTaskId;

    /// <summary>
    /// Id of the day's second task.
    /// </summary>
    public static int GetDaySecoedTaskId
    {
        get
        {
            m_DaySecoedTaskId = PlayerPrefs.GetInt("DaySecoedTaskId", 0);
            return m_DaySecoedTaskId;
        }
    }

    public static void SetDaySecoedTaskId(int v)
    {
        m_DaySecoedTaskId = v;
        PlayerPrefs.SetInt("DaySecoedTaskId", v);
    }

    static int m_DayThreeTaskId;

    /// <summary>
    /// Id of the day's third task.
    /// </summary>
    public static int GetDayThreeTaskId
    {
        get
        {
            m_DayThreeTaskId = PlayerPrefs.GetInt("DayThreeTaskId", 0);
            return m_DayThreeTaskId;
        }
    }

    public static void SetDayThreeTaskId(int v)
    {
        m_DayThreeTaskId = v;
        PlayerPrefs.SetInt("DayThreeTaskId", v);
    }

    static int m_FirstDayTaskIdFinish;

    /// <summary>
    /// 1 once the first task's reward has been claimed, otherwise 0.
    /// </summary>
    public static int GetFirstDayTaskIdFinish
    {
        get
        {
            m_FirstDayTaskIdFinish = PlayerPrefs.GetInt("FirstDayTaskIdFinish", 0);
            return m_FirstDayTaskIdFinish;
        }
    }

    public static void SetFirstDayTaskIdFinish(int v)
    {
        m_FirstDayTaskIdFinish = v;
        PlayerPrefs.SetInt("FirstDayTaskIdFinish", v);
    }

    static int m_DaySecoedTaskIdFinish;

    /// <summary>
    /// 1 once the second task's reward has been claimed, otherwise 0.
    /// </summary>
    public static int GetDaySecoedTaskIdFinish
    {
        get
        {
            m_DaySecoedTaskIdFinish = PlayerPrefs.GetInt("DaySecoedTaskIdFinish", 0);
            return m_DaySecoedTaskIdFinish;
        }
    }

    public static void SetDaySecoedTaskIdFinish(int v)
    {
        m_DaySecoedTaskIdFinish = v;
        PlayerPrefs.SetInt("DaySecoedTaskIdFinish", v);
    }

    static int m_DayThreeTaskIdFinish;

    /// <summary>
    /// 1 once the third task's reward has been claimed, otherwise 0.
    /// </summary>
    public static int GetDayThreeTaskIdFinish
    {
        get
        {
            m_DayThreeTaskIdFinish = PlayerPrefs.GetInt("DayThreeTaskIdFinish", 0);
            return m_DayThreeTaskIdFinish;
        }
    }

    public static void SetDayThreeTaskIdFinish(int v)
    {
        m_DayThreeTaskIdFinish = v;
        PlayerPrefs.SetInt("DayThreeTaskIdFinish", v);
    }

    static long m_DayTaskICoin;

    /// <summary>
    /// The day's reward base for the daily tasks, stored as a string because PlayerPrefs has no
    /// long type.
    /// </summary>
    public static long GetDayTaskICoin
    {
        get
        {
            m_DayTaskICoin = long.Parse(PlayerPrefs.GetString("DayTaskICoin", "0"));
            return m_DayTaskICoin;
        }
    }

    /// <summary>
    /// Stores v as the new reward base, replacing the old one.
    /// </summary>
    public static void SetDayTaskICoin(long v)
    {
        m_DayTaskICoin = v;
        PlayerPrefs.SetString("DayTaskICoin", m_DayTaskICoin.ToString());
    }

    /// <summary>
    /// Rounds played today; GetChangeDayTask resets it on a new day.
    /// </summary>
    public static int GetTodayPlayGameCount
    {
        get { return PlayerPrefs.GetInt("TodayPlayGameCount", 0); }
    }

    public static void SetTodayPlayGameCount(int v)
    {
        AddCount("TodayPlayGameCount", v);
    }

    /// <summary>
    /// Minutes played today; GetChangeDayTask resets it on a new day.
    /// </summary>
    public static int GetTodayPlayTimer
    {
        get { return PlayerPrefs.GetInt("TodayPlayTimer", 0); }
    }

    public static void SetTodayPlayTimer(int v)
    {
        AddCount("TodayPlayTimer", v);
    }

    /// <summary>
    /// Minutes played over all days.
    /// </summary>
    public static int GetAllPlayTimer
    {
        get { return PlayerPrefs.GetInt("AllPlayTimer", 0); }
    }

    public static void SetAllPlayTimer(int v)
    {
        AddCount("AllPlayTimer", v);
    }

    /// <summary>
    /// Daily task progress: ads watched on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllLookAds
    {
        get { return PlayerPrefs.GetInt("DayTaskAllLookAds", 0); }
    }

    public static void SetAllLookAds(int v)
    {
        AddCount("DayTaskAllLookAds", v);
    }

    /// <summary>
    /// Daily task progress: rounds played on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllPlayGame
    {
        get { return PlayerPrefs.GetInt("DayTaskAllPlayGame", 0); }
    }

    public static void SetAllPlayGame(int v)
    {
        AddCount("DayTaskAllPlayGame", v);
    }

    /// <summary>
    /// Daily task progress: perfect sinks on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllPerfact
    {
        get { return PlayerPrefs.GetInt("DayTaskAllPerfact", 0); }
    }

    public static void SetAllPerfact(int v)
    {
        AddCount("DayTaskAllPerfact", v);
    }

    /// <summary>
    /// Daily task progress: depth upgrades on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetUpDepth
    {
        get { return PlayerPrefs.GetInt("DayTaskUpDepth", 0); }
    }

    public static void SetUpDepth(int v)
    {
        AddCount("DayTaskUpDepth", v);
    }

    /// <summary>
    /// Daily task progress: net upgrades on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetUpNet
    {
        get { return PlayerPrefs.GetInt("DayTaskUpNet", 0); }
    }

    public static void SetUpNet(int v)
    {
        AddCount("DayTaskUpNet", v);
    }

    /// <summary>
    /// Daily task progress: offline-income upgrades on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetUpOffLine
    {
        get { return PlayerPrefs.GetInt("DayTaskUpOffLine", 0); }
    }

    public static void SetUpOffLine(int v)
    {
        AddCount("DayTaskUpOffLine", v);
    }

    /// <summary>
    /// Daily task progress: rare fish caught on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllSpecailFishCount
    {
        get { return PlayerPrefs.GetInt("DayTaskAllSpecailFishCount", 0); }
    }

    public static void SetAllSpecailFishCount(int v)
    {
        AddCount("DayTaskAllSpecailFishCount", v);
    }

    /// <summary>
    /// Daily task progress: boxes opened on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllOpenBox
    {
        get { return PlayerPrefs.GetInt("DayTaskAllOpenBox", 0); }
    }

    public static void SetAllOpenBox(int v)
    {
        AddCount("DayTaskAllOpenBox", v);
    }

    /// <summary>
    /// Daily task progress: ads watched on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllLookAds_NewMap
    {
        get { return PlayerPrefs.GetInt("DayTaskAllLookAds_NewMap", 0); }
    }

    public static void SetAllLookAds_NewMap(int v)
    {
        AddCount("DayTaskAllLookAds_NewMap", v);
    }

    /// <summary>
    /// Daily task progress: rounds played on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllPlayGame_NewMap
    {
        get { return PlayerPrefs.GetInt("DayTaskAllPlayGame_NewMap", 0); }
    }

    public static void SetAllPlayGame_NewMap(int v)
    {
        AddCount("DayTaskAllPlayGame_NewMap", v);
    }

    /// <summary>
    /// Daily task progress: perfect sinks on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllPerfact_NewMap
    {
        get { return PlayerPrefs.GetInt("DayTaskAllPerfact_NewMap", 0); }
    }

    public static void SetAllPerfact_NewMap(int v)
    {
        AddCount("DayTaskAllPerfact_NewMap", v);
    }

    /// <summary>
    /// Daily task progress: depth upgrades on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetUpDepth_NewMap
    {
        get { return PlayerPrefs.GetInt("DayTaskUpDepth_NewMap", 0); }
    }

    public static void SetUpDepth_NewMap(int v)
    {
        AddCount("DayTaskUpDepth_NewMap", v);
    }

    /// <summary>
    /// Daily task progress: net upgrades on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetUpNet_NewMap
    {
        get { return PlayerPrefs.GetInt("DayTaskUpNet_NewMap", 0); }
    }

    public static void SetUpNet_NewMap(int v)
    {
        AddCount("DayTaskUpNet_NewMap", v);
    }

    /// <summary>
    /// Daily task progress: offline-income upgrades on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetUpOffLine_NewMap
    {
        get { return PlayerPrefs.GetInt("DayTaskUpOffLine_NewMap", 0); }
    }

    public static void SetUpOffLine_NewMap(int v)
    {
        AddCount("DayTaskUpOffLine_NewMap", v);
    }

    /// <summary>
    /// Daily task progress: rare fish caught on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllSpecailFishCount_NewMap
    {
        get { return PlayerPrefs.GetInt("DayTaskAllSpecailFishCount_NewMap", 0); }
    }

    public static void SetAllSpecailFishCount_NewMap(int v)
    {
        AddCount("DayTaskAllSpecailFishCount_NewMap", v);
    }

    /// <summary>
    /// Daily task progress: boxes opened on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllOpenBox_NewMap
    {
        get { return PlayerPrefs.GetInt("DayTaskAllOpenBox_NewMap", 0); }
    }

    public static void SetAllOpenBox_NewMap(int v)
    {
        AddCount("DayTaskAllOpenBox_NewMap", v);
    }

    /// <summary>
    /// A negative v resets the count kept under key to 0, anything else adds one.
    /// </summary>
    static void AddCount(string key, int v)
    {
        PlayerPrefs.SetInt(key, v < 0 ? 0 : PlayerPrefs.GetInt(key, 0) + 1);
    }
}
