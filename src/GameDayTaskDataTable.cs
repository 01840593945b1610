/*
 * A ScriptableObject asset holding daily task rows: id, map, English text, one required count and
 * a task type. e_mapType is also used by the achievement table.
 */
using System.Collections.Generic;
using UnityEngine;


public class GameDayTaskDataTable : ScriptableObject 
{
    public List<GameDayTaskDataTableInfo> DayTaskDataTable = new List<GameDayTaskDataTableInfo>();

}
[System.Serializable]
public class GameDayTaskDataTableInfo
{
    //元素Id
    [Tooltip("任务Id")]
    public int Id;
    [Tooltip("任务属于哪一个地图")]
    public e_mapType mapType;

    [Tooltip("英文描述1")]
    public string EnDirection_1;
    [Tooltip("任务要求")]
    public int FristNeedFinishTaskCount;
 

    [Tooltip("获得该角色条件类型")]
    public e_taskType e_TaskType = e_taskType.AllPlayGame;


}

public enum e_mapType
{
    e_oldMap,
    e_newMap,
}

/// <summary>
/// Unity stores these as integers in assets, so reordering the members changes the meaning of
/// existing rows.
/// </summary>
public enum e_taskType
{
    AllPlayGame,
    LookAd,
    Perfact,
    UpDepth,
    UpNet,
    UpOffline,
    GetSpecailFish,
    OpenBox,
}
