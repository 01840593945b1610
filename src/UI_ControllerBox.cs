/*
 * Runs the reward chest panel. On enable it loads owned rod IDs from FishRodSaveDB, shows the
 * closed chest, hides the rewards, sets the ad button from video availability, and subscribes to
 * the ad result event. A finished ad that was requested as AdEnum.OpenBox opens the chest and
 * updates the daily-task and achievement counters. Half a second later SetChiXu rolls a prize,
 * stores it and shows the matching reward object. Closing shows the over panel, clears the stored
 * box flag, plays the close animation and deactivates the panel 0.1 s later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

///<summary> 宝箱界面控制 </summary>
public  class  UI_ControllerBox : MonoBehaviour
{
 
    /// <summary>
    /// Set in Awake to the instance that woke most recently.
    /// </summary>
    public static UI_ControllerBox Instence = null;

    public Text m_DepthNumText;
    public Text m_NetNumText;
    public Text m_LosNumText;
    public Text m_AddCoinText;

    /// <summary>
    /// ExtractPrize sets this index into AwardList: 0 net level, 1 depth level, 2 lost level, 3
    /// coins, 4 and 5 the rods with IDs 5 and 6. ShowAward reads it.
    /// </summary>
    public int index = 0;
   
 
    
    /// <summary>
    /// Reset to 0 on every roll, so upgrade and new-rod prizes credit nothing.
    /// </summary>
    public long AddCoin=0;

    public GameObject m_ClickToOver;

    public GameObject m_OpenBox;

    public GameObject CloseBox;

    public GameObject m_ChiXuBox;

    public GameObject m_LookAd;

    public GameObject m_Fangqi;

    public GameObject GongXi;

    /// <summary>
    /// Marks which request the next ad result belongs to; it is reset to None after any result, so
    /// an unrequested result does nothing.
    /// </summary>
    public AdEnum adEnum;

    public Animator m_BoxAnimator;

    //图片展示
    public List<GameObject> AwardList =new List<GameObject>();

    public List<int> OwnFishRodIdList =   new List<int>();


    public List<GameObject> m_CommonList = new List<GameObject>();

    public List<GameObject> m_ChriList = new List<GameObject>();

    





    void Awake()
    {
        UI_ControllerBox.Instence = this;
    }

    void OnEnable()
    {

        OwnFishRodIdList = FishRodSaveDB.Instance.GetDict();

        BoxCurrentState(1);

        m_ClickToOver.SetActive( false);
        GongXi.SetActive(false);
        SetNotShow();
        CheckHaveVideo();

        // The listener is added here and removed in OnDisable, so a hidden panel ignores ad
        // results.
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }

    void OnDisable()
    {
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }


    void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        if (arg0 == ShowResult_Ad.Finished)
        {


            // Only a finished ad tagged OpenBox opens the chest; other results still clear adEnum
            // below.
            if (adEnum== AdEnum.OpenBox)
            {
                BoxCurrentState(0);


                m_LookAd.SetActive(false);
              
                m_Fangqi.SetActive(false);
                m_ClickToOver.SetActive(true);

                // The prize is rolled only when SetChiXu runs 0.5 s later.
                Invoke("SetChiXu", 0.5f);

                if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.OpenBox))
                {
                    ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.OpenBox);
                }

                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdBox_Succeed");
                    UmengAnalytics.Instence.AnalyticsEvent("LookAllAds_Succeed");
                }

                AchiveTaskSaveDB.SetAllOpenBox(1);

            }
            


        }
        adEnum = AdEnum.None;

    }




    void BoxCurrentState(int index)
    {

        // While GetHaveDay is above 0, the m_ChriList variant is shown and every m_CommonList
        // object is hidden; otherwise it is the reverse. Either way only the object at index is
        // active: 1 on enable, 0 after the ad, 2 after the prize. m_ChriList must be at least as
        // long as m_CommonList.
        if (LimitActivitySaveDB.GetHaveDay() >0)
        {
            for (int i = 0; i < m_CommonList.Count; i++)
            {
                m_CommonList[i].SetActive(false);

                if (i == index)
                {
                    m_ChriList[i].SetActive(true);
                }
                else
                {
                    m_ChriList[i].SetActive(false);
                }
            }
        

        }
        else
        {

            for (int i = 0; i < m_CommonList.Count; i++)
            {
                m_ChriList[i].SetActive(false);
                if (i == index)
                {
                    m_CommonList[i].SetActive(true);
                }
                else
                {
                    m_CommonList[i].SetActive(false);
                }

            }

        }

       

    }


    //设置节点不显示
    void SetNotShow()
    {
        for (int i = 0; i < AwardList.Count; i++)
        {
            AwardList[i].SetActive(false);
        }

        m_LookAd.SetActive(true);

        m_Fangqi.SetActive(true );

       

    }


    //设置图片显示
    void SetAdd()
    {
        // Depth shows 30 m at level 1 plus 10 per level, so level 3 reads "50m". Net and lost text
        // show 3 + level − 1.
        m_DepthNumText.text = ((30 + (PlayerAccountDB.GetDepthLevel - 1) * 10)).ToString()+"m";
        m_NetNumText.text = ((3 + PlayerAccountDB.GetNetLevel - 1)).ToString() + "Fish";

        m_LosNumText.text = "+"+((3 + PlayerAccountDB.GetLostLevel - 1)).ToString()+"$/Min";

    }

    public void ClickLookAdOpenBox()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        adEnum =AdEnum.OpenBox;
        // The ad result comes back through GameUnityADEvent to OnEvent_ShowAD_Click.
        AdmobModeCeShi.Instence.Jone();
    }



    //开启宝箱
    void SetChiXu()
    {

        ExtractPrize();
        VoiceContorller.Instence.PlayKaiXiang();
      
        BoxCurrentState(2);



        GongXi.SetActive(true);

        ShowAward();


    }
 
    //获取奖品
    public void ExtractPrize()
    {

        AddCoin = 0;

        // The integer Range gives 0–99, so the bands are: 0–9 lost level, 10–19 depth, 20–29 net,
        // 30–34 rod 5, 35–39 rod 6, 40–99 coins.
        int probability=UnityEngine.Random.Range(0,100);

        if (probability < 10)//离线时间
        {
            UnityEngine.Debug.Log("离线");
            PlayerAccountDB.SetLostLevel();

            //展示界面

            index = 2;

            UI_GameController.Instence.SetTextNumber();
        }
        else if (probability < 20)//鱼线长度
        {
            UnityEngine.Debug.Log("鱼线");
            PlayerAccountDB.SetDepthLevel();
            index = 1;

            UI_GameController.Instence.SetTextNumber();

        }
        else if (probability < 30)//渔网大小
        {
            UnityEngine.Debug.Log("渔网");


            PlayerAccountDB.SetNetLevel();


            UI_GameController.Instence.SetTextNumber();
            //展示界面
            index =0;
        }
         else if (probability < 35)
         {
            UnityEngine.Debug.Log("传奇");
            // An already owned rod turns into three times LengthNeedMoney in coins: 1000 gives
            // 3000.
            if (this.OwnFishRodIdList.Contains(5))
            {

                AddCoin = (int)(UI_GameController.Instence.LengthNeedMoney * 3f);
                index =3 ;
            }
            else
            {
                this.OwnFishRodIdList.Add(5);

                // The whole updated list is written back.
                FishRodSaveDB.Instance.SaveTime(OwnFishRodIdList);

                //展示界面
                index = 4;
            }
        }

         else if (probability < 40)
         {
            UnityEngine.Debug.Log("宝石");
             if ( this.OwnFishRodIdList.Contains(6))
             {
                AddCoin = (int)(UI_GameController.Instence.LengthNeedMoney * 3f);
                index =3;
             }
             else
             {
                this.OwnFishRodIdList.Add(6);
                FishRodSaveDB.Instance.SaveTime(OwnFishRodIdList);
                index = 5;

             }

         }

             else
        {
            // The common prize is 2.2 times LengthNeedMoney, truncated by the int cast: 1001 gives
            // 2202.
            AddCoin = (int)(UI_GameController.Instence.LengthNeedMoney * 2.2f);
            index =3;
        }


        // Runs for every prize, passing 0 for upgrades and new rods.
        PlayerAccountDB.SetAllCoin(AddCoin);

        m_AddCoinText.text = "+"+  UmengAnalytics.Instence.CoinRate(AddCoin);

    }


    //奖品显示
    void ShowAward()
    {
        // Exactly the AwardList object at index is left active.
        for (int i = 0; i < AwardList.Count; i++)
        {

            if (i==index)
            {
                AwardList[i].SetActive(true);
            }
            else
            {
                AwardList[i].SetActive(false);
            }
        }
    }



    public void ClickToOver()
    {
        LoadOverScene(); 

    }



    //关闭宝箱
    public void LoadOverScene()
    {

        UI_GameController.Instence. m_OverPanel.SetActive(true);
        // The stored box flag is cleared only when it equals 1.
        if (PlayerAccountDB.GetHaveBox==1)
        {
            PlayerAccountDB.SetHaveBox(0);

        }
        m_BoxAnimator.Play("CloseBox");
        // Deactivation waits 0.1 s after the close animation starts; OnDisable then unsubscribes.
        Invoke("ClosePanel", 0.1f);
       
    }

    private void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }

    //取消按钮
    public void ClickCansle()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        LoadOverScene();
    }



    //检查是否有视频
    void CheckHaveVideo()
    {
        // Runs after SetNotShow has switched the ad button on, so the video flag decides its final
        // state.
        if(ASCSDKInterface.Instance.GetVideoFlag())
        {
            m_LookAd.SetActive(true);
        }
        else
        {
            m_LookAd.SetActive(false);
        }

    }



}
