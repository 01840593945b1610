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
    /// below 0 nor above BossShowSeconds. Returns 0 when no time was saved.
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
        else if (left > BossShowSeconds)
        {
            left = BossShowSeconds;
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

    static int m_TodayPlayGameCount;

    /// <summary>
    /// Rounds played today; GetChangeDayTask resets it on a new day.
    /// </summary>
    public static int GetTodayPlayGameCount
    {
        get
        {
            m_TodayPlayGameCount = PlayerPrefs.GetInt("TodayPlayGameCount", 0);
            return m_TodayPlayGameCount;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetTodayPlayGameCount(int v)
    {
        if (v < 0)
        {
            m_TodayPlayGameCount = 0;
        }
        else
        {
            m_TodayPlayGameCount = GetTodayPlayGameCount;
            m_TodayPlayGameCount++;
        }
        PlayerPrefs.SetInt("TodayPlayGameCount", m_TodayPlayGameCount);
    }

    static int m_TodayPlayTimer;

    /// <summary>
    /// Minutes played today; GetChangeDayTask resets it on a new day.
    /// </summary>
    public static int GetTodayPlayTimer
    {
        get
        {
            m_TodayPlayTimer = PlayerPrefs.GetInt("TodayPlayTimer", 0);
            return m_TodayPlayTimer;
        }
    }

    /// <summary>
    /// A negative v resets the minutes to 0, anything else adds one.
    /// </summary>
    public static void SetTodayPlayTimer(int v)
    {
        if (v < 0)
        {
            m_TodayPlayTimer = 0;
        }
        else
        {
            m_TodayPlayTimer = GetTodayPlayTimer;
            m_TodayPlayTimer++;
        }
        PlayerPrefs.SetInt("TodayPlayTimer", m_TodayPlayTimer);
    }

    static int m_AllPlayTimer;

    /// <summary>
    /// Minutes played over all days.
    /// </summary>
    public static int GetAllPlayTimer
    {
        get
        {
            m_AllPlayTimer = PlayerPrefs.GetInt("AllPlayTimer", 0);
            return m_AllPlayTimer;
        }
    }

    /// <summary>
    /// A negative v resets the minutes to 0, anything else adds one.
    /// </summary>
    public static void SetAllPlayTimer(int v)
    {
        if (v < 0)
        {
            m_AllPlayTimer = 0;
        }
        else
        {
            m_AllPlayTimer = GetAllPlayTimer;
            m_AllPlayTimer++;
        }
        PlayerPrefs.SetInt("AllPlayTimer", m_AllPlayTimer);
    }

    static int m_AllLookAds;

    /// <summary>
    /// Daily task progress: ads watched on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllLookAds
    {
        get
        {
            m_AllLookAds = PlayerPrefs.GetInt("DayTaskAllLookAds", 0);
            return m_AllLookAds;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetAllLookAds(int v)
    {
        if (v < 0)
        {
            m_AllLookAds = 0;
        }
        else
        {
            m_AllLookAds = GetAllLookAds;
            m_AllLookAds++;
        }
        PlayerPrefs.SetInt("DayTaskAllLookAds", m_AllLookAds);
    }

    static int m_AllPlayGame;

    /// <summary>
    /// Daily task progress: rounds played on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllPlayGame
    {
        get
        {
            m_AllPlayGame = PlayerPrefs.GetInt("DayTaskAllPlayGame", 0);
            return m_AllPlayGame;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetAllPlayGame(int v)
    {
        if (v < 0)
        {
            m_AllPlayGame = 0;
        }
        else
        {
            m_AllPlayGame = GetAllPlayGame;
            m_AllPlayGame++;
        }
        PlayerPrefs.SetInt("DayTaskAllPlayGame", m_AllPlayGame);
    }

    static int m_AllPerfact;

    /// <summary>
    /// Daily task progress: perfect sinks on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllPerfact
    {
        get
        {
            m_AllPerfact = PlayerPrefs.GetInt("DayTaskAllPerfact", 0);
            return m_AllPerfact;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetAllPerfact(int v)
    {
        if (v < 0)
        {
            m_AllPerfact = 0;
        }
        else
        {
            m_AllPerfact = GetAllPerfact;
            m_AllPerfact++;
        }
        PlayerPrefs.SetInt("DayTaskAllPerfact", m_AllPerfact);
    }

    static int m_UpDepth;

    /// <summary>
    /// Daily task progress: depth upgrades on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetUpDepth
    {
        get
        {
            m_UpDepth = PlayerPrefs.GetInt("DayTaskUpDepth", 0);
            return m_UpDepth;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetUpDepth(int v)
    {
        if (v < 0)
        {
            m_UpDepth = 0;
        }
        else
        {
            m_UpDepth = GetUpDepth;
            m_UpDepth++;
        }
        PlayerPrefs.SetInt("DayTaskUpDepth", m_UpDepth);
    }

    static int m_UpNet;

    /// <summary>
    /// Daily task progress: net upgrades on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetUpNet
    {
        get
        {
            m_UpNet = PlayerPrefs.GetInt("DayTaskUpNet", 0);
            return m_UpNet;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetUpNet(int v)
    {
        if (v < 0)
        {
            m_UpNet = 0;
        }
        else
        {
            m_UpNet = GetUpNet;
            m_UpNet++;
        }
        PlayerPrefs.SetInt("DayTaskUpNet", m_UpNet);
    }

    static int m_UpOffLine;

    /// <summary>
    /// Daily task progress: offline-income upgrades on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetUpOffLine
    {
        get
        {
            m_UpOffLine = PlayerPrefs.GetInt("DayTaskUpOffLine", 0);
            return m_UpOffLine;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetUpOffLine(int v)
    {
        if (v < 0)
        {
            m_UpOffLine = 0;
        }
        else
        {
            m_UpOffLine = GetUpOffLine;
            m_UpOffLine++;
        }
        PlayerPrefs.SetInt("DayTaskUpOffLine", m_UpOffLine);
    }

    static int m_AllSpecailFishCount;

    /// <summary>
    /// Daily task progress: rare fish caught on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllSpecailFishCount
    {
        get
        {
            m_AllSpecailFishCount = PlayerPrefs.GetInt("DayTaskAllSpecailFishCount", 0);
            return m_AllSpecailFishCount;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetAllSpecailFishCount(int v)
    {
        if (v < 0)
        {
            m_AllSpecailFishCount = 0;
        }
        else
        {
            m_AllSpecailFishCount = GetAllSpecailFishCount;
            m_AllSpecailFishCount++;
        }
        PlayerPrefs.SetInt("DayTaskAllSpecailFishCount", m_AllSpecailFishCount);
    }

    static int m_AllOpenBox;

    /// <summary>
    /// Daily task progress: boxes opened on the old map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllOpenBox
    {
        get
        {
            m_AllOpenBox = PlayerPrefs.GetInt("DayTaskAllOpenBox", 0);
            return m_AllOpenBox;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetAllOpenBox(int v)
    {
        if (v < 0)
        {
            m_AllOpenBox = 0;
        }
        else
        {
            m_AllOpenBox = GetAllOpenBox;
            m_AllOpenBox++;
        }
        PlayerPrefs.SetInt("DayTaskAllOpenBox", m_AllOpenBox);
    }

    static int m_AllLookAds_NewMap;

    /// <summary>
    /// Daily task progress: ads watched on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllLookAds_NewMap
    {
        get
        {
            m_AllLookAds_NewMap = PlayerPrefs.GetInt("DayTaskAllLookAds_NewMap", 0);
            return m_AllLookAds_NewMap;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetAllLookAds_NewMap(int v)
    {
        if (v < 0)
        {
            m_AllLookAds_NewMap = 0;
        }
        else
        {
            m_AllLookAds_NewMap = GetAllLookAds_NewMap;
            m_AllLookAds_NewMap++;
        }
        PlayerPrefs.SetInt("DayTaskAllLookAds_NewMap", m_AllLookAds_NewMap);
    }

    static int m_AllPlayGame_NewMap;

    /// <summary>
    /// Daily task progress: rounds played on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllPlayGame_NewMap
    {
        get
        {
            m_AllPlayGame_NewMap = PlayerPrefs.GetInt("DayTaskAllPlayGame_NewMap", 0);
            return m_AllPlayGame_NewMap;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetAllPlayGame_NewMap(int v)
    {
        if (v < 0)
        {
            m_AllPlayGame_NewMap = 0;
        }
        else
        {
            m_AllPlayGame_NewMap = GetAllPlayGame_NewMap;
            m_AllPlayGame_NewMap++;
        }
        PlayerPrefs.SetInt("DayTaskAllPlayGame_NewMap", m_AllPlayGame_NewMap);
    }

    static int m_AllPerfact_NewMap;

    /// <summary>
    /// Daily task progress: perfect sinks on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllPerfact_NewMap
    {
        get
        {
            m_AllPerfact_NewMap = PlayerPrefs.GetInt("DayTaskAllPerfact_NewMap", 0);
            return m_AllPerfact_NewMap;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetAllPerfact_NewMap(int v)
    {
        if (v < 0)
        {
            m_AllPerfact_NewMap = 0;
        }
        else
        {
            m_AllPerfact_NewMap = GetAllPerfact_NewMap;
            m_AllPerfact_NewMap++;
        }
        PlayerPrefs.SetInt("DayTaskAllPerfact_NewMap", m_AllPerfact_NewMap);
    }

    static int m_UpDepth_NewMap;

    /// <summary>
    /// Daily task progress: depth upgrades on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetUpDepth_NewMap
    {
        get
        {
            m_UpDepth_NewMap = PlayerPrefs.GetInt("DayTaskUpDepth_NewMap", 0);
            return m_UpDepth_NewMap;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetUpDepth_NewMap(int v)
    {
        if (v < 0)
        {
            m_UpDepth_NewMap = 0;
        }
        else
        {
            m_UpDepth_NewMap = GetUpDepth_NewMap;
            m_UpDepth_NewMap++;
        }
        PlayerPrefs.SetInt("DayTaskUpDepth_NewMap", m_UpDepth_NewMap);
    }

    static int m_UpNet_NewMap;

    /// <summary>
    /// Daily task progress: net upgrades on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetUpNet_NewMap
    {
        get
        {
            m_UpNet_NewMap = PlayerPrefs.GetInt("DayTaskUpNet_NewMap", 0);
            return m_UpNet_NewMap;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetUpNet_NewMap(int v)
    {
        if (v < 0)
        {
            m_UpNet_NewMap = 0;
        }
        else
        {
            m_UpNet_NewMap = GetUpNet_NewMap;
            m_UpNet_NewMap++;
        }
        PlayerPrefs.SetInt("DayTaskUpNet_NewMap", m_UpNet_NewMap);
    }

    static int m_UpOffLine_NewMap;

    /// <summary>
    /// Daily task progress: offline-income upgrades on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetUpOffLine_NewMap
    {
        get
        {
            m_UpOffLine_NewMap = PlayerPrefs.GetInt("DayTaskUpOffLine_NewMap", 0);
            return m_UpOffLine_NewMap;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetUpOffLine_NewMap(int v)
    {
        if (v < 0)
        {
            m_UpOffLine_NewMap = 0;
        }
        else
        {
            m_UpOffLine_NewMap = GetUpOffLine_NewMap;
            m_UpOffLine_NewMap++;
        }
        PlayerPrefs.SetInt("DayTaskUpOffLine_NewMap", m_UpOffLine_NewMap);
    }

    static int m_AllSpecailFishCount_NewMap;

    /// <summary>
    /// Daily task progress: rare fish caught on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllSpecailFishCount_NewMap
    {
        get
        {
            m_AllSpecailFishCount_NewMap = PlayerPrefs.GetInt("DayTaskAllSpecailFishCount_NewMap", 0);
            return m_AllSpecailFishCount_NewMap;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetAllSpecailFishCount_NewMap(int v)
    {
        if (v < 0)
        {
            m_AllSpecailFishCount_NewMap = 0;
        }
        else
        {
            m_AllSpecailFishCount_NewMap = GetAllSpecailFishCount_NewMap;
            m_AllSpecailFishCount_NewMap++;
        }
        PlayerPrefs.SetInt("DayTaskAllSpecailFishCount_NewMap", m_AllSpecailFishCount_NewMap);
    }

    static int m_AllOpenBox_NewMap;

    /// <summary>
    /// Daily task progress: boxes opened on the new map since the day's tasks were rolled.
    /// </summary>
    public static int GetAllOpenBox_NewMap
    {
        get
        {
            m_AllOpenBox_NewMap = PlayerPrefs.GetInt("DayTaskAllOpenBox_NewMap", 0);
            return m_AllOpenBox_NewMap;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one.
    /// </summary>
    public static void SetAllOpenBox_NewMap(int v)
    {
        if (v < 0)
        {
            m_AllOpenBox_NewMap = 0;
        }
        else
        {
            m_AllOpenBox_NewMap = GetAllOpenBox_NewMap;
            m_AllOpenBox_NewMap++;
        }
        PlayerPrefs.SetInt("DayTaskAllOpenBox_NewMap", m_AllOpenBox_NewMap);
    }
}
