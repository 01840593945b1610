/*
 * Persists activity counters in PlayerPrefs and turns per-fish catch counts into the unlocked and
 * caught-twice index lists held by UnlockNewMapTenFish. SetListCount records a catch and then
 * rebuilds those lists, marking a newly added fish as the one to animate. GetHaveDay counts the
 * whole days left until a fixed date.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class LimitActivitySaveDB
{
    #region 玩家所有钓鱼次数相关

    static int m_ActivityPlayAllGameCount = 0;

    /// <summary> 玩家所有钓鱼次数 </summary>
    public static int GetActivityPlayAllGameCount
    {
        get
        {
            m_ActivityPlayAllGameCount = PlayerPrefs.GetInt("ActivityPlayAllGameCount", 0);
            return m_ActivityPlayAllGameCount;
        }
    }

    /// <summary> 玩家所有钓鱼次数 </summary>
    public static void SetActivityPlayAllGameCount(int v)
    {
        // The argument v is not used; each call reads the stored count and adds exactly one.
        m_ActivityPlayAllGameCount = GetActivityPlayAllGameCount;
        m_ActivityPlayAllGameCount++;
        PlayerPrefs.SetInt("ActivityPlayAllGameCount", m_ActivityPlayAllGameCount);
    }
    #endregion


    /// <summary>
    /// Holds one PlayerPrefs key per activity fish; indices 0–9 map to the keys in order, and
    /// callers must stay in that range.
    /// </summary>
    public static List<string> CapFishCountKey = new List<string>(10)
    {
        "CapFish1",
        "CapFish2",
        "CapFish3",
        "CapFish4",
        "CapFish5",
        "CapFish6",
        "CapFish7",
        "CapFish8",
        "CapFish9",
        "CapFish10",
    };

    //2018年12月18日
    static DateTime ChrisDate = new DateTime(2018, 12, 18);

    /// <summary>
    /// 捕获鱼的数量
    /// </summary>
    public static void SetListCount(int index)
    {
        var catchCount = PlayerPrefs.GetInt(CapFishCountKey[index], 0);
        PlayerPrefs.SetInt(CapFishCountKey[index], catchCount + 1);
        SetActivityFish(2);
    }

    /// <summary>
    /// 设置已解锁活动鱼
    /// </summary>
    public static void SetActivityFish(int LoadCount)
    {
        for (int i = 0; i < 10; i++)
        {
            var catchCount = PlayerPrefs.GetInt(CapFishCountKey[i], 0);
            if (catchCount > 0)
            {
                if (!UnlockNewMapTenFish.Instence.UnlockActivityFishIndexList.Contains(i))
                {
                    UnlockNewMapTenFish.Instence.UnlockActivityFishIndexList.Add(i);
                    // Only a positive LoadCount flags a fish as new; if several fish are added in
                    // one pass, the highest index ends up in NewUnlockIndex.
                    if (LoadCount > 0)
                    {
                        UnlockNewMapTenFish.Instence.IsNewUnlock = true;
                        UnlockNewMapTenFish.Instence.NewUnlockIndex = i;
                    }
                }
            }

            // A second catch of the same fish puts it in the caught-twice list; neither list is
            // ever shrunk here.
            if (catchCount > 1)
            {
                if (!UnlockNewMapTenFish.Instence.CapthDoubleFishIndexList.Contains(i))
                {
                    UnlockNewMapTenFish.Instence.CapthDoubleFishIndexList.Add(i);
                }
            }
        }
        UnlockNewMapTenFish.Instence.SetLockFishIndexList();
    }

    /// <summary>
    /// 获取活动剩余天数
    /// </summary>
    public static int GetHaveDay()
    {
        double r = 0;
        DateTime dt = DateTime.Now;
        // The result is truncated toward zero, so 2.7 days left gives 2, and it turns negative
        // once the date has passed.
        r = ChrisDate.Subtract(dt).TotalDays;
        return (int)r;
    }
}
