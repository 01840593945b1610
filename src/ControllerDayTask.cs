/*
 * Tracks three daily tasks. On start it either reloads the stored task ids or, when the save flags
 * a change, stores a reward base, resets every progress counter and draws three distinct new ids.
 * LoadDayTaskDB looks each id up in the config table and reads that task's progress from the
 * counter of the task's own map. It sets ControllerAchiveTask.Instence.IsHave when any task has
 * reached its target but its finish flag is not 1. Other code reports progress through
 * CheckDayTaskFinishCount, which writes to the current map's counter and reruns that check; a
 * play-time counter is also bumped once a minute.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ControllerDayTask : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other components can reach it from their Start or later.
    /// </summary>
    public static ControllerDayTask Instence = null;
    /// <summary>
    /// Records which branch CheakChangeDayTask took: true when new tasks were drawn this session.
    /// </summary>
    private bool isChangeDayTask = false;
    /// <summary>
    /// 三个任务id列表
    /// </summary>
    public List<int> DayTaskIdList = new List<int> { 0,0,0};
    /// <summary>
    /// 已经完成的任务个数列表
    /// </summary>
    List<int> DayTaskFinishCountList = new List<int> { 0,0,0};
    /// <summary>
    /// Holds AllPlayGame placeholders until LoadDayTaskDB replaces each slot with the configured
    /// type of the matching id.
    /// </summary>
    public List<e_taskType> DayTaskTypeList = new List<e_taskType> { e_taskType.AllPlayGame, e_taskType.AllPlayGame, e_taskType.AllPlayGame };
    /// <summary>
    /// Config row of the task handled last in LoadDayTaskDB's loop; it is reused between iterations
    /// rather than kept per task.
    /// </summary>
    GameDayTaskDataTableInfo Info = null;
    /// <summary>
    /// Written by LoadCurrentTaskFinishCount and read right after by LoadDayTaskDB, so those two
    /// calls must stay back to back.
    /// </summary>
    int currentTaskFinishCount = 0;
    /// <summary>
    /// Set from outside; CauDayTaskAward reads it 0.2 s after start when tasks are changed.
    /// </summary>
    public long currentAwardMoney = 0;
    public GameObject m_TaskPanel;
    public Button m_TaskReturnBrn;
    public GameObject m_ChriPanel;
    public GameObject m_ChriBtn;
    /// <summary>
    /// When false, ClickReturnBtn ignores clicks and the task panel stays open.
    /// </summary>
    public bool IsCanReturn = true;
    void Awake()
    {
        Instence = this;
    }
    void Start()
    {
        // Runs before the panel is hidden, so task data and the IsHave flag are ready even while
        // the panel is closed.
        CheakChangeDayTask();
        m_TaskPanel.SetActive(false);
        // First tick after 60 s, then every 60 s, so each call stands for one full minute of play.
        InvokeRepeating("AddPlayTimer", 60, 60);
    }
    /// <summary>
    /// 每一分钟增加游玩今天以及总游玩时长一
    /// </summary>
    void AddPlayTimer()
    {
        DayTaskSaveDB.SetTodayPlayTimer(1);
        DayTaskSaveDB.SetAllPlayTimer(1);
    }
    private void CheakChangeDayTask()
    {
        // A stored flag of 0 keeps today's tasks; any other value starts a new set.
        if (DayTaskSaveDB.GetChangeDayTask() == 0)
        {
            isChangeDayTask = false;
            LoadDayTask();
        }
        else
        {
            isChangeDayTask = true;
            //                   依概率概率也不会随机到相同的任务
            // Delayed: the map's controller prices its upgrades (currentAwardMoney) 0.1 s after
            // the load.
            Invoke("CauDayTaskAward", 0.2f);
            // Counters are reset before ChangeDayTask because its chain ends in LoadDayTask and
            // LoadDayTaskDB, which must read the reset progress rather than the previous tasks'.
            SetDayTaskFinishCountToZero();
            ChangeDayTask(0);
            // The two per-day account counters are given -1 here as well, alongside the task
            // counters.
            PlayerAccountDB.SetOnDayPlayAllGameCount(-1);
            PlayerAccountDB.SetOnDayShowGoldCount(-1);
        }
    }
    /// <summary>
    /// 获取三个任务id
    /// </summary>
    void LoadDayTask()
    {
        // When tasks were just changed, these are the values ChangeDayTask stored a moment before.
        DayTaskIdList[0] = DayTaskSaveDB.GetFirstDayTaskId;
        DayTaskIdList[1] = DayTaskSaveDB.GetDaySecoedTaskId;
        DayTaskIdList[2] = DayTaskSaveDB.GetDayThreeTaskId;
        LoadDayTaskDB();
    }
    /// <summary>
    /// 讲明天指数奖励存入数据库
    /// </summary>
    void CauDayTaskAward()
    {
        // Integer division drops the remainder: an award base of 1234 stores 246.
        long addMoney = currentAwardMoney / 5;
        DayTaskSaveDB.SetDayTaskICoin(addMoney);
    }
    /// <summary>
    /// 改变任务
    /// </summary>
    void ChangeDayTask(int index)
    {
        int taskId = 0;        
        // Random.Range with int bounds excludes the upper bound: ids 1 to 7 while
        // GetTheCoreMapLock is 0, ids 1 to 16 otherwise.
        if (PlayerAccountDB.GetTheCoreMapLock == 0)
        {
            taskId = Random.Range(1, 8);
        }
        else
        {
            taskId = Random.Range(1, 17);
        }
        // index chooses the slot to fill; each successful pick calls the method for the next slot,
        // so one call with 0 fills all three and ends in LoadDayTask.
        if (index == 0)
        {
            DayTaskSaveDB.SetFirstDayTaskId(taskId);
            ChangeDayTask(1);
        }
        else if (index == 1)
        {
            // A repeat of the first id is redrawn by calling again with the same index; each retry
            // adds a stack frame, and with 7 ids a collision here has a chance of 1/7.
            if (taskId == DayTaskSaveDB.GetFirstDayTaskId)
            {
                ChangeDayTask(1);
                return;
            }
            DayTaskSaveDB.SetDaySecoedTaskId(taskId);
            ChangeDayTask(2);
        }
        else
        {
            // Checking against both stored ids keeps all three ids different; with 7 ids a draw
            // here collides with a chance of 2/7.
            if (taskId == DayTaskSaveDB.GetFirstDayTaskId || taskId == DayTaskSaveDB.GetDaySecoedTaskId)
            {
                ChangeDayTask(2);
                return;
            }
            DayTaskSaveDB.SetDayThreeTaskId(taskId);
            // Reached only once all three ids are stored, so the new set is loaded and checked
            // once per change.
            LoadDayTask();
        }
    }
    /// <summary>
    /// 设置所有的任务数量为0，用于换一个任务
    /// </summary>
    private void SetDayTaskFinishCountToZero()
    {
        // Every old-map and new-map counter setter is called with -1, the same setters
        // CheckDayTaskFinishCount calls with a positive count. The three finish flags below go
        // back to 0 so the new tasks can be claimed.
        DayTaskSaveDB.SetAllLookAds(-1);
        DayTaskSaveDB.SetAllPlayGame(-1);
        DayTaskSaveDB.SetAllPerfact(-1);
        DayTaskSaveDB.SetUpDepth(-1);
        DayTaskSaveDB.SetUpNet(-1);
        DayTaskSaveDB.SetUpOffLine(-1);
        DayTaskSaveDB.SetAllSpecailFishCount(-1);
        DayTaskSaveDB.SetAllOpenBox(-1);
        DayTaskSaveDB.SetAllLookAds_NewMap(-1);
        DayTaskSaveDB.SetAllPlayGame_NewMap(-1);
        DayTaskSaveDB.SetAllPerfact_NewMap(-1);
        DayTaskSaveDB.SetUpDepth_NewMap(-1);
        DayTaskSaveDB.SetUpNet_NewMap(-1);
        DayTaskSaveDB.SetUpOffLine_NewMap(-1);
        DayTaskSaveDB.SetAllSpecailFishCount_NewMap(-1);
        DayTaskSaveDB.SetAllOpenBox_NewMap(-1);
        DayTaskSaveDB.SetFirstDayTaskIdFinish(0);
        DayTaskSaveDB.SetDaySecoedTaskIdFinish(0);
        DayTaskSaveDB.SetDayThreeTaskIdFinish(0);
    }
    /// <summary>
    /// 读取三个任务的目标数据，任务类型
    /// </summary>
    public void LoadDayTaskDB()
    {
        // Cleared first so the flag reflects only the current three tasks; any one ready,
        // unclaimed task sets it back to true.
        ControllerAchiveTask.Instence.IsHave = false;
        for (int i = 0; i < 3; i++)
        {
            int currentTaskId = DayTaskIdList[i];
            // Progress is read from the counter of the map named in the config row, not the map
            // the player is on.
            Info = LoadGameConfigDB.Instance.GetDayTaskInfo(currentTaskId);
            DayTaskTypeList[i] = Info.e_TaskType;
            LoadCurrentTaskFinishCount(Info.mapType, Info.e_TaskType);
            // Example: with a target of 5, a counter of 5 or more counts as ready. IsHave is
            // raised only if that slot's finish flag is not 1, so a claimed task is not signalled
            // again.
            if (currentTaskFinishCount >= Info.FristNeedFinishTaskCount)
            {
                switch (i)
                {
                    case 0:
                        if (DayTaskSaveDB.GetFirstDayTaskIdFinish != 1)
                        {
                            ControllerAchiveTask.Instence.IsHave = true;
                        }
                        break;
                    case 1:
                        if (DayTaskSaveDB.GetDaySecoedTaskIdFinish != 1)
                        {
                            ControllerAchiveTask.Instence.IsHave = true;
                        }
                        break;
                    case 2:
                        if (DayTaskSaveDB.GetDayThreeTaskIdFinish != 1)
                        {
                            ControllerAchiveTask.Instence.IsHave = true;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        // Called after the loop so it sees IsHave for all three tasks together.
        ControllerAchiveTask.Instence.CheckHaveFinishTaskAndNotGotAward();
    }
    /// <summary>
    /// 根据数据库字符串获取任务的进度数量
    /// </summary>
    /// <param name="e_MapType"></param>
    /// <param name="e_TaskType"></param>
    private void LoadCurrentTaskFinishCount(e_mapType e_MapType, e_taskType e_TaskType)
    {
        // The old map and the new map keep separate counters, so the same task type can have
        // two different progress values.
        if (e_MapType == e_mapType.e_oldMap)
        {
            // Each task type maps to one stored counter; a type not listed here leaves
            // currentTaskFinishCount unchanged.
            if (e_TaskType == e_taskType.LookAd)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetAllLookAds;
            }
            else if (e_TaskType == e_taskType.AllPlayGame)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetAllPlayGame;
            }
            else if (e_TaskType == e_taskType.Perfact)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetAllPerfact;
            }
            else if (e_TaskType == e_taskType.UpDepth)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetUpDepth;
            }
            else if (e_TaskType == e_taskType.UpNet)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetUpNet;
            }
            else if (e_TaskType == e_taskType.UpOffline)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetUpOffLine;
            }
            else if (e_TaskType == e_taskType.GetSpecailFish)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetAllSpecailFishCount;
            }
            else if (e_TaskType == e_taskType.OpenBox)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetAllOpenBox;
            }
        }
        else
        {
            // Same mapping, read from the new-map counters.
            if (e_TaskType == e_taskType.LookAd)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetAllLookAds_NewMap;
            }
            else if (e_TaskType == e_taskType.AllPlayGame)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetAllPlayGame_NewMap;
            }
            else if (e_TaskType == e_taskType.Perfact)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetAllPerfact_NewMap;
            }
            else if (e_TaskType == e_taskType.UpDepth)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetUpDepth_NewMap;
            }
            else if (e_TaskType == e_taskType.UpNet)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetUpNet_NewMap;
            }
            else if (e_TaskType == e_taskType.UpOffline)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetUpOffLine_NewMap;
            }
            else if (e_TaskType == e_taskType.GetSpecailFish)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetAllSpecailFishCount_NewMap;
            }
            else if (e_TaskType == e_taskType.OpenBox)
            {
                currentTaskFinishCount = DayTaskSaveDB.GetAllOpenBox_NewMap;
            }
        }
    }
    /// <summary>
    /// 按任务类型累加当前地图的任务进度，并重新检测任务完成情况
    /// </summary>
    /// <param name="AddCount"></param>
    /// <param name="e_TaskType"></param>
    public void CheckDayTaskFinishCount(int AddCount, e_taskType e_TaskType)
    {
        // Progress goes to the counter set of the map the player is on, with position 0 selecting
        // the old map, so a task configured for the other map does not move until the player is
        // there.
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            if (e_TaskType == e_taskType.LookAd)
            {
                DayTaskSaveDB.SetAllLookAds(AddCount);
            }
            else if (e_TaskType == e_taskType.AllPlayGame)
            {
                DayTaskSaveDB.SetAllPlayGame(AddCount);
            }
            else if (e_TaskType == e_taskType.Perfact)
            {
                DayTaskSaveDB.SetAllPerfact(AddCount);
            }
            else if (e_TaskType == e_taskType.UpDepth)
            {
                DayTaskSaveDB.SetUpDepth(AddCount);
            }
            else if (e_TaskType == e_taskType.UpNet)
            {
                DayTaskSaveDB.SetUpNet(AddCount);
            }
            else if (e_TaskType == e_taskType.UpOffline)
            {
                DayTaskSaveDB.SetUpOffLine(AddCount);
            }
            else if (e_TaskType == e_taskType.GetSpecailFish)
            {
                DayTaskSaveDB.SetAllSpecailFishCount(AddCount);
            }
            else if (e_TaskType == e_taskType.OpenBox)
            {
                DayTaskSaveDB.SetAllOpenBox(AddCount);
            }
        }
        else
        {
            if (e_TaskType == e_taskType.LookAd)
            {
                DayTaskSaveDB.SetAllLookAds_NewMap(AddCount);
            }
            else if (e_TaskType == e_taskType.AllPlayGame)
            {
                DayTaskSaveDB.SetAllPlayGame_NewMap(AddCount);
            }
            else if (e_TaskType == e_taskType.Perfact)
            {
                DayTaskSaveDB.SetAllPerfact_NewMap(AddCount);
            }
            else if (e_TaskType == e_taskType.UpDepth)
            {
                DayTaskSaveDB.SetUpDepth_NewMap(AddCount);
            }
            else if (e_TaskType == e_taskType.UpNet)
            {
                DayTaskSaveDB.SetUpNet_NewMap(AddCount);
            }
            else if (e_TaskType == e_taskType.UpOffline)
            {
                DayTaskSaveDB.SetUpOffLine_NewMap(AddCount);
            }
            else if (e_TaskType == e_taskType.GetSpecailFish)
            {
                DayTaskSaveDB.SetAllSpecailFishCount_NewMap(AddCount);
            }
            else if (e_TaskType == e_taskType.OpenBox)
            {
                DayTaskSaveDB.SetAllOpenBox_NewMap(AddCount);
            }
        }
        // Rechecks all three tasks at once so IsHave follows each progress update.
        LoadDayTaskDB();
    }
    /// <summary>
    /// 点击返回按钮
    /// </summary>
    public void ClickReturnBtn()
    {
        if (IsCanReturn == false)
        {
            return;
        }
        m_TaskPanel.SetActive(false);
        // Restores the main screen of whichever map the player is on; only the old-map path also
        // re-shows m_TXYuPiao.
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            UI_GameController.Instence.m_TXYuPiao.SetActive(true);
            UI_GameController.Instence.m_MainBgObj.SetActive(true);
            UI_GameController.Instence.SetDownCoin();
            UI_GameController.Instence.SetTextNumber();
        }
        else
        {
            UI_GameController_NewMap.Instence.m_MainBgObj.SetActive(true);
            UI_GameController_NewMap.Instence.SetDownCoin();
            UI_GameController_NewMap.Instence.SetTextNumber();
        }
        // The click sound plays only when the panel actually closes, after the guard above.
        VoiceContorller.Instence.PlayDianjiBtn();
    }
}
