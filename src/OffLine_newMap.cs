/*
 * Pays coins for time spent away from the new map. A stored enter flag tracks whether the player
 * is in or out. Leaving saves a timestamp through PlayerLevelTimeDB when the network is reachable,
 * and returning computes AddCoinCount from the elapsed time and shows it either in the collect
 * panel or, when offline, in a text label. The reward is paid through UI_GameController_NewMap,
 * singly by ClickCollectBtn or doubled when an ad event reports Finished while adEnum marks the
 * offline request.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

/// <summary>
/// 新地图的离线收益脚本
/// </summary>
public class OffLine_newMap : MonoBehaviour
{
    public static OffLine_newMap Instence = null;

    //离线收益现实面板
    public GameObject m_OffLinePanel;
    public GameObject m_doubleBtnObj;  //双倍
    public Text m_AddLineCoinText; //计算的收益
    public Text m_OffLineCoinText; //单倍收集
    public long AddCoinCount; //计算的收益

    public Text mLogTxt;//广告打印信息

    private StringBuilder m_sLog = new StringBuilder();
    public AdEnum_NewMap adEnum;//广告状态枚举

    private void Awake()
    {
        Instence = this;
    }
    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 60;
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);//广告
        CheckHaveVideo();
        // Treats launch as a resume, so a saved leave flag triggers the offline reward right away.
        OnApplicationPause(false);
    }

    void OnDestroy()
    {
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }
    void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        if (arg0 == ShowResult_Ad.Finished && adEnum == AdEnum_NewMap.CollectX2_Offline)//离线收益x2
        {
            UI_GameController_NewMap.Instence.RepatingAddCoin(AddCoinCount * 2, false);
            m_OffLinePanel.SetActive(false);

            if (UmengAnalytics.Instence != null)
            {
                //广告事件
                UmengAnalytics.Instence.AnalyticsEvent("NewLookAdOfflineCollect_Succeed");
                UmengAnalytics.Instence.AnalyticsEvent("LookAdOffline_Succeed");
            }
        }
        // Cleared on every result, including skips and failures, so a later ad event cannot pay
        // this reward.
        adEnum = AdEnum_NewMap.None;//执行完广告置空
    }

    private void ShowMsg(string msg)
    {
        // Each message is appended with Time.time, and the whole log is rewritten to mLogTxt when
        // that field is assigned.
        m_sLog.AppendLine(string.Format("{0}  {1}", Time.time, msg));
        if (mLogTxt != null)
        {
            mLogTxt.text = m_sLog.ToString();
        }
    }

    /// <summary>
    /// SaveDate flips the stored enter flag, so it runs only when the call changes the state: a
    /// pause after entering is a leave, a resume after leaving an enter; repeated calls do nothing.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause == (PlayerAccountDB_NewMap.GetTheCoreMapEnterGame == 0))
        {
            SaveDate();
        }
    }

    public void SaveDate()
    {
        Debug.Log("进游戏出游戏调用");
        //进游戏的时候根据此判断是否进去过
        if (PlayerAccountDB_NewMap.GetTheCoreMapEnterGame == 0)
        {
            PlayerAccountDB_NewMap.SetTheCoreMapEnterGame(1);
            Debug.Log("出");
        }
        else
        {
            PlayerAccountDB_NewMap.SetTheCoreMapEnterGame(0);
            Debug.Log("进");
        }
        //第一次安装游戏打开离线收益，无网络会报错
        if (PlayerAccountDB_NewMap.GetTheCoreMapFirstEnter == 0)//第一次安装游戏打开然后返回桌面出游戏了会崩溃。。。   解决办法，初始时将值置1,不执行，若第一次执行不保存数据，第二次执行会保存数据
        {
            Debug.Log("第一次安装游戏打开");
            PlayerAccountDB_NewMap.SetTheCoreMapFirstEnterGame(1);
            return;
        }
        if (PlayerAccountDB_NewMap.GetTheCoreMapEnterGame == 0)//进游戏
        {
            Debug.Log("qqqqq");
            // With no connection the amount goes to m_OffLineCoinText instead of the panel, and
            // the saved departure time is not cleared.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            { 
                //没网情况下
                Debug.Log("无网络++++++++");
                //有离线时间才生效
                CacluOffLineCoin();
                //广告
                if (UI_UnityAds.Instance != null)
                {
                    UI_UnityAds.Instance.OfflineSNoNetWork();
                }
                if (AddCoinCount <= 0)
                {
                    //不显示
                    m_OffLineCoinText.text = string.Empty;
                }
                else
                {
                    m_OffLineCoinText.text = "+" + UmengAnalytics.Instence.CoinRate(AddCoinCount);
                }

            }
            else
            {
                //有网情况下
                Debug.Log("*****");
                //有离线时间才生效
                CacluOffLineCoin();
                // The time away is paid once: the next return counts from the next departure.
                PlayerPrefs.SetString(PlayerLevelTimeDB.NewMapDateKey, "");
                if (AddCoinCount <= 0)
                {
                    //不显示
                    m_OffLinePanel.SetActive(false);
                }
                else
                {
                    m_OffLinePanel.SetActive(true);
                    m_AddLineCoinText.text = "+" + UmengAnalytics.Instence.CoinRate(AddCoinCount);
                }
            }
         
        }
        else //出游戏
        {
            Debug.Log("zzzzz");
            if (Application.internetReachability != NetworkReachability.NotReachable)//有网才保存
            {
                PlayerLevelTimeDB.Instance.SaveNewMapDate();
            }
            
        }
    }

    void CacluOffLineCoin()
    {
        // A reward still on show is kept when the player leaves and comes back before collecting.
        if (m_OffLinePanel.activeSelf) return;
        int timeOffLine = PlayerLevelTimeDB.Instance.GetNewMapOfflineTime();
        Debug.Log(timeOffLine + "jiange");
        // The time is treated as seconds and compared in whole minutes: 179 s gives 2 and pays
        // nothing, while 180 s gives 3 and pays.
        if (timeOffLine / 60 <= 2)
        {
            AddCoinCount = 0;//量少的时候为0，不显示
        }
        else {
            // Anything from 240 minutes up is counted as 14400 s, which is exactly 240 minutes.
            if (timeOffLine / 60 >= 240)
            {
                timeOffLine = 3600 * 4;
            }
            // Per-minute coins are 13.6*2.72^(0.2075*level), cut to a whole number; at level 0 that is 13,
            // so 10 minutes give 130.
            AddCoinCount = timeOffLine / 60 * ((long)(13.6f * Mathf.Pow(2.72f, 0.2075f * PlayerAccountDB_NewMap.GetTheCoreMapLostLevel)));
        }
        Debug.Log(AddCoinCount + "qianshu");
    }
    //离线收取
    public void ClickCollectBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        if (UI_GameController_NewMap.Instence != null)
        {
            // Pays the single amount, and the panel then closes; since CacluOffLineCoin skips
            // while the panel is shown, a new amount can be computed only after this.
            UI_GameController_NewMap.Instence.RepatingAddCoin(AddCoinCount, false);
            UI_GameController_NewMap.Instence.SetTextNumber();
        }
        m_OffLinePanel.SetActive(false);
    }

    /// <summary>
    /// 离线广告双倍
    /// </summary>
    public void ClickCollectDouble()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Only marks the request; the doubled pay arrives later in OnEvent_ShowAD_Click.
        adEnum = AdEnum_NewMap.CollectX2_Offline;
        AdmobModeCeShi.Instence.Jone();//进游戏
        UI_UnityAds.Instance.CurrentAdEnum = AdEnum.CollectX2_Offline;   //默认情况下是离线收益
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Collect_OfflineX2();
        }
    }  
    void CheckHaveVideo()
    {
        // Checked once from Start, so the double button's visibility does not follow later changes
        // in video availability.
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
