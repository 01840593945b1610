/*
 * Drives one row of the daily task list: each of up to three rows shows one configured task, its
 * progress and a coin reward, and lets the player claim that reward. Start reads the task id for
 * the row's slot, loads its config and calls SetTaskInfo, which reads the saved progress counter
 * for the task's map and type, fills in the texts, slider and icons, and registers the row with
 * ControllerTaskPanel's claimable or not-claimable lists. Claim state lives in three saved
 * per-slot flags in DayTaskSaveDB. Claiming runs ClickGetAwardBtn first, which creates the
 * flying-coin copy, and then GotTaskAward, which marks the slot, plays and destroys that copy, and
 * moves the coins to the wallet of the task's map.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class DayTaskItem : MonoBehaviour {
    /// <summary>
    /// Overwritten in CheckTaskFinish with the id that ControllerDayTask lists at dayTaskIndex, so
    /// the inspector value is not the one used.
    /// </summary>
    public int SelfId = 1;
    /// <summary>
    /// 任务的索引值0~2；
    /// </summary>
    public int dayTaskIndex;
    /// <summary>
    /// 任务的状态 0未完成 1已完成
    /// </summary>
    public int currentState;
    /// <summary>
    /// 完成任务所需要的局数
    /// </summary>
    private int needFinishCount;
    /// <summary>
    /// 当前完成的局数
    /// </summary>
    private int currentTaskFinishCount;
    /// <summary>
    /// 文本
    /// </summary>
    public Text m_SliderText;
    /// <summary>
    /// Set to currentTaskFinishCount / needFinishCount, so it runs from 0 to 1 once the count is
    /// clamped.
    /// </summary>
    public Slider m_Slider;
    /// <summary>
    /// 任务描述文本
    /// </summary>
    public Text m_TastDirctionText;
    /// <summary>
    /// 奖励的金币
    /// </summary>
    private long currentTaskAwardCoin;
    /// <summary>
    /// 任务奖励文本
    /// </summary>
    public Text m_awardCoinText;
    /// <summary>
    /// Receives the same reward string as m_awardCoinText.
    /// </summary>
    public Text m_CoinHuiText;
    /// <summary>
    /// 奖金币文本
    /// </summary>
    public Text m_AllCoinText;
    /// <summary>
    /// 完成后活动值
    /// </summary>
    private float sliderValue;
    /// <summary>
    /// 常态面板
    /// </summary>
    [Tooltip("任务完成")]
    public GameObject m_CanGetImageObj;
    /// <summary>
    /// 常态面板
    /// </summary>
    [Tooltip("未完成")]
    public GameObject m_NotFinishImageObj;
    /// <summary>
    /// 加金币的时候面板
    /// </summary>
    public GameObject m_AddCoinPanel;
    /// <summary>
    /// 领取任务获取奖励
    /// </summary>
    public GotTaskAward m_GotTaskAward;
    /// <summary>
    /// 领取任务
    /// </summary>
    public Button m_DrawButton;
    /// <summary>
    /// 奖励图片
    /// </summary>
    public Image m_coinImage;
    public Image m_coinImage_Hui;
    /// <summary>
    /// Needs at least two entries: index 0 is used for e_oldMap tasks and index 1 for every other
    /// map; m_coinSpriteList_hui follows the same indices.
    /// </summary>
    public List<Sprite> m_coinSpriteList;
    public List<Sprite> m_coinSpriteList_hui;
    /// <summary>
    /// 控制任务父物体
    /// </summary>
    public GameObject m_DayTaskText;
    /// <summary>
    /// 读取任务信息
    /// </summary>
    private GameDayTaskDataTableInfo Info;
    /// <summary>
    /// 金币动画
    /// </summary>
    public Animator m_CoinAnimator;
    /// <summary>
    /// Parent under which ClickGetAwardBtn places the flying-coin copy.
    /// </summary>
    public Transform m_TaskPanel;
    /// <summary>
    /// 金币
    /// </summary>
    private Animator m_coin;
    /// <summary>
    /// 任务类型
    /// </summary>
    public e_taskType E_TaskType = e_taskType.AllPlayGame;
    /// <summary>
    /// Formatted reward string built in SetTaskInfo, such as "4k" for 4500; it is shown and also
    /// passed to SetCuCoin.
    /// </summary>
    private string coin = string.Empty;
    /// <summary>
    /// 用于计数
    /// </summary>
    private int count;
    /// <summary>
    /// 玩家当前总金币值
    /// </summary>
    private long CurrentAllCoinCount;
    /// <summary>
    /// 领取任务奖励后，任务完成需要通知友盟
    /// </summary>
    public string m_TaskEventId;
    /// <summary>
    /// 用于平均增加领取任务时候增加的金币数量
    /// </summary>
    private int aveAddCoin;

    /// <summary>
    /// The first OnEnable runs before Start, while count is still 0, so Start does the first setup;
    /// every later enable refreshes the row after 0.05 seconds instead.
    /// </summary>
    void OnEnable()
    {
        m_DayTaskText.SetActive(true);
        if (count > 0)
        {
            // Invoke looks the method up by name, so renaming SetTaskInfo would silently stop this
            // refresh.
            Invoke("SetTaskInfo", 0.05f);
        }
    }

    /// <summary>
    /// The reward is set before CheckTaskFinish because SetTaskInfo formats it, and count is set
    /// last so only later enables trigger a refresh. With a saved value of 9001, integer division
    /// gives an award of 4500 and aveAddCoin of 1125.
    /// </summary>
    void Start () {
        currentTaskAwardCoin = DayTaskSaveDB.GetDayTaskICoin/2;
        aveAddCoin = (int)(currentTaskAwardCoin / 4);
        m_DrawButton.onClick.AddListener(ClickGetAwardBtn);
        CheckTaskFinish();
        count = 1;
    }

    /// <summary>
    /// 检测任务是否完成
    /// </summary>
    private void CheckTaskFinish()
    {
         // Info, E_TaskType and needFinishCount must be loaded here before SetTaskInfo, which
         // reads all three.
         SelfId = ControllerDayTask.Instence.DayTaskIdList[dayTaskIndex];
        Info = LoadGameConfigDB.Instance.GetDayTaskInfo(SelfId);
        E_TaskType = Info.e_TaskType;
            needFinishCount = Info.FristNeedFinishTaskCount;
            SetTaskInfo();
    }

    /// <summary>
    /// 任务完成后重新设置活动值
    /// </summary>
    private void SetTaskInfo()
    {
        ShowCurrentAllCoin();
        m_TastDirctionText.text = Info.EnDirection_1;

        // Integer division picks the format: 4500 / 1000 = 4 gives "4k", 1999 gives "1k" because
        // the remainder is dropped, and 999 gives "999".
        if (currentTaskAwardCoin / 1000> 0)
        {
            coin = currentTaskAwardCoin / 1000 + "k";
        }
        else
        {
            coin = currentTaskAwardCoin.ToString();
        }
        m_awardCoinText.text = coin;
        m_CoinHuiText.text = coin;
        // Sprite slot 0 is used for the e_oldMap map and slot 1 for every other map. The claim
        // animation in ClickGetAwardBtn follows the same rule.
        if (Info.mapType == e_mapType.e_oldMap)
        {
            m_coinImage.sprite = m_coinSpriteList[0];
            m_coinImage_Hui.sprite = m_coinSpriteList_hui[0];
        }
        else
        {
            m_coinImage.sprite = m_coinSpriteList[1];
            m_coinImage_Hui.sprite = m_coinSpriteList_hui[1];
        }
        // Must run before the slider lines, since it sets currentTaskFinishCount and currentState,
        // which the slider, CurrentTaskFinishRate and AwardGot read.
        LoadCurrentTaskFinishCount(Info.mapType,E_TaskType);
        sliderValue =(float) currentTaskFinishCount / needFinishCount;
        m_Slider.value = sliderValue;
        // The float cast of needFinishCount prints a whole target without decimals, so 3 of 20
        // shows "3/20" with the slider at 0.15.
        m_SliderText.text = currentTaskFinishCount + "/" + (float)needFinishCount;
        CurrentTaskFinishRate();
        AwardGot();
    }

    /// <summary>
    /// 计算任务是否完成
    /// </summary>
    private void LoadCurrentTaskFinishCount(e_mapType e_MapType,e_taskType e_TaskType)
    {
        // Only the old-map branch sets m_TaskEventId; a new-map task keeps whatever value the
        // field already held. A task type that matches no case leaves currentTaskFinishCount
        // unchanged from its previous value.
        if (e_MapType == e_mapType.e_oldMap)
        {
            switch (e_TaskType)
            {
                case e_taskType.LookAd:
                    m_TaskEventId = "DaliyTask_LookAds_5";
                    currentTaskFinishCount = DayTaskSaveDB.GetAllLookAds;
                    break;
                case e_taskType.AllPlayGame:
                    m_TaskEventId = "DaliyTask_Complete_20_games";
                    currentTaskFinishCount = DayTaskSaveDB.GetAllPlayGame;
                    break;
                case e_taskType.Perfact:
                    m_TaskEventId = "DaliyTask_Perfact_2";
                    currentTaskFinishCount = DayTaskSaveDB.GetAllPerfact;
                    break;
                case e_taskType.UpDepth:
                    m_TaskEventId = "DaliyTask_UpDepth";
                    currentTaskFinishCount = DayTaskSaveDB.GetUpDepth;
                    break;
                case e_taskType.UpNet:
                    m_TaskEventId = "DaliyTask_UpNet";
                    currentTaskFinishCount = DayTaskSaveDB.GetUpNet;
                    break;
                case e_taskType.UpOffline:
                    m_TaskEventId = "DaliyTask_UpOffLine";
                    currentTaskFinishCount = DayTaskSaveDB.GetUpOffLine;
                    break;
                case e_taskType.GetSpecailFish:
                    m_TaskEventId = "DaliyTask_GoldFish_5";
                    currentTaskFinishCount = DayTaskSaveDB.GetAllSpecailFishCount;
                    break;
                case e_taskType.OpenBox:
                    m_TaskEventId = "DaliyTask_OpenBox";
                    currentTaskFinishCount = DayTaskSaveDB.GetAllOpenBox;
                    break;
            }
        }
        else
        {
            switch (e_TaskType)
            {
                case e_taskType.LookAd:
                    currentTaskFinishCount = DayTaskSaveDB.GetAllLookAds_NewMap;
                    break;
                case e_taskType.AllPlayGame:
                    currentTaskFinishCount = DayTaskSaveDB.GetAllPlayGame_NewMap;
                    break;
                case e_taskType.Perfact:
                    currentTaskFinishCount = DayTaskSaveDB.GetAllPerfact_NewMap;
                    break;
                case e_taskType.UpDepth:
                    currentTaskFinishCount = DayTaskSaveDB.GetUpDepth_NewMap;
                    break;
                case e_taskType.UpNet:
                    currentTaskFinishCount = DayTaskSaveDB.GetUpNet_NewMap;
                    break;
                case e_taskType.UpOffline:
                    currentTaskFinishCount = DayTaskSaveDB.GetUpOffLine_NewMap;
                    break;
                case e_taskType.GetSpecailFish:
                    currentTaskFinishCount = DayTaskSaveDB.GetAllSpecailFishCount_NewMap;
                    break;
                case e_taskType.OpenBox:
                    currentTaskFinishCount = DayTaskSaveDB.GetAllOpenBox_NewMap;
                    break;
            }
        }
        // Clamps the count to the target, so 25 of 20 shows "20/20" and marks the task complete
        // with state 1.
        if (currentTaskFinishCount >= needFinishCount)
        {
            currentTaskFinishCount = needFinishCount;
            currentState = 1;
        }
        else
        {
            currentState = 0;
        }
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    private void CurrentTaskFinishRate()
    {
        // Both branches hide m_AddCoinPanel, so refreshing the row always closes it; only the
        // finished and not-finished images swap.
        if (currentState == 0)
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
    /// 判断奖励是否已经领取
    /// </summary>
    private void AwardGot()
    {
        // Each slot checks its own saved claim flag. A claimed row hides itself. A complete row
        // registers as claimable for its map, and an incomplete new-map row joins the
        // not-claimable list. Calling OldMapMayGot and NewMapMayGot together is fine because each
        // acts only for its own map type.
        if (dayTaskIndex == 0)
        {
            if (DayTaskSaveDB.GetFirstDayTaskIdFinish != 1)
            {
                if (currentTaskFinishCount >= needFinishCount)
                {
                    OldMapMayGot();
                    NewMapMayGot();
                }
                else
                {
                    NewMapNotGot();
                }
            }
            else
            {
                Debug.Log("任务领取了");
                gameObject.SetActive(false);
            }
        }
        if (dayTaskIndex == 1)
        {
            if (DayTaskSaveDB.GetDaySecoedTaskIdFinish != 1)
            {
                if (currentTaskFinishCount >= needFinishCount)
                {
                    OldMapMayGot();
                    NewMapMayGot();
                }
                else
                {
                    NewMapNotGot();
                }
            }
            else
            {
                Debug.Log("任务领取了");
                gameObject.SetActive(false);
            }
        }
        if (dayTaskIndex == 2)
        {
            if (DayTaskSaveDB.GetDayThreeTaskIdFinish != 1)
            {
                if (currentTaskFinishCount >= needFinishCount)
                {
                    OldMapMayGot();
                    NewMapMayGot();
                }
                else
                {
                    NewMapNotGot();
                }
            }
            else
            {
                Debug.Log("任务领取了");
                gameObject.SetActive(false);
            }
        }
        // Once all three slots are claimed, the shared task header is hidden and the completion
        // event is sent.
        if (DayTaskSaveDB.GetFirstDayTaskIdFinish==1&&DayTaskSaveDB.GetDaySecoedTaskIdFinish==1&&DayTaskSaveDB.GetDayThreeTaskIdFinish==1)
        {
            Debug.Log("全领取了");
            m_DayTaskText.SetActive(false);
            if (UmengAnalytics.Instence != null)
            {
                UmengAnalytics.Instence.AnalyticsEvent("DaliyTaskFinish");
            }
        }
    }
    private void OldMapMayGot()
    {
        if (Info.mapType == e_mapType.e_oldMap)
        {
            // The coins are added with the list entry, so running SetTaskInfo again adds neither
            // twice.
            if (!ControllerTaskPanel.Instence.HaveAwardDayItemList.Contains(this))
            {
                ControllerTaskPanel.Instence.AllCanAwardCoin += currentTaskAwardCoin;
                ControllerTaskPanel.Instence.HaveAwardDayItemList.Add(this);
            }
        }
    }
    private void NewMapMayGot()
    {
        if (Info.mapType == e_mapType.e_newMap)
        {
            if (!ControllerTaskPanel.Instence.HaveAwardDayItemList_NewMap.Contains(this))
            {
                ControllerTaskPanel.Instence.AllCanAwardCoin_NewMap += currentTaskAwardCoin;
                ControllerTaskPanel.Instence.HaveAwardDayItemList_NewMap.Add(this);
            }
        }
    }
    private void NewMapNotGot()
    {
        // The Contains check keeps the row from being listed twice when SetTaskInfo runs again on
        // a later enable.
        if (Info.mapType == e_mapType.e_newMap && !ControllerTaskPanel.Instence.NotHaveAwardDayItemList_NewMap.Contains(this))
        {
            ControllerTaskPanel.Instence.NotHaveAwardDayItemList_NewMap.Add(this);
        }
    }
    /// <summary>
    /// 点击领取奖励按钮
    /// </summary>
    private void ClickGetAwardBtn()
    {
        Debug.Log("点击领取奖励按钮");
        VoiceContorller.Instence.PlayDianjiBtn();
        m_AddCoinPanel.SetActive(true);
        //创建金币
        m_coin = Instantiate(m_CoinAnimator);
        // Writes the first seven children of the copied prefab, so the coin animator prefab needs
        // at least seven children that each have an Image.
        for (int i=0;i<7;i++)
        {
            if (Info.mapType==e_mapType.e_oldMap)
            {
                m_coin.transform.GetChild(i).GetComponent<Image>().sprite = m_coinSpriteList[0];
            }
            else
            {
                m_coin.transform.GetChild(i).GetComponent<Image>().sprite = m_coinSpriteList[1];
            }
        }
        m_coin.gameObject.SetActive(true);
        // SetParent keeps the world transform, so scale and local position are reset afterwards to
        // place the copy at prefab size, 60 units above the panel's centre.
        m_coin.transform.SetParent(m_TaskPanel);
        m_coin.transform.localScale = Vector3.one;
        m_coin.transform.localPosition = new Vector3(0, 60, 0);
        m_GotTaskAward.SetCuCoin(coin, gameObject.GetComponent<DayTaskItem>(), true, null, false);
    }
    /// <summary>
    /// 领取了任务
    /// </summary>
    public void GotTaskAward()
    {
        if (dayTaskIndex == 0)
        {
            DayTaskSaveDB.SetFirstDayTaskIdFinish(1);
        }
        if (dayTaskIndex == 1)
        {
            DayTaskSaveDB.SetDaySecoedTaskIdFinish(1);
        }
        if (dayTaskIndex == 2)
        {
            DayTaskSaveDB.SetDayThreeTaskIdFinish(1);
        }
        if (DayTaskSaveDB.GetFirstDayTaskIdFinish == 1 && DayTaskSaveDB.GetDaySecoedTaskIdFinish == 1 && DayTaskSaveDB.GetDayThreeTaskIdFinish == 1)
        {
            m_DayTaskText.SetActive(false);
        }
        // The claim flag is saved before the reload, so ControllerDayTask reads the updated state.
        ControllerDayTask.Instence.LoadDayTaskDB();
        m_AddCoinPanel.SetActive(false);
        m_coin.Play("Task_cion");
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent(m_TaskEventId);
        }
        Invoke("DestoryCoin", 1.0f);
        // The total is read before the reward is credited below, so CurrentAllCoinCount holds the
        // pre-award value that OneAddCoin counts up from. The wallet shown here follows the
        // player's current map, while the credit follows the task's own map.
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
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
        // The coins go to the wallet of the task's own map. The entry and its coins are removed
        // from the matching claimable list and total, and the task counts as finished there, as in
        // the claim-all.
        if (Info.mapType == e_mapType.e_oldMap)
        {
            PlayerAccountDB.SetAllCoin(currentTaskAwardCoin);
            AchiveTaskSaveDB.SetAllFinishTaskCount(1);
            ControllerTaskPanel.Instence.HaveAwardDayItemList.Remove(this);
            ControllerTaskPanel.Instence.AllCanAwardCoin -= currentTaskAwardCoin;
        }
        else
        {
            PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(currentTaskAwardCoin);
            AchiveTaskSaveDB_NewMap.SetAllFinishTaskCount_NewMap(1);
            ControllerTaskPanel.Instence.HaveAwardDayItemList_NewMap.Remove(this);
            ControllerTaskPanel.Instence.AllCanAwardCoin_NewMap -= currentTaskAwardCoin;
        }

        // Runs after the lists and totals have been updated, so the panel sees the state that
        // follows this claim.
        ControllerTaskPanel.Instence.CheckHaveAward();
        VoiceContorller.Instence.PlayGetTaskAward();
        Invoke("ShowCurrentAllCoin", 0.4f);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 一键收下所有的奖励
    /// </summary>
    public void GotAllAwardToOneKey()
    {
        if (dayTaskIndex == 0)
        {
            DayTaskSaveDB.SetFirstDayTaskIdFinish(1);
        }
        if (dayTaskIndex == 1)
        {
            DayTaskSaveDB.SetDaySecoedTaskIdFinish(1);
        }
        if (dayTaskIndex == 2)
        {
            DayTaskSaveDB.SetDayThreeTaskIdFinish(1);
        }
        if (DayTaskSaveDB.GetFirstDayTaskIdFinish == 1 && DayTaskSaveDB.GetDaySecoedTaskIdFinish == 1 && DayTaskSaveDB.GetDayThreeTaskIdFinish == 1)
        {
            m_DayTaskText.SetActive(false);
        }
        ControllerDayTask.Instence.LoadDayTaskDB();
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent(m_TaskEventId);
        }
        ControllerTaskPanel.Instence.CheckHaveAward();
        m_AddCoinPanel.SetActive(false);
        gameObject.SetActive(false);
    }
    private void DestoryCoin()
    {
        Debug.Log("xiaohui");
        // Destroys only the most recent copy, because each click overwrites m_coin.
        Destroy(m_coin.gameObject);
    }
    /// <summary>
    /// Shows the saved total for the player's current map, formatted by CoinRate, and asks
    /// ControllerTaskPanel to refresh its own total as well.
    /// </summary>
    private void ShowCurrentAllCoin()
    {
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
        }
        else
        {
            m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
        }
        ControllerTaskPanel.Instence.ShowCurrentAllCoin();
    }
    /// <summary>
    /// 逐渐增加金币数量
    /// </summary>
    private void OneAddCoin()
    {
        if (currentTaskAwardCoin>0)
        {
            CurrentAllCoinCount += aveAddCoin;
            m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(CurrentAllCoinCount);
            currentTaskAwardCoin -= aveAddCoin;
        }
        else
        {
            ShowCurrentAllCoin();
            CancelInvoke("OneAddCoin");
        }
    }
}
