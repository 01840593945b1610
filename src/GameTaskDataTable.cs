/*
 * A ScriptableObject asset of task rows. Each row may carry up to two sub-goals, each with a
 * required count, a target id and a sprite, plus an award coin amount and flags for saving
 * progress and showing a progress bar.
 */
using System.Collections.Generic;
using UnityEngine;


public class GameTaskDataTable : ScriptableObject 
{
    public List<GameTaskDataTableInfo> TaskDataTable = new List<GameTaskDataTableInfo>();

}
[System.Serializable]
public class GameTaskDataTableInfo
{
    //元素Id
    [Tooltip("任务Id")]
    public int Id;

    [Tooltip("获得该角色条件类型")]
    public TaskEnum m_TaskEnum;

    [Tooltip("英文描述")]
    public string EnDirection;

    [Tooltip("奖励金币数量")]
    public int AwardCoinCount;


    [Tooltip("是否需要保存")]
    public bool IsNeedSave;
    [Tooltip("是否需要进度条")]
    public bool IsNeedSlider;
    [Tooltip("第一个任务需要完成")]
    public int FristNeedFinishTaskCount;
    [Tooltip("第二个任务需要完成")]
    public int SecondNeedFinishTaskCount;

    [Tooltip("第一条鱼的图片")]
    public Sprite m_FirstFishSprite;
    [Tooltip("第二条鱼的图片")]
    public Sprite m_SecondFishSprite;

    [Tooltip("第一个任务是鱼或者垃圾对应的Id")]
    public int FristNeedFinishTaskID;
    [Tooltip("第二个任务是鱼或者垃圾对应的Id")]
    public int SecondNeedFinishTaskID;

}

/// <summary>
/// Unity saves this enum as an integer, so new kinds belong at the end to keep existing rows valid.
/// </summary>
public enum TaskEnum
{
    OneGeneralCount,
    SingleFishAllCount,
    DoubleFishAllCount,
    FishTypeDifferentCount,
    RubbishCount,
    SpecailFishCount,
    xTimerNotFish,
    AllDepthCount,
    PowerSliderPerfact,
    AllEarnToFishMoney,
}
