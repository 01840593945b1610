/*
 * Keeps fish progress in PlayerPrefs: one total game counter and one catch counter per fish slot,
 * keyed by the ten names in the key list. Recording a catch raises that slot's counter, then
 * rebuilds the UnlockNewMapTenFish singleton's unlocked, caught-twice and locked index lists from
 * all stored counters, so that singleton must already exist.
 */
using System.Collections.Generic;
using UnityEngine;
public class UnlockNewMapSaveDB
{
	//添加一个Key作为存储玩游戏的局数----就是玩了很多游戏局
	private static int m_unlockPlayAllGameCount=0;
	/// <summary>
	/// 获取玩游戏的总局数
	/// </summary>
	public static int GetUnlockPlayAllGameCount
	{
		get
		{
			m_unlockPlayAllGameCount =  PlayerPrefs.GetInt("UnlockNewMapPlayAllGameCount",0);
			return m_unlockPlayAllGameCount;
		}
	}
	/// <summary>
	/// The argument is ignored; each call reads the stored total and writes it back one higher, so
	/// a stored 4 becomes 5.
	/// </summary>
	public static void SetUnlockPlayAllGameCount(int v)
	{
		m_unlockPlayAllGameCount = GetUnlockPlayAllGameCount;
		m_unlockPlayAllGameCount++;
		PlayerPrefs.SetInt("UnlockNewMapPlayAllGameCount",m_unlockPlayAllGameCount);
	}
	//添加10个Key来存储解锁10条鱼的数据
	public static List<string> UnlockMapFishCountKey = new List<string>(10)
	{
		"UnlockMapFish1","UnlockMapFish2","UnlockMapFish3","UnlockMapFish4","UnlockMapFish5","UnlockMapFish6","UnlockMapFish7","UnlockMapFish8","UnlockMapFish9", "UnlockMapFish10"
	};

/// <summary>
/// 用来添加一条鱼种  表示解锁了这个鱼种
/// </summary>
public static void SetListCount(int index)
{
	//读取抓到该鱼的次数
	int tempCatchCount = PlayerPrefs.GetInt(UnlockMapFishCountKey[index], 0);
	PlayerPrefs.SetInt(UnlockMapFishCountKey[index], tempCatchCount+1);
	//设置激活的鱼种
	SetActivityFish(2);
}
/// <summary>
/// 根据存储的抓鱼次数设置激活的鱼种
/// </summary>
/// <param name="LoadCount"></param>
public static void SetActivityFish(int LoadCount)
{
	for (int i = 0; i < 10; i++)
	{
		//读取抓到该鱼的次数
		int tempCatchCount = PlayerPrefs.GetInt(UnlockMapFishCountKey[i], 0);
		// A count above zero unlocks the slot, but only a positive LoadCount flags it as a new
		// unlock for the reveal, so the Start call with 0 restores state silently.
		if (tempCatchCount > 0 && !UnlockNewMapTenFish.Instence.UnlockActivityFishIndexList.Contains(i))
		{
			//把鱼种i的序号添加到激活的鱼种里面
			UnlockNewMapTenFish.Instence.UnlockActivityFishIndexList.Add(i);
			//出一个动画
			if (LoadCount > 0)
			{
				UnlockNewMapTenFish.Instence.IsNewUnlock = true;
				UnlockNewMapTenFish.Instence.NewUnlockIndex = i;
			}
		}
		// Two or more catches of one slot add it to the double-catch list, again at most once per
		// index.
		if (tempCatchCount > 1 && !UnlockNewMapTenFish.Instence.CapthDoubleFishIndexList.Contains(i))
		{
			UnlockNewMapTenFish.Instence.CapthDoubleFishIndexList.Add(i);
		}
	}
	//设置没有解锁的鱼种
	UnlockNewMapTenFish.Instence.SetLockFishIndexList();
}
}
