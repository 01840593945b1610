using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level task of the round: the task after the last finished one (GameTaskDataTable), open
/// only once the last reward was claimed. Tasks with IsNeedSave keep their progress across rounds.
/// A finished task raises FinishTaskId and waits for its claim.
/// </summary>
public class GameConTask
{
    public static GameConTask Instence = new GameConTask();

    public TaskEnum m_TaskEnum;
    public int CurrentFirstTaskFinishCount;
    public int CurrentSecondTaskFinishCount;
    public int FristNeedFinishTaskID;
    public int SecondNeedFinishTaskID;
    public int FristNeedFinishTaskCount;
    public int SecondNeedFinishTaskCount;
    public List<int> AllFishIdDiffice = new List<int>();

    private GameTaskDataTableInfo Info = new GameTaskDataTableInfo();
    private bool IsDoing = false;

    public void LoadTask()
    {
        Info = LoadGameConfigDB.Instance.GetTaskInfo(PlayerAccountDB.GetFinishTaskId + 1);
        // A missing id gives the empty record (Id 0): there is no task left.
        IsDoing = PlayerAccountDB.GetTaskGot == 1 && Info.Id != 0;
        m_TaskEnum = Info.m_TaskEnum;
        FristNeedFinishTaskID = Info.FristNeedFinishTaskID;
        SecondNeedFinishTaskID = Info.SecondNeedFinishTaskID;
        FristNeedFinishTaskCount = Info.FristNeedFinishTaskCount;
        SecondNeedFinishTaskCount = Info.SecondNeedFinishTaskCount;
        AllFishIdDiffice.Clear();
        if (Info.IsNeedSave)
        {
            CurrentFirstTaskFinishCount = PlayerAccountDB.GetFristFinishTaskCount;
            CurrentSecondTaskFinishCount = PlayerAccountDB.GetSecondFinishTaskCount;
        }
        else
        {
            CurrentFirstTaskFinishCount = 0;
            CurrentSecondTaskFinishCount = 0;
        }
    }

    /// <summary>
    /// After a claim the next task opens.
    /// </summary>
    public void SetTaskText()
    {
        LoadTask();
    }

    public void CheckTaskRate()
    {
        if (!IsDoing)
        {
            return;
        }
        if (Info.IsNeedSave)
        {
            PlayerAccountDB.SetFristFinishTaskCount(CurrentFirstTaskFinishCount);
            PlayerAccountDB.SetSecondFinishTaskCount(CurrentSecondTaskFinishCount);
        }
        bool isFinish;
        if (m_TaskEnum == TaskEnum.DoubleFishAllCount)
        {
            isFinish = CurrentFirstTaskFinishCount >= FristNeedFinishTaskCount && CurrentSecondTaskFinishCount >= SecondNeedFinishTaskCount;
        }
        else if (m_TaskEnum == TaskEnum.FishTypeDifferentCount)
        {
            isFinish = AllFishIdDiffice.Count >= FristNeedFinishTaskCount;
        }
        else
        {
            isFinish = CurrentFirstTaskFinishCount >= FristNeedFinishTaskCount;
        }
        if (isFinish)
        {
            IsDoing = false;
            PlayerAccountDB.SetFinishTaskId();
            PlayerAccountDB.SetTaskGot(0);
        }
    }
}
