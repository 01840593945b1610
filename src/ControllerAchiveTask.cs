using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds each achievement's reached tier (index SelfId - 1, filled by AchiveTaskSaveDB.LoadTaskLevel)
/// and shows the task button's red dot while a finished task waits to be claimed.
/// </summary>
public class ControllerAchiveTask : MonoBehaviour
{
    public static ControllerAchiveTask Instence = null;

    [Tooltip("任务按钮上的红点")]
    public GameObject m_RedPointObj;

    public List<int> AllAchiveLevelList = new List<int>();

    /// <summary>
    /// Set by the daily tasks while one of them is finished and not claimed.
    /// </summary>
    public bool IsHave = false;

    void Awake()
    {
        Instence = this;
    }

    public void CheckHaveFinishTaskAndNotGotAward()
    {
        m_RedPointObj.SetActive(IsHave);
    }
}
