/*
 * Runs the main screen of this map and one fishing round, from the power meter through the coin
 * payout, plus upgrades, background music and panel buttons. A first ClickEnegy starts AddEnemgy
 * swinging the meter, and a second one grades the stop into lengthAddNum and calls ClickStart,
 * which passes it to BgMove_NewMap.LoadAd and schedules CanStart and ClosePlayer. When the line
 * comes back, ShowPlayer leads through CloseYuXian and Close to CreatFinishCoin, which records
 * first-time fish and scales the round total in SortFishList. It then ticks CreatCoin over
 * FishList and CreatRate over RateFishList, and ShowCurrentCoinText(0) chooses the panel that
 * follows. ResetData clears the per-round counters and lists between rounds. CheckNeedMoney caches
 * the upgrade costs that the Click upgrade buttons spend, and adEnum records which upgrade a
 * finished ad grants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class UI_GameController_NewMap : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so other scripts reach the controller through this static field and the most
	/// recent Awake wins.
	/// </summary>
	public static UI_GameController_NewMap Instence = null;

	/// <summary>
	/// Pose objects indexed 0 to 3 and replaced by ShowFishRodPlayer: 0 is shown at rest, 1 or 2
	/// while casting, 3 in ShowPlayer, so at least four entries are required.
	/// </summary>
	[Tooltip("角色列表")]
	public List<GameObject> PlayerList = new List<GameObject>();

	/// <summary>
	/// Fish ids paid one per tick by CreatCoin, sorted ascending first by SortFishList.
	/// </summary>
	public List<int> FishList = new List<int>();

	/// <summary>
	/// Cleared in ResetData and sorted in SortFishList alongside the other two lists.
	/// </summary>
	public List<int> SpecialFishList = new List<int>();

	/// <summary>
	/// Each id here pays the 15% bonus in CreatRate after all of FishList is paid.
	/// </summary>
	public List<int> RateFishList = new List<int> ();

	public AudioClip m_bgMusic1;
	public AudioClip m_bgMusicBigMap;
	/// <summary>
	/// Source 1 plays the clip set by SetCurrentBgMusicClip; ChangeBgMusic picks it or source 2 as
	/// the current source, with source 3 as the volume-swapped alternate.
	/// </summary>
	public AudioSource m_audioSourceBG1;
	public AudioSource m_AudioSouceBG2;
	public AudioSource m_currentAudioSouceBG;
    public AudioSource m_AudioSouceBG3;
    public GameObject m_MainBgObj;

	[Tooltip("开始游戏")]
	public bool isStart = false;

	/// <summary>
	/// Hidden for a round by ClickEnegy and ClickStart and shown again by ResetData.
	/// </summary>
	[Tooltip("UIpanel")]
	public GameObject m_UIObj;

	/// <summary>
	/// Direction of the meter in AddEnemgy: true while rising, false while falling.
	/// </summary>
	bool isAdd = true;
	public GameObject m_CD;

	[Tooltip("角色父物体，用于隐藏")]
	public GameObject m_Player;

	[Tooltip("鱼线和鱼钩")]
	public GameObject m_YuXianAndGou;

	[Tooltip("能量图")]
	public Image m_EnegyImage;

	[Tooltip("开始抽取能量值")]
	public bool isStartChouQuEnegy = false;

	/// <summary>
	/// Set once the meter is graded, so further presses are ignored until ResetData clears it.
	/// </summary>
	[Tooltip("能否点击背景开始游戏")]
	public bool NotCanClickPanel = false;

	[Tooltip("能量描述")]
	public Text m_text;

	[Tooltip("钓中鱼的数量比")]
	public Text m_FishCountText;

	/// <summary>
	/// Meter value on a 0 to 100 scale; a rising step can pass 100 for one tick before the next
	/// tick pins it to exactly 100.
	/// </summary>
	[Tooltip("能量值")]
	private float number = 0;

	/// <summary>
	/// Grade result of -15, 0, 15 or 30 that ClickStart hands to BgMove_NewMap.LoadAd; 30 also
	/// selects pose 2.
	/// </summary>
	[Tooltip("能量改变值")]
	private int lengthAddNum = 0;

	public GameObject m_ShopPanel;
	public GameObject m_TaskPanel;
	public GameObject m_PicturePanel;
	public GameObject m_OpenBoxPanel;
	public GameObject m_BossAwardPanel;
    public GameObject m_OverPanel;
    public GameObject m_ChriPanel;
    public GameObject m_UnlockNewMapPanel;
    public GameObject m_ExchangeCoinPanel;
    public GameObject m_FishHomePanel;
    public GameObject m_ZhiYinPanel;
    public GameObject m_ui_bigMapPanel;
    public GameObject m_TXYuPiao;

	/// <summary>
	/// Guards CloseYuXian so the payout starts once per round; ResetData clears it.
	/// </summary>
	public bool isOver = false;
	public Animator m_PstFlyAnimator;

	public GameObject m_CoinPrefab;
	public GameObject m_SpecialFishCoinPrefab;
	public GameObject m_BestFishCoinPrefab;
	/// <summary>
	/// Prefab CreatCoin instantiates; a fish that is neither general nor special keeps whatever the
	/// previous tick chose.
	/// </summary>
	public GameObject currentCoinPrefab;

	public Transform m_CoinPansent;
	public Text m_getCoinText;
	public Animator m_CoinAnimator;

	/// <summary>
	/// Round coin total: SortFishList scales it, ShowCurrentCoinText caps the running display at it
	/// and stores it at the end.
	/// </summary>
	public int CurrentCoinNumber = 0;
	public int CurrentAddRate = 0;
	/// <summary>
	/// Running amount shown in m_getCoinText during the payout.
	/// </summary>
	int AddNumber = 0;

	/// <summary>
	/// Index into FishList advanced by CreatCoin; it also divides the coin count-up in
	/// RepatingAddCoin.
	/// </summary>
	int CurrentFishCount = 0;
	/// <summary>
	/// Index into RateFishList advanced by CreatRate.
	/// </summary>
	int CurrentRateFishCount=0;

	public Text m_CurrentCoinText;
	public Text m_CurrentTokenCoinText;
	public Text m_DepthNeedText;
	public Text m_NetNeedText;
	public Text m_LostNeedText;
	public Text m_DepthNumText;
	public Text m_NetNumText;
    public Text m_LosNumText;

	public Text m_ChriDayText;

	/// <summary>
	/// Upgrade costs cached by CheckNeedMoney and spent by ClickAddNet and ClickAddLostCoin, so
	/// they are only as fresh as the last SetTextNumber.
	/// </summary>
	long NetNeedMoney = 0;
	public long LengthNeedMoney = 0;
	long OffLineNeedMoney = 0;

	public BuySetValue Net_buySetValue;
	public BuySetValue Depth_buySetValue;
	public BuySetValue Lost_buySetValue;

	/// <summary>
	/// Extra step size in AddEnemgy, grown by 0.2 per tick above 40 on the way up and shrunk on the
	/// way down.
	/// </summary>
	float AddSpeed = 0.0f;
	/// <summary>
	/// Pose index shown during the cast: 2 after a perfect grade, otherwise 1.
	/// </summary>
	int currentPaoGanId = 0;
	public Transform m_YuGou;

	public GameObject m_FishPictureObj;
	public List<GameObject> FishPicListObj = new List<GameObject>();

	public GameObject m_RedPic;

	public List<int> OwnFishList = new List<int>();
	public List<int> NewFishList = new List<int>();

	/// <summary>
	/// Ids first owned during this round, used to mark coins as new and to trigger the photo and
	/// picture panel.
	/// </summary>
	public List<int> CurrentNewFishList = new List<int>();
	/// <summary>
	/// Ids already given the new mark during this payout, so a fish caught twice is marked once;
	/// CheckHaveNewFish empties it.
	/// </summary>
	public List<int> LinShiCurrentNewFishList=new List<int>();

	[Tooltip("鱼竿增加金币比例")]
	public int FishRodAddCoin = 0;

	public Transform m_Canvas;

	public Transform m_pansentCanvas,m_pansentBg;

	public List<GameObject> PlayerParentList = new List<GameObject>();


    public GameObject m_PerfactTx;

    public Image m_PowerImage;
    public Animator m_PowerAnimator;
    public List<Sprite> PowerResultSpriteList = new List<Sprite>();
    /// <summary>
    /// Index into PowerResultSpriteList: 0 perfect, 1 great, 2 good, 3 bad.
    /// </summary>
    int powerId = 0;

    /// <summary>
    /// Counts rounds started with ClickStart; every granted ad upgrade resets it to 0.
    /// </summary>
    public int GameCount = 0;

    /// <summary>
    /// Upgrade a finished ad should grant, set by the upgrade buttons when coins fall short.
    /// </summary>
    public AdEnum_NewMap adEnum=AdEnum_NewMap.None;

    /// <summary>
    /// Awake runs once per instance, so the map button listener is added only once.
    /// </summary>
    private void Awake()
    {
		Instence = this;
		m_goMapBtn.onClick.AddListener (ClickGoMapSence);
	}

	/// <summary>
	/// The 0.1 s delay on SetDefalut defers the round reset and task load past this frame.
	/// </summary>
	private void OnEnable()
	{
        if (LimitActivitySaveDB.GetHaveDay() > 0)
        {
            m_ChriDayText.text = LimitActivitySaveDB.GetHaveDay().ToString() + "  DAY";
        }
        else
        {
            m_ChriBtn.SetActive(false);
        }

        if (PlayerAccountDB.GetTheCoreMapLock == 1)
        {
            m_unlockMapBtn.SetActive(false);
        }
        // Paired with the removal in OnDisable so that re-enabling never leaves two ad listeners
        // attached.
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
        ChangeBgMusic(false);
     
        Invoke("SetDefalut",0.1f);
    }

    private void OnDisable()
    {
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }

    void SetDefalut()
    {
		ResetData ();
		GameConTask.Instence.LoadTask ();
		SetCurrentBgMusicClip (false);

		SetDownCoin ();
    }

    /// <summary>
    /// Only a Finished result counts; each branch applies the same level step a purchase would,
    /// without spending coins, then updates the depth, net or offline round and ad counters and
    /// refreshes the costs and coin labels.
    /// </summary>
    void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        if (arg0 == ShowResult_Ad.Finished)
        {
			if (ControllerDayTask.Instence.DayTaskTypeList.Contains (e_taskType.LookAd)) {
				ControllerDayTask.Instence.CheckDayTaskFinishCount (1, e_taskType.LookAd);
			}

            if (adEnum == AdEnum_NewMap.AddLength)
            {
                GameCount = 0;
                
                PlayerAccountDB_NewMap.SetTheCoreMapDepthLevel();

				if (ControllerDayTask.Instence.DayTaskTypeList.Contains (e_taskType.UpDepth)) {
					ControllerDayTask.Instence.CheckDayTaskFinishCount (1, e_taskType.UpDepth);
				}

                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("NewLookAdDepth_Succeed");
                    UmengAnalytics.Instence.AnalyticsEvent("LookAllAds_Succeed");
                }
                m_AddDepthAnimator.Play("FunctionText+");

                PlayerAccountDB_NewMap.SetintervalRoundCount_DepthTheCoreMap(-1);
                PlayerAccountDB_NewMap.SetCanLookAd_DepthTheCoreMap(0);

                SetTextNumber();
				SetDownCoin ();
            }
            else if (adEnum == AdEnum_NewMap.AddStrength)
            {
                GameCount = 0;
                PlayerAccountDB_NewMap.SetTheCoreMapNetLevel();

				if (ControllerDayTask.Instence.DayTaskTypeList.Contains (e_taskType.UpNet)) {
					ControllerDayTask.Instence.CheckDayTaskFinishCount (1, e_taskType.UpNet);
				}
				
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("NewLookAdNet_Succeed");
                    UmengAnalytics.Instence.AnalyticsEvent("LookAllAds_Succeed");
                }
                m_AddNetAnimator.Play("FunctionText+");

                PlayerAccountDB_NewMap.SetintervalRoundCount_NetTheCoreMap(-1);
                PlayerAccountDB_NewMap.SetCanLookAd_NetTheCoreMap(0);

                SetTextNumber();
				SetDownCoin ();
            }
            else if (adEnum == AdEnum_NewMap.AddOffline)
            {
                GameCount = 0;
                PlayerAccountDB_NewMap.SetTheCoreMapLostLevel();

				if (ControllerDayTask.Instence.DayTaskTypeList.Contains (e_taskType.UpOffline)) {
					ControllerDayTask.Instence.CheckDayTaskFinishCount (1, e_taskType.UpOffline);
				}
				
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("NewLookAdOffline_Succeed");
                    UmengAnalytics.Instence.AnalyticsEvent("LookAllAds_Succeed");
                }

                m_AddOfflineAnimator.Play("FunctionText+");

                PlayerAccountDB_NewMap.SetintervalRoundCount_OffLineTheCoreMap(-1);
                PlayerAccountDB_NewMap.SetCanLookAd_OffLineTheCoreMap(0);

                SetTextNumber();
				SetDownCoin ();
            }
        }
        // Cleared on every result, so a later ad cannot grant an upgrade it did not ask for.
        adEnum = AdEnum_NewMap.None;
    }


    /// <summary>
    /// Restores every per-round value so a new round starts from an empty meter, zero coins and
    /// empty fish lists; SetTextNumber also refreshes the cached upgrade costs.
    /// </summary>
    public void ResetData()
    {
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

        // Lets ZhaoXiang play its photo effect again next round.
        zhaoxiangCount = 0;
    }

	/// <summary>
	/// Adds addCoin to the saved coin total at once, then counts the on-screen number up every 0.05 s
	/// in OneAddCoin. When isFish is false, the count-up uses five equal steps.
	/// </summary>
	public void RepatingAddCoin(long addCoin,bool isFish)
	{
        AchiveTaskSaveDB_NewMap.SetAchieveAllCoin_NewMap(addCoin);
        if (isFish)
        {
            AchiveTaskSaveDB_NewMap.SetSigleEarnCoin_NewMap(addCoin);
            // CreatCoin advances CurrentFishCount over FishList; a round of rare fish only leaves it
            // at 0.
            if (addCoin == 0 || CurrentFishCount == 0)
            {
                aveAddCoin = 0;
            }
            else
            {
                // Example: 1000 coins over 3 fish gives 333 per tick; the count-up can pass the
                // true total on its last step, and the closing tick in OneAddCoin writes the saved
                // total.
                aveAddCoin = addCoin / CurrentFishCount;
            }
        }
        else
        {
            AchiveTaskSaveDB_NewMap.SetAllGetOffLineCount_NewMap(1);
            // Below 5 coins the step is 0, so the first tick shows the final total at once.
            aveAddCoin = addCoin/5;
        }
        // Read before the saved total is raised, so the count-up starts from the old balance.
        CurrentAllCoinCount = PlayerAccountDB_NewMap.GetTheCoreMapAllCoin;

        PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(addCoin);

        CurrentAddCoinCount = addCoin;
        InvokeRepeating("OneAddCoin",0,0.05f);
	}

	long aveAddCoin = 0;
	/// <summary>
	/// Separate from CurrentFishCount: holds the clamped catch count last shown by ShowFishTest.
	/// </summary>
	int currentFishCount=0;
	/// <summary>
	/// Each tick moves the display one step; once the remaining amount or the step is zero, it
	/// shows the saved total and stops repeating.
	/// </summary>
	void OneAddCoin()
	{
        if (CurrentAddCoinCount > 0 && aveAddCoin > 0)
        {
            CurrentAllCoinCount += aveAddCoin;
            m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(CurrentAllCoinCount);
            CurrentAddCoinCount -= aveAddCoin;
        }
        else
        {
            m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
            CancelInvoke("OneAddCoin");
        }
	}

	public long CurrentAllCoinCount = 0;
	public long CurrentAddCoinCount = 0;

	/// <summary>
	/// Puts the picture holder on the hook with a neutral transform so caught fish pictures travel
	/// with it; Close moves it back to m_Canvas.
	/// </summary>
	void SetFishPicturePasent()
	{
		FishPicListObj.Clear();
		m_FishPictureObj.transform.SetParent (m_YuGou);
		m_FishPictureObj.transform.localPosition = new Vector3 (0, 0, 0);
		m_FishPictureObj.transform.localEulerAngles = Vector3.zero;
		m_FishPictureObj.transform.localScale = Vector3.one;
	}

	public void SetCurrentPlayerShow()
	{
    }

    /// <summary>
    /// The child index is the current boat id minus 100, so id 100 selects child 0; an id argument
    /// of 52 selects child 1 instead. PlayerList is then taken from that child's ControllerFishRod.
    /// </summary>
    public void ShowFishRodPlayer(Transform tra, int id)
    {
		m_Player.SetActive (false);
        if (id != 52)
        {
            m_Player = tra.GetChild(PlayerAccountDB_NewMap.GetTheCoreMapCurrentBoatId - 100).gameObject;
        }
        else
        {
            m_Player = tra.GetChild(1).gameObject; 
        }
		PlayerList = m_Player.GetComponent<ControllerFishRod> ().PlayerList;
		m_Player.SetActive (true);
    }

    //------------------------------------------背景;音乐--------------------------------------------------

    void ChangeBgMusic(bool isdown)
	{
        // With no day left source 1 is selected. While the event runs source 2 is, and the unused
        // source is disabled.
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

		if (PlayerAccountDB.SettingMusic ==0)
        {

            m_currentAudioSouceBG.enabled = false;

            m_AudioSouceBG3.enabled = false;
        }
        else
        {
            m_currentAudioSouceBG.enabled = true;
            m_AudioSouceBG3.enabled = true;
        }

        // Swapping by volume keeps both sources playing, so switching back resumes without
        // restarting a clip.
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
	/// Changes and restarts only source 1; source 2 keeps its clip.
	/// </summary>
	public void SetCurrentBgMusicClip(bool isbigMap)
	{
		if (isbigMap) {
			m_audioSourceBG1.clip = m_bgMusicBigMap;
		} else {
			m_audioSourceBG1.clip = m_bgMusic1;
		}
        m_audioSourceBG1.Play();
	}

	/// <summary>
	/// The stored flag is set only when more than one id is in the new-fish list, so a single new
	/// id leaves the red dot off.
	/// </summary>
	public void CheckHaveNew()
	{
		OwnFishList = OwnNewMapFishIdDB.Instance.GetDict ();
		NewFishList=NewMapNewFishDB.Instance.GetDict();

		if(NewFishList.Count>1)
		{
			PlayerAccountDB_NewMap.SetHaveNewFishTheCoreMap (1);
		}else{
			PlayerAccountDB_NewMap.SetHaveNewFishTheCoreMap (0);
		}

		if (PlayerAccountDB_NewMap.GetHaveNewFishTheCoreMap == 1) {
			m_RedPic.SetActive (true);
		} else {
			m_RedPic.SetActive (false);
		}
	}

	/// <summary>
	/// Runs every 0.02 s. Below 40 the meter moves by 1; from 40 up the step grows by 0.2 each
	/// tick, 40 to 41.2 to 42.6 to 44.2, so the top passes quickly. On the way down the step
	/// shrinks again, and at 0 the direction flips. After grading the repeat keeps running but does
	/// nothing.
	/// </summary>
	void AddEnemgy()
	{
		if (isStartChouQuEnegy) {
			if (isAdd == true) {
				if (number >= 100) {
					isAdd = false;
					number = 100;

				} else {
					if (number < 40) {
						number += 1;
					} else {
						AddSpeed += 0.2f;
						number += 1 + AddSpeed;
					}
				}
			} else {
				if (number >= 40) {
					AddSpeed -= 0.2f;
					if (AddSpeed < 0) {
						AddSpeed = 0;
					}
					number -= 1 + AddSpeed;
				} else {
					if (number > 0) {
						number -= 1;
					} else {
						isAdd = true;
						number = 0;
						AddSpeed = 0;

					}
				}
			}

			m_EnegyImage.fillAmount = number / 100;
		}
	}

	public void SetDownCoin()
	{
		m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate (PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
		m_CurrentTokenCoinText.text = UmengAnalytics.Instence.CoinRate (PlayerAccountDB.GetAllTokenCoin);
	}

	public void SetTextNumber()
	{
		// Depth shown is 30 plus 10 per level above 1, so level 4 shows 60; net is 3 plus one per
		// level above 1.
		m_DepthNumText.text = (30 + (PlayerAccountDB_NewMap.GetTheCoreMapDepthLevel - 1) * 10).ToString ()+"米";
		m_NetNumText.text = (3 + (PlayerAccountDB_NewMap.GetTheCoreMapNetLevel - 1) ).ToString ()+"条";
// Truncated 13.6 * 2.72^(0.2075 * level): level 1 gives 16, level 10 gives 108.
m_LosNumText.text = "+"+((long)(13.6f * Mathf.Pow(2.72f, 0.2075f * PlayerAccountDB_NewMap.GetTheCoreMapLostLevel))).ToString ()+"$/分钟";

        // Must run before the three cost labels, which read the fields it fills.
        CheckNeedMoney ();

		m_DepthNeedText.text = UmengAnalytics.Instence.CoinRate (LengthNeedMoney);
		m_NetNeedText.text = UmengAnalytics.Instence.CoinRate (NetNeedMoney);
		m_LostNeedText.text = UmengAnalytics.Instence.CoinRate (OffLineNeedMoney);
	}

    void CheckNeedMoney()
    {
		int depthLevel = PlayerAccountDB_NewMap.GetTheCoreMapDepthLevel;
		int netLevel = PlayerAccountDB_NewMap.GetTheCoreMapNetLevel;
		int lostLevel = PlayerAccountDB_NewMap.GetTheCoreMapLostLevel;

		// All three costs share 380 * 2.58^(0.21 * level), truncated: level 1 costs about 463,
		// level 10 about 2780.
		LengthNeedMoney = (long)(380f * Mathf.Pow(2.58f, 0.21f * depthLevel));

		NetNeedMoney = (long)(380f * Mathf.Pow(2.58f, 0.21f * netLevel));

		OffLineNeedMoney = (long)(380f * Mathf.Pow(2.58f, 0.21f * lostLevel));

        // The highest of the three costs goes to ControllerDayTask.currentAwardMoney.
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

        // Each button gets one of three states: level at or above its maximum, cost above the
        // saved coins, or affordable.
        if (depthLevel >= MaxLengthLevel)
		{
			Depth_buySetValue.CheckCanBuy (false, true, 0);
		}
		else if (LengthNeedMoney > PlayerAccountDB_NewMap.GetTheCoreMapAllCoin)
        {
			Depth_buySetValue.CheckCanBuy (false, false, LengthNeedMoney);
        } else {
			Depth_buySetValue.CheckCanBuy (true, false, LengthNeedMoney);
        }

        if (netLevel >= MaxStrengthLevel)
		{
			Net_buySetValue.CheckCanBuy (false, true, NetNeedMoney);
		} 
		else if (NetNeedMoney > PlayerAccountDB_NewMap.GetTheCoreMapAllCoin)
        {
			Net_buySetValue.CheckCanBuy (false, false, NetNeedMoney);
        }
        else
        {
			Net_buySetValue.CheckCanBuy (true, false, NetNeedMoney);
        }

        if (lostLevel >= MaxOffLineLevel)
		{
			Lost_buySetValue.CheckCanBuy (false, true, OffLineNeedMoney);
		}
		else if (OffLineNeedMoney > PlayerAccountDB_NewMap.GetTheCoreMapAllCoin)
        {
			Lost_buySetValue.CheckCanBuy (false, false, OffLineNeedMoney);
		} else
		{
			Lost_buySetValue.CheckCanBuy (true, false, OffLineNeedMoney);
		}
	}

    //----------------------------------------开始游戏--------------------------------
	public void ClickStart()
	{
		PlayerAccountDB.SetPlayAllGameCount ();
		if (ControllerDayTask.Instence.DayTaskTypeList.Contains (e_taskType.AllPlayGame)) {
			ControllerDayTask.Instence.CheckDayTaskFinishCount (1, e_taskType.AllPlayGame);
		}

		GameCount++;
        
        PlayerAccountDB_NewMap.SetintervalRoundCount_NetTheCoreMap(1);
        PlayerAccountDB_NewMap.SetintervalRoundCount_DepthTheCoreMap(1);

        PlayerAccountDB_NewMap.SetintervalRoundCount_OffLineTheCoreMap(1);

		GameConTask.Instence.LoadTask ();
              m_TXYuPiao.SetActive(false);
        ControllerCreatFish.Instence.LoadDB ();

        BgMove_NewMap.Instence.LoadAd(lengthAddNum);
        m_UIObj.SetActive(false);
        m_CD.SetActive(false);
		if (lengthAddNum == 30) {
            currentPaoGanId = 2;
            m_PerfactTx.SetActive(true);
        } else {
            currentPaoGanId = 1;
            m_PerfactTx.SetActive(false);
        }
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
        Invoke("CanStart", 0.9f);
        Invoke("ClosePlayer", 1.3f);
    }

    void CanStart()
    {
		VoiceContorller.Instence.PlayPlayerAnNiu_NewMap ();
		isStart = true;
    }

    void ClosePlayer()
    {
        m_FishCountText.gameObject.SetActive(true);
        ShowFishTest(0);
        BgMove_NewMap.Instence.m_DepthTextObj.SetActive(true);

        // Sets BgMove_NewMap.startPst 800 units above this object's local position.
        BgMove_NewMap.Instence.startPst = transform.localPosition + new Vector3(0,800,0);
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
    /// Clamps to the net capacity: with canNetFish 5, a count of 7 shows "5 / 5".
    /// </summary>
    public void ShowFishTest(int count)
    {
		if (count > BgMove_NewMap.Instence.canNetFish) {
			count = BgMove_NewMap.Instence.canNetFish;
		}
        currentFishCount = count;
		m_FishCountText.text = count.ToString () + " / " + BgMove_NewMap.Instence.canNetFish;
    }

    //-----------------------------------------停止游戏-----------------------------------------------
    public void ShowPlayer()
    {
		VoiceContorller.Instence.PlayChushui ();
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

        Invoke("ReturnIdle", 2);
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

    public void CloseYuXian()
    {
		if (isOver == false) {
			isOver = true;
			m_PstFlyAnimator.enabled = true;
			m_YuXianAndGou.SetActive (false);
			Close ();
		}
    }

    /// <summary>
    /// Moves the picture holder off the hook to a fixed canvas spot before PictureFly plays, then
    /// starts the payout.
    /// </summary>
    void Close()
    {
		m_FishPictureObj.transform.SetParent (m_Canvas);

		m_FishPictureObj.transform.localPosition = new Vector3(-20,60,0) ;
		m_FishPictureObj.transform.localEulerAngles = Vector3.zero;
		m_FishPictureObj.transform.localScale = Vector3.one;
		
		m_FishPictureObj.GetComponent<Animator> ().Play ("PictureFly");

       CreatFinishCoin();
	 }

	/// <summary>
	/// Passing false selects the alternate music source, shows the line and turns off the hook
	/// collider; passing true parks the line under the background at y -840.
	/// </summary>
	public void SetXianAndGouPansent(bool isback)
	{
		ChangeBgMusic (!isback);

		if (isback) {
			m_YuXianAndGou.transform.SetParent (m_pansentBg);
			m_YuXianAndGou.transform.localScale = Vector3.one;
			m_YuXianAndGou.transform.localPosition = new Vector3 (0, -840, 0);
           
        } else {
			
			m_YuXianAndGou.SetActive (true);
			Gou.Instence.SetBoxCollider (false);
		}
	}

	/// <summary>
	/// Counterpart to the parking in SetXianAndGouPansent: the line goes under the canvas at y
	/// +840.
	/// </summary>
	public void SetCanvasParent()
	{
		m_YuXianAndGou.transform.SetParent (m_pansentCanvas);
		m_YuXianAndGou.transform.localScale = Vector3.one;
		m_YuXianAndGou.transform.localPosition = new Vector3 (0, 840, 0);
	}
    //----------------------------------------升级------------------------------
    public void ClickAddDepth()
    {
		// Spends the cached cost, so SetTextNumber must have run since the level last changed; the
		// refresh that follows caches the next level's price.
		if (LengthNeedMoney <= PlayerAccountDB_NewMap.GetTheCoreMapAllCoin)
        {
			VoiceContorller.Instence.PlayShengJi ();
			PlayerAccountDB_NewMap.SetTheCoreMapAllCoin (-LengthNeedMoney);
            
            PlayerAccountDB_NewMap.SetTheCoreMapDepthLevel();

			if (ControllerDayTask.Instence.DayTaskTypeList.Contains (e_taskType.UpDepth)) {
				ControllerDayTask.Instence.CheckDayTaskFinishCount (1, e_taskType.UpDepth);
			}

            SetTextNumber();
			SetDownCoin ();

			if (PlayerAccountDB_NewMap.GetPropFirstUp_NewMap == 0) {
				PlayerAccountDB_NewMap.SetPropFirstUp_NewMap (1);
			}
        }
        else
        {
            // Short of coins, the upgrade is requested through an ad instead; a Finished result
            // raised through GameUnityADEvent grants it in OnEvent_ShowAD_Click.
            adEnum = AdEnum_NewMap.AddLength;
            AdmobModeCeShi.Instence.Jone();
        }
    }

    public void ClickAddNet()
    {

		if (NetNeedMoney <= PlayerAccountDB_NewMap.GetTheCoreMapAllCoin)
        {
			VoiceContorller.Instence.PlayShengJi ();
            PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(-NetNeedMoney);
            
            PlayerAccountDB_NewMap.SetTheCoreMapNetLevel();
			if (ControllerDayTask.Instence.DayTaskTypeList.Contains (e_taskType.UpNet)) {
				ControllerDayTask.Instence.CheckDayTaskFinishCount (1, e_taskType.UpNet);
			}

            SetTextNumber();
			SetDownCoin ();

			if (PlayerAccountDB_NewMap.GetPropFirstUp_NewMap == 0) {
				PlayerAccountDB_NewMap.SetPropFirstUp_NewMap (1);
			}
        }
        else
        {
            adEnum = AdEnum_NewMap.AddStrength;
            // Same ad path as depth; only the offline button below also sets
            // UI_UnityAds.Instance.CurrentAdEnum.
            AdmobModeCeShi.Instence.Jone();
        }
    }

    public void ClickAddLostCoin()
    {

		if (OffLineNeedMoney <= PlayerAccountDB_NewMap.GetTheCoreMapAllCoin)
        {
			VoiceContorller.Instence.PlayShengJi ();
            PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(-OffLineNeedMoney);
            
            PlayerAccountDB_NewMap.SetTheCoreMapLostLevel();
			if (ControllerDayTask.Instence.DayTaskTypeList.Contains (e_taskType.UpOffline)) {
				ControllerDayTask.Instence.CheckDayTaskFinishCount (1, e_taskType.UpOffline);
			}

            SetTextNumber();
			SetDownCoin ();

			if (PlayerAccountDB_NewMap.GetPropFirstUp_NewMap == 0) {
				PlayerAccountDB_NewMap.SetPropFirstUp_NewMap (1);
			}
        }
        else
        {
            adEnum = AdEnum_NewMap.AddOffline;
            AdmobModeCeShi.Instence.Jone();
            UI_UnityAds.Instance.CurrentAdEnum = AdEnum.AddOffline;
        }
    }

    //-------------------------点击能量条-------------------------------------

    [Tooltip("加金币时长")]
    float timer = 0;


    /// <summary>
    /// Blocked while GetFirstGetNewFish is 1. The first press starts the meter, cancelling any old
    /// repeat so it never runs twice; the second grades it.
    /// </summary>
    public void ClickEnegy()
    {
		if (PlayerAccountDB.GetFirstGetNewFish == 1) {
			return;
		}

        if (NotCanClickPanel == false)
        {
            m_UIObj.SetActive(false);
            VoiceContorller.Instence.PlayDianjiBtn();
            if (isStartChouQuEnegy == false)
            {
                isStartChouQuEnegy = true;
                CancelInvoke("AddEnemgy");
               InvokeRepeating("AddEnemgy", 0, 0.02f);
            
            } else {

                isStartChouQuEnegy = false;
                NotCanClickPanel = true;
				// At perfect level 1 the bands are: above 95 perfect, above 80 great, above 25
				// good, else bad; level 11 moves them to 93 and 78. Bounds are strict, so exactly
				// 95 is great.
				float addPerfactValue = 5f + (PlayerAccountDB_NewMap.GetPerfactLevel - 1) * 0.2f;
				float addGreat = addPerfactValue + 15f;
				float addGood = 25f;

                if (number > 100-addPerfactValue)
                {
                    m_text.text = "+30米";
                    lengthAddNum = 30;
                    m_EnegyImage.fillAmount = 1;

                    powerId = 0;

                    VoiceContorller.Instence.PlayPerfact();

					if (GameConTask.Instence.m_TaskEnum == TaskEnum.PowerSliderPerfact) {
						GameConTask.Instence.CurrentFirstTaskFinishCount += 1;
						GameConTask.Instence.CheckTaskRate ();
					}

					AchiveTaskSaveDB_NewMap.SetAchieveAllPerfact_NewMap (1);
					if (ControllerDayTask.Instence.DayTaskTypeList.Contains (e_taskType.Perfact)) {
						ControllerDayTask.Instence.CheckDayTaskFinishCount (1, e_taskType.Perfact);
					}

                }
                else if (number > (100-addGreat))
                {
                    m_text.text = "+15米";
                    lengthAddNum = 15;

                    powerId = 1;
                    VoiceContorller.Instence.PlayGreat();
                }
                else if (number > addGood)
                {
                    m_text.text = string.Empty ;
                    lengthAddNum = 0;

                    powerId = 2;
                    VoiceContorller.Instence.PlayGood();
                }
                else
                {
                    m_text.text = "-15米";
                    lengthAddNum = -15;

                    powerId = 3;

                    VoiceContorller.Instence.PlayBad();
                }

                // Grades other than perfect share the Power1 animation; only the sprite differs.
                m_PowerImage.sprite = PowerResultSpriteList[powerId];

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

	/// <summary>
	/// New fish are recorded before sorting so their ids reach CurrentNewFishList before CreatCoin
	/// checks it.
	/// </summary>
	public void CreatFinishCoin()
	{
		
		Invoke ("DestoryPicture", 1);

		ControllerCreatFish.Instence.DeleteAll ();

		CheckHaveNewFish (FishList);

		SortFishList ();

		// Total payout time is count / 10 + 1 seconds, capped at 4.5: 20 fish take 3 s at 0.15 s
		// each, 50 fish take 4.5 s at 0.09 s.
		float duration = FishList.Count / 10f + 1;

		if (duration > 4.5f)
			duration = 4.5f;

		timer = duration / FishList.Count;

		InvokeRepeating ("CreatCoin", 1, timer);
	}

	int DefaultCoinCount = 0;

	/// <summary>
	/// With GetHaveGold 1 it doubles the total and both rates first. DefaultCoinCount keeps the
	/// total before scaling for CreatRate. The scale is (100 + round rate + boat rate + fish level
	/// - 1) percent in integer math: 200 coins at 10, 5 and level 3 becomes 234. All three lists
	/// then sort ascending.
	/// </summary>
	void SortFishList()
	{
		if (PlayerAccountDB.GetHaveGold == 1) {
			CurrentCoinNumber = CurrentCoinNumber * 2;

			CurrentAddRate = CurrentAddRate * 2;
			FishRodAddCoin = FishRodAddCoin * 2;
		}

		DefaultCoinCount = CurrentCoinNumber;

        CurrentCoinNumber = (CurrentCoinNumber * (100 + CurrentAddRate + LoadGameConfigDB.Instance.GetElementInfo(PlayerAccountDB_NewMap.GetTheCoreMapCurrentBoatId).AddCoinRate + (PlayerAccountDB_NewMap.GetTheCoreMapAddCoinToFishLevel - 1)) / 100);

        if (GameConTask.Instence.m_TaskEnum == TaskEnum.AllEarnToFishMoney)
        {
            GameConTask.Instence.CurrentFirstTaskFinishCount += CurrentCoinNumber;
            GameConTask.Instence.CheckTaskRate();
        }

        for (int i = 0; i < FishList.Count - 1; i++)
		{
			for (int j = 0; j < FishList.Count - 1 - i; j++)
			{
				if (FishList[j] > FishList[j + 1])
				{
					int temp = FishList[j + 1];
					FishList[j + 1] = FishList[j];
					FishList[j] = temp;
				}
			}
		}

        for (int i = 0; i < SpecialFishList.Count - 1; i++)
        {
            for (int j = 0; j < SpecialFishList.Count - 1 - i; j++)
            {
                if (SpecialFishList[j] > SpecialFishList[j + 1])
                {
                    int temp = SpecialFishList[j + 1];
                    SpecialFishList[j + 1] = SpecialFishList[j];
                    SpecialFishList[j] = temp;
                }
            }
        }

	
		for (int i = 0; i < RateFishList.Count - 1; i++)
		{
			for (int j = 0; j < RateFishList.Count - 1 - i; j++)
			{
				if (RateFishList[j] > RateFishList[j + 1])
				{
					int temp = RateFishList[j + 1];
					RateFishList[j + 1] = RateFishList[j];
					RateFishList[j] = temp;
				}
			}
		}

    }

	/// <summary>
	/// A positive coin adds to the display, capped at CurrentCoinNumber. Zero or less ends the
	/// payout: it stores the total and shows the first matching panel in this order: new fish
	/// photo, box, boss award, or the over panel.
	/// </summary>
	void ShowCurrentCoinText(int coin)
	{
		if (coin > 0) {
			AddNumber = AddNumber + coin;
		
			if (AddNumber > CurrentCoinNumber) {
				AddNumber = CurrentCoinNumber;
			}

			m_getCoinText.text = UmengAnalytics.Instence.CoinRate (AddNumber);

			m_CoinAnimator.Play ("CurrentText");
		}
		else
		{
			PlayerAccountDB.SetCurrentCoin (CurrentCoinNumber);
			AddNumber = CurrentCoinNumber;

			m_getCoinText.text = UmengAnalytics.Instence.CoinRate (AddNumber);
			
			Invoke ("NotShowCoin", 0.3f);

			if (CurrentNewFishList.Count>0) {
				ZhaoXiang ();
				Invoke ("ShowNewFishPicture", 0.5f);
			} else if (PlayerAccountDB.GetHaveBox == 1) {
				m_OpenBoxPanel.SetActive (true);
			} else if (Gou.Instence.m_isCatchBoss == 2) {
				m_BossAwardPanel.SetActive (true);
			} else {
				Invoke ("LoadOverScene", 0.5f);
			}
		}
	}

	void NotShowCoin()
	{
		m_getCoinText.text = string.Empty;
	}

	void DestoryPicture()
	{
		for (int i = 0; i < FishPicListObj.Count; i++) {
			Destroy (FishPicListObj [i]);
		}
		FishPicListObj.Clear ();
	}

	/// <summary>
	/// Each tick pays one fish; the floating label shows the base value while the counter adds
	/// double when gold is active. Past the last fish it records new ids from RateFishList, starts
	/// CreatRate every 0.3 s and stops itself.
	/// </summary>
	void CreatCoin()
	{
		if (CurrentFishCount < FishList.Count) {
			VoiceContorller.Instence.PlayPuTongJieSuan ();

			GameFishDataTableInfo fishinfo = new GameFishDataTableInfo ();

			fishinfo = LoadGameConfigDB.Instance.GetFishInfo (FishList [CurrentFishCount]);

			bool isNew = false;

			if (fishinfo.m_FishEnum == FishEnum.GeneralFish) {
				currentCoinPrefab = m_CoinPrefab;

				if (CurrentNewFishList.Contains (FishList [CurrentFishCount])) {
					//保证只显示一次token 的标志
					if (LinShiCurrentNewFishList.Contains (FishList [CurrentFishCount])) {
						isNew = false;
					} else {
						isNew = true;
						LinShiCurrentNewFishList.Add (FishList [CurrentFishCount]);
					}
				}
			} else if (fishinfo.m_FishEnum == FishEnum.SpecailFish) {

				currentCoinPrefab = m_SpecialFishCoinPrefab;
			}

			if (PlayerAccountDB.GetHaveGold == 1) {
				ShowCurrentCoinText (fishinfo.Valuable * 2);
			} else {
				ShowCurrentCoinText (fishinfo.Valuable);
			}

			GameObject coinObj = Instantiate (currentCoinPrefab, transform.position, Quaternion.identity);

			coinObj.GetComponent<ChangeImageToNum> ().damage = "+$" + fishinfo.Valuable.ToString ();

			coinObj.GetComponent<ChangeImageToNum> ().isNew = isNew;

			coinObj.GetComponent<ChangeImageToNum> ().spr = fishinfo.m_NewFishSprite;

			coinObj.transform.SetParent (m_CoinPansent);

			coinObj.transform.localScale = Vector3.one;

			coinObj.transform.localPosition = Vector3.zero;

			CurrentFishCount++;

		} else {

			CheckHaveNewFish (RateFishList);
			

			InvokeRepeating("CreatRate", 0, 0.3f);
			CancelInvoke ("CreatCoin");
        }
    }

	/// <summary>
	/// Each rare fish adds DefaultCoinCount * (115 + FishRodAddCoin) / 100: 200 with rod bonus 0
	/// gives 230. With gold set it is doubled again on top of SortFishList's doubling. When the
	/// list is done, ShowCurrentCoinText(0) finalizes.
	/// </summary>
	void CreatRate()
	{
		if (CurrentRateFishCount < RateFishList.Count) {
			GameFishDataTableInfo fishinfo = new GameFishDataTableInfo ();

			fishinfo = LoadGameConfigDB.Instance.GetFishInfo (RateFishList [CurrentRateFishCount]);

			VoiceContorller.Instence.PlayXiYouYu ();

			GameObject coinObj = Instantiate (m_BestFishCoinPrefab, transform.position, Quaternion.identity);

			coinObj.GetComponent<ChangeImageToNum> ().damage = "+$15%";

			coinObj.GetComponent<ChangeImageToNum> ().spr = fishinfo.m_NewFishSprite;

			coinObj.transform.SetParent(m_CoinPansent);

			coinObj.transform.localScale = Vector3.one;

			if (PlayerAccountDB.GetHaveGold == 1) {
				ShowCurrentCoinText (DefaultCoinCount * (115 + FishRodAddCoin) / 100 * 2);
			} else {
				ShowCurrentCoinText (DefaultCoinCount * (115 + FishRodAddCoin) / 100);
			}

			coinObj.transform.localPosition = Vector3.zero;

			CurrentRateFishCount++;
		} else {
			ShowCurrentCoinText (0);
	
			m_FishCountText.gameObject.SetActive (false);

			CancelInvoke ("CreatRate");
		}
	}

	/// <summary>
	/// Each unowned id is added to the owned, new and current-new lists and saved at once; a
	/// repeated id is already owned by its second appearance, so it counts once.
	/// </summary>
	void CheckHaveNewFish(List<int> fishidList)
	{
		OwnFishList = OwnNewMapFishIdDB.Instance.GetDict ();
		NewFishList=NewMapNewFishDB.Instance.GetDict();

		for (int i = 0; i < fishidList.Count; i++) {
			if (OwnFishList.Contains (fishidList [i]) == false) {
				PlayerAccountDB.SetHaveNewFish (1);

				OwnFishList.Add (fishidList [i]);
				NewFishList.Add (fishidList [i]);
				CurrentNewFishList.Add (fishidList [i]);
				OwnNewMapFishIdDB.Instance.SaveTime (OwnFishList);
				NewMapNewFishDB.Instance.SaveTime (NewFishList);
			}
		}

		//为了防止多此出现同样的东西 所以要清空一下
		LinShiCurrentNewFishList.Clear ();
	}


    /// <summary>
    /// Same bookkeeping for a single id, returning true only on its first catch.
    /// </summary>
    public bool CheckIsNewFish(int id)
    {
        OwnFishList = OwnNewMapFishIdDB.Instance.GetDict();
        NewFishList = NewMapNewFishDB.Instance.GetDict();

        if (OwnFishList.Contains(id) == false) 
        {
            PlayerAccountDB.SetHaveNewFish(1);

            OwnFishList.Add(id);
            NewFishList.Add(id);
            CurrentNewFishList.Add(id);

            OwnNewMapFishIdDB.Instance.SaveTime(OwnFishList);
            NewMapNewFishDB.Instance.SaveTime(NewFishList);

            return true;
        }
        return false;
    }


    public Animator m_ZhaoXInagAnimator;

    int zhaoxiangCount = 0;
    /// <summary>
    /// Plays at most once per round; the counter moves even when no new fish exists, so a later
    /// call that round does nothing.
    /// </summary>
    public void ZhaoXiang()
    {
        if (zhaoxiangCount == 0)
        {
            if (CurrentNewFishList.Count > 0)
            {
                m_ZhaoXInagAnimator.Play("ZhaoXiang");
			    VoiceContorller.Instence.PlayKaCha ();
            }

            zhaoxiangCount++;
        }
    }

	void ShowNewFishPicture()
	{
			m_PicturePanel.SetActive (true);
			m_getCoinText.text = string.Empty;
	}

	void CanShowOver()
	{
		AddNumber = CurrentCoinNumber;
    }

    /// <summary>
    /// Also sets GetYetAddOffLineCoin to 1 when it was 0, as ClickFishHomeBtn does.
    /// </summary>
    void LoadOverScene()
    {
        m_TXYuPiao.SetActive(false);
        m_OverPanel.SetActive(true);

		if (PlayerAccountDB.GetYetAddOffLineCoin == 0) {
			PlayerAccountDB.SetYetAddOffLineCoin (1);
		}
    }

    public ZhiYinPlayer m_ZhiYinPlayer;

    void ShowZhiYin()
    {
    }

    /// <summary>
    /// The main UI and background stay hidden while the shop is open.
    /// </summary>
    public void ClickShopBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_ShopPanel.SetActive(true);
        m_TXYuPiao.SetActive(false);
        m_UIObj.SetActive(false);
        m_CD.SetActive(false);
		m_MainBgObj.SetActive (false);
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
		// Same flag that blocks ClickEnegy; here it opens guide page 1.
		if (PlayerAccountDB.GetFirstGetNewFish == 1) {
			m_ZhiYinPlayer.Index = 1;
			m_ZhiYinPlayer.OpenPage ();
		}

		m_TXYuPiao.SetActive(false);
        VoiceContorller.Instence.PlayDianjiBtn();
        m_FishHomePanel.SetActive(true);
        m_MainBgObj.SetActive(false);
		if (PlayerAccountDB.GetYetAddOffLineCoin == 0) {
			PlayerAccountDB.SetYetAddOffLineCoin (1);
		}

        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Open_FishHome();
        }
    }

    public void ClickChriBtn()
    {
        m_ChriPanel.SetActive(true);
        m_TXYuPiao.SetActive(false);
        VoiceContorller.Instence.PlayDianjiBtn();
    }

    public void ClickUnlockMapBtn()
    {
        m_UnlockNewMapPanel.SetActive(true);
        m_TXYuPiao.SetActive(false);
        VoiceContorller.Instence.PlayDianjiBtn();
    }

    /// <summary>
    /// Offline data is saved before the asynchronous load of "Level_map".
    /// </summary>
    void ClickGoMapSence()
    {
		VoiceContorller.Instence.PlayDianjiBtn ();
        OffLine_newMap.Instence.SaveDate();

        SceneManager.LoadSceneAsync("Level_map");
    }

    public void ClickEXchangeBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_ExchangeCoinPanel.SetActive(true);
    
    }
    public GameObject m_ChriBtn;
    public GameObject m_unlockMapBtn;

    public Animator m_AddNetAnimator;
    public Animator m_AddDepthAnimator;
    public Animator m_AddOfflineAnimator;
    public Button m_goMapBtn;

    public Button m_EnemyBtn;

    /// <summary>
    /// Compared with &gt;= in CheckNeedMoney to show the maximum state; inspector values override
    /// these defaults.
    /// </summary>
    public int MaxLengthLevel = 60;
    public int MaxStrengthLevel = 60;
    public int MaxOffLineLevel = 60;
}
