/*
 * Pays coins for time away. Each return works out AddCoinCount from the stored departure time and
 * the player's level, then offers it in a panel. The plain button pays it once; the double button
 * starts an ad, and the ad result event pays twice the amount. The departure time is saved on
 * leaving only when the network is reachable.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

/// <summary>
/// Grants coins for time away. SaveDate toggles the enter/exit flag; start and each pause or resume
/// call it only when they change the state, so each call is a return or a departure.
/// </summary>
public class OffLine : MonoBehaviour
{
    static public OffLine Instence = null;

    public GameObject m_OffLinePanel;
    public GameObject m_doubleBtnObj;
    public Text m_AddLineCoinText;
    public Text m_OffLineCoinText;
    //离线获得的钱
    public long AddCoinCount;
    public Text mLogTxt;
    private StringBuilder m_sLog = new StringBuilder();

    public AdEnum adEnum;

    void Awake()
    {
        Instence = this;
    }
    void Start()
    {
        Application.targetFrameRate = 60;
        // Removed in OnDestroy, so a destroyed instance no longer receives ad results.
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
        CheckHaveVideo();
        // If the stored state is "away" (GetEnterGame 1), this call counts as the return for this
        // launch.
        OnApplicationPause(false);
    }

    void OnDestroy()
    {
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }

    private void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        // Only a finished ad requested for the offline double pays out; adEnum is reset for any
        // result.
        if (arg0 == ShowResult_Ad.Finished)
        {
            if (adEnum == AdEnum.CollectX2_Offline)
            {
                UI_GameController.Instence.RepatingAddCoin(AddCoinCount * 2, false);
                m_OffLinePanel.SetActive(false);
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdOfflineCollect_Succeed");
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdOffline_Succeed");
                }
            }

        }
        adEnum = AdEnum.None;
    }

    private void ShowMsg(string msg)
    {
        m_sLog.AppendLine(string.Format("{0}  {1}", Time.time, msg));
        if (mLogTxt != null)
            mLogTxt.text = m_sLog.ToString();
    }

    /// <summary>
    /// A pause while in the game is a departure and a resume after one a return; a repeated call,
    /// such as the engine's resume call at start, leaves GetEnterGame as it is.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        // GetEnterGame 0 means in game. In game, a pause (true) matches and records a departure.
        // While away (1), a resume (false) matches and records a return.
        if (pause == (PlayerAccountDB.GetEnterGame == 0))
        {
            SaveDate();
        }
    }

    public void SaveDate()
    {
        Debug.Log(55555);
        Debug.Log(PlayerAccountDB.GetEnterGame+"*****");
        if (PlayerAccountDB.GetEnterGame == 0)
        {
            PlayerAccountDB.SetEnterGame(1);
            // Clears the already-added flag on each departure, so the next return can pay again.
            if (PlayerAccountDB.GetYetAddOffLineCoin == 1)
            {
                PlayerAccountDB.SetYetAddOffLineCoin(0);
            }
            Debug.Log("出old");

        }
        else
        {
            PlayerAccountDB.SetEnterGame(0);
            Debug.Log(PlayerAccountDB.GetEnterGame+"+++++");
            Debug.Log("进old");

        }
        Debug.Log(PlayerAccountDB.GetEnterGame+"/////");

        // The very first call only marks the first entry; it neither pays nor saves a time.
        if (PlayerAccountDB.GetFirstEnter == 0)
        {
            Debug.Log("diyici");
            PlayerAccountDB.SetFirstEnterGame(1);
        }
        else
        {
            Debug.Log(PlayerAccountDB.GetEnterGame+"jiuleixing");
            if (PlayerAccountDB.GetEnterGame == 0)
            {
                Debug.Log("无网络+old");
                // Without a network the amount is only written to m_OffLineCoinText, the panel
                // stays closed, and the stored departure time is kept.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    CacluOffLineCoin();

                    if (UI_UnityAds.Instance != null)
                    {
                        UI_UnityAds.Instance.OfflineSNoNetWork();
                    }
                    if (AddCoinCount <= 0)
                    {
                        m_OffLineCoinText.text = string.Empty;
                    }
                    else
                    {
                        m_OffLineCoinText.text = "+" + UmengAnalytics.Instence.CoinRate(AddCoinCount);
                    }
                }
                else
                {
                    CacluOffLineCoin();
                    // The time away is paid once: the next return counts from the next departure.
                    PlayerPrefs.SetString(PlayerLevelTimeDB.OldMapDateKey, "");

                    if (AddCoinCount <= 0)
                    {
                        m_OffLinePanel.SetActive(false);
                    }
                    else
                    {
                        m_OffLinePanel.SetActive(true);
                        m_AddLineCoinText.text = "+" + UmengAnalytics.Instence.CoinRate(AddCoinCount);
                    }
                }
            }
            else
            {
                Debug.Log("chu+old");

                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    // The departure time is stored only when the network is reachable.
                    PlayerLevelTimeDB.Instance.SaveUseEnegyDate();
                }
            }
        }
    }

    private void CacluOffLineCoin()
    {
        // A reward still on show is kept when the player leaves and comes back before collecting.
        if (m_OffLinePanel.activeSelf) return;
        // Below 180 the value divided by 60 is at most 2, so nothing is paid; values of 240 * 60
        // or more are capped at 4 * 60 * 60.
        int timeOffLine = PlayerLevelTimeDB.Instance.GetAddEnegy();

        Debug.Log(timeOffLine+"old");
        if (timeOffLine / 60 <= 2)
        {
            AddCoinCount = 0;
        }
        else
        {
            if (timeOffLine / 60 >= 240)
            {
                timeOffLine = 4 * 60 * 60;
            }
            // The multiplier is cut to a whole number. At level 0 it is 13.6, so 13, and a value
            // of 600 gives 10 * 13 = 130 coins.
            AddCoinCount = (timeOffLine / 60) * (long)(13.6f * Mathf.Pow(2.72f, 0.2075f * PlayerAccountDB.GetLostLevel));
        }
    }

    public void ClickCollectBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        UI_GameController.Instence.RepatingAddCoin(AddCoinCount, false);
        if (UI_GameController.Instence != null)
            UI_GameController.Instence.SetTextNumber();
        m_OffLinePanel.SetActive(false);
    }


    public void ClickCollectDouble()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // The ad kind is set both here and on UI_UnityAds; the coins are paid later in
        // OnEvent_ShowAD_Click.
        adEnum = AdEnum.CollectX2_Offline;
        AdmobModeCeShi.Instence.Jone();
        UI_UnityAds.Instance.CurrentAdEnum = AdEnum.CollectX2_Offline;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Collect_OfflineX2();
        }
    }

    void CheckHaveVideo()
    {
        // Checked once at start: the double button shows only if a video was available then.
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
