/*
 * Drives one entry on the level map: its locked or unlocked look, offline earnings, a boss badge
 * with countdown, and the buttons that move to it, show a hint or enter it. OnEnable routes by
 * ItemId to map_1, map_2 or map_other. Map 1 always shows its open view, map 2 does so once the
 * new-map lock flag is 1, and any other id stays locked. Player and boss positions use ItemId − 1,
 * so position 0 is map 1 and position 1 is map 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Map_Item : MonoBehaviour
{
    public GameObject m_unlockObj;
    public GameObject m_unlockBgObj;
    public Button m_hintBtn;
    public GameObject m_lockObj;
    public GameObject m_enterBtnObj;
    public GameObject m_earnBgObj;
    public GameObject m_bossObj;
    public Button m_enterBtn;
    public Button m_bgBtn;
    public Text m_bossTimerText;
    public Text m_offlineCoinText;
    public Image m_bossImage;
    public Sprite m_commonBossSprite;
    public Sprite m_heightBossSprite;
    /// <summary>
    /// 1 and 2 select the two playable maps; any other value shows only the locked view.
    /// </summary>
    public int ItemId = 1;
    long AddCoinCount;

    void OnEnable()
    {
        LoadItemDB();
    }
    void Start()
    {
        m_hintBtn.onClick.AddListener(ClickHintBtn);
        m_enterBtn.onClick.AddListener(ClickEnterBtn);
        m_bgBtn.onClick.AddListener(ClickBgBtn);
    }

    /// <summary>
    /// 初始化地图信息
    /// </summary>
    private void LoadItemDB()
    {
        if (ItemId == 1)
        {
            map_1();
        }
        else if (ItemId == 2)
        {
            map_2();
        }
        else
        {
            map_other();
        }
    }

    /// <summary>
    /// 初始化第1个图
    /// </summary>
    void map_1()
    {
        m_unlockObj.SetActive(false);
        m_lockObj.SetActive(true);
        int offlineTime = PlayerLevelTimeDB.Instance.GetAddEnegy();
        // offlineTime / 60 is whole minutes, so up to 179 s (2 minutes) shows no earnings, while
        // 180 s shows them.
        if (offlineTime / 60 <= 2)
        {
            AddCoinCount = 0;
            m_earnBgObj.SetActive(false);
        }
        else
        {
            m_earnBgObj.SetActive(true);
            // Earnings stop growing after 240 minutes; 14400 is that cap in seconds.
            if (offlineTime / 60 >= 240)
            {
                offlineTime = 14400;
            }
            // The per-minute rate is 13.6 × 2.72^(0.2075 × lost level), truncated to long. At
            // level 0 this is 13, so 10 minutes give 130 coins.
            AddCoinCount = (offlineTime / 60) * (long)(13.6f * Mathf.Pow(2.72f, 0.2075f * PlayerAccountDB.GetLostLevel));
            m_offlineCoinText.text = UmengAnalytics.Instence.CoinRate(AddCoinCount);
        }
        // The background button, which moves the map view here, is disabled for the map the player
        // is already on.
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            m_bgBtn.enabled = false;
        }
        // The boss badge appears only on the map whose position matches the stored boss position;
        // id 701 uses the common sprite and any other id the higher one.
        if (PlayerAccountDB.GetcurrentHaveBoss == 1)
        {
            if (PlayerAccountDB.GetcurrentBossPst == 0)
            {
                m_bossObj.SetActive(true);
                if (PlayerAccountDB.GetcurrentBossId == 701)
                {
                    m_bossImage.sprite = m_commonBossSprite;
                }
                else
                {
                    m_bossImage.sprite = m_heightBossSprite;
                }

                //AddTimer
                InvokeRepeating("CaulateBossShowTimer", 0, 1);
            }
            else
            {
                m_bossObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 初始化第2个图
    /// </summary>
    void map_2()
    {

        if (PlayerAccountDB.GetTheCoreMapLock == 1)
        {
            int offlineTime = PlayerLevelTimeDB.Instance.GetNewMapOfflineTime();
            if (offlineTime / 60 <= 2)
            {
                AddCoinCount = 0;
                m_earnBgObj.SetActive(false);
            }
            else
            {
                m_earnBgObj.SetActive(true);
                if (offlineTime / 60 >= 240)
                {
                    offlineTime = 14400;
                }
                // Same formula as map 1, but driven by the new map's lost level.
                AddCoinCount = (offlineTime / 60) * (long)(13.6f * Mathf.Pow(2.72f, 0.2075f * PlayerAccountDB_NewMap.GetTheCoreMapLostLevel));
                m_offlineCoinText.text = UmengAnalytics.Instence.CoinRate(AddCoinCount);
            }
            m_unlockObj.SetActive(false);
            m_lockObj.SetActive(true);
            if (PlayerAccountDB.GetcurrentPlayerPst == 1)
            {
                m_bgBtn.enabled = false;
            }
            if (PlayerAccountDB.GetcurrentHaveBoss == 1)
            {
                if (PlayerAccountDB.GetcurrentBossPst == 1)
                {
                    m_bossObj.SetActive(true);
                    if (PlayerAccountDB.GetcurrentBossId == 701)
                    {
                        m_bossImage.sprite = m_commonBossSprite;
                    }
                    else
                    {
                        m_bossImage.sprite = m_heightBossSprite;
                    }
                    //AddTimer
                    InvokeRepeating("CaulateBossShowTimer", 0, 1);
                }
                else
                {
                    m_bossObj.SetActive(false);
                }
            }
        }
        else
        {
            m_unlockObj.SetActive(true);
            m_lockObj.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化除了第一二个图
    /// </summary>
    void map_other()
    {
        m_unlockObj.SetActive(true);
        m_lockObj.SetActive(false);
    }

    private void CaulateBossShowTimer()
    {
        // Called once a second while a boss is shown; when the remaining time reaches 0, the
        // repeat is cancelled and the badge hidden.
        int bosstime = DayTaskSaveDB.GetBossHaveTime();
        if (bosstime == 0)
        {
            CancelInvoke("CaulateBossShowTimer");
            m_bossObj.SetActive(false);
        }
        else
        {
            if (bosstime / 60 == 0)
            {
                m_bossTimerText.text = bosstime + "s";
            }
            else
            {
                // Minutes and seconds are shown without padding, so 125 s reads 2m5s; below 60 s
                // only seconds are shown.
                m_bossTimerText.text = (bosstime / 60) + "m" + (bosstime % 60) + "s";
            }
        }
    }


    /// <summary>
    /// 可以点击进入状态显示
    /// </summary>
    public void CanEnterState()
    {
        m_bgBtn.enabled = false;
        // Both delays are 2.8 s, so the enter button appears, or the background button returns,
        // after the same wait.
        Invoke("ShowEnter", 2.8f);
    }

    private void ShowEnter()
    {
        m_enterBtnObj.SetActive(true);
    }

    /// <summary>
    /// 隐藏进入按鈕
    /// </summary>
    public void CanShowEnterState()
    {
        m_enterBtnObj.SetActive(false);
        Invoke("BtnEable", 2.8f);
    }

    private void BtnEable()
    {
        m_bgBtn.enabled = true;
    }



    //点击一级背景，移动
    void ClickBgBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_bgBtn.enabled = false;
        // Tells the map which item to move to before the animation starts.
        UI_Level_Map.Instence.numberMove ++;
        UI_Level_Map.Instence.currentPstNum = ItemId;
        UI_Level_Map.Instence.Playnimator();
    }
    //点击进入
    void ClickEnterBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Stores ItemId − 1, the player position that map_1 and map_2 compare against.
        PlayerAccountDB.SetcurrentPlayerPst(ItemId - 1);
        UI_Level_Map.Instence.ClickEnterBtn();
    }
    //点击提示
    void ClickHintBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_unlockBgObj.SetActive(true);
        // Disabled while the hint shows, so a second click cannot queue another CloseHint;
        // CloseHint re-enables it after 3 s.
        m_hintBtn.enabled = false;
        Invoke("CloseHint", 3f);
    }

    private void CloseHint()
    {
        m_unlockBgObj.SetActive(false);
        m_hintBtn.enabled = true;
    }
}
