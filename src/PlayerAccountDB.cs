/*
 * Keeps the player's saved progress, settings, currencies, counters and flags as static values
 * stored in Unity PlayerPrefs, one key per value. Getters read the stored value into a static
 * field and return it, using a default when the key is absent, so the fields only hold the last
 * value read. Setters either store the value passed in, or read the current value, change it and
 * write it back. GetEnterGame and GetYetAddOffLineCoin are the exceptions: they live only in
 * static memory and start again from their initializers on each launch. Several setters also
 * report to UmengAnalytics when its Instence exists, and no method here calls PlayerPrefs.Save.
 */
using UnityEngine;

public class PlayerAccountDB
{
    /// <summary>
    /// For every key backed by PlayerPrefs, these initial values are replaced on the first getter
    /// call. The defaults that matter are the second arguments of the PlayerPrefs.Get calls:
    /// SettingSound, for example, reads 1 when unset even though its field starts at 0.
    /// </summary>
    private static int m_CurrentFishRodId = 1;
    private static int m_CurrentPlayerId = 50;
    private static int m_SettingSound = 0;
    private static int m_SettingMusic = 0;
    private static int m_SettingLaunguage = 0;
    private static int m_DepthLevel = 0;
    private static int m_NetLevel = 0;
    private static int m_LostLevel = 0;
    /// <summary>
    /// Coin totals are long and stored as decimal strings, because PlayerPrefs.SetInt holds only
    /// 32-bit ints.
    /// </summary>
    private static long m_AllCoin = 0;
    private static long m_AllTokenCoin = 0;
    private static int m_CurrentCoin = 0;
    private static int m_FinishTaskId = 0;
    private static int m_TaskGot = 0;
    private static int m_SecondFinishTaskCount = 0;
    private static int m_FristFinishTaskCount = 0;
    private static int m_HaveNewFish = 0;
    private static int m_HaveBox = 0;
    private static int m_FirstEnterGame = 1;
    /// <summary>
    /// m_EnterGame and m_YetAddOffLineCoin are never written to PlayerPrefs, so a new launch sees
    /// their initializers, 1 and 0.
    /// </summary>
    private static int m_EnterGame = 1;
    private static int m_YetAddOffLineCoin = 0;
    private static int m_FirstGetNewFish = 0;
    private static int m_HaveAds = 0;
    private static int m_PlayAllGameCount = 0;
    private static int m_intervalRoundCount_Depth = 0;
    private static int m_intervalRoundCount_Net = 0;
    private static int m_intervalRoundCount_OffLine = 0;
    private static int m_CanLookAd_Depth = 0;
    private static int m_CanLookAd_Net = 0;
    private static int m_CanLookAd_OffLine = 0;
    private static int m_OnDayPlayAllGameCount = 0;
    private static int m_OnDayShowGoldCount = 0;
    private static int m_HaveShouShi = 0;
    private static int m_GoComment = 0;
    private static int m_LookAdUnlockNewMapCount = 0;
    private static int m_TheCoreMapLock = 0;
    private static int m_HaveGold = 0;
    private static int m_SubmitSurvey = 0;
    private static int m_DragLine = 0;
    private static int m_CollectFristFlyFish = 0;

    //Boss
    private static int m_currentBossId;
    /// <summary>
    /// These boss fields have no initializers and read 0 until their getters run.
    /// </summary>
    private static int m_currentHaveBoss;
    private static int m_currentBossPst;
    private static int m_IntervalGameCountBoss;
    private static int m_currentPlayerPst;
    private static int m_PropFirstUp;
    private static int m_UnlockExShop;
    private static int m_ClickDownBoss;

    

    /// <summary>
    /// Sound, music and language all read 1 when the key was never written; what each int value
    /// means is up to the callers.
    /// </summary>
    public static int SettingSound
    {
        get
        {
            m_SettingSound = PlayerPrefs.GetInt("SettingSound", 1);
            return m_SettingSound;
        }
    }
    public static void SetSettingSound(int v)
    {
        m_SettingSound = v;
        PlayerPrefs.SetInt("SettingSound", v);
    }

    public static int SettingMusic
    {
        get
        {
            m_SettingMusic = PlayerPrefs.GetInt("SettingMusic", 1);
            return m_SettingMusic;
        }
    }
    public static void SetSettingMusic(int v)
    {
        m_SettingMusic = v;
        PlayerPrefs.SetInt("SettingMusic", v);
    }
    public static int SettingLaunguage
    {
        get
        {
            m_SettingLaunguage = PlayerPrefs.GetInt("SettingLaunguage", 1);
            return m_SettingLaunguage;
        }
    }
    public static void SetSettingLaunguage(int v)
    {
        m_SettingLaunguage = v;
        PlayerPrefs.SetInt("SettingLaunguage", v);
    }
    public static int GetDepthLevel
    {
        get
        {
            m_DepthLevel = PlayerPrefs.GetInt("DepthLevel", 1);
            return m_DepthLevel;
        }
    }
    /// <summary>
    /// Raises the stored depth level by one. The default is 1, so the first call stores 2. It then
    /// reports through Umeng: SetLevel with the new level, a DepthProp_ event at each multiple of
    /// 100 depth, and OldWorld_UpDepth. Each analytics call is skipped when UmengAnalytics.Instence
    /// is null, so the level is saved with or without analytics.
    /// </summary>
    public static void SetDepthLevel()
    {
        m_DepthLevel = GetDepthLevel;
        m_DepthLevel++;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.SetLevel(m_DepthLevel);
        }
        // Level 1 maps to depth 30 and each further level adds 10. Level 8 gives 30 + 7 * 10 = 100
        // and level 18 gives 200, so the DepthProp_ event fires at levels 8, 18, 28 and so on.
        int depth = 30 + (m_DepthLevel - 1) * 10;
        if (depth % 100 == 0)
        {
            Debug.Log(depth);
            if (UmengAnalytics.Instence != null)
            {
                UmengAnalytics.Instence.AnalyticsEvent("DepthProp_" + depth);
            }
        }

        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("OldWorld_UpDepth", m_DepthLevel.ToString());
        }
        PlayerPrefs.SetInt("DepthLevel", m_DepthLevel);
    }

    public static int GetNetLevel
    {
        get
        {
            m_NetLevel = PlayerPrefs.GetInt("NetLevel", 1);
            return m_NetLevel;
        }
    }
    /// <summary>
    /// Same read, add one, report, write steps as SetDepthLevel, without the depth milestone; the
    /// event carries the new level as a string.
    /// </summary>
    public static void SetNetLevel()
    {
        m_NetLevel = GetNetLevel;
        m_NetLevel++;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("OldWorld_UpNet", m_NetLevel.ToString());
        }
        PlayerPrefs.SetInt("NetLevel", m_NetLevel);
    }

    public static int GetLostLevel
    {
        get
        {
            m_LostLevel = PlayerPrefs.GetInt("LostLevel", 1);
            return m_LostLevel;
        }
    }
    /// <summary>
    /// Same steps as SetNetLevel, on the LostLevel key, reported as OldWorld_UpOffLine.
    /// </summary>
    public static void SetLostLevel()
    {
        m_LostLevel = GetLostLevel;
        m_LostLevel++;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("OldWorld_UpOffLine", m_LostLevel.ToString());
        }
        PlayerPrefs.SetInt("LostLevel", m_LostLevel);
    }


    public static long GetAllCoin
    {
        get
        {
            // long.Parse throws a FormatException if the string stored under AllCoin is not a
            // whole number.
            m_AllCoin = long.Parse(PlayerPrefs.GetString("AllCoin", "0"));
            return m_AllCoin;
        }
    }

    /// <summary>
    /// num is a change, not a new total. With 50 stored, num -80 gives -30, which is clamped to 0
    /// so the total never goes below zero; num 20 would store 70.
    /// </summary>
    public static void SetAllCoin(long num)
    {

        m_AllCoin = GetAllCoin;
        m_AllCoin += (num);
        if (m_AllCoin < 0)
        {
            m_AllCoin = 0;
        }
        PlayerPrefs.SetString("AllCoin", m_AllCoin.ToString());
    }
    public static long GetAllTokenCoin
    {
        get
        {
            m_AllTokenCoin = long.Parse(PlayerPrefs.GetString("AllTokenCoin", "0"));
            return m_AllTokenCoin;
        }
    }
    /// <summary>
    /// Same add-and-clamp rule as SetAllCoin, applied to the token coin key.
    /// </summary>
    public static void SetAllTokenCoin(long num)
    {
        m_AllTokenCoin = GetAllTokenCoin;
        m_AllTokenCoin += (num);
        if (m_AllTokenCoin < 0)
        {
            m_AllTokenCoin = 0;
        }
        PlayerPrefs.SetString("AllTokenCoin", m_AllTokenCoin.ToString());
    }

    public static int GetCurrentCoin
    {
        get
        {
            m_CurrentCoin = PlayerPrefs.GetInt("CurrentCoin", 0);
            return m_CurrentCoin;
        }
    }
    /// <summary>
    /// Unlike the coin totals, this replaces the stored value with num instead of adding to it.
    /// </summary>
    public static void SetCurrentCoin(int num)
    {
        m_CurrentCoin = num;
        PlayerPrefs.SetInt("CurrentCoin", m_CurrentCoin);
    }
    
    public static int GetFinishTaskId
    {
        get
        {
            m_FinishTaskId = PlayerPrefs.GetInt("FinishTaskId", 0);
            return m_FinishTaskId;
        }
    }

    /// <summary>
    /// Raises the stored task id by one; with no key yet, the first call stores 1.
    /// </summary>
    public static void SetFinishTaskId()
    {
        m_FinishTaskId = GetFinishTaskId;
        m_FinishTaskId++;
        PlayerPrefs.SetInt("FinishTaskId", m_FinishTaskId);
    }

    public static int GetTaskGot
    {
        get
        {
            // TaskGot reads 1 when unset, while the two finish counts below read 0.
            m_TaskGot = PlayerPrefs.GetInt("TaskGot", 1);
            return m_TaskGot;
        }
    }

    public static void SetTaskGot(int num)
    {
        m_TaskGot = num;
        PlayerPrefs.SetInt("TaskGot", m_TaskGot);
    }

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

    public static int GetHaveNewFish
    {
        get
        {
            m_HaveNewFish = PlayerPrefs.GetInt("HaveNewFish", 0);
            return m_HaveNewFish;
        }
    }

    public static void SetHaveNewFish(int num)
    {
        m_HaveNewFish = num;
        PlayerPrefs.SetInt("HaveNewFish", m_HaveNewFish);
    }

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

    public static int GetCurrentFishRodId
    {
        get
        {
            m_CurrentFishRodId = PlayerPrefs.GetInt("CurrentFishRodId", 1);
            return m_CurrentFishRodId;
        }
    }

    public static void SetCurrentFishRodId(int num)
    {
        m_CurrentFishRodId = num;
        PlayerPrefs.SetInt("CurrentFishRodId", m_CurrentFishRodId);
    }

    public static int GetCurrentPlayerId
    {
        get
        {
            m_CurrentPlayerId = PlayerPrefs.GetInt("CurrentPlayerId", 50);
            return m_CurrentPlayerId;
        }
    }

    public static void SetCurrentPlayerId(int num)
    {
        m_CurrentPlayerId = num;
        PlayerPrefs.SetInt("CurrentPlayerId", m_CurrentPlayerId);
    }

    /// <summary>
    /// Returns 0 when the key was never written, although m_FirstEnterGame starts at 1; only
    /// SetFirstEnterGame changes the stored value.
    /// </summary>
    public static int GetFirstEnter
    {
        get
        {
            m_FirstEnterGame = PlayerPrefs.GetInt("FirstEnterGame", 0);
            return m_FirstEnterGame;
        }
    }

    public static void SetFirstEnterGame(int num)
    {
        m_FirstEnterGame = num;
        PlayerPrefs.SetInt("FirstEnterGame", m_FirstEnterGame);
    }

    public static int GetEnterGame
    {
        get
        {
            return m_EnterGame;
        }
    }
    /// <summary>
    /// Changes only the in-memory value and logs it. Nothing is saved, so after a restart
    /// GetEnterGame returns 1 again.
    /// </summary>
    public static void SetEnterGame(int num)
    {

        m_EnterGame = num;
        Debug.Log(m_EnterGame + "设置");
    }

    public static int GetYetAddOffLineCoin
    {
        get
        {
            return m_YetAddOffLineCoin;
        }
    }

    /// <summary>
    /// Memory only, like SetEnterGame; the value goes back to 0 on the next launch.
    /// </summary>
    public static void SetYetAddOffLineCoin(int num)
    {
        m_YetAddOffLineCoin = num;
    }

    public static int GetFirstGetNewFish
    {
        get
        {
            m_FirstGetNewFish = PlayerPrefs.GetInt("FirstGetNewFish", 0);
            return m_FirstGetNewFish;
        }
    }

    /// <summary>
    /// A counter rather than a flag: each call stores one more than the current value.
    /// </summary>
    public static void AddFirstGetNewFish()
    {
        m_FirstGetNewFish = GetFirstGetNewFish;
        m_FirstGetNewFish++;
        PlayerPrefs.SetInt("FirstGetNewFish", m_FirstGetNewFish);
    }

    public static int GetHaveAds
    {
        get
        {
            m_HaveAds = PlayerPrefs.GetInt("HaveAds", 0);
            return m_HaveAds;
        }
    }

    /// <summary>
    /// A one-way flag: no method in this class writes 0 back under HaveAds. UI_NewMapShop uses a
    /// PstY of 40 only while this reads 0.
    /// </summary>
    public static void SetHaveAds()
    {
        m_HaveAds = 1;

        PlayerPrefs.SetInt("HaveAds", m_HaveAds);
    }

    //总游戏局数
    public static int GetPlayGameCount
    {
        get
        {
            m_PlayAllGameCount = PlayerPrefs.GetInt("PlayAllGameCount", 0);
            return m_PlayAllGameCount;
        }
    }

    /// <summary>
    /// Adds one to the lifetime game count and, through SetOnDayPlayAllGameCount(1), one to the
    /// daily count. Both grow together until the daily count is reset with a negative argument.
    /// </summary>
    public static void SetPlayAllGameCount()
    {
        m_PlayAllGameCount = GetPlayGameCount;
        m_PlayAllGameCount++;
        SetOnDayPlayAllGameCount(1);
        PlayerPrefs.SetInt("PlayAllGameCount", m_PlayAllGameCount);
    }


    public static int GetintervalRoundCount_Depth
    {
        get
        {
            m_intervalRoundCount_Depth = PlayerPrefs.GetInt("intervalRoundCount_Depth", 0);
            return m_intervalRoundCount_Depth;
        }
    }

    /// <summary>
    /// v only selects the branch. A negative v resets the counter to 0, and any other value, 0
    /// included, adds one to the stored count. With 3 stored, v = 5 stores 4 and v = -1 stores 0.
    /// </summary>
    public static void SetintervalRoundCount_Depth(int v)
    {
        m_intervalRoundCount_Depth = GetintervalRoundCount_Depth;
        if (v < 0)
        {
            Debug.Log(v + "*****");
            m_intervalRoundCount_Depth = 0;
        }
        else
        {
            m_intervalRoundCount_Depth++;
        }
        PlayerPrefs.SetInt("intervalRoundCount_Depth", m_intervalRoundCount_Depth);
    }
    public static int GetintervalRoundCount_Net
    {
        get
        {
            m_intervalRoundCount_Net = PlayerPrefs.GetInt("intervalRoundCount_Net", 0);
            return m_intervalRoundCount_Net;
        }
    }

    /// <summary>
    /// Same rule as SetintervalRoundCount_Depth: a negative v resets to 0, anything else adds one.
    /// </summary>
    public static void SetintervalRoundCount_Net(int v)
    {
        m_intervalRoundCount_Net = GetintervalRoundCount_Net;
        if (v < 0)
        {
            m_intervalRoundCount_Net = 0;
        }
        else
        {
            m_intervalRoundCount_Net++;
        }
        PlayerPrefs.SetInt("intervalRoundCount_Net", m_intervalRoundCount_Net);
    }
    public static int GetintervalRoundCount_OffLine
    {
        get
        {
            m_intervalRoundCount_OffLine = PlayerPrefs.GetInt("intervalRoundCount_OffLine", 0);
            return m_intervalRoundCount_OffLine;
        }
    }

    /// <summary>
    /// Same negative-resets, otherwise-add-one rule, on the offline key.
    /// </summary>
    public static void SetintervalRoundCount_OffLine(int v)
    {
        m_intervalRoundCount_OffLine = GetintervalRoundCount_OffLine;
        if (v < 0)
        {
            m_intervalRoundCount_OffLine = 0;
        }
        else
        {
            m_intervalRoundCount_OffLine++;
        }
        PlayerPrefs.SetInt("intervalRoundCount_OffLine", m_intervalRoundCount_OffLine);
    }

    public static int GetCanLookAd_Depth
    {
        get
        {
            m_CanLookAd_Depth = PlayerPrefs.GetInt("CanLookAd_Depth", 0);
            return m_CanLookAd_Depth;
        }
    }

    /// <summary>
    /// Stores v exactly as given; all three CanLookAd keys read 0 when unset.
    /// </summary>
    public static void SetCanLookAd_Depth(int v)
    {
        m_CanLookAd_Depth = v;
        PlayerPrefs.SetInt("CanLookAd_Depth", m_CanLookAd_Depth);
    }
    public static int GetCanLookAd_Net
    {
        get
        {
            m_CanLookAd_Net = PlayerPrefs.GetInt("CanLookAd_Net", 0);
            return m_CanLookAd_Net;
        }
    }

    public static void SetCanLookAd_Net(int v)
    {
        m_CanLookAd_Net = v;
        PlayerPrefs.SetInt("CanLookAd_Net", m_CanLookAd_Net);
    }
    public static int GetCanLookAd_OffLine
    {
        get
        {
            m_CanLookAd_OffLine = PlayerPrefs.GetInt("CanLookAd_OffLine", 0);
            return m_CanLookAd_OffLine;
        }
    }

    public static void SetCanLookAd_OffLine(int v)
    {
        m_CanLookAd_OffLine = v;
        PlayerPrefs.SetInt("CanLookAd_OffLine", m_CanLookAd_OffLine);
    }

    //计算每天
    public static int GetOnDayPlayAllGameCount
    {
        get
        {
            m_OnDayPlayAllGameCount = PlayerPrefs.GetInt("OnDayPlayAllGameCount", 0);
            return m_OnDayPlayAllGameCount;
        }
    }

    /// <summary>
    /// A negative v sets the daily count to 0 without reading the stored value; any other v adds
    /// one to it. No date is checked here, so the count returns to 0 only when a negative v is
    /// passed.
    /// </summary>
    public static void SetOnDayPlayAllGameCount(int v)
    {
        if (v < 0)
        {
            m_OnDayPlayAllGameCount = 0;
        }
        else
        {
            m_OnDayPlayAllGameCount = GetOnDayPlayAllGameCount;
            m_OnDayPlayAllGameCount++;
        }

        PlayerPrefs.SetInt("OnDayPlayAllGameCount", m_OnDayPlayAllGameCount);
    }

    public static int GetOnDayShowGoldCount
    {
        get
        {
            m_OnDayShowGoldCount = PlayerPrefs.GetInt("OnDayShowGoldCount", 0);
            return m_OnDayShowGoldCount;
        }
    }

    /// <summary>
    /// Same rule as SetOnDayPlayAllGameCount: a negative v resets, anything else adds one.
    /// </summary>
    public static void SetOnDayShowGoldCount(int v)
    {
        if (v < 0)
        {
            m_OnDayShowGoldCount = 0;
        }
        else
        {
            m_OnDayShowGoldCount = GetOnDayShowGoldCount;
            m_OnDayShowGoldCount++;
        }

        PlayerPrefs.SetInt("OnDayShowGoldCount", m_OnDayShowGoldCount);
    }


    public static int GetHaveShouShi
    {
        get
        {
            m_HaveShouShi = PlayerPrefs.GetInt("HaveShouShi", 0);
            return m_HaveShouShi;
        }
    }

    /// <summary>
    /// Each call adds one, so the stored value counts calls; a reading of 0 means it was never
    /// called.
    /// </summary>
    public static void SetHaveShouShi()
    {
        m_HaveShouShi = GetHaveShouShi;
        m_HaveShouShi++;

        PlayerPrefs.SetInt("HaveShouShi", m_HaveShouShi);
    }

    public static int GetGoComment
    {
        get
        {
            m_GoComment = PlayerPrefs.GetInt("GoComment", 0);
            return m_GoComment;
        }
    }

    /// <summary>
    /// Counts calls the same way as SetHaveShouShi, starting from 0.
    /// </summary>
    public static void SetGoComment()
    {
        m_GoComment = GetGoComment;
        m_GoComment++;

        PlayerPrefs.SetInt("GoComment", m_GoComment);
    }

    public static int GetLookAdUnlockNewMapCount
    {
        get
        {
            m_LookAdUnlockNewMapCount = PlayerPrefs.GetInt("LookAdUnlockNewMapCount", 0);
            return m_LookAdUnlockNewMapCount;
        }
    }

    /// <summary>
    /// Adds one per call, so the stored value counts every time this runs.
    /// </summary>
    public static void SetLookAdUnlockNewMapCount()
    {
        m_LookAdUnlockNewMapCount = GetLookAdUnlockNewMapCount;
        m_LookAdUnlockNewMapCount++;

        PlayerPrefs.SetInt("LookAdUnlockNewMapCount", m_LookAdUnlockNewMapCount);
    }

    public static int GetTheCoreMapLock
    {
        get
        {
            m_TheCoreMapLock = PlayerPrefs.GetInt("TheCoreMapLock", 0);
            return m_TheCoreMapLock;
        }
    }

    /// <summary>
    /// Stores 1 and sends UnlockNewWorld on every call. A second call sends the event again even
    /// though the stored value stays 1.
    /// </summary>
    public static void SetTheCoreMapLock()
    {
        m_TheCoreMapLock = 1;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("UnlockNewWorld");
        }
        PlayerPrefs.SetInt("TheCoreMapLock", m_TheCoreMapLock);
    }
    public static int GetHaveGold
    {
        get
        {
            m_HaveGold = PlayerPrefs.GetInt("HaveGold", 0);
            return m_HaveGold;
        }
    }

    /// <summary>
    /// One-way flag: sets 1 and nothing in this class clears it.
    /// </summary>
    public static void SetHaveGold()
    {
        m_HaveGold = 1;

        PlayerPrefs.SetInt("HaveGold", m_HaveGold);
    }
    public static int GetSubmitSurvey
    {
        get
        {
            m_SubmitSurvey = PlayerPrefs.GetInt("SubmitSurvey", 0);
            return m_SubmitSurvey;
        }
    }

    public static void SetSubmitSurvey(int v)
    {
        m_SubmitSurvey = v;

        PlayerPrefs.SetInt("SubmitSurvey", m_SubmitSurvey);
    }

    public static int GetDragLine
    {
        get
        {
            m_DragLine = PlayerPrefs.GetInt("DragLine", 0);
            return m_DragLine;
        }
    }

    public static void SetDragLine(int v)
    {
        m_DragLine = v;

        PlayerPrefs.SetInt("DragLine", m_DragLine);
    }
    public static int GetCollectFristFlyFish
    {
        get
        {
            m_CollectFristFlyFish = PlayerPrefs.GetInt("CollectFristFlyFish", 0);
            return m_CollectFristFlyFish;
        }
    }

    public static void SetCollectFristFlyFish(int v)
    {
        m_CollectFristFlyFish = v;

        PlayerPrefs.SetInt("CollectFristFlyFish", m_CollectFristFlyFish);
    }

    public static int GetcurrentBossId
    {
        get
        {
            // Reads 701 when no boss id has been stored.
            m_currentBossId = PlayerPrefs.GetInt("currentBossId", 701);
            return m_currentBossId;
        }
    }

    public static void SetcurrentBossId(int v)
    {
        m_currentBossId = v;

        PlayerPrefs.SetInt("currentBossId", m_currentBossId);
    }

    public static int GetcurrentHaveBoss
    {
        get
        {
            // The key is TheCurrentHaveBoss, not the field's name; any code that reads or clears
            // this entry directly must use that key.
            m_currentHaveBoss = PlayerPrefs.GetInt("TheCurrentHaveBoss", 0);
            return m_currentHaveBoss;
        }
    }

    public static void SetcurrentHaveBoss(int v)
    {
        m_currentHaveBoss = v;

        PlayerPrefs.SetInt("TheCurrentHaveBoss", m_currentHaveBoss);
    }
    public static int GetcurrentBossPst
    {
        get
        {
            m_currentBossPst = PlayerPrefs.GetInt("currentBossPst", 0);
            return m_currentBossPst;
        }
    }

    public static void SetcurrentBossPst(int v)
    {
        m_currentBossPst = v;

        PlayerPrefs.SetInt("currentBossPst", m_currentBossPst);
    }

    public static int GetIntervalGameCountBoss
    {
        get
        {
            m_IntervalGameCountBoss = PlayerPrefs.GetInt("IntervalGameCountBoss", 0);
            return m_IntervalGameCountBoss;
        }
    }

    /// <summary>
    /// Unlike the other counters, the reset test here is v == 0. v = 0 stores 0, while any nonzero
    /// v, negative ones included, adds one: with 2 stored, v = -1 stores 3.
    /// </summary>
    public static void SetIntervalGameCountBoss(int v)
    {
        m_IntervalGameCountBoss = GetIntervalGameCountBoss;
        if (v == 0)
        {
            m_IntervalGameCountBoss = 0;
        }
        else
        {
            m_IntervalGameCountBoss++;
        }

        PlayerPrefs.SetInt("IntervalGameCountBoss", m_IntervalGameCountBoss);
    }
    public static int GetcurrentPlayerPst
    {
        get
        {
            m_currentPlayerPst = PlayerPrefs.GetInt("currentPlayerPst", 0);
            return m_currentPlayerPst;
        }
    }

    public static void SetcurrentPlayerPst(int v)
    {
        m_currentPlayerPst = v;

        PlayerPrefs.SetInt("currentPlayerPst", m_currentPlayerPst);
    }
    public static int GetPropFirstUp
    {
        get
        {
            m_PropFirstUp = PlayerPrefs.GetInt("PropFirstUp", 0);
            return m_PropFirstUp;
        }
    }

    /// <summary>
    /// Stores v and sends OldWorld_FirstUpgrade on every call, whatever v is. To send the event
    /// once, check GetPropFirstUp before calling.
    /// </summary>
    public static void SetPropFirstUp(int v)
    {
        m_PropFirstUp = v;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("OldWorld_FirstUpgrade");
        }

        PlayerPrefs.SetInt("PropFirstUp", m_PropFirstUp);
    }

    public static int GetUnlockExShop
    {
        get
        {
            m_UnlockExShop = PlayerPrefs.GetInt("UnlockExShop", 0);
            return m_UnlockExShop;
        }
    }

    /// <summary>
    /// Writes the flag first, then sends UnlockExchangeShop labelled with the lost level, read
    /// fresh from PlayerPrefs.
    /// </summary>
    public static void SetUnlockExShop(int v)
    {
        m_UnlockExShop = v;
        PlayerPrefs.SetInt("UnlockExShop", m_UnlockExShop);
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("UnlockExchangeShop", GetLostLevel.ToString());
        }
    }

    //点击第一次下潜boss
     public static int GetClickDownBoss
    {
        get
        {
            m_ClickDownBoss = PlayerPrefs.GetInt("ClickDownBoss", 0);
            return m_ClickDownBoss;
        }
    }

    public static void SetClickDownBoss(int v)
    {
        // v is ignored. Each call adds 1 to the stored count.
        m_ClickDownBoss = GetClickDownBoss;
        m_ClickDownBoss++;

        PlayerPrefs.SetInt("ClickDownBoss", m_ClickDownBoss);
    }
}
