/*
 * Runs one achievement card in the task panel. It reads the card's configured target and reward
 * for its current tier and shows progress from the saved counters of the old or new map. It then
 * registers the card in ControllerTaskPanel's claimable or unfinished lists for that map. Start
 * wires the claim button and runs CheckTaskFinish once, and each later OnEnable reruns the check
 * after a short delay. A claim through ClickGetAwardBtn then GotTaskAward, or through
 * GotAllCoinToOneKey, raises the tier, saves it, calls SetToZero and checks the card again. The
 * panel's lists and claimable totals are shared state that these methods keep in step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 1、当前任务目标和奖励,当前奖励不用保存，
/// </summary>
public class AchiveTaskItem : MonoBehaviour {
    /// <summary>
    /// 第几个解锁
    /// </summary>
    public int SelfId = 1;
    /// <summary>
    /// Index into Info's per-tier lists. CheckTaskFinish reloads it from AllAchiveLevelList, so a
    /// local increment only lasts until the next check.
    /// </summary>
    public int currentFinishLevel = 0;//当前的达成目标档次
    /// <summary>
    /// Written by LoadCurrentTaskFinishCount and read by CurrentTaskFinishRate to pick which state
    /// objects show.
    /// </summary>
    public int currentState = 0;//0没达成，1已达成
    private long needFinishCount = 0;//任务需要达到的总数
    private long currentTaskFinishCount = 0;//当前任务目标完成数量
    /// <summary>
    /// Half the configured tier reward. OneAddCoin draws it down, and it is restored only when
    /// CheckTaskFinish runs again.
    /// </summary>
    private long currentTaskAwardCoin = 0;//当前任务奖励的金币数
    private float sliderValue;

    public Text m_SliderText;//任务进度条
    public Slider m_Slider;//任务进度条
    public Text m_TastDirctionText;//任务描述
    public Text m_awardCoinText;//任务已经奖励的
    public Text m_CoinHuiText;
    public Text m_AllCoinText;//屏幕上方的总金币
    public Image m_coinImage;
    public Image m_coinImage_Hui;
    public List<Sprite> m_coinSpriteList;//1银币2铜币
    public List<Sprite> m_coinSpriteList_hui;//1银币2铜币
    [Tooltip("任务完成")]
    public GameObject m_CanGetImageObj;//任务刚完成时
    [Tooltip("未完成")]
    public GameObject m_NotFinishImageObj;//任务没完成
    public GameObject m_AddCoinPanel;
    public GotTaskAward m_GotTaskAward;
    public Button m_DrawButton;
    public GameObject m_DayTaskText;//在未达成的等级，显示日常任务达成/日常任务未达成
    private GameAchieveTaskDataTableInfo Info;//成就数据
    public Animator m_CoinAnimator;//金币动画效果预设
    public e_AchivieTaskType e_AchivieTaskType = e_AchivieTaskType.AllEarnCoins;//成就类型
    public Transform m_TaskPanel;//成就显示面板
    /// <summary>
    /// Cloned by ClickGetAwardBtn, played by GotTaskAward and destroyed one second later by
    /// DestoryCoin, so GotTaskAward expects a click to have run first.
    /// </summary>
    private Animator m_coin = null;//实例化的预设

    private long CurrentAllCoinCount = 0;//当前金币总数；
    /// <summary>
    /// A quarter of the halved reward. For example, a configured reward of 1000 gives
    /// currentTaskAwardCoin 500 and steps of 125.
    /// </summary>
    private long aveAddCoin = 0;//每次加金币
    /// <summary>
    /// Stays 0 until Start has run. OnEnable fires before Start on first activation, so the first
    /// enable does not schedule a second check.
    /// </summary>
    private int count = 0;
    /// <summary>
    /// Formatted reward text, kept so ClickGetAwardBtn can hand the same string to SetCuCoin.
    /// </summary>
    private string coin = string.Empty;
    /// <summary>
    /// Only the old-map branch of LoadCurrentTaskFinishCount assigns it, in the form
    /// Type_SelfId_level, for example AllEarnCoins_3_2. New-map cards keep whatever value it held
    /// before.
    /// </summary>
    public string m_TaskEventId ;//任务达成的Uemeng事件

    void OnEnable()
    {
        m_DayTaskText.SetActive(true);
        if (count > 0)
        {
            // Reruns the whole check on every re-enable after the first, so progress made while
            // the panel was hidden is shown.
            Invoke("CheckTaskFinish", 0.05f);
        }
    }
    // Use this for initialization
    void Start () {
        m_DrawButton.onClick.AddListener(ClickGetAwardBtn);
        CheckTaskFinish();//onenable自动调用了此方法
        // Set after the first check so that only later enables take the delayed path.
        count = 1;
    }
    /// <summary>
    /// 检查当前任务是否完成
    /// </summary>
    public void CheckTaskFinish()
    {
        // Player position 0 shows the old-map coin total. Any other value shows the new-map total.
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {//刷新首页面显示的金币总数
            m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
        }
        else
        {
            m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
        }
        Info = LoadGameConfigDB.Instance.GetAchieveTaskInfo(SelfId);
        e_AchivieTaskType = Info.achivieTaskType;
        // Called before the tier is read from AllAchiveLevelList. The list is indexed by SelfId-1,
        // so SelfId is 1-based.
        AchiveTaskSaveDB.LoadTaskLevel();
        currentFinishLevel = ControllerAchiveTask.Instence.AllAchiveLevelList[SelfId-1];
        // Integer division halves the reward. For example, 1001 becomes 500, and aveAddCoin is
        // then 125.
        currentTaskAwardCoin = Info.FinishTaskAwardCoinList[currentFinishLevel]/2;
        aveAddCoin = currentTaskAwardCoin /4;
        // Sprite index 0 is used for the old map and index 1 for anything else, in both sprite
        // lists.
        if (Info.mapType==e_mapType.e_oldMap)
        {
            m_coinImage.sprite = m_coinSpriteList[0];
            m_coinImage_Hui.sprite = m_coinSpriteList_hui[0];
        }
        else
        {
            m_coinImage.sprite = m_coinSpriteList[1];
            m_coinImage_Hui.sprite = m_coinSpriteList_hui[1];
        }       
        needFinishCount = Info.NeedFinishTaskCountList[currentFinishLevel];
        // A card is hidden as soon as its tier reaches the last index of the target list. With
        // four targets it hides at tier 3, after removing itself from the old-map claimable list
        // only.
        if (currentFinishLevel >= Info.NeedFinishTaskCountList.Count - 1)
        {//成就全部达成后，取消显示
            ControllerTaskPanel.Instence.HaveAwardAchiveItemList.Remove(this);
            gameObject.SetActive(false);
        }
        else
        {
            SetTaskInfo();
        }
    }
    /// <summary>
    /// 设置任务信息
    /// </summary>
    private void SetTaskInfo()
    {
        m_TastDirctionText.text = Info.EnDirection_1 + needFinishCount + Info.EnDirection_2; //任务描述          
        // Values of 1000 and above are shown in truncated thousands: 2500 becomes "2k" and 999
        // stays "999".
        if ((currentTaskAwardCoin / 1000)>0)
        { 
            coin = (currentTaskAwardCoin / 1000) + "k";
        }
        else
        {
            coin = currentTaskAwardCoin.ToString();
        }
        m_awardCoinText.text = coin; //奖励的金币
        m_CoinHuiText.text = coin;


        // Must run before the slider is set, because it fills currentTaskFinishCount and
        // currentState.
        LoadCurrentTaskFinishCount(Info.mapType, e_AchivieTaskType);
        // Float division, so 30 of 120 gives 0.25. A zero target gives Infinity or NaN rather than
        // an exception.
        sliderValue = (float)currentTaskFinishCount / needFinishCount;
        m_Slider.value = sliderValue;
        m_SliderText.text = currentTaskFinishCount + "/" + needFinishCount;//任务进度条以及数值
        CurrentTaskFinishRate();

    }
    /// <summary>
    /// 获取当前任务的数值
    /// </summary>
    /// <param name="e_MapType"></param>
    /// <param name="achivieTaskType"></param>
    private void LoadCurrentTaskFinishCount(e_mapType e_MapType,e_AchivieTaskType achivieTaskType)
    {
        // Each map reads its own saved counter for the card's type. HaveRoadCount exists only on
        // the old map and AllChangeTokenCoinCount only on the new one. A type with no branch keeps
        // the count from the previous check.
        if (e_MapType == e_mapType.e_oldMap)
        {
           
            if (achivieTaskType == e_AchivieTaskType.AllEarnCoins)
            {
             
                currentTaskFinishCount = AchiveTaskSaveDB.GetAchieveAllCoin;
                m_TaskEventId = "AllEarnCoins_" + SelfId + "_" + currentFinishLevel;
            }
            else if (achivieTaskType == e_AchivieTaskType.AllFishCount)
            {
                currentTaskFinishCount = AchiveTaskSaveDB.GetAchieveAllFishCount;
                m_TaskEventId = "AllFishCount_" + SelfId + "_" + currentFinishLevel;
            }
            else if (achivieTaskType == e_AchivieTaskType.CapthRubbish)
            {
                currentTaskFinishCount = AchiveTaskSaveDB.GetAllRubbish;
                m_TaskEventId = "CaptRubbish_" + SelfId + "_" + currentFinishLevel;
            }
            else if (achivieTaskType == e_AchivieTaskType.CapthSpecailFish)
            {
                currentTaskFinishCount = AchiveTaskSaveDB.GetAchieveAllSpecailFishCount;
                m_TaskEventId = "CapthSpecailFish_" + SelfId + "_" + currentFinishLevel;

            }
            else if (achivieTaskType == e_AchivieTaskType.GetOffLineEarnCount)
            {
                currentTaskFinishCount = AchiveTaskSaveDB.GetAllGetOffLineCount;
                m_TaskEventId = "GetOffLineEarnCount_" + SelfId + "_" + currentFinishLevel;
            }
            else if (achivieTaskType == e_AchivieTaskType.FinishTask)
            {
                currentTaskFinishCount = AchiveTaskSaveDB.GetAllFinishTaskCount;
                m_TaskEventId = "FinishTask_" + SelfId + "_" + currentFinishLevel;
            }
            else if (achivieTaskType == e_AchivieTaskType.Perfact)
            {
                currentTaskFinishCount = AchiveTaskSaveDB.GetAchieveAllPerfact;
                m_TaskEventId = "Perfect_" + SelfId + "_" + currentFinishLevel;
            }
            else if (achivieTaskType == e_AchivieTaskType.BossFish)
            {
                currentTaskFinishCount = AchiveTaskSaveDB.GetBossCount;
                m_TaskEventId = "BossFish_" + SelfId + "_" + currentFinishLevel;
            }
            else if (achivieTaskType == e_AchivieTaskType.OpenBox)
            {
                currentTaskFinishCount = AchiveTaskSaveDB.GetAllOpenBox;
                m_TaskEventId = "OpenBox_" + SelfId + "_" + currentFinishLevel;
            }
            else if (achivieTaskType == e_AchivieTaskType.SingleEarnCoins)
            {
                currentTaskFinishCount = AchiveTaskSaveDB.GetSigleEarnCoin;
                m_TaskEventId = "SingleEarnCoins_" + SelfId + "_" + currentFinishLevel;
            }
            else if (achivieTaskType == e_AchivieTaskType.SingleDepth)
            {
                currentTaskFinishCount = AchiveTaskSaveDB.GetCanDepth;
                m_TaskEventId = "SingleDepth_" + SelfId + "_" + currentFinishLevel;
            }
            else if (achivieTaskType == e_AchivieTaskType.HaveRoadCount)
            {
                // Progress here is the number of entries in the saved rod dictionary.
                currentTaskFinishCount = FishRodSaveDB.Instance.GetDict().Count;
                m_TaskEventId = "HaveRoadCount_" + SelfId + "_" + currentFinishLevel;
            }
            else if (achivieTaskType == e_AchivieTaskType.UnlockFish)
            {
                // Progress is the number of owned-fish entries minus one.
                currentTaskFinishCount = OwnFisnIdDB.Instance.GetDict().Count - 1;
                m_TaskEventId = "UnlockFish_" + SelfId + "_" + currentFinishLevel;
            }
        }
        else
        {
            if (achivieTaskType == e_AchivieTaskType.AllEarnCoins)
            {
                currentTaskFinishCount = AchiveTaskSaveDB_NewMap.GetAchieveAllCoin_NewMap;
            }
            else if (achivieTaskType == e_AchivieTaskType.AllFishCount)
            {
                currentTaskFinishCount = AchiveTaskSaveDB_NewMap.GetAchieveAllFishCount_NewMap;
            }
            else if (achivieTaskType == e_AchivieTaskType.CapthRubbish)
            {
                currentTaskFinishCount = AchiveTaskSaveDB_NewMap.GetAllRubbish_NewMap;
            }
            else if (achivieTaskType == e_AchivieTaskType.CapthSpecailFish)
            {
                currentTaskFinishCount = AchiveTaskSaveDB_NewMap.GetAchieveAllSpecailFishCount_NewMap;

            }
            else if (achivieTaskType == e_AchivieTaskType.GetOffLineEarnCount)
            {
                currentTaskFinishCount = AchiveTaskSaveDB_NewMap.GetAllGetOffLineCount_NewMap;
            }
            else if (achivieTaskType == e_AchivieTaskType.FinishTask)
            {
                currentTaskFinishCount = AchiveTaskSaveDB_NewMap.GetAllFinishTaskCount_NewMap;
            }
            else if (achivieTaskType == e_AchivieTaskType.Perfact)
            {
                currentTaskFinishCount = AchiveTaskSaveDB_NewMap.GetAchieveAllPerfact_NewMap;
            }
            else if (achivieTaskType == e_AchivieTaskType.BossFish)
            {
                currentTaskFinishCount = AchiveTaskSaveDB_NewMap.GetBossCount_NewMap;
            }
            else if (achivieTaskType == e_AchivieTaskType.OpenBox)
            {
                currentTaskFinishCount = AchiveTaskSaveDB_NewMap.GetAllOpenBox_NewMap;
            }
            else if (achivieTaskType == e_AchivieTaskType.SingleEarnCoins)
            {
                currentTaskFinishCount = AchiveTaskSaveDB_NewMap.GetSigleEarnCoin_NewMap;
            }
            else if (achivieTaskType == e_AchivieTaskType.SingleDepth)
            {
                currentTaskFinishCount = AchiveTaskSaveDB_NewMap.GetCanDepth_NewMap;
            }
            else if (achivieTaskType == e_AchivieTaskType.AllChangeTokenCoinCount)
            {
                currentTaskFinishCount = AchiveTaskSaveDB_NewMap.GetTokenCoinCount_NewMap;
            }
            else if (achivieTaskType == e_AchivieTaskType.UnlockFish)
            {
                currentTaskFinishCount = OwnNewMapFishIdDB.Instance.GetDict().Count - 1;
            }
        }
        // A completed card adds its reward to the map's claimable total when it joins the map's
        // claimable list; a single claim takes both away again.
        if (currentTaskFinishCount >= needFinishCount)
        {//任务完成
            // Clamping makes the card read, for example, 120/120 with a full slider, instead of
            // overshooting.
            if (!Info.IsNeedAdd)//比如map阶段是3个，只有当达到第三阶段时完成，就是要去掉前两个阶段的进度
            {
                currentTaskFinishCount = needFinishCount;
            }
            currentState = 1;
            if (Info.mapType==e_mapType.e_oldMap)
            {
                // The Contains check lets repeated checks run without adding the same reward to
                // the total twice.
                if (!ControllerTaskPanel.Instence.HaveAwardAchiveItemList.Contains(this))
                {
                    ControllerTaskPanel.Instence.AllCanAwardCoin += currentTaskAwardCoin;
                    ControllerTaskPanel.Instence.HaveAwardAchiveItemList.Add(this);
                }
            }
            if (Info.mapType==e_mapType.e_newMap)
            {
                if (!ControllerTaskPanel.Instence.HaveAwardAchiveItemList_NewMap.Contains(this))
                {
                    ControllerTaskPanel.Instence.AllCanAwardCoin_NewMap += currentTaskAwardCoin;
                    ControllerTaskPanel.Instence.HaveAwardAchiveItemList_NewMap.Add(this);
                }
            }
        }
        else
        {//任务没完成
            // Only the unfinished list is updated here. Nothing on this path removes the card from
            // a claimable list.
            currentState = 0;
            if (Info.mapType == e_mapType.e_oldMap)
            {
                if (!ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList.Contains(this))
                {
                    ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList.Add(this);
                }
            }
            else 
            {
                if (!ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList_NewMap.Contains(this))
                {
                    ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList_NewMap.Add(this);
                }
            }
        }
    }
    /// <summary>
    /// 检测当前任务是否完成，显示对应的按键
    /// </summary>
    private void CurrentTaskFinishRate()
    {
        // The add-coin panel is hidden in both states. Only ClickGetAwardBtn turns it on.
        if (currentState==0)
        {
            m_NotFinishImageObj.SetActive(true);
            m_CanGetImageObj.SetActive(false);
            m_AddCoinPanel.SetActive(false);
        }
        else
        {
            m_NotFinishImageObj.SetActive(false);
            m_CanGetImageObj.SetActive(true);
            m_AddCoinPanel.SetActive(false);
        }
    }
    /// <summary>
    /// Shows the add-coin panel, clones the coin animation and hands the reward text and this card
    /// to m_GotTaskAward.
    /// </summary>
    private void ClickGetAwardBtn()
    {
        Debug.Log("点击领取奖励按钮");
        VoiceContorller.Instence.PlayDianjiBtn();

        m_AddCoinPanel.SetActive(true);
        m_coin = GameObject.Instantiate(m_CoinAnimator);
        // Sets the coin sprite on the first seven children of the clone, so the animator prefab
        // needs at least seven children with an Image.
        for (int i = 0; i < 7; i++)
        {
            if (Info.mapType == e_mapType.e_oldMap)
            {
                m_coin.transform.GetChild(i).GetComponent<Image>().sprite = m_coinSpriteList[0];
            }
            else
            {
                m_coin.transform.GetChild(i).GetComponent<Image>().sprite = m_coinSpriteList[1];
            }
        }
        m_coin.gameObject.SetActive(true);
        // Local scale and position are reset after reparenting, placing the coins 60 units above
        // the task panel's origin.
        m_coin.transform.SetParent(m_TaskPanel);
        m_coin.transform.localScale = Vector3.one;
        m_coin.transform.localPosition = new Vector3(0, 60, 0);
        m_GotTaskAward.SetCuCoin(coin, null, false, this.gameObject.GetComponent<AchiveTaskItem>(),false);
    }
    /// <summary>
    /// 得到奖励
    /// </summary>
    public void GotTaskAward()
    {
        m_AddCoinPanel.SetActive(false);
        // The tier rises before the analytics event is sent. The event id was built by the
        // previous check, so it names the tier just claimed.
        currentFinishLevel++;
        m_coin.Play("Task_cion");
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            // The on-screen total is read before the account setter below receives the reward.
            CurrentAllCoinCount = PlayerAccountDB.GetAllCoin;
            UI_GameController.Instence.SetTextNumber();
            UI_GameController.Instence.SetDownCoin();
        }
        else
        {
            CurrentAllCoinCount = PlayerAccountDB_NewMap.GetTheCoreMapAllCoin;
            UI_GameController_NewMap.Instence.SetTextNumber();
            UI_GameController_NewMap.Instence.SetDownCoin();
        }
        if (UmengAnalytics.Instence != null) {
            UmengAnalytics.Instence.AnalyticsEvent(m_TaskEventId);
        }
        // The account credited is chosen by the card's map, while the display refresh above is
        // chosen by the player's position.
        if (Info.mapType==e_mapType.e_oldMap)
        {         
            PlayerAccountDB.SetAllCoin(currentTaskAwardCoin);
            ControllerTaskPanel.Instence.HaveAwardAchiveItemList.Remove(this);
            ControllerTaskPanel.Instence.AllCanAwardCoin -= currentTaskAwardCoin;
        }
        else
        {
            PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(currentTaskAwardCoin);
            ControllerTaskPanel.Instence.HaveAwardAchiveItemList_NewMap.Remove(this);
            ControllerTaskPanel.Instence.AllCanAwardCoin_NewMap-= currentTaskAwardCoin;
        }
      
        // The coin clone lives for one second, and the total text refreshes after 0.4 seconds.
        Invoke("DestoryCoin", 1);
        VoiceContorller.Instence.PlayGetTaskAward();
        Invoke("ShowCurrentAllCoin",0.4f);
        // For example, with four targets a claim at tier 2 reaches tier 3. That is not at least 4,
        // so the else path runs, and CheckTaskFinish then hides the card.
        if (currentFinishLevel >= Info.NeedFinishTaskCountList.Count)
        { 
            gameObject.SetActive(false);
        }
        else
        {
            // CheckTaskFinish replaces currentFinishLevel with the value in AllAchiveLevelList, so
            // the saved tier must change here first for the card to move on.
            AchiveTaskSaveDB.SetTaskLevel(SelfId - 1);
            if (Info.mapType==e_mapType.e_oldMap)
            {
                if (!ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList.Contains(this))
                {
                    ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList.Add(this);
                }
            }
            else
            {
                if (!ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList_NewMap.Contains(this))
                {
                    ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList_NewMap.Add(this);
                }
            }      
            // Runs before CheckTaskFinish so the new tier is measured against the adjusted
            // counter. The check may at once register the card as claimable again.
            SetToZero(e_AchivieTaskType);
            CheckTaskFinish();
            ControllerTaskPanel.Instence.CheckHaveAward();
        }
        // The claim counts as a finished task of the card's map, as in the claim-all.
        if (Info.mapType == e_mapType.e_oldMap)
        {
            // This runs after the recheck, so a FinishTask card sees the added count only at its
            // next check.
            AchiveTaskSaveDB.SetAllFinishTaskCount(1);
        }
        else
        {
            AchiveTaskSaveDB_NewMap.SetAllFinishTaskCount_NewMap(1);
        }
    }
    /// <summary>
    /// 领取全部
    /// </summary>
    public void GotAllCoinToOneKey()
    {
        // Follows the same tier advance as GotTaskAward but pays nothing, plays no coin or sound,
        // and leaves the claimable lists and totals unchanged. It saves the tier after the list
        // registration.
        m_AddCoinPanel.SetActive(false);
        currentFinishLevel++;
        if (UmengAnalytics.Instence != null) {   
            UmengAnalytics.Instence.AnalyticsEvent(m_TaskEventId);
        }      
        if (currentFinishLevel >= Info.NeedFinishTaskCountList.Count)
        {
            gameObject.SetActive(false);
        }
        else
        {       
            if (Info.mapType == e_mapType.e_oldMap)
            {
                if (!ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList.Contains(this))
                {
                    ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList.Add(this);
                }
            }
            else
            {
                if (!ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList_NewMap.Contains(this))
                {
                    ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList_NewMap.Add(this);
                }
            }
            AchiveTaskSaveDB.SetTaskLevel(SelfId - 1);
            SetToZero(e_AchivieTaskType);
            CheckTaskFinish();
            ControllerTaskPanel.Instence.CheckHaveAward();
        }
    }
    /// <summary>
    /// Scheduled by GotTaskAward one second after the coin animation starts.
    /// </summary>
    void DestoryCoin()
    {
        Destroy(m_coin.gameObject);
    }
   
    /// <summary>
    /// 恢复记录值，以重新做任务
    /// </summary>
    /// <param name="achivieTaskType"></param>
    void SetToZero(e_AchivieTaskType achivieTaskType)
    {
     
        // Each tracked counter's setter is passed -1, except the old-map AllFishCount, which is
        // passed -10. HaveRoadCount and UnlockFish, whose progress comes from dictionary sizes,
        // have no case.
        if (Info.mapType==e_mapType.e_oldMap)
        {
           
            if (achivieTaskType == e_AchivieTaskType.AllEarnCoins)
            {
                AchiveTaskSaveDB.SetAchieveAllCoin(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.AllFishCount)
            {
                AchiveTaskSaveDB.SetAchieveAllFishCount(-10);
            }
            else if (achivieTaskType == e_AchivieTaskType.CapthRubbish)
            {
                AchiveTaskSaveDB.SetAllRubbish(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.CapthSpecailFish)
            {
                AchiveTaskSaveDB.SetAchieveAllSpecailFishCount(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.GetOffLineEarnCount)
            {
                AchiveTaskSaveDB.SetAllGetOffLineCount(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.FinishTask)
            {
                AchiveTaskSaveDB.SetAllFinishTaskCount(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.Perfact)
            {
                AchiveTaskSaveDB.SetAchieveAllPerfact(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.BossFish)
            {
                AchiveTaskSaveDB.SetBossCount(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.OpenBox)
            {
                AchiveTaskSaveDB.SetAllOpenBox(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.SingleEarnCoins)
            {
                AchiveTaskSaveDB.SetSigleEarnCoin(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.SingleDepth)
            {
                AchiveTaskSaveDB.SetCanDepth(-1);
            }                  
        }
        else
        {           
            if (achivieTaskType == e_AchivieTaskType.AllEarnCoins)
            {
                AchiveTaskSaveDB_NewMap.SetAchieveAllCoin_NewMap(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.AllFishCount)
            {
                AchiveTaskSaveDB_NewMap.SetAchieveAllFishCount_NewMap(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.CapthRubbish)
            {
                AchiveTaskSaveDB_NewMap.SetAllRubbish_NewMap(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.CapthSpecailFish)
            {
                AchiveTaskSaveDB_NewMap.SetAchieveAllSpecailFishCount_NewMap(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.GetOffLineEarnCount)
            {
                AchiveTaskSaveDB_NewMap.SetAllGetOffLineCount_NewMap(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.FinishTask)
            {
                AchiveTaskSaveDB_NewMap.SetAllFinishTaskCount_NewMap(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.Perfact)
            {
                AchiveTaskSaveDB_NewMap.SetAchieveAllPerfact_NewMap(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.BossFish)
            {
                AchiveTaskSaveDB_NewMap.SetBossCount_NewMap(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.OpenBox)
            {
                AchiveTaskSaveDB_NewMap.SetAllOpenBox_NewMap(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.SingleEarnCoins)
            {
                AchiveTaskSaveDB_NewMap.SetSigleEarnCoin_NewMap(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.SingleDepth)
            {
                AchiveTaskSaveDB_NewMap.SetCanDepth_NewMap(-1);
            }
            else if (achivieTaskType == e_AchivieTaskType.AllChangeTokenCoinCount)
            {
                AchiveTaskSaveDB_NewMap.SetTokenCoinCount_NewMap(-1);
            }
        }
    }

    /// <summary>
    /// Uses the same position-based account choice as CheckTaskFinish, then lets the panel refresh
    /// its own total.
    /// </summary>
    void ShowCurrentAllCoin()
    {
        
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin); //当前总分
        }
        else
        {
            m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB_NewMap.GetTheCoreMapAllCoin); //当前总分
        }
        ControllerTaskPanel.Instence.ShowCurrentAllCoin();
    }

    /// <summary>
    /// Each call adds one step to the displayed total and takes it from the remaining reward. For
    /// example, a 500 reward in 125 steps counts up four times, and the fifth call shows the real
    /// total and cancels the repeating invoke.
    /// </summary>
    void OneAddCoin()
    {
        Debug.Log(currentTaskAwardCoin);
        if (currentTaskAwardCoin > 0)
        {
            CurrentAllCoinCount += aveAddCoin;
            m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(CurrentAllCoinCount);
            currentTaskAwardCoin -= aveAddCoin;
        }
        else
        {
            Debug.Log(PlayerAccountDB.GetAllCoin + "****");
            ShowCurrentAllCoin();
            CancelInvoke("OneAddCoin");
        }
    }
}
