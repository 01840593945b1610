/*
 * Runs the reward box panel that opens after a rewarded ad. Opening the panel resets it to the
 * closed box with the ad and give-up buttons showing. ClickLookAdOpenBox marks the pending reward
 * and requests an ad. A Finished result arriving through SystemCommonEvent opens the box, and half
 * a second later SetChiXu draws a prize, saves it through PlayerAccountDB_NewMap and shows it.
 * Either exit button shows the over panel, plays the close animation and hides this panel 0.1 s
 * later.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class UI_ControllerBox_NewMap : MonoBehaviour {
    #region 充电宝面板

    #region 单例
    /// <summary>
    /// Awake overwrites this on each run, so it refers to the most recently woken panel.
    /// </summary>
    public static UI_ControllerBox_NewMap Instence = null;
    private void Awake()
    {
        Instence = this;
    }

    #endregion

    #region 注释
    [Header("深度数值")]
    public Text m_DepthNumText;
    [Header("渔网数值")]
    public Text m_NetNumText;
    [Header("离线数值")]
    public Text m_LosNumText;
    [Header("增加鱼的金币数值")]
    public Text m_AddCoinText;
    /// <summary>
    /// Set by ExtractPrize and read by ShowAward: 0 net, 1 depth, 2 offline, 3 coins, so AwardList
    /// must be ordered to match.
    /// </summary>
    [HideInInspector]
    public int index;
    [HideInInspector]
    public long AddCoin;
    [HideInInspector]
    public List<GameObject> AwardList = new List<GameObject>();
    public GameObject m_ClickToOver;
    public GameObject m_OpenBox;
    public GameObject CloseBox;
    public GameObject m_ChiXuBox;
    public GameObject m_LookAd;
    public GameObject m_Fangqi;
    public GameObject GongXi;   
    [HideInInspector]
    public List<int> OwnFishRodIdList = new List<int>();
    [HideInInspector]
    public AdEnum_NewMap adEnum_NewMap;
    [Header("常规样式")]
    public List<GameObject> m_CommonList = new List<GameObject>();
    [Header("超级会员样式")]
    public List<GameObject> m_ChriList = new List<GameObject>();
    [Space(15)]
    public Animator m_BoxAnimator;

    #endregion
    
    /// <summary>
    /// Each time the panel opens it resets to the closed-box state, with rewards hidden and the ad
    /// and give-up buttons shown. The ad listener is added on every enable and removed on disable.
    /// </summary>
    private void OnEnable()
    {
        OwnFishRodIdList = FishRodSaveDB.Instance.GetDict();
        BoxCurrentState(1);
        m_ClickToOver.SetActive(false);
        GongXi.SetActive(false);
        SetNotShow();
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }

    private void OnDisable()
    {
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }

    #region 广告回调
    /// <summary>
    /// Opens the box only for a Finished result while OpenBox is pending; every result then clears
    /// the pending reward, so a later ad event cannot open it again.
    /// </summary>
    void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        if (arg0 == ShowResult_Ad.Finished)
        {
            print("广告成功");
            #region 看视频宝箱
            if (adEnum_NewMap == AdEnum_NewMap.OpenBox)
            {
                BoxCurrentState(0);
                m_LookAd.SetActive(false);
                m_Fangqi.SetActive(false);


                m_ClickToOver.SetActive(true);

                // Invoke finds the method by name, so the string must match SetChiXu.
                Invoke("SetChiXu", 0.5f);

                #region 每日任务
                
                // The daily task is counted only when today's task list includes OpenBox.
                if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.OpenBox))
                {
                    ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.OpenBox);
                }
                #endregion
                #region 友盟统计
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("NewLookAdBox_Succeed");
                    UmengAnalytics.Instence.AnalyticsEvent("LookAllAds_Succeed");
                }
                #endregion
                #region 任务
                AchiveTaskSaveDB_NewMap.SetAllOpenBox_NewMap(1);
                #endregion
            }
            #endregion
        }

        adEnum_NewMap = AdEnum_NewMap.None;
    }
    #endregion

    #region 打开箱子状态
    /// <summary>
    /// index picks the single entry to show: 1 on opening, 0 after the ad, 2 after the prize. The
    /// member style is used while GetHaveDay() &gt; 0. The loop runs to m_CommonList.Count, so
    /// m_ChriList needs at least that many entries.
    /// </summary>
    void BoxCurrentState(int index)
    {
        if (LimitActivitySaveDB.GetHaveDay() > 0)
        {
            for (int a = 0; a < m_CommonList.Count; a++)
            {
                m_CommonList[a].SetActive(false);
                if (a == index)
                {

                    m_ChriList[a].SetActive(true);
                }
                else
                {
                    m_ChriList[a].SetActive(false);
                }
            }
        }
        else
        {
            for (int a = 0; a < m_CommonList.Count; a++)
            {
                m_ChriList[a].SetActive(false);
                if (a == index)
                {

                    m_CommonList[a].SetActive(true);
                }
                else
                {
                    m_CommonList[a].SetActive(false);
                }
            }
        }
    }
    #endregion

    #region 无道具奖励
    void SetNotShow()
    {
        for (int a = 0; a < AwardList.Count; a++)
        {
            AwardList[a].SetActive(false);
        }
        m_LookAd.SetActive(true);
        m_Fangqi.SetActive(true);
    } 
    #endregion

    #region 设置加成
    void SetAdd()
    {
        // With default levels 3, 4 and 3, this shows 50m, 6Fish and +5$/Min.
        m_DepthNumText.text = (30 + (PlayerAccountDB_NewMap.GetTheCoreMapDepthLevel - 1) * 10).ToString() + "m";
        m_NetNumText.text = (3 + PlayerAccountDB_NewMap.GetTheCoreMapNetLevel - 1).ToString() + "Fish";
        m_LosNumText.text = "+" + (3 + PlayerAccountDB_NewMap.GetTheCoreMapLostLevel - 1).ToString() + "$/Min";
    }
    #endregion


    #region 点击按钮

    #region 点击看视频开箱子
    public void ClickLookAdOpenBox()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Set before the request so the ad callback knows which reward to grant.
        adEnum_NewMap = AdEnum_NewMap.OpenBox;
        AdmobModeCeShi.Instence.Jone();
    }
    #endregion

    #region 延迟操作
    void SetChiXu()
    {
        ExtractPrize();
        VoiceContorller.Instence.PlayKaiXiang();
        BoxCurrentState(2);
        GongXi.SetActive(true);
        ShowAward();
    }
    #endregion

    #region 抽取道具
    public void ExtractPrize()
    {
        AddCoin = 0;
        // The integer Range excludes 100, giving 0 to 99. Rolls 0 to 9 pick offline, 10 to 19
        // depth, 20 to 29 net, and 30 to 99 coins, so coins win 70% of the time.
        int probability = UnityEngine.Random.Range(0, 100);
        if(probability<10)
        {
            Debug.Log("离线");
            PlayerAccountDB_NewMap.SetTheCoreMapLostLevel();
            index = 2;
            UI_GameController_NewMap.Instence.SetTextNumber();
        }
        else if(probability<20)
        {
            Debug.Log("鱼线");

            PlayerAccountDB_NewMap.SetTheCoreMapDepthLevel();
            index = 1;
            UI_GameController_NewMap.Instence.SetTextNumber();
        }
        else if(probability<30)
        {
            Debug.Log("渔网");

            PlayerAccountDB_NewMap.SetTheCoreMapNetLevel();
            UI_GameController_NewMap.Instence.SetTextNumber();
            index = 0;
        }
        else
        {
            // Truncated to int; for example, a LengthNeedMoney of 50 gives 110.
            AddCoin =(int)(UI_GameController_NewMap.Instence.LengthNeedMoney*2.2f);
            index = 3;
        }

        // Level prizes leave AddCoin at 0, so this call adds nothing and the text below shows the
        // formatted zero.
        PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(AddCoin);

        m_AddCoinText.text = "+" + UmengAnalytics.Instence.CoinRate(AddCoin);

    }
    #endregion

    #region 奖品显示
    void ShowAward()
    {
        for (int a = 0; a < AwardList.Count; a++)
        {
            if (index == a)
            {
                AwardList[a].SetActive(true);
            }
            else
            {
                AwardList[a].SetActive(false);
            }
        }
    }
    #endregion

    #region 点击结束界面
    public void ClickToOver()
    {
        LoadOverScene();
    }

    public void LoadOverScene()
    {       
        UI_GameController_NewMap.Instence.m_OverPanel.SetActive(true);        
        // Clears the flag through PlayerAccountDB, not through the HaveBox accessors of
        // PlayerAccountDB_NewMap.
        if (PlayerAccountDB.GetHaveBox == 1)
        {
            PlayerAccountDB.SetHaveBox(0);
        }

        m_BoxAnimator.Play("CloseBox");
        // Deactivation waits 0.1 s after starting CloseBox; deactivating then runs OnDisable,
        // which removes the ad listener.
        Invoke("ClosePanel",.1f);
    }
    void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }

    #endregion

    #region 点击取消看视频
    public void ClickCansle()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        LoadOverScene();
    }
    #endregion
    #endregion

    #endregion 
}
