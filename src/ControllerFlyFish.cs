/*
 * Decides after each round whether a flying-fish bonus appears, which of two kinds it is and how
 * many coins it pays, then pays it out either directly or multiplied after a rewarded video.
 * CalValve prices the three upgrades from the player's levels and SetCurrentThreeNeedMoney stores
 * them, after which SortList takes the middle cost. SetRadixRate then picks the fish kind and a
 * percentage of that cost from the sea depth and from the player's coins relative to it, and
 * ShowFlyFish shows the matching button and picks the multiplier. currentRadix, m_mulCount and
 * adEnum carry the result from that chain to the click handlers and to the ad event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ControllerFlyFish : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other components can reach this controller.
    /// </summary>
    public static ControllerFlyFish Instence = null;

    public GameObject m_FlyFishPanelObj;      //收取飞鱼界面
    /// <summary>
    /// Shown or hidden by CheckHaveVideo each time the fish are evaluated.
    /// </summary>
    public GameObject m_doubleBtnObj;                //打开双倍所需的按钮，如果没有视频服务则显示普通收取面板
    public Button m_goldFlyFishBtn;                //金币飞鱼按钮
    public Button m_commonFlyFishBtn;               //普通飞鱼按钮
    public Button m_collectFlyCoin;                 //收取飞鱼的金币按钮
    public Button m_collectFlyDoubleCoin;           //收取金币并和双倍按钮

    public Animator m_CollectMoreAnimator;          //根据收取金币类型播放
    public Text m_AddCoinText;
    public Text m_CollectMoreText;

    /// <summary>
    /// Set to CollectX2_FlyCoin only while this controller's video is pending; OnEvent_ShowAD_Click
    /// pays out only for that value, so results of ads started elsewhere are ignored.
    /// </summary>
    public AdEnum adEnum;
    /// <summary>
    /// Index 0 is shown for fish kind 1 and index 1 for kind 2, so at least two entries are needed.
    /// </summary>
    public List<GameObject> m_FlyFishList = new List<GameObject>();
    /// <summary>
    /// Base payout computed by SetRadixRate; a plain collect pays it once, and the video reward
    /// pays it times m_mulCount.
    /// </summary>
    private long currentRadix = 0;                  //当前所需的基数
    private long currentNeedMoney = 0;              //当前应该进行判断的需要的金币，为三个需要的金币的第二个
    private int currentDepthNum = 0;                //当前海深
    private int currentFlyFishType = 0;             //当前应该显示的飞鱼类型，0没有，1金币飞鱼，飞鱼2，收珠宝的
    /// <summary>
    /// In the 200 to 299 depth band this toggles so that a fish can appear at most every other
    /// round.
    /// </summary>
    private int lastShow = 0;                       //判断上一把是否显示过飞鱼金币 0代表未显示  1代表显示
    List<long> threeNeedMoneyList = new List<long>();       //三个需要的金币列表，存储后进行排序
    private float currentRadixRate = 0;                     //当前需要的基数比例
    private float currentDepthAndNeedMoneyRate = 0;         //当前金币和需要的金币的比例
    /// <summary>
    /// Multiplier for the video reward: 2 or 3 for kind 1 and 6 for kind 2. It also names the
    /// animator state and sets the label text.
    /// </summary>
    int m_mulCount = 2;
    void Awake()
    {
        Instence = this;
        // Three slots must exist before SetCurrentThreeNeedMoney writes by index, since indexing a
        // List past its Count throws.
        threeNeedMoneyList.Add(0);
        threeNeedMoneyList.Add(0);
        threeNeedMoneyList.Add(0);
    }
    void Start()
    {
        // Both fish buttons share one handler; the kind is told apart later through
        // currentFlyFishType.
        m_goldFlyFishBtn.onClick.AddListener(clickFlyFishBtn);
        m_commonFlyFishBtn.onClick.AddListener(clickFlyFishBtn);
        m_collectFlyCoin.onClick.AddListener(ClickCollectBtn);
        m_collectFlyDoubleCoin.onClick.AddListener(ClickCollectDouble);

        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }

    void OnDestroy()
    {
        // Unsubscribing ties the listener to this object's lifetime, so the shared event no longer
        // calls into a destroyed component.
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }
    /// <summary>
    /// 设置不显示飞鱼
    /// </summary>
    public void SetNotShowFlyFish()
    {
        // Hides both fish without touching the panel or the computed payout.
        m_FlyFishList[1].SetActive(false);
        m_FlyFishList[0].SetActive(false);
    }
    /// <summary>
    /// 是否观看视频
    /// </summary>
    /// <param name="arg0"></param>
    void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        // Only a finished video started by ClickCollectDouble pays. Example: currentRadix 500 with
        // m_mulCount 3 adds 1500, and the analytics name gets the multiplier appended, as in
        // "PlayFlyFishAds3".
        if (arg0 == ShowResult_Ad.Finished && adEnum == AdEnum.CollectX2_FlyCoin)
        {
            if (PlayerAccountDB.GetcurrentPlayerPst == 0)
            {
                UI_GameController.Instence.RepatingAddCoin(currentRadix * m_mulCount, false);
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("PlayFlyFishAds" + m_mulCount);
                }
            }
            else
            {
                UI_GameController_NewMap.Instence.RepatingAddCoin(currentRadix * m_mulCount, false);
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("NewPlayFlyFishAds" + m_mulCount);
                }
            }
            // The panel closes only after a paid reward, so a skipped or failed video leaves it
            // open for a normal collect.
            m_FlyFishPanelObj.SetActive(false);
        }
        // Cleared on every event, so a later ad result cannot pay this reward again.
        adEnum = AdEnum.None;
    }
    /// <summary>
    /// 计算三把的所需的金币
    /// </summary>
    public void CalValve()
    {
        int depthLevel = PlayerAccountDB.GetDepthLevel;
        int netLevel = PlayerAccountDB.GetNetLevel;
        int lostLevel = PlayerAccountDB.GetLostLevel;
        // Each cost is 380 * 2.58^(0.21 * level), truncated: level 0 gives 380 and level 10 gives
        // about 2780.
        long depthMoney = (long)(380f * Mathf.Pow(2.58f, 0.21f * depthLevel));
        long netMoney = (long)(380f * Mathf.Pow(2.58f, 0.21f * netLevel));
        long offlineMoney = (long)(380f * Mathf.Pow(2.58f, 0.21f * lostLevel));
        // Depth grows by 10 per depth level from 30 at level 1: level 18 gives 200, level 28 gives
        // 300 and level 98 gives 1000, which are the bounds SetRadixRate tests.
        int depthNum = 30 + (PlayerAccountDB.GetDepthLevel - 1) * 10;
        SetCurrentThreeNeedMoney(depthMoney, netMoney, offlineMoney, depthNum);
    }
    /// <summary>
    /// 设置当前下潜,网具,网损需要的金币列表
    /// </summary>
    private void SetCurrentThreeNeedMoney(long depthMoney, long netMoney, long offlineMoney,int depthNum)
    {
        // Any open collect panel is closed first, so an uncollected payout from the previous round
        // is dropped when new values arrive.
        m_FlyFishPanelObj.SetActive(false);
        threeNeedMoneyList[0] = depthMoney;
        threeNeedMoneyList[1] = netMoney;
        threeNeedMoneyList[2] = offlineMoney;
        currentDepthNum = depthNum;
        // Order matters: SetRadixRate needs the median from SortList, and ShowFlyFish needs the
        // kind and payout from SetRadixRate.
        SortList();
        SetRadixRate();
        ShowFlyFish();
    }
    /// <summary>
    /// 进行冒泡排序
    /// </summary>
    void SortList()
    {
        // Ascending bubble sort over the three fixed slots; two passes are enough for three items.
        for (int i = 0; i < 3 - 1; i++)
        {
            for (int j = 0; j < 3 - 1 - i; j++)
            {
                if (threeNeedMoneyList[j] > threeNeedMoneyList[j + 1])
                {
                    long temp = threeNeedMoneyList[j + 1];
                    threeNeedMoneyList[j + 1] = threeNeedMoneyList[j];
                    threeNeedMoneyList[j] = temp;
                }
            }
        }
        // Example: costs 500, 200 and 900 sort to 200, 500, 900, so 500 is used.
        currentNeedMoney = threeNeedMoneyList[1];        //取到中间值
    }
    /// <summary>
    /// 设置当前比例
    /// </summary>
    void SetRadixRate()
    {              
        // Reset each round; any path that sets no kind leaves 0 and no fish shows, including
        // depths below 200 or above 1000.
        currentFlyFishType = 0;
        if (currentDepthNum >= 200 && currentDepthNum < 300)
        {
            // Once a fish has been collected, this sets lastShow so the else branch runs and
            // clears it, and the same happens every round after, so no fish shows again in this
            // band.
            if (PlayerAccountDB.GetCollectFristFlyFish == 1)
            {
                lastShow = 1;
                Debug.Log("收集过啦");
            }
            if (lastShow == 0)
            {
                // Range(0, 100) yields 0 to 99, so 90 values give kind 1 and 10 give kind 2; the
                // payout here is half the median cost.
                int conditionNum = Random.Range(0, 100);
                if (conditionNum >= 10)
                {
                    currentFlyFishType = 1;
                }
                else
                {
                    currentFlyFishType = 2;
                }
                lastShow = 1;
                currentRadixRate = 0.5f;
            }
            else
            {
                lastShow = 0;
                Debug.Log("上一把显示过了");
            }
        }
        else if (currentDepthNum >= 300 && currentDepthNum <= 1000)
        {
            // Coins as a percentage of the median cost: 3000 coins against a median of 5000 gives
            // 60. Lower ratios give better odds, and above 75 or below 10 no fish shows.
            currentDepthAndNeedMoneyRate = (float)PlayerAccountDB.GetAllCoin / currentNeedMoney;
            currentDepthAndNeedMoneyRate *= 100;
            if (currentDepthAndNeedMoneyRate > 75)
            {
                currentFlyFishType = 0;
            }
            else if (currentDepthAndNeedMoneyRate > 55)
            {
                // Each depth sub-band has its own payout rate of 10%, 9%, 8% or 7% of the median
                // cost, falling as depth rises.
                if (currentDepthNum >= 300 && currentDepthNum <= 500)
                {
                    currentRadixRate = 0.1f;                  //10%
                    // Worked example at ratio 60 and depth 400: 24 to 99 (76 values) give no fish,
                    // 4 to 23 (20 values) give kind 1, and 0 to 3 (4 values) give kind 2.
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 23)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 3)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
                else if (currentDepthNum > 500 && currentDepthNum <= 700)
                {
                    currentRadixRate = 0.09f;
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 17)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 2)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
                else if (currentDepthNum > 700 && currentDepthNum <= 900)
                {
                    currentRadixRate = 0.08f;
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 6)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 1)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
                else if (currentDepthNum > 900 && currentDepthNum <= 1000)
                {
                    currentRadixRate = 0.07f;
                    int conditionNum = Random.Range(0, 100);
                    // Kind 2 cannot occur in this cell; 0 to 2 give kind 1, a 3% chance.
                    if (conditionNum > 2)
                    {
                        currentFlyFishType = 0;
                    }
                    else
                    {
                        currentFlyFishType = 1;
                    }
                }
            }
            else if (currentDepthAndNeedMoneyRate > 45)
            {
                // The band above 45 repeats the same depth sub-bands with better odds: at depth
                // 400, 35 values out of 100 show a fish.
                if (currentDepthNum >= 300 && currentDepthNum <= 500)
                {
                    currentRadixRate = 0.1f;                  //10%
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 34)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 4)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
                else if (currentDepthNum > 500 && currentDepthNum <= 700)
                {
                    currentRadixRate = 0.09f;
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 28)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 3)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
                else if (currentDepthNum > 700 && currentDepthNum <= 900)
                {
                    currentRadixRate = 0.08f;
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 12)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 2)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
                else if (currentDepthNum > 900 && currentDepthNum <= 1000)
                {
                    currentRadixRate = 0.07f;
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 6)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 0)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
            }
            else if (currentDepthAndNeedMoneyRate > 25)
            {
                // At depth 400 in the band above 25, values 0 to 45 (46 of 100) show a fish.
                if (currentDepthNum >= 300 && currentDepthNum <= 500)
                {
                    currentRadixRate = 0.1f;                  //10%
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 45)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 5)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
                else if (currentDepthNum > 500 && currentDepthNum <= 700)
                {
                    currentRadixRate = 0.09f;
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 39)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 4)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
                else if (currentDepthNum > 700 && currentDepthNum <= 900)
                {
                    currentRadixRate = 0.08f;
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 23)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 3)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
                else if (currentDepthNum > 900 && currentDepthNum <= 1000)
                {
                    currentRadixRate = 0.07f;
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 11)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 1)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
            }
            else if (currentDepthAndNeedMoneyRate >= 10)
            {
                // At depth 400 in the lowest band, values 0 to 56 (57 of 100) show a fish, with 0
                // to 6 giving kind 2.
                if (currentDepthNum >= 300 && currentDepthNum <= 500)
                {
                    currentRadixRate = 0.1f;                  //10%
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 56)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 6)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
                else if (currentDepthNum > 500 && currentDepthNum <= 700)
                {
                    currentRadixRate = 0.09f;
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 50)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 5)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
                else if (currentDepthNum > 700 && currentDepthNum <= 900)
                {
                    currentRadixRate = 0.08f;
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 34)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 4)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
                else if (currentDepthNum > 900 && currentDepthNum <= 1000)
                {
                    currentRadixRate = 0.07f;
                    int conditionNum = Random.Range(0, 100);
                    if (conditionNum > 17)
                    {
                        currentFlyFishType = 0;
                    }
                    else if (conditionNum > 2)
                    {
                        currentFlyFishType = 1;
                    }
                    else
                    {
                        currentFlyFishType = 2;
                    }
                }
            }
        }
        // Computed even when no fish shows; currentRadixRate keeps the previous round's value
        // whenever this round set none. Example: a median of 5000 at rate 0.1 gives 500, truncated
        // toward zero.
        currentRadix = (long)(currentNeedMoney * currentRadixRate);
    }    
    /// <summary>
    /// 显示飞鱼
    /// </summary>
    void ShowFlyFish()
    {
        // The video button is refreshed every round, even when no fish appears.
        CheckHaveVideo();
        if (currentFlyFishType == 1)
        {
            if (UmengAnalytics.Instence != null) { UmengAnalytics.Instence.AnalyticsEvent("CommonFlyFishShowCount"); }
            m_FlyFishList[0].SetActive(true);
            m_FlyFishList[1].SetActive(false);
            // Values 65 to 99 (35%) give multiplier 3, and the rest give 2.
            int conditionNum = Random.Range(0,100);
            if (conditionNum >= 65)
            {
                m_mulCount = 3;
            }
            else
            {
                m_mulCount = 2;
            }
        }
        else if (currentFlyFishType == 2)
        {
            if (UmengAnalytics.Instence != null) { UmengAnalytics.Instence.AnalyticsEvent("GoldFlyFishShowCount"); }
            m_FlyFishList[1].SetActive(true);
            m_FlyFishList[0].SetActive(false);
            m_mulCount = 6;
        }
        else
        {
            m_FlyFishList[1].SetActive(false);
            m_FlyFishList[0].SetActive(false);
        }           
        // The labels update even when no fish shows; the coin amount is formatted by
        // UmengAnalytics.Instence.CoinRate.
        m_AddCoinText.text = "+" + UmengAnalytics.Instence.CoinRate(currentRadix);
        m_CollectMoreText.text = "COLLECT X" + m_mulCount;
    }
    /// <summary>
    /// 点击飞鱼按钮
    /// </summary>
    void clickFlyFishBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
       
        m_FlyFishPanelObj.SetActive(true);
        // Setting this flag stops further fish in the 200 to 299 depth band.
        PlayerAccountDB.SetCollectFristFlyFish(1);                              //设置收集飞鱼过			
        // The state name follows the multiplier, as in "Collect-3", so the animator needs a state
        // for each of 2, 3 and 6.
        m_CollectMoreAnimator.Play("Collect-" + m_mulCount);        
        #region  隐藏按钮
        // Both fish are hidden so the same payout cannot be opened twice.
        m_FlyFishList[1].SetActive(false);
        m_FlyFishList[0].SetActive(false);
        #endregion
        #region 友盟统计
        // Any kind other than 1 is logged as a gold fish click.
        if (currentFlyFishType == 1)
        {
            if (UmengAnalytics.Instence != null) { UmengAnalytics.Instence.AnalyticsEvent("ClickCommonFlyFishCount"); }
        }
        else
        {
            if (UmengAnalytics.Instence != null) { UmengAnalytics.Instence.AnalyticsEvent("ClickGoldFlyFishCount"); }
        }
        #endregion
    }
    /// <summary>
    /// 点击直接收取
    /// </summary>
    void ClickCollectBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            // Pays the base amount once, without the multiplier.
            UI_GameController.Instence.RepatingAddCoin(currentRadix, false);
            if (UI_GameController.Instence != null)
            {
                UI_GameController.Instence.SetTextNumber();
            }
        }
        else
        {
            UI_GameController_NewMap.Instence.RepatingAddCoin(currentRadix, false);
            if (UI_GameController_NewMap.Instence != null)
            {
                UI_GameController_NewMap.Instence.SetTextNumber();
            }
        }
        m_FlyFishPanelObj.SetActive(false);
    }
    /// <summary>
    ///  点击双倍收取
    /// </summary>
    void ClickCollectDouble()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // The pending video is marked as this controller's before it starts, so the ad event
        // handler pays this reward.
        adEnum = AdEnum.CollectX2_FlyCoin;
        AdmobModeCeShi.Instence.Jone();
    }
    /// <summary>
    ///  检查是否有视频服务，有就显示面板
    /// </summary>
    void CheckHaveVideo()
    {
        // GetVideoFlag decides whether the doubled collect button is offered at all.
        if (ASCSDKInterface.Instance.GetVideoFlag())
        {
            m_doubleBtnObj.SetActive(true);
        }
        else
        {
            m_doubleBtnObj.SetActive(false);
        }
    }
}
