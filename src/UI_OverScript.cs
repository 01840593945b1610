/*
 * Runs the end-of-round results panel: it shows the total and round coin counts, the task text
 * and, when GetVideoFlag allows, one of two multiplier buttons. Collecting, either directly or
 * after an ad result of Finished, goes through AddCoin. AddCoin multiplies the round coins,
 * credits them through the active map's controller, reloads tasks, resets round state and hides
 * the panel. ShowStarPanel and NotShowCoinTX are scheduled with Invoke before that hide;
 * ShowStarPanel shows at most one of the unlock fish, the survey or the star prompt.
 * GetcurrentPlayerPst chooses between the original and NewMap singletons throughout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class UI_OverScript : MonoBehaviour {

  public Text m_OverAllCoinText;
  public Text m_OverCurrentCoinText;

  /// <summary>
  /// Read from PlayerAccountDB in ShowText; AddCoin multiplies it in place, so it is only correct
  /// again after the next OnEnable.
  /// </summary>
  private int CurrentCoinNumber;
  public GameObject m_Player;
  public Text m_TaskText;
  public GameObject m_TaskPage;

  public GameObject m_DoubleCoin;
  public GameObject m_ThreeCoin;

  public GameObject m_MainPageTskPanel;

  public ControllerPlayerCreat m_ControllerPlayerCreat;

  public GameObject m_StarPanel;
  public GameObject m_BuyGoldGouPanel;
  public GameObject m_SurveyPanel;

  /// <summary>
  /// Set by the double and triple buttons before the ad call and read by OnEvent_ShowAD_Click,
  /// which resets it to None after every result, finished or not, so a later result cannot reuse an
  /// old multiplier.
  /// </summary>
  public AdEnum adEnum;
  bool isHaveGoldGou;
  bool isShowStar;
  bool isHaveSurvey;
  GameTaskDataTableInfo Info = new GameTaskDataTableInfo();

  public List<GameObject> PlayerParentList = new List<GameObject>();

  public GameObject m_DoubleCoinTX;

  public Animator m_flyCoinPrefab;
  public Transform m_flyCoinPansentTransf;

  public GameObject m_ActivityFishObjPrefab;

  public Image m_ActivityFishImage;
  public List<Sprite> ActivityFishSpriteList = new List<Sprite>();

  void OnEnable()
  {

    ShowText();
    ShoeTaskDirction();

    if (PlayerAccountDB.GetcurrentPlayerPst == 0)
    {
      ControllerFlyFish.Instence.SetNotShowFlyFish();
    }
    else {
      ControllerFlyFish_NewMap.Instence.SetNotShowFlyFish();
    }

  }

  void Start()
  {
    // The listener is added in Start and removed in OnDestroy, so any ad result raised while this
    // panel exists reaches this handler.
    SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
  }

  void OnDestroy()
  {
    SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
  }

  void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
  {
    // Only a Finished result pays out; any other result just clears adEnum.
    if (arg0 == ShowResult_Ad.Finished)
    {
      if(adEnum == AdEnum.CollectX2_Over)
      {
        AddCoin(2);
      }
      else if(adEnum == AdEnum.CollectX3_Over)
      {
        AddCoin(3);
      }
      
    }
    adEnum = AdEnum.None;
  }

  private void ShoeTaskDirction()
  {
    // When GetTaskGot is not 0, Info keeps the value from the previous enable, or the blank
    // initial instance.
    if (PlayerAccountDB.GetTaskGot == 0)
    {
      Info = LoadGameConfigDB.Instance.GetTaskInfo(PlayerAccountDB.GetFinishTaskId);
    }
    else
    {

    }

    m_TaskText.text = Info.EnDirection;
    if (ASCSDKInterface.Instance.GetVideoFlag() )
    {
      // Random.Range on ints excludes 100, giving 0 to 99: values 31 to 99 (69 in 100) show the
      // double button and 0 to 30 (31 in 100) show the triple.
      int random = Random.Range(0, 100);
      if(random > 30)
      {
        m_DoubleCoin.SetActive(true);
        m_ThreeCoin.SetActive(false);
      }
      else {
        m_DoubleCoin.SetActive(false);
        m_ThreeCoin.SetActive(true);
      }
     
    }
    else
    {
      m_DoubleCoin.SetActive(false);
      m_ThreeCoin.SetActive(false);
    }

    if (PlayerAccountDB.GetcurrentPlayerPst == 0)
    {
      UI_GameController.Instence.m_UIObj.SetActive(true);
    }
    else
    {
      UI_GameController_NewMap.Instence.m_UIObj.SetActive(true);
    }

  }

  /// <summary>
  /// Only ids 50 and 51 change the shown figure; any other id leaves PlayerParentList and m_Player
  /// as they were.
  /// </summary>
  public void SetCurrentPlayerShow()
  {
    if (PlayerAccountDB.GetCurrentPlayerId == 50)
    {
      PlayerParentList[0].SetActive(true);
      PlayerParentList[1].SetActive(false);
      ShowFishRodPlayer(PlayerParentList[0].transform);
    }
    else if (PlayerAccountDB.GetCurrentPlayerId == 51)
    {
      PlayerParentList[0].SetActive(false);
      PlayerParentList[1].SetActive(true);
      ShowFishRodPlayer(PlayerParentList[1].transform);
    }
  }

  void ShowFishRodPlayer(Transform tra)
  {
    m_Player.SetActive(false);
    // The rod id is used directly as a child index of the chosen parent, so each parent needs a
    // child at every rod id in use.
    m_Player = tra.GetChild(PlayerAccountDB.GetCurrentFishRodId).gameObject;
    m_Player.SetActive(true);
  }

  private void ShowText()
  {
    CurrentCoinNumber = PlayerAccountDB.GetCurrentCoin;
    // The total comes from PlayerAccountDB on the original map and from PlayerAccountDB_NewMap
    // otherwise, and both counts are formatted by CoinRate.
    m_OverAllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetcurrentPlayerPst == 0 ? PlayerAccountDB.GetAllCoin : PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
    m_OverCurrentCoinText.text = UmengAnalytics.Instence.CoinRate(CurrentCoinNumber);
    DayTaskSaveDB.SetTodayPlayGameCount(1);
  }

  public void ClickCollect()
  {

    VoiceContorller.Instence.PlayCoinFly();

    AddCoin(1);

    // 加载 插屏
    if (PlayerAccountDB.GetPlayGameCount > 10)
    {
      // Cone is reached only after more than 10 games, with GetHaveAds at 0, and for random values
      // 41 to 99 (59 chances in 100).
      int random = Random.Range(0, 100);
      if (PlayerAccountDB.GetHaveAds == 0 && random > 40)
      {
        AdmobModeCeShi.Instence.Cone();
      }
    }
  }

  public void ClickDoubleBtn()
  {
    VoiceContorller.Instence.PlayDianjiBtn();
    adEnum = AdEnum.CollectX2_Over;

    AdmobModeCeShi.Instence.Jone();
    if (UmengAnalytics.Instence != null)
    {
      UmengAnalytics.Instence.Collect_OverX2();
    }
  }

  public void ClickThreeBtn() {
    VoiceContorller.Instence.PlayDianjiBtn();
    adEnum = AdEnum.CollectX3_Over;

    AdmobModeCeShi.Instence.Jone();
    if (UmengAnalytics.Instence != null)
    {
      UmengAnalytics.Instence.Collect_OverX2();
    }
  }

  void AddCoin(int rate)
  {
    // Example: 120 round coins with rate 3 become 360; rate 1 leaves the count unchanged and skips
    // the effect, fly coin and ad analytics.
    CurrentCoinNumber *= rate;
    if(rate > 1)
    {
      m_DoubleCoinTX.SetActive(true);
      CreatFlyCoin();
      if (PlayerAccountDB.GetcurrentPlayerPst == 0)
      {
        if (UmengAnalytics.Instence != null)
        {
          UmengAnalytics.Instence.AnalyticsEvent("LookAdCollectX2X3_Succeed");
          UmengAnalytics.Instence.AnalyticsEvent("LookAllAds_Succeed");
        }
      }
      else
      {
        if (UmengAnalytics.Instence != null)
        {
          UmengAnalytics.Instence.AnalyticsEvent("NewLookAdCollectX2X3_Succeed");
          UmengAnalytics.Instence.AnalyticsEvent("LookAllAds_Succeed");
        }
      }
    }

    if (PlayerAccountDB.GetcurrentPlayerPst == 0)
    {
      UI_GameController.Instence.RepatingAddCoin(CurrentCoinNumber, true);
    }
    else {
      UI_GameController_NewMap.Instence.RepatingAddCoin(CurrentCoinNumber, true);
    }

    GameConTask.Instence.LoadTask();

    // This flag only moves from 0 to 1 here and is never reset in this class.
    if (PlayerAccountDB.GetYetAddOffLineCoin == 0)
    {
      PlayerAccountDB.SetYetAddOffLineCoin(1);
    }

    if (PlayerAccountDB.GetcurrentPlayerPst == 0)
    {
      UI_GameController.Instence.m_TXYuPiao.SetActive(true);
      ControllerFlyFish.Instence.CalValve();
    }
    else {
      ControllerFlyFish_NewMap.Instence.CalValve();
    }

    ResatData();

    // The prompt check runs 0.7 seconds later and the multiplier effect hides after 3 seconds;
    // both are scheduled before the panel deactivates itself.
    Invoke("ShowStarPanel",0.7f);
    Invoke("NotShowCoinTX", 3.0f);
    this.gameObject.SetActive(false);
  }

  void CreatFlyCoin()
  {
    Animator go = Instantiate(m_flyCoinPrefab);
    go.gameObject.SetActive(true);
    go.transform.SetParent(m_flyCoinPansentTransf);
    go.transform.localPosition = new Vector3(0, 180, 0);
    go.transform.localScale = Vector3.one;
    go.Play("Task_cion");
    Destroy(go.gameObject, 1.0f);
  }

  void NotShowCoinTX()
  {
    m_DoubleCoinTX.SetActive(false);
  }

  void ResatData()
  {
    // Boss bookkeeping runs only when GetTheCoreMapLock is 1 and the new map's depth level is
    // above 7.
    if(PlayerAccountDB.GetTheCoreMapLock == 1 && PlayerAccountDB_NewMap.GetTheCoreMapDepthLevel > 7)
    {
      BossDate();
    }
    m_ControllerPlayerCreat.CreatPlayer();
    if (PlayerAccountDB.GetcurrentPlayerPst == 0)
    {
      UI_GameController.Instence.ResetData();
      BgMove.Instence.ResetData();
    }
    else {
      UI_GameController_NewMap.Instence.ResetData();
      BgMove_NewMap.Instence.ResetData();
    }
  }

  void CreatFlyActivityFish()
  {
    GameObject go = Instantiate(m_ActivityFishObjPrefab);
    go.gameObject.SetActive(true);
    go.transform.SetParent(m_flyCoinPansentTransf);
    go.transform.localPosition = new Vector3(0, 0, 0);
    go.transform.localScale = Vector3.one;
    m_ActivityFishImage = go.transform.GetChild(0).GetComponent<Image>();
    // NewUnlockIndex indexes ActivityFishSpriteList directly, so the list needs an entry for every
    // index it can take.
    m_ActivityFishImage.sprite = ActivityFishSpriteList[UnlockNewMapTenFish.Instence.NewUnlockIndex];
    VoiceContorller.Instence.PlayShowActivityFish();
    Destroy(go.gameObject, 1.5f);
  }

  void BossDate()
  {
    PlayerAccountDB.SetIntervalGameCountBoss(1);
    if(PlayerAccountDB.GetcurrentHaveBoss == 0)
    {

      // With no boss present, CalculateHaveBoss is reached only once GetIntervalGameCountBoss is 5
      // or more; below that NotHaveBoss runs.
      if (PlayerAccountDB.GetIntervalGameCountBoss >= 5)
      {
        LoadGameConfigDB.Instance.CalculateHaveBoss();
      }
      else
      {
        LoadGameConfigDB.Instance.NotHaveBoss();
      }

    }
    else {
      // With a boss present, a GetBossHaveTime of 0 zeroes the interval counter and the boss flag
      // and calls NotHaveBoss.
      if (DayTaskSaveDB.GetBossHaveTime() == 0)
      {
        Debug.Log("boss在地图图标消失，游戏数归0");
        PlayerAccountDB.SetIntervalGameCountBoss(0);
        PlayerAccountDB.SetcurrentHaveBoss(0);
        LoadGameConfigDB.Instance.NotHaveBoss();
      }
    }

  }

  void ShowStarPanel()
  {
    // Nothing in this class sets isHaveGoldGou to true, so its tests below always pass.
    isHaveGoldGou = false;
    if (PlayerAccountDB.GetTheCoreMapLock == 0)
    {
      UnlockNewMapTenFish.Instence.ShowNewFishUnilock();
    }
    else
    {
      // When the core map is unlocked, IsNewUnlock is forced false, so the activity fish is
      // skipped and the survey and star checks below can run.
      UnlockNewMapTenFish.Instence.IsNewUnlock = false;
    }
    
    if(UnlockNewMapTenFish.Instence.IsNewUnlock)
    {
      CreatFlyActivityFish();
    }

    isHaveSurvey = false;
    // The survey opens only when there is no new unlock, no survey has been submitted, more than
    // 10 games were played today, today's play timer is under 20 and the total play timer is at
    // least 30.
    if(!UnlockNewMapTenFish.Instence.IsNewUnlock && !isHaveGoldGou && PlayerAccountDB.GetSubmitSurvey == 0 && DayTaskSaveDB.GetTodayPlayGameCount > 10 && DayTaskSaveDB.GetTodayPlayTimer < 20 && DayTaskSaveDB.GetAllPlayTimer >= 30)
    {
      isHaveSurvey = true;
      m_SurveyPanel.SetActive(true);
    }


    isShowStar = false;
    if ( !UnlockNewMapTenFish.Instence.IsNewUnlock && !isHaveGoldGou && !isHaveSurvey)
    {
      
      // The star panel opens at play count 8 in every case and at 30 or 130 only while
      // GetGoComment is 0; any other count hides it.
      if (PlayerAccountDB.GetPlayGameCount == 8)
      {
        isShowStar = true;
        m_StarPanel.SetActive(true);
      }
      else if (PlayerAccountDB.GetPlayGameCount == 30)
      {
        if (PlayerAccountDB.GetGoComment == 0)
        {
          isShowStar = true;
          m_StarPanel.SetActive(true);
        }
      }
      else if (PlayerAccountDB.GetPlayGameCount == 130)
      {
        if (PlayerAccountDB.GetGoComment == 0)
        {
          isShowStar = true;
          m_StarPanel.SetActive(true);
        }
      }
      else
      {
        m_StarPanel.SetActive(false);
      }


      if (isShowStar == false)
      {
      }
    }
  }


}
