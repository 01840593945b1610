/*
 * Decides, after each round, whether a fish appears at the reached depth and which one, and opens
 * the unlock panel after a new catch. Awake publishes the component as Instence, which
 * UnlockNewMapSaveDB reads and fills; Start resets the unlocked list and reloads saved progress.
 * ShowFish compares the stored game total with the new-fish and own-fish round tables, places one
 * of the ten fish objects, and advances the total. On a new-fish round the total advances only
 * through the delayed unlock reveal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UnlockNewMapTenFish : MonoBehaviour
{
	public static  UnlockNewMapTenFish Instence = null;
	public GameObject m_UnlockNewMapPanel;
	private int CurrentFishIndex;
	//抓了两条鱼
	public List<int> CapthDoubleFishIndexList = new List<int>();
	//定义鱼的ID
	public List<int> FishIds = new List<int>()
	{
	501,502,503,504,505,506,507,508,509,510
	};
	//当前激活的鱼种
	public List<int> UnlockActivityFishIndexList = new List<int>();

	//10条鱼的GameObject
	public List<GameObject> AllFishList = new List<GameObject>();
	//可以出现的深度  
	private int canDepth = 0;
	public Transform m_FishPanstTransform;
	//达到这个深度的时候就是用新鱼---数值对应出现鱼的个数
	//规则---在第几局有新鱼出现--最少5局--最多180局
	//出新鱼 5局---18局--35局---55局--75局---95局--115局--135局--155局--180局--
	private List<int> ShowNewFishGameDepthList = new List<int>()
	{
	100,100,100,200,200,200,300,300,400,400
	};
	//解锁对应的局数
	private List<int> ShowNewFishGameCountList = new List<int>()
	{
	5,18,35,55,75,95,115,135,155,180
	};
	//展示现有的鱼种
	private List<int> ShowOwnFishGameCountList = new List<int>()
	{
	10,25,45,65,85,105,125,145,165
	};
	//没有解锁的鱼种
	public List<int> lockActivityFishIndexList = new List<int>();
	//玩游戏的总局数
	private int activityPlayGameCount;
	//根据当前第几次出新鱼的那次 设置 深度范围
	private int currentFishIndexNeedDepth = 100;
	//判断上一把是否出鱼了
	private int lastShow = 0;
	void Awake()
	{
		Instence = this;
	}
	// Use this for initialization
	void Start()
	{
		//开始的时候在执行一次函数判断
		UnlockActivityFishIndexList = new List<int>() {};
		ShowNewFishGameDepthList = new List<int>()
		{
			100,100,100,200,200,200,300,300,400,400
		};
		//解锁对应的局数
		ShowNewFishGameCountList = new List<int>()
		{
			5,18,35,55,75,95,115,135,155,180
		};
		//展示现有的鱼种
		ShowOwnFishGameCountList = new List<int>()
		{
			10,25,45,65,85,105,125,145,165
		};
		// Passing 0 restores unlocked and double-catch indices from saved counts without flagging
		// any fish as newly unlocked.
		UnlockNewMapSaveDB.SetActivityFish(0);
	}
	//设置未解锁的鱼种
	public void SetLockFishIndexList()
	{
		// Rebuilt from scratch on each call so it always holds exactly the indices 0 to 9 not in
		// the unlocked list.
		lockActivityFishIndexList = new List<int>() { };
		for (int i = 0; i < 10; i++)
		{
			if (!UnlockActivityFishIndexList.Contains(i))
			{
				lockActivityFishIndexList.Add(i);
			}
		}
	}

	public void ShowFish(int depth)
	{
		canDepth = depth;
		// The needed depth uses how many fish are already unlocked, clamped to the last entry: 3
		// unlocked needs depth 200, and 10 unlocked stays at 400.
		currentFishIndexNeedDepth = ShowNewFishGameDepthList[Mathf.Min(UnlockActivityFishIndexList.Count, ShowNewFishGameDepthList.Count - 1)];
		activityPlayGameCount = UnlockNewMapSaveDB.GetUnlockPlayAllGameCount;
		if (ShowNewFishGameCountList.Contains(activityPlayGameCount))
		{
			if (canDepth >= currentFishIndexNeedDepth)
			{
				//表示这一局出新鱼
				if (lastShow == 1)
				{
					//不出新鱼
					Debug.Log("上一把出过啦");
					lastShow = 0;
				}
				else
				{
					//出新鱼---解锁的鱼里面拿出先没有解锁的鱼
					ShowNewFish(lockActivityFishIndexList);
					// The total does not advance here, so consecutive rounds at the same total
					// alternate between showing and withholding the new fish.
					lastShow = 1;
				}
			}
			else
			{
				Debug.Log("深度不够");
			}
		}
		else if (ShowOwnFishGameCountList.Contains(activityPlayGameCount))
		{
			// Own-fish rounds show a random already unlocked fish, or nothing when none is
			// unlocked, and still count the game.
			ShowNewFish(UnlockActivityFishIndexList);
			//设置 玩游戏总局数 +1
			UnlockNewMapSaveDB.SetUnlockPlayAllGameCount(1);
			lastShow = 0;
		}
		else
		{
			//设置 玩游戏总局数 +1
			UnlockNewMapSaveDB.SetUnlockPlayAllGameCount(1);
			lastShow = 0;
		}
	}
	//显示新鱼的方法
	void ShowNewFish(List<int> ShowFishList)
	{
		if (ShowFishList.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, ShowFishList.Count);
			CurrentFishIndex = ShowFishList[index];
			int x = UnityEngine.Random.Range(-200, 200);
			// The fish sits 100 units lower per depth step, offset by 300: depth 2 gives y = -500,
			// with x random from -200 up to 199.
			m_FishPanstTransform.localPosition = new Vector3(x, -canDepth * 100 - 300, 0);
			Debug.Log(CurrentFishIndex + "当前鱼");
			// AllFishList must hold at least ten objects; only the chosen index stays active.
			for (int i = 0; i < 10; i++)
			{
				if (i == CurrentFishIndex)
				{
					AllFishList[i].SetActive(true);
				}
				else
				{
					AllFishList[i].SetActive(false);
				}
			}
		}
	}




	//用逻辑动画解锁鱼种的方法---这个放在解锁鱼种的方法里面

	public void ShowNewFishUnilock()
	{
		Debug.Log(IsNewUnlock);
		// After 1.6 seconds the parameterless ShowNewFish advances the game total and opens the
		// unlock panel.
		if (IsNewUnlock)
		{
			//出现一条新鱼 1.6s
			Invoke("ShowNewFish", 1.6f);
		}
	}
	void ShowNewFish()
	{
		//设置 玩游戏总局数 +1
		UnlockNewMapSaveDB.SetUnlockPlayAllGameCount(1);
		m_UnlockNewMapPanel.SetActive(true);
		// UI_GameController.Instence must exist by the time this delayed call runs.
		UI_GameController.Instence.m_TXYuPiao.SetActive(false);
	}
	/// <summary>
	/// Set by UnlockNewMapSaveDB.SetActivityFish when a catch unlocks a slot; nothing in this class
	/// clears it.
	/// </summary>
	public bool IsNewUnlock = false;
	public int NewUnlockIndex = 0;
}
