/*
 * Loads the game's data-table assets from Resources when the component wakes, and gives the rest
 * of the game lookups into them by numeric ID through the static Instance. Awake fills the table
 * fields and, when IsSet is on, copies the inspector's prefab and sprite lists into the fish table
 * row by row. The component also drives the boss indicator: CalculateHaveBoss rolls for a boss,
 * writes the result to PlayerAccountDB and updates the indicator, while SetCurrentBoss redraws the
 * same indicator from the stored values. Each Get...Info method scans its table in order and
 * returns the first row whose ID matches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadGameConfigDB : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so readers must not use it before this component's Awake has run.
    /// </summary>
    public static LoadGameConfigDB Instance = null;

    [Tooltip("程序自动加载，运行起来可以看到赋值")]
    public GameTextDataTable m_ChangeLanguage;
    public GameElementDataTable m_GameElementDataTable;
    public GameFishDataTable m_GameFishDataTable;
    public GameTaskDataTable m_GameTaskDataTable;
    public GameUIDataTable m_GameUIDataTable;
    public GameElementDirctionDataTable m_GameElementDirctionDataTable;
    public GameDayTaskDataTable m_GameDayTaskDataTable;
    public GameAchieveTaskDataTable m_GameAchieveTaskDataTable;
    /// <summary>
    /// When true, Awake calls SetData after loading the tables, so the inspector lists overwrite
    /// fields in the loaded fish table.
    /// </summary>
    public bool IsSet;
    

    public int SelectId = 5;

    public int FishId = 1;

    /// <summary>
    /// Indexed in step with FishDataTable by SetData: entry i goes to row i. The entries of
    /// SceneFishPrefabList, FishSprite and NewFishSprite are matched to rows the same way.
    /// </summary>
    public List<GameObject> FishPrefabList = new List<GameObject>();


    public List<GameObject> SceneFishPrefabList = new List<GameObject>();

    public List<Sprite> FishSprite = new List<Sprite>();

    public List<Sprite> NewFishSprite = new List<Sprite>();

    public List<Sprite> HomeFishSprite = new List<Sprite>();

    public List<string> m_allFishNameList = new List<string>();

    /// <summary>
    /// Boss indicator shown or hidden by SetCurrentBoss, CalculateHaveBoss and NotHaveBoss.
    /// m_bossImage shows m_commonBossSprite for boss 701 and m_heightBossSprite otherwise.
    /// </summary>
    public GameObject m_haveBossObj;
    public Image m_bossImage;
    public Sprite m_commonBossSprite;
    public Sprite m_heightBossSprite;



    void Awake()
    {
        Instance = this;
        // Resources.Load returns null when no asset of that type sits at the path, and the lookups
        // below would then throw on first use.
        m_ChangeLanguage = Resources.Load<GameTextDataTable>("GameTextDataTable");
        m_GameElementDataTable = Resources.Load<GameElementDataTable>("GameElementDataTable");
        m_GameFishDataTable = Resources.Load<GameFishDataTable>("GameFishDataTable");
        m_GameTaskDataTable = Resources.Load<GameTaskDataTable>("GameTaskDataTable");
        m_GameUIDataTable = Resources.Load<GameUIDataTable>("GameUIDataTable");
        m_GameElementDirctionDataTable = Resources.Load<GameElementDirctionDataTable>("GameElementDirctionDataTable");
        m_GameDayTaskDataTable = Resources.Load<GameDayTaskDataTable>("GameDayTaskDataTable");
        m_GameAchieveTaskDataTable = Resources.Load<GameAchieveTaskDataTable>("GameAchieveTaskDataTable");


        // SetData runs after the loads because it writes into the loaded fish table.
        if (IsSet)
        {
            SetData();
        }
    }


    private void SetData()
    {
        Debug.Log(m_GameFishDataTable.FishDataTable.Count);
        // Uses a fixed count of 125. FishDataTable and all four source lists need at least 125
        // entries, or the indexing throws ArgumentOutOfRangeException; rows past index 124 are
        // left untouched.
        for (int i = 0; i < 125; i++)
        {
            m_GameFishDataTable.FishDataTable[i].Fishprefab = FishPrefabList[i];
            m_GameFishDataTable.FishDataTable[i].SceneFishprefab = SceneFishPrefabList[i];
            m_GameFishDataTable.FishDataTable[i].m_Sprite = FishSprite[i];
            m_GameFishDataTable.FishDataTable[i].m_NewFishSprite = NewFishSprite[i];
        }
    }


    // Use this for initialization
    void Start()
    {
        // Awake has already set Instance, so this branch runs only when it is non-null and keeps
        // this component as the instance.
        if (Instance != null)
        {
            Instance = this;
        }

        // Restores the indicator from saved data at startup, without rolling.
        SetCurrentBoss();

    }

    private void Update()
    {
        // On Android the system back button is reported as KeyCode.Escape, so it also triggers the
        // SDK exit.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ASCSDKInterface.Instance.SDKExit();
        }
    }

    public void SetCurrentBoss()
    {
        // Reads only the stored values; a stored flag other than 1 hides the indicator.
        if (PlayerAccountDB.GetcurrentHaveBoss == 1)
        {
            // Any boss ID other than 701, including 702, gets the high-boss sprite.
            if (PlayerAccountDB.GetcurrentBossId == 701)
            {
                m_bossImage.sprite = m_commonBossSprite;
            }
            else
            {
                m_bossImage.sprite = m_heightBossSprite;
            }

            m_haveBossObj.SetActive(true);
        }
        else
        {
            m_haveBossObj.SetActive(false);
        }
    }

    /// <summary>
    /// 计算是否有boss
    /// </summary>
    public void CalculateHaveBoss()
    {
        // showRate is in percent: at rate level 1 it is 5, and each level adds 0.2.
        float showRate = (1 + 4) + (PlayerAccountDB_NewMap.GetBossShowRateLevel - 1) * 0.2f;

        // Random.Range with ints excludes the upper bound, so roll is 0 to 99.
        int roll = Random.Range(0, 100);

        // Example at rate level 6: showRate is 5 + 5 * 0.2 = 6, so rolls 0 to 5 (six outcomes of
        // 100) produce a boss.
        if (roll < showRate)
        {
            m_haveBossObj.SetActive(true);

            Debug.Log("有boss");

            // The flag, the save time, the map and the boss ID are all written here, so
            // SetCurrentBoss can redraw the same boss later.
            PlayerAccountDB.SetcurrentHaveBoss(1);
            //记录boss出现时间
            DayTaskSaveDB.SaveCurrentTime();

            // A fresh roll, independent of the first, picks the map.
            roll = Random.Range(0, 100);
            // roll below 45 gives 45 of 100 outcomes for map 0, the remaining 55 for map 1.
            if (roll < 45)
            {
                //45%中等概率出现在金渔场
                Debug.Log("在旧地图");
                PlayerAccountDB.SetcurrentBossPst(0);
            }
            else
            {
                //55%中等概率出现在新渔场
                Debug.Log("在新地图");
                PlayerAccountDB.SetcurrentBossPst(1);
            }

            int bossRoll = Random.Range(0, 100);
            // bossRoll below 75 gives boss 701 three times in four, otherwise 702; the sprite chosen
            // matches SetCurrentBoss.
            if (bossRoll < 75)
            {
                PlayerAccountDB.SetcurrentBossId(701);
                m_bossImage.sprite = m_commonBossSprite;
            }
            else
            {
                PlayerAccountDB.SetcurrentBossId(702);
                m_bossImage.sprite = m_heightBossSprite;
            }

        }
        else
        {
            // A failed roll only hides the indicator; the stored boss flag and ID stay as they
            // were.
            m_haveBossObj.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the indicator without touching the stored flag, so a later SetCurrentBoss can show it
    /// again.
    /// </summary>
    public void NotHaveBoss()
    {
        m_haveBossObj.SetActive(false);
    }

    /// <summary>
    /// Returns a new, empty BossInfo rather than null when no entry has this ID, so a miss cannot
    /// be detected with a null check.
    /// </summary>
    public BossInfo GetBossInfo(int id)
    {
        BossInfo temp = new BossInfo();

        for (int i = 0; i < m_GameUIDataTable.BossList.Count; i++)
        {
            BossInfo info = m_GameUIDataTable.BossList[i];
            if (info != null && info.ID == id)
            {
                temp = info;
                return temp;
            }
        }

        return temp;
    }

    /// <summary>
    /// Same scan as GetBossInfo: null entries are skipped and a miss returns a new NewPropInfo.
    /// </summary>
    public NewPropInfo GetNewPropInfo(int id)
    {
        NewPropInfo temp = new NewPropInfo();

        for (int i = 0; i < m_GameUIDataTable.NewPropList.Count; i++)
        {
            NewPropInfo info = m_GameUIDataTable.NewPropList[i];
            if (info != null && info.ID == id)
            {
                temp = info;
                return temp;
            }
        }

        return temp;
    }


    /// <summary>
    /// Returns the table's own list, not a copy, so changes made by callers change the loaded
    /// asset's list.
    /// </summary>
    public List<ShopBuyRoleInfo> GetShopRoleAll()
    {
        return m_GameUIDataTable.ShopRoleList;
    }

    /// <summary>
    /// Searches the same list that GetShopRoleAll returns, skipping null entries.
    /// </summary>
    public ShopBuyRoleInfo GetShopBuyRoleInfo(int id)
    {
        ShopBuyRoleInfo temp = new ShopBuyRoleInfo();

        List<ShopBuyRoleInfo> _array = m_GameUIDataTable.ShopRoleList;
        for (int i = 0; i < _array.Count; i++)
        {
            ShopBuyRoleInfo info = _array[i];
            if (info != null && info.ID == id)
            {
                temp = info;
                return temp;
            }
        }

        return temp;
    }

    public ThemeInfo GetThemeInfo(int id)
    {
        ThemeInfo temp = new ThemeInfo();

        for (int i = 0; i < m_GameUIDataTable.ThemeList.Count; i++)
        {
            ThemeInfo info = m_GameUIDataTable.ThemeList[i];
            if (info != null && info.ID == id)
            {
                temp = info;
                return temp;
            }
        }

        return temp;
    }


    /// <summary>
    /// Matches on GameTextGUID rather than an Id field; a miss returns a new, default
    /// GameTextDataTableInfo.
    /// </summary>
    public GameTextDataTableInfo GetLanguageInfo(int id)
    {
        GameTextDataTableInfo temp = new GameTextDataTableInfo();

        for (int i = 0; i < m_ChangeLanguage.TextDataTable.Count; i++)
        {
            GameTextDataTableInfo info = m_ChangeLanguage.TextDataTable[i];
            if (info.GameTextGUID == id)
            {
                temp = info;
                return temp;
            }
        }

        return temp;
    }

    /// <summary>
    /// If two rows share an Id, the earlier one always wins, as in every lookup here.
    /// </summary>
    public GameElementDataTableInfo GetElementInfo(int id)
    {
        GameElementDataTableInfo temp = new GameElementDataTableInfo();

        for (int i = 0; i < m_GameElementDataTable.ElementDataTable.Count; i++)
        {
            GameElementDataTableInfo info = m_GameElementDataTable.ElementDataTable[i];
            if (info.Id == id)
            {
                temp = info;
                return temp;
            }
        }

        return temp;
    }

    /// <summary>
    /// Rows returned here carry any prefabs and sprites that SetData assigned.
    /// </summary>
    public GameFishDataTableInfo GetFishInfo(int id)
    {
        GameFishDataTableInfo temp = new GameFishDataTableInfo();

        for (int i = 0; i < m_GameFishDataTable.FishDataTable.Count; i++)
        {
            GameFishDataTableInfo info = m_GameFishDataTable.FishDataTable[i];
            if (info.Id == id)
            {
                temp = info;
                return temp;
            }
        }

        return temp;
    }

    public GameDayTaskDataTableInfo GetDayTaskInfo(int id)
    {
        GameDayTaskDataTableInfo temp = new GameDayTaskDataTableInfo();

        for (int i = 0; i < m_GameDayTaskDataTable.DayTaskDataTable.Count; i++)
        {
            GameDayTaskDataTableInfo info = m_GameDayTaskDataTable.DayTaskDataTable[i];
            if (info.Id == id)
            {
                temp = info;
                return temp;
            }
        }

        return temp;
    }


    /// <summary>
    /// SelectLevelCell passes its level number as the ID, so task table Ids must equal level
    /// numbers.
    /// </summary>
    public GameTaskDataTableInfo GetTaskInfo(int id)
    {
        GameTaskDataTableInfo temp = new GameTaskDataTableInfo();

        for (int i = 0; i < m_GameTaskDataTable.TaskDataTable.Count; i++)
        {
            GameTaskDataTableInfo info = m_GameTaskDataTable.TaskDataTable[i];
            if (info.Id == id)
            {
                temp = info;
                return temp;
            }
        }

        return temp;
    }

    public GameAchieveTaskDataTableInfo GetAchieveTaskInfo(int id)
    {
        GameAchieveTaskDataTableInfo temp = new GameAchieveTaskDataTableInfo();

        for (int i = 0; i < m_GameAchieveTaskDataTable.AchieveTaskDataTable.Count; i++)
        {
            GameAchieveTaskDataTableInfo info = m_GameAchieveTaskDataTable.AchieveTaskDataTable[i];
            if (info.Id == id)
            {
                temp = info;
                return temp;
            }
        }

        return temp;
    }

    public GameElementDirctionDataTableInfo GetElementDirctionInfo(int id)
    {
        GameElementDirctionDataTableInfo temp = new GameElementDirctionDataTableInfo();

        for (int i = 0; i < m_GameElementDirctionDataTable.ElementDirctionDataTable.Count; i++)
        {
            GameElementDirctionDataTableInfo info = m_GameElementDirctionDataTable.ElementDirctionDataTable[i];
            if (info.Id == id)
            {
                temp = info;
                return temp;
            }
        }

        return temp;
    }

    public void LoadLevel(int level)
    {

    }



}
