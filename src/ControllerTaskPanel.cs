/*
 * Runs a task panel that lists day and achievement tasks for two maps and lets the player claim
 * every finished reward at double value after watching an ad. Each time the panel is enabled, it
 * resets the per-map coin totals and the item lists, then waits 0.2 seconds before CheckHaveAward
 * reads them, shows or hides the claim-all button and calls SortList to lay the items into fixed
 * slots. The button starts an ad. A finished ad event opens the coin animation and passes the
 * doubled total to m_GotTaskAward. ClickOneKeyGotAward then claims each listed item on both maps,
 * credits the doubled totals, refreshes the UI and cleans up the animation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ControllerTaskPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach the panel once it has woken.
    /// </summary>
    public static ControllerTaskPanel Instence = null;

    public Button m_getAllClickBtn;//领取所有已经完成的奖励
    public GameObject m_getAllAwardObj;
    public Transform m_dayTitle;
    public Transform m_achiveTitle;

    /// <summary>
    /// Items in the HaveAward lists are the ones the one-key claim pays out and clears; the
    /// NotHaveAward lists are only used to order the display. The _NewMap lists and total mirror
    /// these for the second map.
    /// </summary>
    public List<DayTaskItem> HaveAwardDayItemList = new List<DayTaskItem>();
    public List<AchiveTaskItem> HaveAwardAchiveItemList = new List<AchiveTaskItem>();
    public List<DayTaskItem> NotHaveAwardDayItemList = new List<DayTaskItem>();
    public List<AchiveTaskItem> NotHaveAwardAchiveItemList = new List<AchiveTaskItem>();

    public List<DayTaskItem> HaveAwardDayItemList_NewMap = new List<DayTaskItem>();
    public List<AchiveTaskItem> HaveAwardAchiveItemList_NewMap = new List<AchiveTaskItem>();
    public List<DayTaskItem> NotHaveAwardDayItemList_NewMap = new List<DayTaskItem>();
    public List<AchiveTaskItem> NotHaveAwardAchiveItemList_NewMap = new List<AchiveTaskItem>();

    /// <summary>
    /// Coin totals waiting to be claimed, one per map; the one-key claim pays each at double and
    /// then zeroes it.
    /// </summary>
    public long AllCanAwardCoin = 0;
    public long AllCanAwardCoin_NewMap = 0;

    public AchiveTaskItem m_FinishTaskItem;
    public List<Sprite> m_coinSpriteList;

    public Text m_Map_1AllCoinText;
    public Text m_Map_2AllCoinText;

    #region 一键领取任务奖励相关
    public AdEnum adEnum = AdEnum.None;
    public GameObject m_AddCoinPanel;
    /// <summary>
    /// The animator copy made for each one-key claim; SetOneKeyAward plays it and DestoryCoin
    /// destroys it one second later.
    /// </summary>
    private Animator m_coin;
    public Animator m_CoinAnimator;
    public Transform m_TaskPanel;

    public GotTaskAward m_GotTaskAward; 
    #endregion

    /// <summary>
    /// Slot parents that SortList fills in order; it uses up to 31 of them.
    /// </summary>
    public List<Transform> m_ItemPansentTransformList;

    private void Awake()
    {
        Instence = this;
      
    }
    /// <summary>
    /// The totals and lists are emptied on every enable, so an item counted in an earlier opening
    /// is not counted twice; the 0.2-second delay leaves time before CheckHaveAward reads them.
    /// </summary>
    private void OnEnable()
    {
        AllCanAwardCoin = 0;
        AllCanAwardCoin_NewMap = 0;
        HaveAwardAchiveItemList.Clear();
        HaveAwardDayItemList.Clear();
        NotHaveAwardAchiveItemList.Clear();
        NotHaveAwardDayItemList.Clear();

        HaveAwardAchiveItemList_NewMap.Clear();
        HaveAwardDayItemList_NewMap.Clear();
        NotHaveAwardAchiveItemList_NewMap.Clear();
        NotHaveAwardDayItemList_NewMap.Clear();
        Invoke("CheckHaveAward", 0.2f);
        ShowCurrentAllCoin();
    }

    /// <summary>
    /// Registered in Start and removed in OnDestroy, so the panel only hears ad results while it
    /// exists.
    /// </summary>
    void Start()
    {
        if (Instence == null)
        {
            Instence = this;
        }
        m_getAllClickBtn.onClick.AddListener(ClickLookAdToDouble);
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }

    void OnDestroy()
    {
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }
   
    /// <summary>
    /// adEnum is reset to None after every ad result, finished or not, so a later ad started from
    /// elsewhere cannot trigger this claim.
    /// </summary>
    private void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        if (arg0 == ShowResult_Ad.Finished)
        {
            if (adEnum == AdEnum.OneKeyGotAwardTask_X2)
            {
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdOneKey_Succeed");
                    UmengAnalytics.Instence.AnalyticsEvent("LookAllAds_Succeed");
                }
                ClickOneKeyGetAwardBtn();//一键领取完成的任务
            }
        }
        adEnum = AdEnum.None;
    }

    /// <summary>
    /// The claim-all button shows only when the video flag is on and at least one map has a
    /// positive total; for example, totals of 0 and 40 show it, and 0 and 0 hide it.
    /// </summary>
    public void CheckHaveAward()
    {
         if (ASCSDKInterface.Instance.GetVideoFlag())
        {
            if (AllCanAwardCoin <= 0 && AllCanAwardCoin_NewMap <= 0)
            {
                m_getAllAwardObj.SetActive(false);
            }
            else
            {
                m_getAllAwardObj.SetActive(true);
            }
        }
        else
        {
            m_getAllAwardObj.SetActive(false);
        }

        SortList();
    }
    /// <summary>
    /// Fills slots in this order: day title (only if active), claimable old-map days, claimable
    /// new-map days, unclaimed old-map days, unclaimed new-map days, then the achievement title and
    /// achievements in the same order. Example: active title, 3 claimable and 2 unclaimed days put
    /// the title in slot 0, the days in slots 1–5 and the achievement title in slot 6.
    /// </summary>
    void SortList()
    {
        int count = 0;
        if (m_dayTitle.gameObject.activeSelf)
        {
            m_dayTitle.SetParent(m_ItemPansentTransformList[count]);
            m_dayTitle.localPosition = Vector3.zero;
            count++;
        }
        for (int i = 0; i < HaveAwardDayItemList.Count; i++)
        {
            // Each placement checks count against 31, so items past that point keep their current
            // parent and the list needs at least as many entries as the slots used.
            if (count < 31)
            {
                HaveAwardDayItemList[i].transform.SetParent(m_ItemPansentTransformList[count]);
                HaveAwardDayItemList[i].transform.localPosition = Vector3.zero;
                count++;
            }
        }
        for (int i = 0; i < HaveAwardDayItemList_NewMap.Count; i++)
        {
            if (count < 31)
            {
                HaveAwardDayItemList_NewMap[i].transform.SetParent(m_ItemPansentTransformList[count]);
                HaveAwardDayItemList_NewMap[i].transform.localPosition = Vector3.zero;
                count++;
            }
        }

        for (int i = 0; i < NotHaveAwardDayItemList.Count; i++)
        {
            if (count < 31)
            {
                NotHaveAwardDayItemList[i].transform.SetParent(m_ItemPansentTransformList[count]);
                NotHaveAwardDayItemList[i].transform.localPosition = Vector3.zero;
                count++;
            }
        }
        for (int i = 0; i < NotHaveAwardDayItemList_NewMap.Count; i++)
        {
            if (count < 31)
            {
                NotHaveAwardDayItemList_NewMap[i].transform.SetParent(m_ItemPansentTransformList[count]);
                NotHaveAwardDayItemList_NewMap[i].transform.localPosition = Vector3.zero;
                count++;
            }
        }

        #region
        if (count < 31)
        {
            m_achiveTitle.SetParent(m_ItemPansentTransformList[count]);
            m_achiveTitle.localPosition = Vector3.zero;
            count++;
        }
        for (int i = 0; i < HaveAwardAchiveItemList.Count; i++)
        {
            if (count < 31)
            {
                HaveAwardAchiveItemList[i].transform.SetParent(m_ItemPansentTransformList[count]);
                HaveAwardAchiveItemList[i].transform.localPosition = Vector3.zero;
                count++;
            }
        }
        for (int i = 0; i < HaveAwardAchiveItemList_NewMap.Count; i++)
        {
            if (count < 31)
            {
                HaveAwardAchiveItemList_NewMap[i].transform.SetParent(m_ItemPansentTransformList[count]);
                HaveAwardAchiveItemList_NewMap[i].transform.localPosition = Vector3.zero;
                count++;
            }
        }

        for (int i = 0; i < NotHaveAwardAchiveItemList.Count; i++)
        {
            if (count < 31)
            {
                NotHaveAwardAchiveItemList[i].transform.SetParent(m_ItemPansentTransformList[count]);
                NotHaveAwardAchiveItemList[i].transform.localPosition = Vector3.zero;
                count++;
            }

        }
        for (int i = 0; i < NotHaveAwardAchiveItemList_NewMap.Count; i++)
        {
            if (count < 31)
            {
                NotHaveAwardAchiveItemList_NewMap[i].transform.SetParent(m_ItemPansentTransformList[count]);
                NotHaveAwardAchiveItemList_NewMap[i].transform.localPosition = Vector3.zero;
                count++;
            }

        } 
        #endregion
    }



    /// <summary>
    /// Only marks which reward the next ad is for; the claim itself happens in OnEvent_ShowAD_Click
    /// when the ad reports Finished.
    /// </summary>
    private void ClickLookAdToDouble()
    {
        adEnum = AdEnum.OneKeyGotAwardTask_X2;
        AdmobModeCeShi.Instence.Jone();
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("Click_OneKey");
        }
    }

    #region 一键领取任务奖励代码
    /// <summary>
    /// Picks coin sprites for the first seven children of the new animator copy: index 1 when the
    /// old map has nothing to claim, index 0 when the new map has nothing, otherwise alternating so
    /// children 0, 2, 4, 6 get index 0 and 1, 3, 5 get index 1.
    /// </summary>
    public void ClickOneKeyGetAwardBtn()//点击一键领取奖励
    {
        m_AddCoinPanel.SetActive(true);
        m_coin = Instantiate(m_CoinAnimator);
        if (HaveAwardAchiveItemList.Count == 0 && HaveAwardDayItemList.Count == 0)
        {
            for (int i = 0; i < 7; i++)
            {
                m_coin.transform.GetChild(i).GetComponent<Image>().sprite = m_coinSpriteList[1];
            }
        }
        else if (HaveAwardAchiveItemList_NewMap.Count == 0 && HaveAwardDayItemList_NewMap.Count == 0)
        {
            for (int i = 0; i < 7; i++)
            {
                m_coin.transform.GetChild(i).GetComponent<Image>().sprite = m_coinSpriteList[0];
            }
        }    
        else 
        {
            for (int i = 0; i < 7; i++)
            {
                if (i % 2 == 0)
                {
                    m_coin.transform.GetChild(i).GetComponent<Image>().sprite = m_coinSpriteList[0];
                }
                else
                {
                    m_coin.transform.GetChild(i).GetComponent<Image>().sprite = m_coinSpriteList[1];
                }
            }
        }
        m_coin.gameObject.SetActive(true);
        m_coin.transform.SetParent(m_TaskPanel);
        m_coin.transform.localScale = Vector3.one;
        m_coin.transform.localPosition = new Vector3(0,60,0);
        Debug.Log(AllCanAwardCoin + "旧地图");
        Debug.Log(AllCanAwardCoin_NewMap + "新地图");
        // Both maps are paid double; totals of 150 and 40 give 300 + 80 = 380, which CoinRate
        // formats for the award display.
        long allCoin = AllCanAwardCoin * 2;
        allCoin += AllCanAwardCoin_NewMap * 2;

        string coinText = UmengAnalytics.Instence.CoinRate(allCoin);

        // The AchiveTaskItem is looked up on this panel's own GameObject rather than taken from
        // any task list.
        m_GotTaskAward.SetCuCoin(coinText, null, false, this.gameObject.GetComponent<AchiveTaskItem>(),true);
    }
    /// <summary>
    /// The old map must be claimed first: ClickGetAllAward only pays and clears items, while
    /// ClickGetAllAward_NewMap ends in SetOneKeyAward, which credits both maps' totals and zeroes
    /// them.
    /// </summary>
    public void ClickOneKeyGotAward()
    {
        Debug.Log("8双倍+++标记");
        ClickGetAllAward();
        ClickGetAllAward_NewMap();

    }
    void ClickGetAllAward()//领取所有完成的任务奖励
    {
        Debug.Log("7双倍+++标记");

        // SetAllFinishTaskCount is called once with 1 for each claimed item.
        for (int i = 0; i < HaveAwardDayItemList.Count; i++)
        {
            HaveAwardDayItemList[i].GotAllAwardToOneKey();
            AchiveTaskSaveDB.SetAllFinishTaskCount(1);
        }
        // Looping over a ToArray copy means changes made to the list during the item calls do not
        // break the loop.
        foreach (AchiveTaskItem item in HaveAwardAchiveItemList.ToArray())
        {
            item.GotAllCoinToOneKey();
            item.CheckTaskFinish();
            AchiveTaskSaveDB.SetAllFinishTaskCount(1);
        }
        Debug.Log("6双倍+++标记");

        // The lists are cleared, but AllCanAwardCoin is kept here because SetOneKeyAward still
        // needs it.
        HaveAwardAchiveItemList.Clear();
        HaveAwardDayItemList.Clear();
    }
    void ClickGetAllAward_NewMap()//领取所有完成的任务奖励
    {
        Debug.Log("4双倍+++标记");

        for (int i = 0; i < HaveAwardDayItemList_NewMap.Count; i++)
        {
            HaveAwardDayItemList_NewMap[i].GotAllAwardToOneKey();
            AchiveTaskSaveDB_NewMap.SetAllFinishTaskCount_NewMap(1);
        }
        foreach (AchiveTaskItem item in HaveAwardAchiveItemList_NewMap.ToArray())
        {
            item.GotAllCoinToOneKey();
            item.CheckTaskFinish();
            AchiveTaskSaveDB_NewMap.SetAllFinishTaskCount_NewMap(1);
        }
        Debug.Log("5双倍+++标记");
        HaveAwardAchiveItemList_NewMap.Clear();
        HaveAwardDayItemList_NewMap.Clear();
        SetOneKeyAward();
    }

    /// <summary>
    /// Passes both doubled totals to their account stores, then refreshes the UI controller for the
    /// map the player is on, chosen by GetcurrentPlayerPst being 0.
    /// </summary>
    private void SetOneKeyAward()
    {
        Debug.Log("0双倍+++标记");
        PlayerAccountDB.SetAllCoin(AllCanAwardCoin*2);
        PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(AllCanAwardCoin_NewMap*2);
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            Debug.Log("1双倍+++标记");
            UI_GameController.Instence.SetTextNumber();
            UI_GameController.Instence.SetDownCoin();
        }
        else
        {
            Debug.Log("2双倍+++标记");

            UI_GameController_NewMap.Instence.SetTextNumber();
            UI_GameController_NewMap.Instence.SetDownCoin();
        }
        m_AddCoinPanel.SetActive(false);
        // The totals are zeroed before CheckHaveAward, so that call hides the claim-all button and
        // re-sorts the emptied lists.
        AllCanAwardCoin = 0;
        AllCanAwardCoin_NewMap = 0;
        Debug.Log("3双倍+++标记");

        CheckHaveAward();
        //播放金币动画
        m_coin.Play("Task_cion");
        // The animation plays for one second before its copy is destroyed, and the coin texts
        // update at 0.4 seconds, while it is still playing.
        Invoke("DestoryCoin", 1f);
        Invoke("ShowCurrentAllCoin",0.4f);
    }
	
    void DestoryCoin()
    {
        Destroy(m_coin.gameObject);
    }
    #endregion

    /// <summary>
    /// 显示所有金币
    /// </summary>
    public void ShowCurrentAllCoin()
    {
      
        // Shows each map's stored coin total, formatted by CoinRate; it runs on enable and again
        // after a one-key claim.
        m_Map_1AllCoinText.text =  UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
        m_Map_2AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
    }
}
