/*
 * Runs the main fishing screen: a power bar the player stops with a second tap, the cast, the coin
 * tally after the catch, and three upgrades paid with coins or, when coins run short, with a
 * rewarded ad. ClickEnegy starts AddEnemgy on a 0.02 s repeat, and the second tap grades the bar
 * into lengthAddNum before ClickStart hides the UI and schedules CanStart and ClosePlayer. At
 * round end CloseYuXian leads to Close, then CreatFinishCoin, which repeats CreatCoin once per
 * caught fish and then CreatRate once per best fish. ShowCurrentCoinText(0) then banks the total
 * and opens the next panel. The fish lists, coin totals and tally counters are shared by these
 * steps, and ResetData clears them before each round.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class UI_GameController : MonoBehaviour
{
    #region 变量声明
    /// <summary>
    /// Assigned in Awake, so it stays null until this component has awoken, and the last instance
    /// to wake replaces any earlier one.
    /// </summary>
    public static UI_GameController Instence=null;
    void Awake()
    {
        Instence = this;
        // Hooked once per component life; ClickGoMapSence saves offline data and then loads the
        // map scene.
        m_goMapBtn .onClick .AddListener (ClickGoMapSence );
    }
    #region 角色
    [Tooltip("角色列表")]
    public List<GameObject> PlayerList = new List<GameObject>();
    #endregion
    #region 背景音乐
    public AudioClip m_bgMusic1;//游戏背景音乐
    public AudioClip m_bgMusicBigMap;//大地图背景
    public AudioSource m_audioSourceBG1;//白天背景音乐
    public AudioSource m_AudioSouceBG2;//节日背景音乐
    /// <summary>
    /// ChangeBgMusic picks BG1 or BG2 for this slot from the days left in the limited event; BG3 is
    /// the separate fishing track.
    /// </summary>
    public AudioSource m_currentAudioSouceBG;//当前背景音乐
    #endregion
    #region Bg
    public GameObject m_MainBgObj;
    #endregion
    #region 游戏控制
    public AudioSource m_AudioSouceBG3;//钓鱼背景音乐
    [Tooltip("开始游戏")]
    public bool isStart;//是否启动鱼竿开始游戏
    [Tooltip("UIpanel")]
    public GameObject m_UIObj;//UIPanel
    public GameObject m_CD;
    [Tooltip("角色父物体，用于隐藏")]
    public GameObject m_Player;
    [Tooltip("鱼线和鱼钩")]
    public GameObject m_YuXianAndGou;
    #endregion
    #region 能量条
    [Tooltip("能量图")]
    public Image m_EnegyImage;
    /// <summary>
    /// Direction of the power bar: true while rising toward 100, false while falling toward 0.
    /// </summary>
    private bool isAdd = true;
    [Tooltip("开始抽取能量值")]
    public bool isStartChouQuEnegy;
    [Tooltip("能否点击背景开始游戏")]
    public bool NotCanClickPanel;
    [Tooltip("能量描述")]
    public Text m_text;
    [Tooltip("钓中鱼的数量比")]
    public Text m_FishCountText;
    #endregion
    #region 能量特效

    [Tooltip("能量值")]
    private float number;
    [Tooltip("能量改变值")]
    private int lengthAddNum;
    #endregion
    #region 面板
    public GameObject m_ShopPanel;//商店
    public GameObject m_TaskPanel;//任务
    public GameObject m_PicturePanel;//鱼类图片
    public GameObject m_OpenBoxPanel;//神秘箱
    public GameObject m_BossAwardPanel;//boss奖励
    public GameObject m_OverPanel;//结束
    public GameObject m_ChriPanel;//周年礼金
    public GameObject m_UnlockNewMapPanel;//unlockNewMap
    public GameObject m_FishHomePanel;//鱼类图鉴
    public GameObject m_ZhiYinPanel;//指引
    public GameObject m_ui_bigMapPanel;//bigMap的UI
    public GameObject m_TXYuPiao;
    /// <summary>
    /// Guard that lets CloseYuXian run its close chain once per round; ResetData clears it.
    /// </summary>
    public bool isOver=false;
    public Animator m_PstFlyAnimator;//钓鱼图片飞动画
    #endregion

  

    #region 金币增加
    public GameObject m_CoinPrefab;//普通鱼金币
    public GameObject m_SpecialFishCoinPrefab;//特殊鱼金币
    public GameObject m_BestFishCoinPrefab;//最佳鱼金币
    /// <summary>
    /// Picked per fish in CreatCoin. For a fish that is neither general nor special it keeps
    /// whatever prefab was set last.
    /// </summary>
    public GameObject currentCoinPrefab;//当前金币预制体
    public Transform m_CoinPansent;//金币父物体
    #endregion
    #region 钓的一条鱼界面
    public Text m_getCoinText;//当前钓起鱼的金币Text
    public Animator m_CoinAnimator;//钓起来的金币动画
    #endregion
    #region 最终结算界面
    /// <summary>
    /// Round coin total; SortFishList applies the bonus percentages to it, and
    /// ShowCurrentCoinText(0) saves it.
    /// </summary>
    public int CurrentCoinNumber;//当前获得金币
    public int CurrentAddRate;//当前加成比例
    /// <summary>
    /// Running figure shown in m_getCoinText during the tally, capped at CurrentCoinNumber.
    /// </summary>
    private int AddNumber;//累加值
    /// <summary>
    /// Index into FishList for the next coin CreatCoin spawns, and the divisor in RepatingAddCoin.
    /// It is distinct from currentFishCount further down, which only feeds the on-screen catch
    /// count.
    /// </summary>
    private int CurrentFishCount;
    #endregion
    #region 商店界面

    public Text m_CurrentCoinText;//金币
    public Text m_DepthNeedText;//深度金币需求
    public Text m_NetNeedText;//网子金币需求
    public Text m_LostNeedText;//离线需求
    public Text m_DepthNumText;//深度
    public Text m_NetNumText;//网
    public Text m_LosNumText;//离线比例
    public Text m_ChriDayText;//周年礼物
    public BuySetValue Net_buySetValue;
    public BuySetValue Depth_buySetValue;
    public BuySetValue Lost_buySetValue;
    /// <summary>
    /// Extra step added to the bar above 40: it grows by 0.2 per rising tick and shrinks by 0.2 per
    /// falling tick, never below 0.
    /// </summary>
    private float AddSpeed;  
    #endregion

    //钓起来特殊鱼种界面
    private int currentPaoGanId;
   
    public Transform m_YuGou;//鱼勾
    //钓起来的图片
    public GameObject m_FishPictureObj;

    #region 当前最先进度
    public GameObject m_RedPic;
    public List<int> OwnFishList = new List<int>();//原有鱼类ID
    public List<int> NewFishList = new List<int>();//新获取鱼类ID
    /// <summary>
    /// Species caught for the first time this round. If any are listed at the end of the tally, the
    /// photo and the picture panel follow.
    /// </summary>
    public List<int> CurrentNewFishList = new List<int>();//当前存在的新鱼类 
    /// <summary>
    /// Species already marked new during this tally, so only the first coin of each new species
    /// carries the new badge.
    /// </summary>
    public List<int> LinShiCurrentNewFishList = new List<int>();//临时当前新鱼类
    public List<GameObject> PlayerParentList = new List<GameObject>();


    #endregion

    public List<int> FishList = new List<int>();//钓起鱼类列表
    public List<int> SpecialFishList = new List<int>();//特殊鱼类列表
    public List<int> RateFishList = new List<int>();//最佳鱼类列表
    public List<GameObject> FishPicListObj = new List<GameObject>();

    [Tooltip("鱼竿增加金币比例")]
    public int FishRodAddCoin;

    public Transform m_Canvas;//父物体画布
    public Transform m_pansentCanvas;
    public Transform m_pansentBg;
    //升级需求值


    private long NetNeedMoney;
    /// <summary>
    /// Depth upgrade cost, recomputed by CheckNeedMoney each time SetTextNumber runs; the upgrade
    /// buttons compare against it.
    /// </summary>
    public long LengthNeedMoney;
    private long OffLineNeedMoney;
    /// <summary>
    /// Clamped catch count shown by ShowFishTest; it is not the tally index CurrentFishCount.
    /// </summary>
    private int currentFishCount;
    /// <summary>
    /// Coins added to the displayed total per OneAddCoin tick.
    /// </summary>
    private long aveAddCoin;
    public Animator m_ZhaoXInagAnimator;
    public ZhiYinPlayer m_ZhiYinPlayer;
    public List<Sprite> PowerResultSpriteList = new List<Sprite>();
    /// <summary>
    /// Balance as currently displayed during the coin count-up.
    /// </summary>
    public long CurrentAllCoinCount;
    /// <summary>
    /// Coins still to be counted up on screen; the count-up stops once this is no longer positive.
    /// </summary>
    public long CurrentAddCoinCount;
    public GameObject m_PerfactTx;
    public Image m_PowerImage;
    public Animator m_PowerAnimator;
    /// <summary>
    /// Grade index 0–3 into PowerResultSpriteList, so the list needs at least four sprites.
    /// </summary>
    private int powerId;
    /// <summary>
    /// Rounds played: ClickStart adds one and every ad-paid upgrade sets it back to 0.
    /// </summary>
    public int GameCount;//游戏局数
    /// <summary>
    /// Upgrade that the pending rewarded ad will pay for; OnEvent_ShowAD_Click reads it.
    /// </summary>
    public AdEnum adEnum;
    //拍照次数(防止多次拍照)
    private int zhaoxiangCount;
    /// <summary>
    /// Level caps: at or above a cap, CheckNeedMoney marks that upgrade as maxed instead of
    /// buyable.
    /// </summary>
    public int MaxLengthLevel = 60;
    public int MaxStrengthLevel = 60;
    public int MaxOffLineLevel = 60;
    #endregion
    #region 升级后设值效果
    /// <summary>
    /// Round total after the gold doubling but before the percentage bonuses; CreatRate computes
    /// each best-fish bonus from it.
    /// </summary>
    private int DefaultCoinCount;
    [Tooltip("加金币时长")]
    private float timer;
    public GameObject m_ChriBtn;
    public GameObject m_unlockMapBtn;
    public Animator m_AddNetAnimator;
    public Animator m_AddDepthAnimator;
    public Animator m_AddOfflineAnimator;
    public Button m_goMapBtn;
    public Button m_EnemyBtn;
    public Text m_tapStartText;
    public GameObject m_upLevelObj;
    #endregion

    #region 方法
    void OnEnable()
    {
        // Days left in the limited event decide whether its button shows a day count or is hidden.
        if (LimitActivitySaveDB.GetHaveDay() > 0)
        {
            m_ChriDayText.text = LimitActivitySaveDB.GetHaveDay().ToString() + "  DAY";
        }
        else
        {
            m_ChriBtn.SetActive(false);
        }
        // When the saved map lock value is 1, the unlock-map button is hidden.
        if (PlayerAccountDB.GetTheCoreMapLock == 1)
        {
            m_unlockMapBtn.SetActive(false);        
        }
        // Added here and removed in OnDisable, so ad results reach this component only while it is
        // enabled.
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);        
        // Starts with the background track audible and the fishing track silent.
        ChangeBgMusic(false);
        Invoke("SetDefalut", 0.1f);
    }
    void OnDisable()
    {
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }
    /// <summary>
    /// Runs 0.1 s after each enable: resets round state, reloads the task, restarts the normal clip
    /// on BG1 and refreshes the coin text.
    /// </summary>
    void SetDefalut()
    {        
        ResetData();
        GameConTask.Instence.LoadTask();
        SetCurrentBgMusicClip(false);
        SetDownCoin();
    }
    //回调接口
    private void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        // Only a finished ad grants the upgrade; skipped or failed results only clear the request.
        if (arg0 == ShowResult_Ad.Finished)
        {
            // Any finished ad counts toward a watch-ad daily task, whatever upgrade it pays for.
            if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.LookAd))
            {
                ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.LookAd);
            }
            // Each branch follows the same pattern: reset GameCount, raise the level without
            // spending coins, count the daily task, log analytics, play the upgrade animation,
            // update the two saved ad values, then refresh the costs and the coin text.
            if (adEnum == AdEnum.AddLength)
            {
                GameCount = 0;
                PlayerAccountDB.SetDepthLevel();
                //深度升级
                if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.UpDepth))
                {
                    ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.UpDepth);
                }
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdDepth_Succeed");
                    UmengAnalytics.Instence.AnalyticsEvent("LookAllAds_Succeed");
                }

                m_AddDepthAnimator.Play("FunctionText+");
                // ClickStart passes +1 to this round counter every round; an ad upgrade passes -1.
                PlayerAccountDB.SetintervalRoundCount_Depth(-1);
                PlayerAccountDB.SetCanLookAd_Depth(0);
                // The level just changed, so the costs and buy states must be recomputed before
                // the coin text is refreshed.
                SetTextNumber();
                SetDownCoin();
            }
            else if (adEnum == AdEnum.AddStrength)
            {
                GameCount = 0;
                PlayerAccountDB.SetNetLevel();
                //网升级
                if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.UpNet))
                {
                    ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.UpNet);
                }
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdNet_Succeed");
                    UmengAnalytics.Instence.AnalyticsEvent("LookAllAds_Succeed");
                }
                m_AddNetAnimator.Play("FunctionText+");
                PlayerAccountDB.SetintervalRoundCount_Net(-1);
                PlayerAccountDB.SetCanLookAd_Net(0);
                SetTextNumber();
                SetDownCoin();
            }
            else if (adEnum == AdEnum.AddOffline)
            {
                GameCount = 0;
                PlayerAccountDB.SetLostLevel();
                //离线升级
                if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.UpOffline))
                {
                    ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.UpOffline);
                }
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdOffline_Succeed");
                    UmengAnalytics.Instence.AnalyticsEvent("LookAllAds_Succeed");
                }
                m_AddOfflineAnimator.Play("FunctionText+");
                PlayerAccountDB.SetintervalRoundCount_OffLine(-1);
                PlayerAccountDB.SetCanLookAd_OffLine(0);
                SetTextNumber();
                SetDownCoin();
            }
        }
        // Cleared on every result, so a later ad cannot grant an upgrade it did not ask for.
        adEnum = AdEnum.None;
    }
    //重置数据
    public void ResetData()
    {
        // Returns the screen to its pre-cast state: bar emptied and idle, tally counters and fish
        // lists cleared, hook picture reattached, UI and start prompt visible. CurrentNewFishList
        // is cleared before CheckHaveNew runs.
        m_UIObj.SetActive(true);
        isStartChouQuEnegy = false;
        NotCanClickPanel = false;
        m_EnegyImage.fillAmount = 0;
        isAdd = true;
        number = 0;
        AddSpeed = 0;
        isStart = false;
        isOver = false;
        m_PstFlyAnimator.enabled = false;
        m_CD.SetActive(true);
        m_EnegyImage.fillAmount = 0;
        CurrentAddRate = 0;
        CurrentCoinNumber = 0;
        AddNumber = 0;
        CurrentFishCount = 0;
        CurrentRateFishCount = 0;
        FishList.Clear();
        SpecialFishList.Clear();
        RateFishList.Clear();
        CurrentNewFishList.Clear();
        SetTextNumber();
        SetFishPicturePasent();
        CheckHaveNew();
        SetCurrentPlayerShow();
        ShowZhiYin();
        zhaoxiangCount = 0;
        // The tap hint shows only during the first three saved games.
        if (PlayerAccountDB.GetPlayGameCount < 3)
        {
            m_tapStartText.text = "点击开始";
        }
        else
        {
            m_tapStartText.text = "";
        }
        // The upgrade prompt shows only before the first upgrade and only while the saved coins
        // reach 463, which is the level-1 cost from CheckNeedMoney.
        if (PlayerAccountDB.GetPropFirstUp == 0 && PlayerAccountDB.GetAllCoin >= 463L)
        {
            m_upLevelObj.SetActive(true);
        }
        else
        {
            m_upLevelObj.SetActive(false);
        }
     
    }
    //增加金币
    void OneAddCoin()
    {
        // A step of 0 (fewer coins than steps) ends at once with the saved total.
        if (CurrentAddCoinCount > 0 && aveAddCoin > 0)
        {
            // Example: 1000 coins over 10 fish gives a step of 100, so ten ticks at 0.05 s raise
            // the display. The eleventh tick shows the saved balance and stops the repeat.
            CurrentAllCoinCount += aveAddCoin;
            m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(CurrentAllCoinCount);
            CurrentAddCoinCount -= aveAddCoin;
        }
        else
        {
            // The final text always comes from the saved balance, so any remainder from the
            // integer division appears here.
            m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
            CancelInvoke("OneAddCoin");
        }
    }
    //增加当前金额
    public void RepatingAddCoin(long addCoin,bool isFish)
    {
        // Achievement totals are recorded for every payout; single-earn records are kept only for
        // fish payouts.
        AchiveTaskSaveDB.SetAchieveAllCoin(addCoin);
        if (isFish)
        {
            AchiveTaskSaveDB.SetSigleEarnCoin(addCoin);
            // Zero coins or zero counted fish give a step of 0, so the first tick shows the final
            // balance at once.
            if (addCoin == 0||CurrentFishCount==0)
            {
                aveAddCoin = 0;
            }
            else
            {
                aveAddCoin = addCoin / CurrentFishCount;
            }           
        }
        else
        {
            AchiveTaskSaveDB.SetAllGetOffLineCount(1);
            // Offline payouts count up in five equal integer steps.
            aveAddCoin = addCoin / 5;
        }
        // Display starts from the balance before the add, while the saved balance changes at once;
        // the animation only catches the text up.
        CurrentAllCoinCount = PlayerAccountDB.GetAllCoin;
        PlayerAccountDB.SetAllCoin(addCoin);
        CurrentAddCoinCount = addCoin;
        InvokeRepeating("OneAddCoin", 0.0f, 0.05f);
    }
    //设置图片的父物体

      void SetFishPicturePasent()
    {
        FishPicListObj.Clear();
        m_FishPictureObj.transform.SetParent(m_YuGou);
        m_FishPictureObj.transform.localPosition = new Vector3(0, 0, 0);
        m_FishPictureObj.transform.localEulerAngles = Vector3.zero;
        m_FishPictureObj.transform.localScale = Vector3.one;
    }
    //角色设置
    public void SetCurrentPlayerShow()
    {

    }
    /// <summary>
    /// Hides the current character and swaps in a child of tra: the child at the saved rod index,
    /// or child 1 when id is 52. Its ControllerFishRod supplies PlayerList, which the pose loops
    /// read at indices 0 to 3.
    /// </summary>
    public void ShowFishRodPlayer(Transform tra,int id)
    {
        m_Player.SetActive(false);
        if (id != 52)
        {
            m_Player = tra.GetChild(PlayerAccountDB.GetCurrentFishRodId).gameObject;
        }
        else
        {
            m_Player = tra.GetChild(1).gameObject;
        }    
        PlayerList = m_Player.GetComponent<ControllerFishRod>().PlayerList;
     
        m_Player.SetActive(true);
    }
    //更换背景音乐
    void ChangeBgMusic(bool isdown)
    {
        // With no day left the normal day track plays. While the event runs the event track plays,
        // and the other source is switched off.
        if (LimitActivitySaveDB.GetHaveDay() <= 0)
        {
            m_currentAudioSouceBG = m_audioSourceBG1;
            m_AudioSouceBG2.enabled = false;
        }
        else
        {
            m_currentAudioSouceBG = m_AudioSouceBG2;
            m_audioSourceBG1.enabled = false;
        }
        // Music setting 0 disables both the chosen background source and the fishing source; any
        // other value enables both.
        if (PlayerAccountDB.SettingMusic == 0)
        {
            m_currentAudioSouceBG.enabled = false;
            m_AudioSouceBG3.enabled = false;
        }
        else
        {
            m_currentAudioSouceBG.enabled = true;
            m_AudioSouceBG3.enabled = true;
        }
        // True puts the fishing track at half volume and silences the background; false does the
        // reverse.
        if (isdown)
        {
            m_AudioSouceBG3.volume = 0.5f;
            m_currentAudioSouceBG.volume = 0;
        }
        else
        {
            m_AudioSouceBG3.volume = 0;
            m_currentAudioSouceBG.volume = 0.5f;
        }
    
    }
    /// <summary>
    /// Only BG1's clip changes here, and it restarts from the beginning.
    /// </summary>
    public void SetCurrentBgMusicClip(bool isbigMap)
    {
        if (isbigMap)
        {
            m_audioSourceBG1.clip = m_bgMusicBigMap;        
        }
        else
        {
            m_audioSourceBG1.clip = m_bgMusic1;        
        }
        m_audioSourceBG1.Play();
    }
    public void CheckHaveNew()
    {
        // Reloads both saved id lists, rewrites the saved new-fish flag from the stored list, and
        // the red dot follows that saved flag.
        OwnFishList = OwnFisnIdDB.Instance.GetDict();
        NewFishList = NewFishDB.Instance.GetDict();
        if (NewFishList.Count >1)
        {
            //有新鱼类
            PlayerAccountDB.SetHaveNewFish(1);
        }
        else
        {
            PlayerAccountDB.SetHaveNewFish(0);
        }
        if (PlayerAccountDB.GetHaveNewFish == 1)
        {
            m_RedPic.SetActive(true);
        }
        else
        {
            m_RedPic.SetActive(false);
        }
    }
    //能量条值变化
    private void AddEnemgy()
    {
        // Trace of the rise: 40 ticks of +1 reach 40. Each tick after that adds 1 + AddSpeed, with
        // AddSpeed gaining 0.2 per tick, so 20 more ticks reach 102. The next tick pins the value
        // to 100 and turns the bar downward.
        if (isStartChouQuEnegy == true)
        {
            if (isAdd)
            {
                if (number >= 100)
                {
                    isAdd = false;
                    number = 100;
                }
                else
                {
                    if (number < 40)
                    {
                        number += 1;
                    }
                    else
                    {
                        AddSpeed += 0.2f;
                        number += 1 + AddSpeed;
                    }
                }
            }
            else
            {
                // Falling mirrors the rise: fast steps shrink while above 40, then steps of 1
                // until the value is 0 or less, when direction and speed reset.
                if (number >= 40)
                {
                    AddSpeed -= 0.2f;
                    if (AddSpeed < 0)
                    {
                        AddSpeed = 0;
                    }
                    number -= 1 + AddSpeed;
                }
                else
                {
                    if (number > 0)
                    {
                        number -= 1;
                    }
                    else
                    {
                        isAdd = true;
                        number = 0;
                        AddSpeed = 0;
                    }
                }
            }
            m_EnegyImage.fillAmount = number / 100.0f;
        }
    }
    //金币值
    public void SetDownCoin()
    {
        m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
    }
    //深度值
    public void SetTextNumber()
    {        
        //设置深度
        m_DepthNumText.text = (30+(PlayerAccountDB.GetDepthLevel - 1) * 10)+"米";
        //设置网数量
        m_NetNumText.text = (3 + PlayerAccountDB.GetNetLevel - 1)+"条";
        //设置离线金币生产
        m_LosNumText.text = "+" + ((long)(13.6f * (Mathf.Pow(2.72f, 0.2075f * PlayerAccountDB.GetLostLevel)))).ToString() + "$/分钟";
        // Costs must be computed before their texts are set just below.
        CheckNeedMoney();
        m_DepthNeedText.text = UmengAnalytics.Instence.CoinRate(LengthNeedMoney);
        m_NetNeedText.text = UmengAnalytics.Instence.CoinRate(NetNeedMoney);
        m_LostNeedText.text = UmengAnalytics.Instence.CoinRate(OffLineNeedMoney); 
    }
    //计算需求
    void CheckNeedMoney()
    {
        int Depth = PlayerAccountDB.GetDepthLevel;
        int net = PlayerAccountDB.GetNetLevel;
        int offline = PlayerAccountDB.GetLostLevel;
        // Each cost is 380 × 2.58^(0.21 × level), truncated: level 1 gives about 463.7, which
        // becomes 463.
        LengthNeedMoney = (long)(380 * (Mathf.Pow(2.58f, 0.21f * Depth)));
        NetNeedMoney = (long)(380 * (Mathf.Pow(2.58f, 0.21f * net)));
        OffLineNeedMoney = (long)(380 * (Mathf.Pow(2.58f, 0.21f * offline)));
        // The largest of the three costs is handed to the daily task controller as
        // currentAwardMoney.
        long maxCost = LengthNeedMoney;
        if (maxCost < NetNeedMoney)
        {
            maxCost = NetNeedMoney;
        }
        if (maxCost < OffLineNeedMoney)
        {
            maxCost = OffLineNeedMoney;
        }
        if (ControllerDayTask.Instence != null)
        {
            ControllerDayTask.Instence.currentAwardMoney = maxCost;
        }
        
        // At or above the cap a button gets false and true; below it, the first argument is true
        // only when the saved coins cover the cost.
        if (Depth >= MaxLengthLevel)
        {
            Depth_buySetValue.CheckCanBuy(false, true, 0L);
        }
        else
        {
            if (LengthNeedMoney > PlayerAccountDB.GetAllCoin)
            {
                Depth_buySetValue.CheckCanBuy(false, false, LengthNeedMoney);
            }
            else
            {
                Depth_buySetValue.CheckCanBuy(true, false, LengthNeedMoney);
            }
        }
        if (net >= MaxStrengthLevel)
        {
            Net_buySetValue.CheckCanBuy(false, true, NetNeedMoney);
        }
        else
        {
            if (NetNeedMoney > PlayerAccountDB.GetAllCoin)
            {
                Net_buySetValue.CheckCanBuy(false, false, NetNeedMoney);
            }
            else
            {
                Net_buySetValue.CheckCanBuy(true, false, NetNeedMoney);
            }
        }        
        if (offline >= MaxOffLineLevel)
        {
            Lost_buySetValue.CheckCanBuy(false, true, OffLineNeedMoney);
        }
        else
        {
            if (OffLineNeedMoney > PlayerAccountDB.GetAllCoin)
            {
                Lost_buySetValue.CheckCanBuy(false, false, OffLineNeedMoney);
            }
            else
            {
                Lost_buySetValue.CheckCanBuy(true, false, OffLineNeedMoney);
            }
        }
    }
    #region 按钮事件
    /// <summary>
    /// Counts the round, bumps the three round counters, reloads the task, spawns fish, sets depth
    /// from lengthAddNum and hides the start UI.
    /// </summary>
    public void ClickStart()
    {
        m_tapStartText.text = "";
        PlayerAccountDB.SetPlayAllGameCount();
        if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.AllPlayGame))
        {
            ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.AllPlayGame);
        }


        GameCount++; 
        PlayerAccountDB.SetintervalRoundCount_Net(1);
        PlayerAccountDB.SetintervalRoundCount_Depth(1);
        PlayerAccountDB.SetintervalRoundCount_OffLine(1);
        GameConTask.Instence.LoadTask();
        m_TXYuPiao.SetActive(false);
        //生成鱼
        ControllerCreatFish.Instence.LoadDB();
        BgMove.Instence.LoadAd(lengthAddNum);
        m_UIObj.SetActive(false);
        m_CD.SetActive(false);
        // Only a perfect grade (30) shows the perfect effect and uses pose 2.
        if (lengthAddNum == 30)
        {
            currentPaoGanId = 2;
            m_PerfactTx.SetActive(true);
        }
        else
        {
            m_PerfactTx.SetActive(false);
            currentPaoGanId = 1;
        }
        // Shows exactly one pose; PlayerList must hold at least four entries.
        for (int i = 0; i < 4; i++)
        {
            if (i == currentPaoGanId)
            {
                PlayerList[i].SetActive(true);
            }
            else
            {
                PlayerList[i].SetActive(false);
            }
        }
        //开始游戏
        Invoke("CanStart", 0.6f);
        //关闭
        Invoke("ClosePlayer", 1f);

    }
    //可以钓鱼
    void CanStart()
    {
        isStart = true;
    }
    //关闭人物状态
    void ClosePlayer()
    {
        m_FishCountText.gameObject.SetActive(true);
        ShowFishTest(0);
        BgMove.Instence.m_DepthTextObj.SetActive(true);
        // Start position is set 800 units above this object's local position.
        BgMove.Instence.startPst = transform.localPosition + new Vector3(0, 800, 0);
        for (int i = 0; i < 4; i++)
        {
            if (i == 0)
            {
                PlayerList[i].SetActive(true);
            }
            else
            {
                PlayerList[i].SetActive(false);
            }
        }

    }
    /// <summary>
    /// Example: count 7 with canNetFish 5 is clamped, so the text reads 5 / 5.
    /// </summary>
    public void ShowFishTest(int count)
    {
        if (count>BgMove.Instence.canNetFish)
        {
            count = BgMove.Instence.canNetFish;
        }
        currentFishCount = count;
        m_FishCountText.text = count + " / " + (BgMove.Instence.canNetFish);
    }
    //游戏结束展示
    public void ShowPlayer()
    {
        VoiceContorller.Instence.PlayChushui();
        for (int i = 0; i < 4; i++)
        {
            if (i == 3)
            {
                PlayerList[i].SetActive(true);
            }
            else
            {
                PlayerList[i].SetActive(false);
            }
        }
        m_Player.SetActive(true);
        CloseYuXian();
        Invoke("ReturnIdle", 2f);

    }
    void ReturnIdle()
    {
        for (int i = 0; i < 4; i++)
        {
            if (i == 0)
            {
                PlayerList[i].SetActive(true);
            }
            else
            {
                PlayerList[i].SetActive(false);
            }
        }
    }
    //关闭鱼竿
    public void CloseYuXian()
    {
        // Only the first call in a round runs the close chain; later calls before ResetData do
        // nothing.
        if (isOver==false)
        {
            isOver = true;
            m_PstFlyAnimator.enabled = true;
            m_YuXianAndGou.SetActive(false);
            Close();   
        }
    }
    /// <summary>
    /// Moves the picture from the hook to the canvas at (-20, 60), plays its fly animation, then
    /// starts the coin tally.
    /// </summary>
    void  Close()
    {
        m_FishPictureObj.transform.SetParent(m_Canvas);
        m_FishPictureObj.transform.localPosition = new Vector3(-20, 60, 0);
        m_FishPictureObj.transform.localEulerAngles = Vector3.zero;
        m_FishPictureObj.transform.localScale = Vector3.one;
        m_FishPictureObj.GetComponent<Animator>().Play("PictureFly");
        CreatFinishCoin();
    }
    /// <summary>
    /// The music argument is inverted: back to the background means the normal track, otherwise the
    /// fishing track plays. Going back reparents the line to the background at y -840; going out
    /// shows it and turns off the hook collider.
    /// </summary>
    public void SetXianAndGouPansent(bool isback)
    {
        ChangeBgMusic(!isback);
        if (isback)
        {
            m_YuXianAndGou.transform.SetParent(m_pansentBg);
            m_YuXianAndGou.transform.localScale = Vector3.one;
            m_YuXianAndGou.transform.localPosition = new Vector3(0, -840, 0);
        }
        else
        {
            m_YuXianAndGou.SetActive(true);
            Gou.Instence.SetBoxCollider(false);
        }
    }
    /// <summary>
    /// Reparents the line and hook to the canvas at y +840 with unit scale.
    /// </summary>
    public void SetCanvasParent()
    {
        m_YuXianAndGou.transform.SetParent(m_pansentCanvas);
        m_YuXianAndGou.transform.localScale = Vector3.one;
        m_YuXianAndGou.transform.localPosition = new Vector3(0, 840, 0);

    }
    /// <summary>
    /// Compares against the cost from the last SetTextNumber. With enough coins it spends, levels
    /// up and refreshes; otherwise it records which upgrade the ad is for and requests the ad,
    /// whose result arrives in OnEvent_ShowAD_Click.
    /// </summary>
    public void ClickAddDepth()
    {
        if (LengthNeedMoney <= PlayerAccountDB.GetAllCoin)
        {
            VoiceContorller.Instence.PlayShengJi();

            PlayerAccountDB.SetAllCoin(-LengthNeedMoney);
            PlayerAccountDB.SetDepthLevel();
            //深度升级
            if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.UpDepth))
            {
                ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.UpDepth);
            }
            SetTextNumber();
            SetDownCoin();
            // The first upgrade of any kind saves the flag and hides the upgrade prompt for good.
            if (PlayerAccountDB.GetPropFirstUp == 0)
            {
                PlayerAccountDB.SetPropFirstUp(1);
                m_upLevelObj.SetActive(false);
            }

        }
        else
        {
            adEnum = AdEnum.AddLength;
            AdmobModeCeShi.Instence.Jone();
            Debug.Log("看深度广告");
        }
    }
    public void ClickAddNet()
    {
        if (NetNeedMoney <= PlayerAccountDB.GetAllCoin)
        {
            VoiceContorller.Instence.PlayShengJi();
            PlayerAccountDB.SetAllCoin(-NetNeedMoney);
            PlayerAccountDB.SetNetLevel();
            //网升级
            if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.UpNet))
            {
                ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.UpNet);
            }
            SetTextNumber();
            SetDownCoin();
            if (PlayerAccountDB.GetPropFirstUp == 0)
            {
                PlayerAccountDB.SetPropFirstUp(1);
                m_upLevelObj.SetActive(false);
            }

        }
        else
        {
            adEnum = AdEnum.AddStrength;
            AdmobModeCeShi.Instence.Jone();
            UI_UnityAds.Instance.CurrentAdEnum = AdEnum.AddStrength;
        }
    }
    public void ClickAddLostCoin()
    {
        if (OffLineNeedMoney <= PlayerAccountDB.GetAllCoin)
        {
            VoiceContorller.Instence.PlayShengJi();
            PlayerAccountDB.SetAllCoin(-OffLineNeedMoney);
            PlayerAccountDB.SetLostLevel();
            //离线升级
            if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.UpOffline))
            {
                ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.UpOffline);
            }
            SetTextNumber();
            SetDownCoin();
            if (PlayerAccountDB.GetPropFirstUp == 0)
            {
                PlayerAccountDB.SetPropFirstUp(1);
                m_upLevelObj.SetActive(false);
            }

        }
        else
        {
            adEnum = AdEnum.AddOffline;
            AdmobModeCeShi.Instence.Jone();
            UI_UnityAds.Instance.CurrentAdEnum = AdEnum.AddOffline;
        }
    }
    /// <summary>
    /// Two-tap power bar: the first tap starts the bar, the second grades it and starts the round.
    /// Taps do nothing while the new-fish guide flag is 1 or after grading.
    /// </summary>
    public void ClickEnegy()
    {
        if (PlayerAccountDB.GetFirstGetNewFish == 1)
        {
            return;
        }
        else
        {
            if (NotCanClickPanel == false)
            {
                m_UIObj.SetActive(false);
                VoiceContorller.Instence.PlayDianjiBtn();
                if (isStartChouQuEnegy == false)
                {
                    isStartChouQuEnegy = true;
                    // Any earlier repeat is cancelled first, so only one AddEnemgy repeat runs.
                    CancelInvoke("AddEnemgy");
                    InvokeRepeating("AddEnemgy", 0.0f, 0.02f);
                    if (PlayerAccountDB.GetPlayGameCount < 3)
                    {
                        m_tapStartText.text = "点击钓鱼";
                    }
                    else
                    {
                        m_tapStartText.text = "";
                    }
                }
                else
                {
                    isStartChouQuEnegy = false;
                    NotCanClickPanel = true;

                    //计算中间值
                    float addPerfactValue = 5 + ((PlayerAccountDB_NewMap.GetPerfactLevel - 1) * 0.2f);
                    float addGreat = addPerfactValue + 15;
                    float addGood = 25f;
                    if (number > 100 - addPerfactValue)
                    {
                        //完美
                        m_text.text = "+30米";
                        lengthAddNum = 30;
                        // A perfect grade shows a full bar whatever the exact value was.
                        m_EnegyImage.fillAmount = 1f;
                        powerId = 0;
                        VoiceContorller.Instence.PlayPerfact();
                        //任务
                        if (GameConTask.Instence.m_TaskEnum == TaskEnum.PowerSliderPerfact)
                        {
                            GameConTask.Instence.CurrentFirstTaskFinishCount += 1;
                            GameConTask.Instence.CheckTaskRate();
                        }
                        AchiveTaskSaveDB.SetAchieveAllPerfact(1);
                        if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.Perfact))
                        {
                            ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.Perfact);
                        }
                    }
                    else if (number > 100 - addGreat)
                    {
                        //极棒
                        m_text.text = "+15米";
                        lengthAddNum = 15;
                        powerId = 1;

                        VoiceContorller.Instence.PlayGreat();

                    }
                    else if (number > addGood)
                    {
                        //不错
                        m_text.text = "";
                        lengthAddNum = 0;
                        powerId = 2;
                        VoiceContorller.Instence.PlayGood();
                    }
                    else
                    {
                        //不妙
                        m_text.text = "-15米";
                        lengthAddNum = -15;
                        powerId = 3;
                        VoiceContorller.Instence.PlayBad();
                    }
                    m_PowerImage.sprite = PowerResultSpriteList[powerId];
                    // Grade 0 plays its own animation; the other grades share Power1.
                    if (powerId > 0)
                    {
                        m_PowerAnimator.Play("Power1");
                    }
                    else
                    {
                        m_PowerAnimator.Play("Power0");
                    }
                    ClickStart();
                }
            }
        }
    }
    #endregion
    //当前获得金币
    public void CreatFinishCoin()
    {
        Invoke("DestoryPicture", 1f);
        ControllerCreatFish.Instence.DeleteAll();
        CheckHaveNewFish(FishList);
        SortFishList();
        float duration = FishList.Count /10f + 1;
        if (duration > 4.5f)
        {
            duration = 4.5f;
        }
        timer = duration/ FishList.Count;
        // The first coin appears after 1 s, then one coin per interval.
        InvokeRepeating("CreatCoin", 1f, timer);
    }
    //收集鱼信息进行排序
    void SortFishList()
    {
        if (PlayerAccountDB.GetHaveGold == 1)
        {
            // The gold flag doubles the total and both percentages before the bonus is applied.
            CurrentCoinNumber *= 2;
            CurrentAddRate *= 2;
            FishRodAddCoin *= 2;
        }
        DefaultCoinCount = CurrentCoinNumber;
        // Integer percent: 200 coins with a 10 rate and a 5 rod bonus give 200 × 115 / 100 = 230.
        CurrentCoinNumber = CurrentCoinNumber * (100 + CurrentAddRate + FishRodAddCoin) / 100;
        if (GameConTask.Instence.m_TaskEnum == TaskEnum.AllEarnToFishMoney)
        {
            GameConTask.Instence.CurrentFirstTaskFinishCount += CurrentCoinNumber;
            GameConTask.Instence.CheckTaskRate();
        }
        
        // Bubble sorts the ids in ascending order, so coins appear in id order.
        for (int m = 0; m < FishList.Count - 1; m++)
        {
            for (int k = 0; k < FishList.Count - 1 - m; k++)
            {
                if (FishList[k] > FishList[k + 1])
                {
                    int useId = FishList[k + 1];
                    FishList[k + 1] = FishList[k];
                    FishList[k] = useId;
                }
            }
        }
        for (int m = 0; m < SpecialFishList.Count - 1; m++)
        {
            for (int k = 0; k < SpecialFishList.Count - 1 - m; k++)
            {
                if (SpecialFishList[k] > SpecialFishList[k + 1])
                {
                    int useId = SpecialFishList[k + 1];
                    SpecialFishList[k + 1] = SpecialFishList[k];
                    SpecialFishList[k] = useId;
                }
            }
        }
        for (int m = 0; m < RateFishList.Count - 1; m++)
        {
            for (int k = 0; k < RateFishList.Count - 1 - m; k++)
            {
                if (RateFishList[k] > RateFishList[k + 1])
                {
                    int useId = RateFishList[k + 1];
                    RateFishList[k + 1] = RateFishList[k];
                    RateFishList[k] = useId;
                }
            }
        }
    }
    //展示当前获得的收入（包括加成）
    void ShowCurrentCoinText(int coin)
    {
        // A positive value raises the shown figure, capped at the round total. Zero marks the end
        // of the tally: it saves the total and opens, in order of priority, the picture panel for
        // new fish, the mystery box, the boss award or the over panel.
        if (coin > 0)
        {
            AddNumber += coin;            
            if (AddNumber > CurrentCoinNumber)
            {
                AddNumber = CurrentCoinNumber;
            }
            m_getCoinText.text = UmengAnalytics.Instence.CoinRate(AddNumber);
            m_CoinAnimator.Play("CurrentText");
        }
        else
        {
            //加钱
            PlayerAccountDB.SetCurrentCoin(CurrentCoinNumber);
            AddNumber = CurrentCoinNumber;
            m_getCoinText.text = UmengAnalytics.Instence.CoinRate(AddNumber);          
            Invoke("NotShowCoin", 0.3f);
            if (CurrentNewFishList.Count >0)
            {
                ZhaoXiang();
                Invoke("ShowNewFishPicture", 0.5f);
            }else if (PlayerAccountDB.GetHaveBox == 1)
            {
                //神秘箱
                m_OpenBoxPanel.SetActive(true);
            }else if(Gou.Instence.m_isCatchBoss == 2)
            {
                //获得了boss
                m_BossAwardPanel.SetActive(true);
            }
            else
            {
                Invoke("LoadOverScene", 0.5f);
            }
        }
    }
    //隐藏金币
    void NotShowCoin()
    {
        m_getCoinText.text = "";
    }
    //销毁鱼图片
    void DestoryPicture()
    {
        for (int i = 0; i < FishPicListObj.Count; i++)
        {           
            Destroy(FishPicListObj[i]);
        }
        FishPicListObj.Clear();
    }
    //创建金币
    void CreatCoin()
    {
        // Spawns one coin per tick for FishList[CurrentFishCount], then advances the index.
        if (CurrentFishCount < FishList.Count)
        {
            VoiceContorller.Instence.PlayPuTongJieSuan();
            GameFishDataTableInfo tableinfo = new GameFishDataTableInfo();
            tableinfo = LoadGameConfigDB.Instance.GetFishInfo(FishList[CurrentFishCount]);
            bool isnew = false;
            if (tableinfo.m_FishEnum == FishEnum.GeneralFish)
            {
                currentCoinPrefab = m_CoinPrefab;
                // A general fish gets the new badge only on its first coin in the tally and only
                // if it is in this round's new list.
                if (CurrentNewFishList.Contains(FishList[CurrentFishCount]))
                {
                    if (!LinShiCurrentNewFishList.Contains(FishList[CurrentFishCount]))
                    {
                        isnew = true;
                        LinShiCurrentNewFishList.Add(FishList[CurrentFishCount]);
                    }
                    else
                    {
                        isnew = false;
                    }
                }
            }
            else if(tableinfo.m_FishEnum == FishEnum.SpecailFish)
            {
                currentCoinPrefab = m_SpecialFishCoinPrefab;
            }
            // With the gold flag the running figure adds double value, while the coin label still
            // shows the single value.
            if (PlayerAccountDB.GetHaveGold == 1)
            {
                ShowCurrentCoinText(tableinfo.Valuable * 2);
            }
            else
            {
                ShowCurrentCoinText(tableinfo.Valuable);
            }
            GameObject go = Instantiate(currentCoinPrefab, transform.position, Quaternion.identity);
            go.GetComponent<ChangeImageToNum>().damage = "+$" + tableinfo.Valuable.ToString();
            go.GetComponent<ChangeImageToNum>().isNew = isnew;
            go.GetComponent<ChangeImageToNum>().spr = tableinfo.m_NewFishSprite;
            go.transform.SetParent(m_CoinPansent);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            CurrentFishCount += 1;
        }
        else
        {
            // After the last fish, best fish are also recorded as owned, then their bonus coins
            // start at 0.3 s intervals.
            CheckHaveNewFish(RateFishList);
            InvokeRepeating("CreatRate", 0f, 0.3f);
            CancelInvoke("CreatCoin");
        }
    }
    //创建最佳
    private int CurrentRateFishCount = 0;
    /// <summary>
    /// Each best fish adds DefaultCoinCount × (115 + rod bonus) / 100: with 200 and a rod bonus of
    /// 5, that is 240, doubled with the gold flag, and still capped by ShowCurrentCoinText.
    /// </summary>
    void CreatRate()
    {
        if (CurrentRateFishCount < RateFishList.Count)
        {
            GameFishDataTableInfo tableinfo = new GameFishDataTableInfo();
            tableinfo = LoadGameConfigDB.Instance.GetFishInfo(RateFishList[CurrentRateFishCount]);
            VoiceContorller.Instence.PlayXiYouYu();
            GameObject go = Instantiate(m_BestFishCoinPrefab, transform.position, Quaternion.identity);
            go.GetComponent<ChangeImageToNum>().damage = "+$" + 15 + "%";
            go.GetComponent<ChangeImageToNum>().spr = tableinfo.m_NewFishSprite;
            go.transform.SetParent(m_CoinPansent);
            go.transform.localScale = Vector3.one; 
            if (PlayerAccountDB.GetHaveGold == 1)
            {
                ShowCurrentCoinText(DefaultCoinCount * (115 + FishRodAddCoin) / 100 * 2);
            }
            else
            {
                ShowCurrentCoinText(DefaultCoinCount * (115 + FishRodAddCoin) / 100);
            }

            go.transform.localPosition = Vector3.zero;
            CurrentRateFishCount += 1;
        }
        else
        {
            // Zero triggers the banking and panel choice in ShowCurrentCoinText and hides the
            // catch counter.
            ShowCurrentCoinText(0);
            m_FishCountText.gameObject.SetActive(false);
            CancelInvoke("CreatRate");
        }
    }

    /// <summary>
    /// Each id not yet owned is added to the owned, new and this-round lists, and both saved lists
    /// are written for it. A repeated id is added only once, because the owned list grows as the
    /// loop runs.
    /// </summary>
    private void CheckHaveNewFish(List<int> fishidList)
    {
        OwnFishList = OwnFisnIdDB.Instance.GetDict();
        NewFishList = NewFishDB.Instance.GetDict();
        for (int i = 0; i < fishidList.Count; i++)
        {
            if(!OwnFishList.Contains(fishidList[i]))
            {
                //有新鱼类
                PlayerAccountDB.SetHaveNewFish(1);
                OwnFishList.Add(fishidList[i]);
                NewFishList.Add(fishidList[i]);
                CurrentNewFishList.Add(fishidList[i]);
                OwnFisnIdDB.Instance.SaveTime(OwnFishList);
                NewFishDB.Instance.SaveTime(NewFishList);
            }
        }
        // Clearing this lets new-badge tracking start over for the next tally.
        LinShiCurrentNewFishList.Clear();
    }
    /// <summary>
    /// Single-id form of CheckHaveNewFish: returns true and records the id only when it was not
    /// owned yet.
    /// </summary>
    public bool CheckIsNewFish(int id)
    {
        OwnFishList = OwnFisnIdDB.Instance.GetDict();
        NewFishList = NewFishDB.Instance.GetDict();
        if (!OwnFishList.Contains(id))
        {
            //有新鱼类
            PlayerAccountDB.SetHaveNewFish(1);
            OwnFishList.Add(id);
            NewFishList.Add(id);
            CurrentNewFishList.Add(id);
            OwnFisnIdDB.Instance.SaveTime(OwnFishList);
            NewFishDB.Instance.SaveTime(NewFishList);
            return true;
        }
        return false;
    }

    

    //拍照
    public void ZhaoXiang()
    {
        // Runs once per round; the count rises even when there is no new fish, so no later call
        // that round takes a photo.
        if (zhaoxiangCount == 0)
        {
            if (CurrentNewFishList.Count > 0)
            {
                m_ZhaoXInagAnimator.Play("ZhaoXiang");
                VoiceContorller.Instence.PlayKaCha();
                PlayerAccountDB.AddFirstGetNewFish();
            }
            zhaoxiangCount++;
        }
    }
    //展示图鉴获得鱼
    void ShowNewFishPicture()
    {
        m_PicturePanel.SetActive(true);      
        m_getCoinText.text = "";
    }
    //获得数量显示
    void CanShowOver()
    {
        AddNumber = CurrentCoinNumber;
    }
    //切换场景
    void LoadOverScene()
    {
        m_TXYuPiao.SetActive(false);
        m_OverPanel.SetActive(true);
        if (PlayerAccountDB.GetYetAddOffLineCoin == 0)
        {
            PlayerAccountDB.SetYetAddOffLineCoin(1);
        }
    }
    private void ShowZhiYin()
    {
        // The guide panel shows while the saved new-fish guide flag is 1; the same flag blocks
        // ClickEnegy.
        if (PlayerAccountDB.GetFirstGetNewFish == 1)
        {
            m_ZhiYinPanel.SetActive(true);
        }
        else
        {
            m_ZhiYinPanel.SetActive(false);
        }
    }
    //点击事件
    public void ClickShopBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_ShopPanel.SetActive(true);
        m_TXYuPiao.SetActive(false);
        m_UIObj.SetActive(false);
        m_CD.SetActive(false);
        m_MainBgObj.SetActive(false);
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Open_Shop();
        }
    }
    public void ClickTaskBtn()
    {
        m_TXYuPiao.SetActive(false);
        VoiceContorller.Instence.PlayDianjiBtn();
        m_TaskPanel.SetActive(true);        
    }
    public void ClickFishHomeBtn()
    {
        // While the guide flag is 1, the guide moves to page 1 before the fish book opens.
        if (PlayerAccountDB.GetFirstGetNewFish == 1)
        {
            //指引
            m_ZhiYinPlayer.Index = 1;
            m_ZhiYinPlayer.OpenPage();
        }
        m_TXYuPiao.SetActive(false);
        VoiceContorller.Instence.PlayDianjiBtn();
        m_FishHomePanel.SetActive(true);
        m_MainBgObj.SetActive(false);
        if (PlayerAccountDB.GetYetAddOffLineCoin == 0)
        {
            PlayerAccountDB.SetYetAddOffLineCoin(1);
        }
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Open_FishHome();
        }
    }
    //周年活动
    public void ClickChriBtn()
    {
        m_ChriPanel.SetActive(true);
        m_TXYuPiao.SetActive(false);
        VoiceContorller.Instence.PlayDianjiBtn();
    }
    //解锁地图
    public void ClickUnlockMapBtn()
    {
        m_UnlockNewMapPanel.SetActive(true);
        m_TXYuPiao.SetActive(false);
        VoiceContorller.Instence.PlayDianjiBtn();
    }
    //前往地图场景
    public void ClickGoMapSence()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        OffLine.Instence.SaveDate();
        SceneManager.LoadSceneAsync("Level_map");
    }
    #endregion
}
