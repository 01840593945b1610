/*
 * A ScriptableObject asset holding achievement rows. Each row has an id, the map it belongs to,
 * English text, an accumulate flag, a task type, and two lists of long values for task counts and
 * award coins.
 */
using System.Collections.Generic;
using UnityEngine;


public class GameAchieveTaskDataTable : ScriptableObject 
{
    public List<GameAchieveTaskDataTableInfo> AchieveTaskDataTable = new List<GameAchieveTaskDataTableInfo>();

}
[System.Serializable]
public class GameAchieveTaskDataTableInfo
{
    //元素Id
    [Tooltip("任务Id")]
    public int Id;
    [Tooltip("任务属于哪一个地图")]
    public e_mapType mapType;

    [Tooltip("英文描述1")]
    public string EnDirection_1;
    [Tooltip("英文描述2")]
    public string EnDirection_2;
    [Tooltip("是否需要累计")]
    public bool IsNeedAdd;

    [Tooltip("获得该角色条件类型")]
    public e_AchivieTaskType achivieTaskType = e_AchivieTaskType.AllEarnCoins;

    [Tooltip("任务列表")]
    public List<long> NeedFinishTaskCountList = new List<long>();


    [Tooltip("奖励金币列表")]
    public List<long> FinishTaskAwardCoinList = new List<long>();
}

/// <summary>
/// Unity saves enum fields by their integer value, so new types should be appended; inserting one
/// would shift the values already stored in assets.
/// </summary>
public enum e_AchivieTaskType
{
    AllEarnCoins,
    AllFishCount,
    CapthRubbish,
    CapthSpecailFish,
    GetOffLineEarnCount,
    FinishTask,
    Perfact,
    BossFish,
    OpenBox,
    SingleEarnCoins,
    SingleDepth,
    HaveRoadCount,
    UnlockFish,
    AllChangeTokenCoinCount,
}
