/*
 * Keeps per-player counters and values for achievements and tasks in PlayerPrefs under fixed keys,
 * with one static cached field, one reading property and one writing method per entry. Every
 * reading property re-reads PlayerPrefs on each call and overwrites its field, so the field is
 * only a copy of the last read, and a value is not saved until its setter runs. Most setters
 * ignore the size of their argument: any non-negative value adds exactly one to the stored count,
 * and a negative value resets it to zero. Every setter ends by calling
 * ControllerDayTask.Instence.LoadDayTaskDB(), so that singleton must exist before any counter is
 * written.
 */
using UnityEngine;

public class AchiveTaskSaveDB_NewMap {    
    /// <summary>
    /// Reads the stored count, or 0 if the key has never been written, and caches it in the backing
    /// field before returning it.
    /// </summary>
    public static int GetAchieveAllFishCount_NewMap
    {
        get
        {
            m_AchieveAllFishCount_NewMap = PlayerPrefs.GetInt("AchieveAllFishCount_NewMap", 0);

            return m_AchieveAllFishCount_NewMap;
        }
    }

    /// <summary>
    /// Only a scratch copy: each getter overwrites it from PlayerPrefs, so setting it directly has
    /// no lasting effect.
    /// </summary>
    static int m_AchieveAllFishCount_NewMap = 0;

    /// <summary>
    /// Increment-style setter: for v = 0, 1 or 50 alike, a stored 7 becomes 8; only a negative v
    /// changes the meaning, writing 0 instead.
    /// </summary>
    public static void SetAchieveAllFishCount_NewMap(int v)
    {
        // A negative argument is the only way to clear the counter, because every other value is
        // treated as a single step.
        if (v < 0)
        {
            m_AchieveAllFishCount_NewMap = 0;
        }
        else
        {
            // Reads through the property rather than the field, so the increment starts from the
            // saved value even if the field was never loaded.
            m_AchieveAllFishCount_NewMap = GetAchieveAllFishCount_NewMap;
            // Plain int increment, so a stored int.MaxValue would wrap to int.MinValue in C#'s
            // default unchecked context.
            m_AchieveAllFishCount_NewMap++;
        }
        // The daily-task reload comes after the write, so LoadDayTaskDB sees the new count.
        PlayerPrefs.SetInt("AchieveAllFishCount_NewMap", m_AchieveAllFishCount_NewMap);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_AchieveAllSpecailFishCount_NewMap;
    //累积捕获稀有鱼种类总数

    public static int GetAchieveAllSpecailFishCount_NewMap
    {
        get
        {
            m_AchieveAllSpecailFishCount_NewMap = PlayerPrefs.GetInt("AchieveAllSpecailFishCount_NewMap", 0);

            return m_AchieveAllSpecailFishCount_NewMap;
        }
    }

    public static void SetAchieveAllSpecailFishCount_NewMap(int v)
    {
        if (v < 0)
        {
            m_AchieveAllSpecailFishCount_NewMap = 0;
        }
        else
        {
            m_AchieveAllSpecailFishCount_NewMap = GetAchieveAllSpecailFishCount_NewMap;
            m_AchieveAllSpecailFishCount_NewMap++;
        }
        PlayerPrefs.SetInt("AchieveAllSpecailFishCount_NewMap", m_AchieveAllSpecailFishCount_NewMap);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }
    
    static int m_AchieveAllPerfact_NewMap;

    //完美下沉次数

    public static int GetAchieveAllPerfact_NewMap
    {
        get
        {
            // The getter and setter must pass exactly the same key string, character for character
            // including spaces, or reads and writes would go to different entries.
            m_AchieveAllPerfact_NewMap = PlayerPrefs.GetInt("AchieveAllPerfact_NewMap ", 0);

            return m_AchieveAllPerfact_NewMap;
        }
    }

    public static void SetAchieveAllPerfact_NewMap(int v)
    {
        if (v < 0)
        {
            m_AchieveAllPerfact_NewMap = 0;
        }
        else
        {
            m_AchieveAllPerfact_NewMap = GetAchieveAllPerfact_NewMap;
            m_AchieveAllPerfact_NewMap++;
        }
        PlayerPrefs.SetInt("AchieveAllPerfact_NewMap ", m_AchieveAllPerfact_NewMap);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }
    
    static long m_AchieveAllCoin_NewMap;
    //从游戏中累积获取总金币数

    public static long GetAchieveAllCoin_NewMap
    {
        get
        {
            // Stored as a string because PlayerPrefs only holds int, float and string. long.Parse
            // throws FormatException if the saved text is not a whole number.
            m_AchieveAllCoin_NewMap = long.Parse(PlayerPrefs.GetString("AchieveAllCoin_NewMap", "0"));

            return m_AchieveAllCoin_NewMap;
        }
    }

    public static void SetAchieveAllCoin_NewMap(long v)
    {
        if (v < 0)
        {
            m_AchieveAllCoin_NewMap = 0;
        }
        else
        {
            // Unlike the counting setters, this one adds the full amount: a stored 1200 plus v =
            // 300 saves "1500". A negative v still resets the total to 0.
            m_AchieveAllCoin_NewMap = GetAchieveAllCoin_NewMap;

            m_AchieveAllCoin_NewMap += v;
        }
        PlayerPrefs.SetString("AchieveAllCoin_NewMap", m_AchieveAllCoin_NewMap.ToString());
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_AllRubbish_NewMap;

    public static int GetAllRubbish_NewMap
    {
        get
        {
            m_AllRubbish_NewMap = PlayerPrefs.GetInt("AllRubbish_NewMap", 0);

            return m_AllRubbish_NewMap;
        }
    }

    public static void SetAllRubbish_NewMap(int v)
    {
        if (v < 0)
        {
            m_AllRubbish_NewMap = 0;
        }
        else
        {
            m_AllRubbish_NewMap = GetAllRubbish_NewMap;
            m_AllRubbish_NewMap++;
        }
        PlayerPrefs.SetInt("AllRubbish_NewMap", m_AllRubbish_NewMap);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_AllFinishTaskCount_NewMap;

    public static int GetAllFinishTaskCount_NewMap
    {
        get
        {
            m_AllFinishTaskCount_NewMap = PlayerPrefs.GetInt("AllFinishTaskCount_NewMap", 0);

            return m_AllFinishTaskCount_NewMap;
        }
    }

    public static void SetAllFinishTaskCount_NewMap(int v)
    {
        if (v < 0)
        {
            m_AllFinishTaskCount_NewMap = 0;
        }
        else
        {
            m_AllFinishTaskCount_NewMap = GetAllFinishTaskCount_NewMap;
            m_AllFinishTaskCount_NewMap++;
        }
        PlayerPrefs.SetInt("AllFinishTaskCount_NewMap", m_AllFinishTaskCount_NewMap);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_AllGetOffLineCount_NewMap;

    public static int GetAllGetOffLineCount_NewMap
    {
        get
        {
            m_AllGetOffLineCount_NewMap = PlayerPrefs.GetInt("AllGetOffLineCount_NewMap", 0);

            return m_AllGetOffLineCount_NewMap;
        }
    }

    public static void SetAllGetOffLineCount_NewMap(int v)
    {
        if (v < 0)
        {
            m_AllGetOffLineCount_NewMap = 0;
        }
        else
        {
            m_AllGetOffLineCount_NewMap = GetAllGetOffLineCount_NewMap;
            m_AllGetOffLineCount_NewMap++;
        }
        PlayerPrefs.SetInt("AllGetOffLineCount_NewMap", m_AllGetOffLineCount_NewMap);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_AllUnlockFish_NewMap;

    public static int GetAllUnlockFish_NewMap
    {
        get
        {
            m_AllUnlockFish_NewMap = PlayerPrefs.GetInt("AllUnlockFish_NewMap", 0);

            return m_AllUnlockFish_NewMap;
        }
    }

    /// <summary>
    /// Takes no argument, so it has no reset path: each call adds exactly one.
    /// </summary>
    public static void SetAllUnlockFish_NewMap()
    {
        m_AllUnlockFish_NewMap = GetAllUnlockFish_NewMap;
        m_AllUnlockFish_NewMap++;
        PlayerPrefs.SetInt("AllUnlockFish_NewMap", m_AllUnlockFish_NewMap);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_TokenCoinCount_NewMap;
    //触碰沉没宝箱金币总数

    public static int GetTokenCoinCount_NewMap
    {
        get
        {
            m_TokenCoinCount_NewMap = PlayerPrefs.GetInt("TokenCoinCount_NewMap", 0);

            return m_TokenCoinCount_NewMap;
        }
    }

    public static void SetTokenCoinCount_NewMap(int v)
    {
        if (v < 0)
        {
            m_TokenCoinCount_NewMap = 0;
        }
        else
        {
            m_TokenCoinCount_NewMap = GetTokenCoinCount_NewMap;
            m_TokenCoinCount_NewMap++;
        }
        PlayerPrefs.SetInt("TokenCoinCount_NewMap", m_TokenCoinCount_NewMap);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static int m_BossCount_NewMap;

    public static int GetBossCount_NewMap
    {
        get
        {
            m_BossCount_NewMap = PlayerPrefs.GetInt("BossCount_NewMap", 0);

            return m_BossCount_NewMap;
        }
    }

    public static void SetBossCount_NewMap(int v)
    {
        if (v < 0)
        {
            m_BossCount_NewMap = 0;
        }
        else
        {
            m_BossCount_NewMap = GetBossCount_NewMap;
            m_BossCount_NewMap++;
        }
        PlayerPrefs.SetInt("BossCount_NewMap", m_BossCount_NewMap);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }
    
    static int m_AllOpenBox_NewMap;

    public static int GetAllOpenBox_NewMap
    {
        get
        {
            m_AllOpenBox_NewMap = PlayerPrefs.GetInt("AllOpenBox_NewMap", 0);

            return m_AllOpenBox_NewMap;
        }
    }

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
        PlayerPrefs.SetInt("AllOpenBox_NewMap", m_AllOpenBox_NewMap);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }
    
    static int m_CanDepth_NewMap;

    public static int GetCanDepth_NewMap
    {
        get
        {
            m_CanDepth_NewMap = PlayerPrefs.GetInt("CanDepth_NewMap", 0);

            return m_CanDepth_NewMap;
        }
    }

    public static void SetCanDepth_NewMap(int v)
    {
        if (v < 0)
        {
            m_CanDepth_NewMap = 0;
        }
        else
        {
            // Stores v as given rather than counting calls, so the saved value is the last depth
            // passed in, clamped at 0 from below.
            m_CanDepth_NewMap = v;
        }
        PlayerPrefs.SetInt("CanDepth_NewMap", m_CanDepth_NewMap);
        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    static long m_SigleEarnCoin_NewMap;
    //单局赚取金币数

    public static long GetSigleEarnCoin_NewMap
    {
        get
        {
            m_SigleEarnCoin_NewMap = long.Parse(PlayerPrefs.GetString("SigleEarnCoin_NewMap", "0"));

            return m_SigleEarnCoin_NewMap;
        }
    }

    public static void SetSigleEarnCoin_NewMap(long v)
    {
        if (v < 0)
        {
            m_SigleEarnCoin_NewMap = 0;
        }
        else
        {
            // Also overwrites rather than accumulates: the saved value is the latest non-negative
            // figure passed in, not a running total.
            m_SigleEarnCoin_NewMap = v;
        }

        // Saved as text for the same reason as the coin total, and read back with long.Parse.
        PlayerPrefs.SetString("SigleEarnCoin_NewMap", m_SigleEarnCoin_NewMap.ToString());

        //每日任务
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    
}
