/*
 * Decides after each cost update whether to show a common or gold flying fish, and pays a coin
 * reward when the player collects it. CalValve turns three saved levels into upgrade costs and a
 * depth. SetCurrentThreeNeedMoney then runs SortList, SetRadixRate and ShowFlyFish in that order,
 * and each step reads fields the one before it set: first the median cost, then the fish type and
 * the reward. Clicking a visible fish opens the reward panel. The plain collect button pays the
 * reward once; the double button starts an ad, and OnEvent_ShowAD_Click pays the reward times
 * m_mulCount when the ad result is Finished.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ControllerFlyFish_NewMap : MonoBehaviour {


    //飞鱼类型 和 飞鱼倍数
    private int m_mulCount = 2;
    /// <summary>
    /// Marks which ad reward is pending. The shared ad event pays out here only while this is
    /// CollectX2_FlyCoin, and every result resets it to None. m_mulCount above is the payout
    /// multiplier and the number on the COLLECT label.
    /// </summary>
    [HideInInspector]
    public AdEnum_NewMap adEnum_newMap = AdEnum_NewMap.None;

    //乘数对象
    public GameObject m_FlyFishPanelObj;
    //双倍按钮对象
    public GameObject m_doubleBtnObj;
    public Button m_goldFlyFishBtn;
    public Button m_commonFlyFishBtn;
    public Button m_collectFlyCoin;
    public Button m_collectFlyDoubleCoin;
    public Animator m_CollectMoreAnimator;
    public Text m_AddCoinText;
    public Text m_CollectMoreText;   //收集乘倍
    //3个比较金额的变量（万）
    private long currentRadix = 0;                  //当前可以获取的钱
    /// <summary>
    /// Median of the three upgrade costs, set by SortList.
    /// </summary>
    private long currentNeedMoney = 0;              //当前需要的金币
    /// <summary>
    /// Seeded with three zeros in Awake because SetCurrentThreeNeedMoney assigns slots 0 to 2 by
    /// index and would throw on an empty list.
    /// </summary>
    private List<long> threeNeedMoneyList = new List<long>();   //里面包含3个当前玩家需要的升级金币
    private int currentDepthNum = 0;                //当前等级
    /// <summary>
    /// Index 0 is the common fish and index 1 the gold fish, as ShowFlyFish uses them.
    /// </summary>
    public List<GameObject> m_FlyFishList = new List<GameObject>();     //两种飞鱼集合 x 1 x 2
    //类型赋值
    private int currentFlyFishType = 0;             //当前飞鱼类型  0无  1普通飞鱼 2金飞鱼
    /// <summary>
    /// Kept only in memory. In the 200–299 depth band it flips on each call, so a fish can show at
    /// most every other update.
    /// </summary>
    private int lastShow = 0;                      //上一次显示没   0没显示过 1显示过
    //配置
    private float currentRadixRate = 0;             //当前基数 和升级之差的百分比
    /// <summary>
    /// Player coins as a percentage of the median cost; e.g. 300 coins against a median of 500
    /// gives 60.
    /// </summary>
    private float currentDepthAndNeedMoneyRate = 0;    //概率与当前金币升级之比


    /// <summary>
    /// Set in Awake so other scripts can reach the live instance; if several instances exist, the
    /// one that wakes last is kept.
    /// </summary>
    public static ControllerFlyFish_NewMap Instence = null;
    void Awake() {
        Instence = this;
        threeNeedMoneyList.Add(0);
        threeNeedMoneyList.Add(0);
        threeNeedMoneyList.Add(0);
    }

    // Use this for initialization
    void Start () {
        m_goldFlyFishBtn.onClick.AddListener(clickFlyFishBtn);
        m_commonFlyFishBtn.onClick.AddListener(clickFlyFishBtn);
        m_collectFlyCoin.onClick.AddListener(ClickCollectBtn);
        m_collectFlyDoubleCoin.onClick.AddListener(ClickCollectDouble);
        // The ad event is shared, so OnDestroy removes this listener again.
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }

    void OnDestroy()
    {
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }

    /// <summary>
    /// Hides both fish buttons only; the type, reward and multiplier keep their last computed
    /// values.
    /// </summary>
    public void SetNotShowFlyFish()
    {
        this.m_FlyFishList[1].SetActive(false);
        this.m_FlyFishList[0].SetActive(false);
    }
    //监听点击视频广告的完成事件
    void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        //插入广告完成
        if (arg0 == ShowResult_Ad.Finished)
        {
            // Within this class only ClickCollectDouble sets this state, so a finished ad started
            // from elsewhere pays nothing here.
            if (adEnum_newMap == AdEnum_NewMap.CollectX2_FlyCoin)
            {
                // Example: a reward of 50 with multiplier 3 adds 150 coins, where the plain
                // collect button would add 50.
                UI_GameController_NewMap.Instence.RepatingAddCoin(currentRadix * m_mulCount, false);
                if(UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("NewPlayFlyFishAds"+m_mulCount);
                }
                m_FlyFishPanelObj.SetActive(false);
            }
        }
        // Runs for every result, so a skipped or failed ad clears the pending reward and the
        // double button must be pressed again.
        adEnum_newMap = AdEnum_NewMap.None;
    }


    //计算三种价格  来自 tocuhStone
    public void CalValve()
    {
        int depthLevel = PlayerAccountDB_NewMap.GetTheCoreMapDepthLevel;
        int netLevel = PlayerAccountDB_NewMap.GetTheCoreMapNetLevel;
        int lostLevel = PlayerAccountDB_NewMap.GetTheCoreMapLostLevel;

        // Each cost is 380 × 2.58^(0.21 × level), truncated: level 0 gives 380, and level 10 gives
        // about 380 × 7.32 ≈ 2780.
        long depthMoney = (long)(380 * Mathf.Pow(2.58f, 0.21f * depthLevel));
        long netMoney = (long)(380 * Mathf.Pow(2.58f, 0.21f * netLevel));        
        long offlineMoney = (long)(380 * Mathf.Pow(2.58f, 0.21f * lostLevel));
        // Depth grows by 10 per depth level, starting from 30 at level 1. Level 18 gives 200, the
        // first depth where a fish can show; level 28 gives 300, and level 98 gives 1000, the
        // last.
        int depthNum = 30 + (PlayerAccountDB_NewMap.GetTheCoreMapDepthLevel - 1) * 10;
        SetCurrentThreeNeedMoney(depthMoney, netMoney, offlineMoney, depthNum);
    }


    //基数变量，存储
    void SetCurrentThreeNeedMoney(long depthMoney, long netMoney, long offlineMoney, int depthNum)
    {
        // Closes any open reward panel before the reward values below are recomputed.
        this.m_FlyFishPanelObj.SetActive(false);
        threeNeedMoneyList[0] = depthMoney;                      
        threeNeedMoneyList[1] = netMoney;
        threeNeedMoneyList[2] = offlineMoney;                    
        currentDepthNum = depthNum;
        //排序
        SortList();
        // SortList above sets currentNeedMoney. This call reads it to set the type and reward, and
        // ShowFlyFish then uses both.
        SetRadixRate();
        //判定类型
        ShowFlyFish();
    }
    //排序升级金额
    void SortList()
    {
        // Two-pass ascending bubble sort, which is enough for three items; e.g. 500, 300, 900
        // becomes 300, 500, 900.
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2 - i; j++)
            {
                if (threeNeedMoneyList[j] > threeNeedMoneyList[j + 1])
                {
                    long temp = threeNeedMoneyList[j + 1];
                    threeNeedMoneyList[j + 1] = threeNeedMoneyList[j];
                    threeNeedMoneyList[j] = temp;
                }
            }
        }
        // The middle of the three values, 500 in that example.
        currentNeedMoney = threeNeedMoneyList[1];
    }

    //当前金额计算
    void SetRadixRate() {
        // Reset first, so any depth outside the two bands below, whether under 200 or over 1000,
        // shows no fish.
        currentFlyFishType = 0;                                     //设置当前飞鱼类型 0无  1普通飞鱼 金飞鱼
        //初始显示机制 深度在200到300米之间
        if (currentDepthNum >= 200 && currentDepthNum < 300)
        {
            // Once the first fish has been collected, this sets lastShow to 1 on every call. The
            // else branch then always runs, and no fish appears again in this band.
            if ( PlayerAccountDB_NewMap.GetCollectFristFlyFish_NewMap == 1)
            {
                lastShow = 1;
                Debug.Log("收集过啦");
            }
            if (lastShow == 0)
            {
                // Range(0, 100) returns 0 to 99. Values 10–99 give a common fish 90% of the time,
                // and 0–9 give a gold fish 10% of the time.
                int probably = Random.Range(0, 100);
                if (probably >= 10)
                {
                    currentFlyFishType = 1;
                }
                else
                {
                    currentFlyFishType = 2;
                }
                lastShow = 1;
                // The reward in this band is half the median cost, e.g. 250 for a median of 500.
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
            //第一次取比例 金额与万米的比例
            currentDepthAndNeedMoneyRate = (float)PlayerAccountDB_NewMap.GetTheCoreMapAllCoin / currentNeedMoney;         //假设1万深   当前400s升级需要290  则返回  0.725714286   公式：比例=自身金额/对比金额
            currentDepthAndNeedMoneyRate *= 100f;     //概率    
            
            if (currentDepthAndNeedMoneyRate > 75)
            {
                currentFlyFishType = 0;
            }
            else if (currentDepthAndNeedMoneyRate > 55 )
            {
                // Within each band, greater depth pays a smaller share of the median (0.1 down to
                // 0.07) and shows a fish less often.
                if (currentDepthNum >= 300 && currentDepthNum <= 500) //300-500
                {
                    currentRadixRate = 0.1f;
                    int probably = Random.Range(0, 100);
                    // Here 24–99 (76 values) give no fish, 4–23 (20) a common fish and 0–3 (4) a
                    // gold fish.
                    if (probably > 23) currentFlyFishType = 0;
                    else if (probably > 3) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
                else if (currentDepthNum > 500 && currentDepthNum <= 700)
                {
                    currentRadixRate = 0.09f;
                    int probably = Random.Range(0, 100);
                    if (probably > 17) currentFlyFishType = 0;
                    else if (probably > 2) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
                else if (currentDepthNum > 700 && currentDepthNum <= 900)
                {
                    currentRadixRate = 0.08f;
                    int probably = Random.Range(0, 100);
                    if (probably > 6) currentFlyFishType = 0;
                    else if (probably > 1) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
                else if (currentDepthNum > 900 && currentDepthNum <= 1000)
                {
                    currentRadixRate = 0.07f;
                    int probably = Random.Range(0, 100);
                    // This branch has no gold case; only 0–2 give a fish, a common one, 3% of the
                    // time.
                    if (probably > 2) currentFlyFishType = 0;
                    else currentFlyFishType = 1;
                }
            }
            else if (currentDepthAndNeedMoneyRate > 45)
            {
                if (currentDepthNum >= 300 && currentDepthNum <= 500) //300-500
                {
                    currentRadixRate = 0.1f;
                    int probably = Random.Range(0, 100);
                    if (probably > 34) currentFlyFishType = 0;
                    else if (probably > 4) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
                else if (currentDepthNum > 500 && currentDepthNum <= 700)
                {
                    currentRadixRate = 0.09f;
                    int probably = Random.Range(0, 100);
                    if (probably > 28) currentFlyFishType = 0;
                    else if (probably > 3) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
                else if (currentDepthNum > 700 && currentDepthNum <= 900)
                {
                    currentRadixRate = 0.08f;
                    int probably = Random.Range(0, 100);
                    if (probably > 12) currentFlyFishType = 0;
                    else if (probably > 2) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
                else if (currentDepthNum > 900 && currentDepthNum <= 1000)
                {
                    currentRadixRate = 0.07f;
                    int probably = Random.Range(0, 100);
                    // Only 0 gives a gold fish here (1%), against 1–6 for a common fish (6%).
                    if (probably > 6) currentFlyFishType = 0;
                    else if (probably > 0) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
            }
            else if (currentDepthAndNeedMoneyRate > 25)
            {
                if (currentDepthNum >= 300 && currentDepthNum <= 500) //300-500
                {
                    currentRadixRate = 0.1f;
                    int probably = Random.Range(0, 100);
                    if (probably > 45) currentFlyFishType = 0;
                    else if (probably > 5) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
                else if (currentDepthNum > 500 && currentDepthNum <= 700)
                {
                    currentRadixRate = 0.09f;
                    int probably = Random.Range(0, 100);
                    if (probably > 39) currentFlyFishType = 0;
                    else if (probably > 4) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
                else if (currentDepthNum > 700 && currentDepthNum <= 900)
                {
                    currentRadixRate = 0.08f;
                    int probably = Random.Range(0, 100);
                    if (probably > 23) currentFlyFishType = 0;
                    else if (probably > 3) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
                else if (currentDepthNum > 900 && currentDepthNum <= 1000)
                {
                    currentRadixRate = 0.07f;
                    int probably = Random.Range(0, 100);
                    if (probably > 11) currentFlyFishType = 0;
                    else if (probably > 1) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
            }
            else if (currentDepthAndNeedMoneyRate >= 10)
            {
                if (currentDepthNum >= 300 && currentDepthNum <= 500) //300-500
                {
                    currentRadixRate = 0.1f;
                    int probably = Random.Range(0, 100);
                    // In this lowest band at 300–500: 57–99 give no fish (43%), 7–56 a common fish
                    // (50%) and 0–6 a gold fish (7%).
                    if (probably > 56) currentFlyFishType = 0;
                    else if (probably > 6) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
                else if (currentDepthNum > 500 && currentDepthNum <= 700)
                {
                    currentRadixRate = 0.09f;
                    int probably = Random.Range(0, 100);
                    if (probably > 50) currentFlyFishType = 0;
                    else if (probably > 5) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
                else if (currentDepthNum > 700 && currentDepthNum <= 900)
                {
                    currentRadixRate = 0.08f;
                    int probably = Random.Range(0, 100);
                    if (probably > 34) currentFlyFishType = 0;
                    else if (probably > 4) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
                else if (currentDepthNum > 900 && currentDepthNum <= 1000)
                {
                    currentRadixRate = 0.07f;
                    int probably = Random.Range(0, 100);
                    if (probably > 17) currentFlyFishType = 0;
                    else if (probably > 2) currentFlyFishType = 1;
                    else currentFlyFishType = 2;
                }
            }
        }


        //当前金额 = 当前能水变成的金钱 * 下一次升级的金额多少
        currentRadix = (long)(currentNeedMoney * currentRadixRate);
        
    }

    //显示飞鱼按钮
    void ShowFlyFish()
    {
        // Runs on every update, so video availability is checked when fish are decided, not when
        // the panel opens.
        CheckHaveVideo();
        if (currentFlyFishType == 1)        //普通飞鱼
        {
            if (UmengAnalytics.Instence != null)
            {
                UmengAnalytics.Instence.AnalyticsEvent("CommonFlyFishShowCount");

            }
            this.m_FlyFishList[0].SetActive(true);
            this.m_FlyFishList[1].SetActive(false);
            // 65–99 give ×3 (35%) and 0–64 give ×2 (65%). A gold fish always uses ×6, and when no
            // fish shows, the multiplier keeps its last value.
            int probably = Random.Range(0, 100);
            if (probably >= 65)
            {
                m_mulCount = 3;
            }
            else
            {
                m_mulCount = 2;
            }
        }
        else if (currentFlyFishType == 2)   //金飞鱼
        {
            if (UmengAnalytics.Instence != null)
            {
                UmengAnalytics.Instence.AnalyticsEvent("GoldFlyFishShowCount");
            }
            this.m_FlyFishList[1].SetActive(true);
            this.m_FlyFishList[0].SetActive(false);
            m_mulCount = 6;
        }
        else
        {
            this.m_FlyFishList[1].SetActive(false);
            this.m_FlyFishList[0].SetActive(false);
        }
        // Both labels are refreshed even when no fish shows.
        m_AddCoinText.text = "+" + UmengAnalytics.Instence.CoinRate(currentRadix);
        m_CollectMoreText.text = "COLLECT X" + m_mulCount;
    }
    //点击收集界面飞鱼  货币更新
    void clickFlyFishBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        //显示飞鱼面板
        m_FlyFishPanelObj.SetActive(true);
        // Records the first collect, which stops the fish from appearing in the 200–299 depth band
        // on later updates.
        PlayerAccountDB_NewMap.SetCollectFristFlyFish_NewMap(1);
        // Plays the animator state named after the multiplier, such as "Collect-3", so states for
        // 2, 3 and 6 must exist.
        m_CollectMoreAnimator.Play("Collect-" + m_mulCount);
        //隐藏飞鱼
        this.m_FlyFishList[1].SetActive(false);
        this.m_FlyFishList[0].SetActive(false);

        if (currentFlyFishType == 1)        //普通飞鱼
        {
            if (UmengAnalytics.Instence != null)
            {
                UmengAnalytics.Instence.AnalyticsEvent("ClickCommonFlyFishCount");
            }
        }
        else                               //金飞鱼
        {
            // Any type other than 1 reaches this branch and is counted as a gold fish click.
            if (UmengAnalytics.Instence != null)
            {
                UmengAnalytics.Instence.AnalyticsEvent("ClickGoldFlyFishCount");
            }
        }
    }

    /// <summary>
    /// 飞鱼界面按钮
    /// </summary>
    void ClickCollectBtn( )
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Pays the single reward; no multiplier applies here.
        UI_GameController_NewMap.Instence.RepatingAddCoin(currentRadix, false);
        if (UI_GameController_NewMap.Instence != null)
        {
            UI_GameController_NewMap.Instence.SetTextNumber();
        }
        m_FlyFishPanelObj.SetActive(false);
    }

    void ClickCollectDouble()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Set before the ad starts, so that OnEvent_ShowAD_Click knows a finished ad belongs to
        // this reward. The panel stays open until that event closes it.
        adEnum_newMap = AdEnum_NewMap.CollectX2_FlyCoin;
        AdmobModeCeShi.Instence.Jone();
    }






    //是否显示视频按钮
    void CheckHaveVideo()
    {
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
