using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static PlayerPrefs-backed achievement counters for the old map (the twin of
/// AchiveTaskSaveDB_NewMap), and the claimed tier of every achievement. Every getter re-reads the
/// stored value; the static fields only hold the last value read or written.
/// </summary>
public class AchiveTaskSaveDB
{
    /// <summary>
    /// Fills ControllerAchiveTask.Instence.AllAchiveLevelList with the saved tier of each
    /// achievement, at index id - 1, for ids up to the largest id in the achievement table. Tiers
    /// never saved read as 0.
    /// </summary>
    public static void LoadTaskLevel()
    {
        int count = 0;
        List<GameAchieveTaskDataTableInfo> table = LoadGameConfigDB.Instance.m_GameAchieveTaskDataTable.AchieveTaskDataTable;
        for (int i = 0; i < table.Count; i++)
        {
            if (table[i].Id > count)
            {
                count = table[i].Id;
            }
        }
        List<int> levels = ControllerAchiveTask.Instence.AllAchiveLevelList;
        levels.Clear();
        for (int i = 0; i < count; i++)
        {
            levels.Add(PlayerPrefs.GetInt("AchiveTaskLevel" + i, 0));
        }
    }

    /// <summary>
    /// Raises the saved tier of the achievement at index (id - 1) by one. LoadTaskLevel must run
    /// again for AllAchiveLevelList to show it.
    /// </summary>
    public static void SetTaskLevel(int index)
    {
        int level = PlayerPrefs.GetInt("AchiveTaskLevel" + index, 0);
        level++;
        PlayerPrefs.SetInt("AchiveTaskLevel" + index, level);
    }

    static int m_AchieveAllFishCount;

    /// <summary>
    /// Fish caught on the old map.
    /// </summary>
    public static int GetAchieveAllFishCount
    {
        get
        {
            m_AchieveAllFishCount = PlayerPrefs.GetInt("AchieveAllFishCount", 0);
            return m_AchieveAllFishCount;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one. The daily tasks are then
    /// reloaded.
    /// </summary>
    public static void SetAchieveAllFishCount(int v)
    {
        if (v < 0)
        {
            m_AchieveAllFishCount = 0;
        }
        else
        {
            m_AchieveAllFishCount = GetAchieveAllFishCount;
            m_AchieveAllFishCount++;
        }
        PlayerPrefs.SetInt("AchieveAllFishCount", m_AchieveAllFishCount);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_AchieveAllSpecailFishCount;

    /// <summary>
    /// Rare fish caught on the old map.
    /// </summary>
    public static int GetAchieveAllSpecailFishCount
    {
        get
        {
            m_AchieveAllSpecailFishCount = PlayerPrefs.GetInt("AchieveAllSpecailFishCount", 0);
            return m_AchieveAllSpecailFishCount;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one. The daily tasks are then
    /// reloaded.
    /// </summary>
    public static void SetAchieveAllSpecailFishCount(int v)
    {
        if (v < 0)
        {
            m_AchieveAllSpecailFishCount = 0;
        }
        else
        {
            m_AchieveAllSpecailFishCount = GetAchieveAllSpecailFishCount;
            m_AchieveAllSpecailFishCount++;
        }
        PlayerPrefs.SetInt("AchieveAllSpecailFishCount", m_AchieveAllSpecailFishCount);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_AchieveAllPerfact;

    /// <summary>
    /// Perfect sinks on the old map.
    /// </summary>
    public static int GetAchieveAllPerfact
    {
        get
        {
            m_AchieveAllPerfact = PlayerPrefs.GetInt("AchieveAllPerfact", 0);
            return m_AchieveAllPerfact;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one. The daily tasks are then
    /// reloaded.
    /// </summary>
    public static void SetAchieveAllPerfact(int v)
    {
        if (v < 0)
        {
            m_AchieveAllPerfact = 0;
        }
        else
        {
            m_AchieveAllPerfact = GetAchieveAllPerfact;
            m_AchieveAllPerfact++;
        }
        PlayerPrefs.SetInt("AchieveAllPerfact", m_AchieveAllPerfact);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static long m_AchieveAllCoin;

    /// <summary>
    /// Coins earned on the old map, stored as a string because PlayerPrefs has no long type.
    /// </summary>
    public static long GetAchieveAllCoin
    {
        get
        {
            m_AchieveAllCoin = long.Parse(PlayerPrefs.GetString("AchieveAllCoin", "0"));
            return m_AchieveAllCoin;
        }
    }

    /// <summary>
    /// Adds v to the total; a negative v resets it to 0. The daily tasks are then reloaded.
    /// </summary>
    public static void SetAchieveAllCoin(long v)
    {
        if (v < 0)
        {
            m_AchieveAllCoin = 0;
        }
        else
        {
            m_AchieveAllCoin = GetAchieveAllCoin;
            m_AchieveAllCoin += v;
        }
        PlayerPrefs.SetString("AchieveAllCoin", m_AchieveAllCoin.ToString());
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_AllRubbish;

    /// <summary>
    /// Rubbish caught on the old map.
    /// </summary>
    public static int GetAllRubbish
    {
        get
        {
            m_AllRubbish = PlayerPrefs.GetInt("AllRubbish", 0);
            return m_AllRubbish;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one. The daily tasks are then
    /// reloaded.
    /// </summary>
    public static void SetAllRubbish(int v)
    {
        if (v < 0)
        {
            m_AllRubbish = 0;
        }
        else
        {
            m_AllRubbish = GetAllRubbish;
            m_AllRubbish++;
        }
        PlayerPrefs.SetInt("AllRubbish", m_AllRubbish);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_AllFinishTaskCount;

    /// <summary>
    /// Task rewards claimed on the old map.
    /// </summary>
    public static int GetAllFinishTaskCount
    {
        get
        {
            m_AllFinishTaskCount = PlayerPrefs.GetInt("AllFinishTaskCount", 0);
            return m_AllFinishTaskCount;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one. The daily tasks are then
    /// reloaded.
    /// </summary>
    public static void SetAllFinishTaskCount(int v)
    {
        if (v < 0)
        {
            m_AllFinishTaskCount = 0;
        }
        else
        {
            m_AllFinishTaskCount = GetAllFinishTaskCount;
            m_AllFinishTaskCount++;
        }
        PlayerPrefs.SetInt("AllFinishTaskCount", m_AllFinishTaskCount);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_AllGetOffLineCount;

    /// <summary>
    /// Offline earnings collected on the old map.
    /// </summary>
    public static int GetAllGetOffLineCount
    {
        get
        {
            m_AllGetOffLineCount = PlayerPrefs.GetInt("AllGetOffLineCount", 0);
            return m_AllGetOffLineCount;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one. The daily tasks are then
    /// reloaded.
    /// </summary>
    public static void SetAllGetOffLineCount(int v)
    {
        if (v < 0)
        {
            m_AllGetOffLineCount = 0;
        }
        else
        {
            m_AllGetOffLineCount = GetAllGetOffLineCount;
            m_AllGetOffLineCount++;
        }
        PlayerPrefs.SetInt("AllGetOffLineCount", m_AllGetOffLineCount);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_BossCount;

    /// <summary>
    /// Bosses caught on the old map.
    /// </summary>
    public static int GetBossCount
    {
        get
        {
            m_BossCount = PlayerPrefs.GetInt("BossCount", 0);
            return m_BossCount;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one. The daily tasks are then
    /// reloaded.
    /// </summary>
    public static void SetBossCount(int v)
    {
        if (v < 0)
        {
            m_BossCount = 0;
        }
        else
        {
            m_BossCount = GetBossCount;
            m_BossCount++;
        }
        PlayerPrefs.SetInt("BossCount", m_BossCount);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_AllOpenBox;

    /// <summary>
    /// Boxes opened on the old map.
    /// </summary>
    public static int GetAllOpenBox
    {
        get
        {
            m_AllOpenBox = PlayerPrefs.GetInt("AllOpenBox", 0);
            return m_AllOpenBox;
        }
    }

    /// <summary>
    /// A negative v resets the count to 0, anything else adds one. The daily tasks are then
    /// reloaded.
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
        PlayerPrefs.SetInt("AllOpenBox", m_AllOpenBox);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_CanDepth;

    /// <summary>
    /// The old map's current reachable depth.
    /// </summary>
    public static int GetCanDepth
    {
        get
        {
            m_CanDepth = PlayerPrefs.GetInt("CanDepth", 0);
            return m_CanDepth;
        }
    }

    /// <summary>
    /// Stores v as given; negative values are clamped to 0. The daily tasks are then reloaded.
    /// </summary>
    public static void SetCanDepth(int v)
    {
        if (v < 0)
        {
            m_CanDepth = 0;
        }
        else
        {
            m_CanDepth = v;
        }
        PlayerPrefs.SetInt("CanDepth", m_CanDepth);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static long m_SigleEarnCoin;

    /// <summary>
    /// Coins earned in the last old-map round, stored as a string.
    /// </summary>
    public static long GetSigleEarnCoin
    {
        get
        {
            m_SigleEarnCoin = long.Parse(PlayerPrefs.GetString("SigleEarnCoin", "0"));
            return m_SigleEarnCoin;
        }
    }

    /// <summary>
    /// Stores v as given, replacing the old value; negative values are clamped to 0. The daily
    /// tasks are then reloaded.
    /// </summary>
    public static void SetSigleEarnCoin(long v)
    {
        if (v < 0)
        {
            m_SigleEarnCoin = 0;
        }
        else
        {
            m_SigleEarnCoin = v;
        }
        PlayerPrefs.SetString("SigleEarnCoin", m_SigleEarnCoin.ToString());
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }
}
