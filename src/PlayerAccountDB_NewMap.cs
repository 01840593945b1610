/*
 * Keeps the new map's progress in PlayerPrefs through static get/set pairs, with one key per
 * value. Each getter rereads its key, falling back to a default when the key is missing, and
 * copies the result into a matching static field. The field therefore mirrors the last read rather
 * than serving as a cache. Level setters take no argument: they read the saved level, add one,
 * report the new level to UmengAnalytics when that instance exists, and then save it. Counters and
 * flags either add one to the saved value or store the given number directly. Two values are kept
 * only in memory.
 */
using UnityEngine;

/// <summary>
/// Holds no instance state; every member is static, so callers use the class name and share one set
/// of values.
/// </summary>
public class PlayerAccountDB_NewMap {

    #region TheCoreMap

    #region 深度等级
    private static int m_TheCoreMapDepthLevel;
    /// <summary>
    /// Saved depth level, 3 when never saved. UI_ControllerBox_NewMap shows it as 30 + (level - 1)
    /// * 10 metres, so the default reads 50m.
    /// </summary>
    public static int GetTheCoreMapDepthLevel
    {
        get
        {
            m_TheCoreMapDepthLevel = PlayerPrefs.GetInt("TheCoreMapDepthLevel", 3);
            return m_TheCoreMapDepthLevel;
        }

    }
    /// <summary>
    /// Raises the depth level by one. For example, a saved 3 becomes 4, the event is sent with "4",
    /// and then 4 is written; the box prize draw calls this on a 10% roll.
    /// </summary>
    public static void SetTheCoreMapDepthLevel()
    {
        // Starting from the getter means the increment always builds on the saved value, not on
        // whatever the field last held.
        m_TheCoreMapDepthLevel = GetTheCoreMapDepthLevel;
        m_TheCoreMapDepthLevel++;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("NewWorld_UpDepth", m_TheCoreMapDepthLevel.ToString());
        }
        PlayerPrefs.SetInt("TheCoreMapDepthLevel", m_TheCoreMapDepthLevel);
    }
    #endregion

    #region 渔网等级
    private static int m_TheCoreMapNetLevel;
    /// <summary>
    /// Saved net level, 4 when never saved; the box panel shows it as 3 + level - 1 fish, so the
    /// default reads 6Fish.
    /// </summary>
    public static int GetTheCoreMapNetLevel
    {
        get
        {
            m_TheCoreMapNetLevel = PlayerPrefs.GetInt("TheCoreMapNetLevel", 4);
            return m_TheCoreMapNetLevel;
        }

    }
    /// <summary>
    /// Same read, add one, report, save sequence as the depth level, reported under
    /// "NewWorld_UpNet"; the box prize draw calls it on a 10% roll.
    /// </summary>
    public static void SetTheCoreMapNetLevel()
    {
        m_TheCoreMapNetLevel = GetTheCoreMapNetLevel;
        m_TheCoreMapNetLevel++;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("NewWorld_UpNet", m_TheCoreMapNetLevel.ToString());
        }
        PlayerPrefs.SetInt("TheCoreMapNetLevel", m_TheCoreMapNetLevel);
    }
    #endregion

    #region 离线等级

    private static int m_TheCoreMapLostLevel;
    /// <summary>
    /// Saved offline level, 3 when never saved; the box panel shows it as "+" then 3 + level - 1
    /// then "$/Min", so the default reads +5$/Min.
    /// </summary>
    public static int GetTheCoreMapLostLevel
    {
        get
        {
            m_TheCoreMapLostLevel = PlayerPrefs.GetInt("TheCoreMapLostLevel", 3);
            return m_TheCoreMapLostLevel;
        }

    }
    /// <summary>
    /// Adds one to the offline level and reports it under "NewWorld_UpOffLine" before saving; the
    /// box prize draw calls it on a 10% roll.
    /// </summary>
    public static void SetTheCoreMapLostLevel()
    {
        m_TheCoreMapLostLevel = GetTheCoreMapLostLevel;
        m_TheCoreMapLostLevel++;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("NewWorld_UpOffLine", m_TheCoreMapLostLevel.ToString());
        }
        PlayerPrefs.SetInt("TheCoreMapLostLevel", m_TheCoreMapLostLevel);
    }
    #endregion

    #region  添加金币数
    private static int m_TheCoreMapAddCoinToFishLevel;
    /// <summary>
    /// Saved coin-to-fish level, 1 when never saved; the setter below raises it by one and reports
    /// it under "NewShop_Coin".
    /// </summary>
    public static int GetTheCoreMapAddCoinToFishLevel
    {
        get
        {
            m_TheCoreMapAddCoinToFishLevel = PlayerPrefs.GetInt("TheCoreMapAddCoinToFishLevel", 1);
            return m_TheCoreMapAddCoinToFishLevel;
        }

    }
    public static void SetTheCoreMapAddCoinToFishLevel()
    {
        m_TheCoreMapAddCoinToFishLevel = GetTheCoreMapAddCoinToFishLevel;
        m_TheCoreMapAddCoinToFishLevel++;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("NewShop_Coin", m_TheCoreMapAddCoinToFishLevel.ToString());
        }
        PlayerPrefs.SetInt("TheCoreMapAddCoinToFishLevel", m_TheCoreMapAddCoinToFishLevel);
    }
    #endregion

    #region 玩家所持有金币数
    private static long m_TheCoreMapAllCoin;
    /// <summary>
    /// The total is kept as a string because PlayerPrefs has no long setter; long.Parse throws a
    /// FormatException if the saved text is not a whole number.
    /// </summary>
    public static long GetTheCoreMapAllCoin
    {
        get
        {
            m_TheCoreMapAllCoin = long.Parse(PlayerPrefs.GetString("TheCoreMapAllCoin", "0"));
            return m_TheCoreMapAllCoin;
        }

    }
    /// <summary>
    /// Adds num to the saved total (a negative num spends) and floors the result at zero. For
    /// example, 50 saved with num = -80 gives -30, which is stored as 0; num = 0 rewrites the same
    /// value.
    /// </summary>
    public static void SetTheCoreMapAllCoin(long num)
    {
        m_TheCoreMapAllCoin = GetTheCoreMapAllCoin;
        m_TheCoreMapAllCoin += num;
        if(m_TheCoreMapAllCoin<0)
        {
            m_TheCoreMapAllCoin = 0;
        }
        PlayerPrefs.SetString("TheCoreMapAllCoin", m_TheCoreMapAllCoin.ToString());
    }
    #endregion

    #region 玩家当前持有金币数
    private static int m_CurrentCoin;
    /// <summary>
    /// An int kept under its own key, separate from the long total above; the setter replaces the
    /// value instead of adding, and does not floor it at zero.
    /// </summary>
    public static int GetCurrentCoin
    {
        get
        {
            m_CurrentCoin = PlayerPrefs.GetInt("CurrentCoin",0);
            return m_CurrentCoin;
        }

    }
    public static void SetCurrentCoin(int num)
    {
        m_CurrentCoin=num;
        PlayerPrefs.SetInt("CurrentCoin", m_CurrentCoin);
    }
    #endregion

    #region 完成任务情况
    private static int m_FinishTaskId;
    /// <summary>
    /// Saved count, 0 when never saved; the setter below can only add one, and nothing in this
    /// class lowers it.
    /// </summary>
    public static int GetFinishTaskId
    {
        get
        {
            m_FinishTaskId = PlayerPrefs.GetInt("FinishTaskId",0);
            return m_FinishTaskId;
        }

    }
    public static void SetFinishTaskId()
    {
        m_FinishTaskId = GetFinishTaskId;
        m_FinishTaskId++;
        PlayerPrefs.SetInt("FinishTaskId", m_FinishTaskId);
    }
    #endregion

    #region 任务钱是否领到
    private static int m_TaskGot;
    /// <summary>
    /// Note the default here is 1, not 0, when the key was never saved.
    /// </summary>
    public static int GetTaskGot
    {
        get
        {
            m_TaskGot = PlayerPrefs.GetInt("TaskGot", 1);
            return m_TaskGot;
        }

    }
    /// <summary>
    /// Stores num as given, with no range check.
    /// </summary>
    public static void SetTaskGot(int num)
    {
        m_TaskGot = num;
        PlayerPrefs.SetInt("TaskGot", m_TaskGot);
    }
    #endregion

    #region 完成任务统计
    private static int m_SecondFinishTaskCount;
    /// <summary>
    /// Counter that the setter overwrites with the given number, 0 when never saved.
    /// </summary>
    public static int GetSecondFinishTaskCount
    {
        get
        {
            m_SecondFinishTaskCount = PlayerPrefs.GetInt("SecondFinishTaskCount", 0);
            return m_SecondFinishTaskCount;
        }

    }
    public static void SetSecondFinishTaskCount(int num)
    {
        m_SecondFinishTaskCount = num;
        PlayerPrefs.SetInt("SecondFinishTaskCount", m_SecondFinishTaskCount);
    }

    #endregion

    #region 完成任务统计
    private static int m_FristFinishTaskCount;
    /// <summary>
    /// Same pattern as the counter above, under its own key.
    /// </summary>
    public static int GetFristFinishTaskCount
    {
        get
        {
            m_FristFinishTaskCount = PlayerPrefs.GetInt("FristFinishTaskCount", 0);
            return m_FristFinishTaskCount;
        }

    }
    public static void SetFristFinishTaskCount(int num)
    {
        m_FristFinishTaskCount = num;
        PlayerPrefs.SetInt("FristFinishTaskCount", m_FristFinishTaskCount);
    }

    #endregion

    #region 游戏中出现新鱼
    private static int m_HaveNewFishTheCoreMap;
    /// <summary>
    /// Flag, 0 when never saved; the setter stores whatever number it is given.
    /// </summary>
    public static int GetHaveNewFishTheCoreMap
    {
        get
        {
            m_HaveNewFishTheCoreMap = PlayerPrefs.GetInt("HaveNewFishTheCoreMap", 0);
            return m_HaveNewFishTheCoreMap;
        }

    }
    public static void SetHaveNewFishTheCoreMap(int num)
    {
        m_HaveNewFishTheCoreMap = num;
        PlayerPrefs.SetInt("HaveNewFishTheCoreMap", m_HaveNewFishTheCoreMap);
    }
    #endregion

    #region 离线是否领取
    private static int m_HaveBox;
    /// <summary>
    /// Flag, 0 when never saved.
    /// </summary>
    public static int GetHaveBox
    {
        get
        {
            m_HaveBox = PlayerPrefs.GetInt("HaveBox", 0);
            return m_HaveBox;
        }

    }
    public static void SetHaveBox(int num)
    {
        m_HaveBox = num;
        PlayerPrefs.SetInt("HaveBox", m_HaveBox);
    }
    #endregion

    #region 当前船id
    private static int m_TheCoreMapCurrentBoatId =1;
    /// <summary>
    /// Returns 101 when never saved; the field initializer of 1 is replaced on the first read.
    /// </summary>
    public static int GetTheCoreMapCurrentBoatId
    {
        get
        {
            m_TheCoreMapCurrentBoatId = PlayerPrefs.GetInt("TheCoreMapCurrentBoatId",101);
            return m_TheCoreMapCurrentBoatId;
        }

    }
    public static void SetTheCoreMapCurrentBoatId(int num)
    {
        m_TheCoreMapCurrentBoatId = num;
        PlayerPrefs.SetInt("TheCoreMapCurrentBoatId", m_TheCoreMapCurrentBoatId);
    }
    #endregion

    #region 当前人物id
    private static int m_TheCoreMapCurrentPlayerId = 50;
    /// <summary>
    /// Returns 50 when never saved, the same as the field initializer.
    /// </summary>
    public static int GetTheCoreMapCurrentPlayerId
    {
        get
        {
            m_TheCoreMapCurrentPlayerId = PlayerPrefs.GetInt("TheCoreMapCurrentPlayerId",50);
            return m_TheCoreMapCurrentPlayerId;
        }

    }
    public static void SetTheCoreMapCurrentPlayerId(int num)
    {
        m_TheCoreMapCurrentPlayerId = num;
        PlayerPrefs.SetInt("TheCoreMapCurrentPlayerId", m_TheCoreMapCurrentPlayerId);
    }

    #endregion

    #region 第一次进入游戏
    private static int m_TheCoreMapFirstEnterGame = 1;
    /// <summary>
    /// The getter's default is 0, so before any save it returns 0 and overwrites the field's
    /// initial 1.
    /// </summary>
    public static int GetTheCoreMapFirstEnter
    {
        get
        {
            m_TheCoreMapFirstEnterGame = PlayerPrefs.GetInt("TheCoreMapFirstEnterGame", 0);
            return m_TheCoreMapFirstEnterGame;
        }

    }
    public static void SetTheCoreMapFirstEnterGame(int num)
    {
        m_TheCoreMapFirstEnterGame = num;
        PlayerPrefs.SetInt("TheCoreMapFirstEnterGame", m_TheCoreMapFirstEnterGame);
    }
    #endregion

    #region 进入游戏
    private static int m_TheCoreMapEnterGame = 1;
    /// <summary>
    /// Held only in the static field and never written to PlayerPrefs, so it starts at 1 again
    /// after the app restarts.
    /// </summary>
    public static int GetTheCoreMapEnterGame
    {
        get
        {
            return m_TheCoreMapEnterGame;
        }

    }
    public static void SetTheCoreMapEnterGame(int num)
    {
        m_TheCoreMapEnterGame = num;
    }
    #endregion

    #region 离线奖励已领金币数
    private static int m_TheCoreMapYetAddOffLineCoin;
    /// <summary>
    /// Memory-only like the value above, starting at 0; the getter returns the field without
    /// touching PlayerPrefs.
    /// </summary>
    public static int GetYetAddOffLineCoin
    {
        get
        {
            return m_TheCoreMapYetAddOffLineCoin;
        }

    }
    public static void SetTheCoreMapYetAddOffLineCoin(int num)
    {
        m_TheCoreMapYetAddOffLineCoin = num;
    }
    #endregion

    #region 捕获新鱼计数
    private static int m_TheCoreMapFirstGetNewFish;
    /// <summary>
    /// Saved count, 0 when never saved; the method below adds one per call.
    /// </summary>
    public static int GetTheCoreMapFirstGetNewFish
    {
        get
        {
            m_TheCoreMapFirstGetNewFish = PlayerPrefs.GetInt("TheCoreMapFirstGetNewFish", 0);
            return m_TheCoreMapFirstGetNewFish;
        }
    }
    public static void AddFirstGetNewFishTheCoreMap()
    {
        m_TheCoreMapFirstGetNewFish = GetTheCoreMapFirstGetNewFish;
        m_TheCoreMapFirstGetNewFish++;
        PlayerPrefs.SetInt("TheCoreMapFirstGetNewFish", m_TheCoreMapFirstGetNewFish);
    }
    #endregion

    #region 是否进行过广告
    private static int m_HaveAds;
    /// <summary>
    /// Flag, 0 when never saved.
    /// </summary>
    public static int GetHaveAds
    {
        get
        {
            m_HaveAds = PlayerPrefs.GetInt("HaveAds", 0);
            return m_HaveAds;
        }

    }
    /// <summary>
    /// Always stores 1; nothing in this class writes 0 back, so once set the flag stays set.
    /// </summary>
    public static void SetHaveAds()
    {
        m_HaveAds = 1;
        PlayerPrefs.SetInt("HaveAds", m_HaveAds);
    }
    #endregion


    #region 玩游戏次数
    private static int m_TheCoreMapPlayAllGameCount;
    /// <summary>
    /// Lifetime game count, 0 when never saved.
    /// </summary>
    public static int GetTheCoreMapPlayGameCount
    {
        get
        {
            m_TheCoreMapPlayAllGameCount = PlayerPrefs.GetInt("TheCoreMapPlayAllGameCount", 0);
            return m_TheCoreMapPlayAllGameCount;
        }
    }
    /// <summary>
    /// Also adds one to the daily game count.
    /// </summary>
    public static void SetPlayAllGameCount()
    {
        // Reads the total before the daily counter is touched; the daily count is saved first,
        // then the total.
        m_TheCoreMapPlayAllGameCount = GetTheCoreMapPlayGameCount;        
        m_TheCoreMapPlayAllGameCount++;
        SetOnDayPlayAllGameCountTheCoreMap(1);
        PlayerPrefs.SetInt("TheCoreMapPlayAllGameCount", m_TheCoreMapPlayAllGameCount);
    }

    #endregion

    #region 可看广告

    #region 每一场前两个出现的

    #region 深度出现的
    private static int m_intervalRoundCount_DepthTheCoreMap;
    /// <summary>
    /// Round counter for the depth offer, 0 when never saved.
    /// </summary>
    public static int GetintervalRoundCount_DepthTheCoreMap
    {
        get
        {
            m_intervalRoundCount_DepthTheCoreMap = PlayerPrefs.GetInt("intervalRoundCount_DepthTheCoreMap", 0);
            return m_intervalRoundCount_DepthTheCoreMap;
        }
    }
    /// <summary>
    /// v only chooses the action: a negative v resets to 0, and any other v adds exactly one. For
    /// example, a stored 2 with v = 5 gives 3, not 7.
    /// </summary>
    public static void SetintervalRoundCount_DepthTheCoreMap(int v)
    {
        m_intervalRoundCount_DepthTheCoreMap = GetintervalRoundCount_DepthTheCoreMap;
        if (v < 0)
        {
            m_intervalRoundCount_DepthTheCoreMap = 0;
        }
        else
        {
            m_intervalRoundCount_DepthTheCoreMap++;
        }
        PlayerPrefs.SetInt("intervalRoundCount_DepthTheCoreMap", m_intervalRoundCount_DepthTheCoreMap);
    }
    #endregion

    #region 渔网出现的
    private static int m_intervalRoundCount_NetTheCoreMap;

    /// <summary>
    /// Round counter for the net offer, with the same reset-or-add-one setter as the depth counter.
    /// </summary>
    public static int GetintervalRoundCount_NetTheCoreMap
    {
        get
        {
            m_intervalRoundCount_NetTheCoreMap = PlayerPrefs.GetInt("intervalRoundCount_NetTheCoreMap", 0);
            return m_intervalRoundCount_NetTheCoreMap;
        }
    }
    public static void SetintervalRoundCount_NetTheCoreMap(int v)
    {
        m_intervalRoundCount_NetTheCoreMap = GetintervalRoundCount_NetTheCoreMap;
        if (v < 0)
        {
            m_intervalRoundCount_NetTheCoreMap = 0;
        }
        else
        {
            m_intervalRoundCount_NetTheCoreMap++;
        }
        PlayerPrefs.SetInt("intervalRoundCount_NetTheCoreMap", m_intervalRoundCount_NetTheCoreMap);
    }
    #endregion

    #region 离线出现的
    private static int m_intervalRoundCount_OffLineTheCoreMap;

    /// <summary>
    /// Round counter for the offline offer, with the same reset-or-add-one setter.
    /// </summary>
    public static int GetintervalRoundCount_OffLineTheCoreMap
    {
        get
        {
            m_intervalRoundCount_OffLineTheCoreMap = PlayerPrefs.GetInt("intervalRoundCount_OffLineTheCoreMap", 0);
            return m_intervalRoundCount_OffLineTheCoreMap;
        }
    }
    public static void SetintervalRoundCount_OffLineTheCoreMap(int v)
    {
        m_intervalRoundCount_OffLineTheCoreMap = GetintervalRoundCount_OffLineTheCoreMap;
        if (v < 0)
        {
            m_intervalRoundCount_OffLineTheCoreMap = 0;
        }
        else
        {
            m_intervalRoundCount_OffLineTheCoreMap++;

        }
        PlayerPrefs.SetInt("intervalRoundCount_OffLineTheCoreMap", m_intervalRoundCount_OffLineTheCoreMap);
    }
    #endregion

    #endregion

    #region 深度出现的
    private static int m_CanLookAd_DepthTheCoreMap;

    /// <summary>
    /// Flag for the depth offer, 0 when never saved; the setter stores v unchanged.
    /// </summary>
    public static int GetCanLookAd_DepthTheCoreMap
    {
        get
        {
            m_CanLookAd_DepthTheCoreMap = PlayerPrefs.GetInt("CanLookAd_DepthTheCoreMap", 0);
            return m_CanLookAd_DepthTheCoreMap;
        }
    }
    public static void SetCanLookAd_DepthTheCoreMap(int v)
    {
        m_CanLookAd_DepthTheCoreMap = v;
        PlayerPrefs.SetInt("CanLookAd_DepthTheCoreMap", m_CanLookAd_DepthTheCoreMap);
    }
    #endregion

    #region 渔网出现的
    private static int m_CanLookAd_NetTheCoreMap;

    /// <summary>
    /// Flag for the net offer, stored as given.
    /// </summary>
    public static int GetCanLookAd_NetTheCoreMap
    {
        get
        {
            m_CanLookAd_NetTheCoreMap = PlayerPrefs.GetInt("CanLookAd_NetTheCoreMap", 0);
            return m_CanLookAd_NetTheCoreMap;
        }
    }
    public static void SetCanLookAd_NetTheCoreMap(int v)
    {
        m_CanLookAd_NetTheCoreMap = v;
        PlayerPrefs.SetInt("CanLookAd_NetTheCoreMap", m_CanLookAd_NetTheCoreMap);
    }
    #endregion

    #region 离线出现的
    private static int m_CanLookAd_OffLineTheCoreMap;

    /// <summary>
    /// Flag for the offline offer, stored as given.
    /// </summary>
    public static int GetCanLookAd_OffLineTheCoreMap
    {
        get
        {
            m_CanLookAd_OffLineTheCoreMap = PlayerPrefs.GetInt("CanLookAd_OffLineTheCoreMap", 0);
            return m_CanLookAd_OffLineTheCoreMap;
        }
    }
    public static void SetCanLookAd_OffLineTheCoreMap(int v)
    {
        m_CanLookAd_OffLineTheCoreMap = v;
        PlayerPrefs.SetInt("CanLookAd_OffLineTheCoreMap", m_CanLookAd_OffLineTheCoreMap);
    }
    #endregion

    #endregion


    #region 每日一场以后的场次
    private static int m_OnDayPlayAllGameCountTheCoreMap;

    /// <summary>
    /// Daily game count, 0 when never saved; SetPlayAllGameCount adds to it on every game.
    /// </summary>
    public static int GetOnDayPlayAllGameCountTheCoreMap
    {
        get
        {
            m_OnDayPlayAllGameCountTheCoreMap = PlayerPrefs.GetInt("OnDayPlayAllGameCountTheCoreMap", 0);
            return m_OnDayPlayAllGameCountTheCoreMap;
        }
    }
    /// <summary>
    /// A negative v resets the count to 0, and any other value adds one to the stored count.
    /// </summary>
    public static void SetOnDayPlayAllGameCountTheCoreMap(int v)
    {
        // The reset branch skips the read, so the saved count is simply overwritten with 0.
        if (v < 0)
        {
            m_OnDayPlayAllGameCountTheCoreMap = 0;
        }
        else
        {
            m_OnDayPlayAllGameCountTheCoreMap= GetOnDayPlayAllGameCountTheCoreMap;
            m_OnDayPlayAllGameCountTheCoreMap++;
        }       
        PlayerPrefs.SetInt("OnDayPlayAllGameCountTheCoreMap", m_OnDayPlayAllGameCountTheCoreMap);
    }
    #endregion

    #endregion

    #region 充电宝新增

    #region 充电宝boss出现评率等级
    private static int m_BossShowRateLevel;
    /// <summary>
    /// Boss show-rate level, 1 when never saved; the setter adds one and reports it under
    /// "NewShop_UpProbability".
    /// </summary>
    public static int GetBossShowRateLevel
    {
        get
        {
            m_BossShowRateLevel = PlayerPrefs.GetInt("BossShowRateLevel", 1);
            return m_BossShowRateLevel;
        }

    }
    public static void SetBossShowRateLevel()
    {
        m_BossShowRateLevel = GetBossShowRateLevel;
        m_BossShowRateLevel++;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("NewShop_UpProbability", m_BossShowRateLevel.ToString());
        }
        PlayerPrefs.SetInt("BossShowRateLevel", m_BossShowRateLevel);
    }
    #endregion

    #region 充电宝boss的血量等级
    private static int m_BossDownBloodLevel;
    /// <summary>
    /// Boss blood level, 1 when never saved; reported under "NewShop_Strength" on each raise.
    /// </summary>
    public static int GetBossDownBloodLevel
    {
        get
        {
            m_BossDownBloodLevel = PlayerPrefs.GetInt("BossDownBloodLevel", 1);
            return m_BossDownBloodLevel;
        }

    }
    public static void SetBossDownBloodLevel()
    {
        m_BossDownBloodLevel = GetBossDownBloodLevel;
        m_BossDownBloodLevel++;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("NewShop_Strength", m_BossDownBloodLevel.ToString());
        }
        PlayerPrefs.SetInt("BossDownBloodLevel", m_BossDownBloodLevel);
    }
    #endregion

    #region 充电宝宝箱出现等级
    private static int m_BoxShowLevel;
    /// <summary>
    /// Box show level, 1 when never saved; reported under "NewShop_TreasureBox".
    /// </summary>
    public static int GetBoxShowLevel
    {
        get
        {
            m_BoxShowLevel = PlayerPrefs.GetInt("BoxShowLevel", 1);
            return m_BoxShowLevel;
        }

    }
    public static void SetBoxShowLevel()
    {
        m_BoxShowLevel = GetBoxShowLevel;
        m_BoxShowLevel++;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("NewShop_TreasureBox", m_BoxShowLevel.ToString());
        }
        PlayerPrefs.SetInt("BoxShowLevel", m_BoxShowLevel);
    }
    #endregion

    #region 充电宝力量条增幅
    private static int m_PerfactLevel;
    /// <summary>
    /// Power bar level, 1 when never saved; reported under "NewShop_Liliangtiao".
    /// </summary>
    public static int GetPerfactLevel
    {
        get
        {
            m_PerfactLevel = PlayerPrefs.GetInt("PerfactLevel", 1);
            return m_PerfactLevel;
        }

    }
    public static void SetPerfactLevel()
    {
        m_PerfactLevel = GetPerfactLevel;
        m_PerfactLevel++;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("NewShop_Liliangtiao", m_PerfactLevel.ToString());
        }
        PlayerPrefs.SetInt("PerfactLevel", m_PerfactLevel);
    }
    #endregion
    #endregion

    #region  新手任务新增

    #region 第一次抓到千里鱼统计
    private static int m_CollectFristFlyFish_NewMap;
    /// <summary>
    /// Flag, 0 when never saved; the setter stores v directly.
    /// </summary>
    public static int GetCollectFristFlyFish_NewMap
    {
        get
        {
            m_CollectFristFlyFish_NewMap = PlayerPrefs.GetInt("CollectFristFlyFish_NewMap", 0);
            return m_CollectFristFlyFish_NewMap;
        }

    }
    public static void SetCollectFristFlyFish_NewMap(int v)
    {
        m_CollectFristFlyFish_NewMap = v;
        PlayerPrefs.SetInt("CollectFristFlyFish_NewMap", m_CollectFristFlyFish_NewMap);
    }
    #endregion

    #region 第一次升级
    private static int m_PropFirstUp_NewMap;
    public static int GetPropFirstUp_NewMap
    {
        get
        {
            m_PropFirstUp_NewMap = PlayerPrefs.GetInt("PropFirstUp_NewMap", 0);
            return m_PropFirstUp_NewMap;
        }
    }
    /// <summary>
    /// The analytics event fires on every call, whatever v is, so calling it again reports again.
    /// </summary>
    public static void SetPropFirstUp_NewMap(int v)
    {
        m_PropFirstUp_NewMap = v;
        if (UmengAnalytics.Instence != null)
        {
            // This overload sends the event name only, with no level string attached.
            UmengAnalytics.Instence.AnalyticsEvent("NewWorld_FirstUpgrade");
        }
        PlayerPrefs.SetInt("PropFirstUp_NewMap", m_PropFirstUp_NewMap);
    }
    #endregion

    #endregion
}
