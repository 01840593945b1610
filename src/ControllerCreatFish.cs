/*
 * Fills the dive scene with fish prefabs placed in vertical bands taken from the shop role table.
 * LoadDB destroys the previous fish and schedules Creat40Fish. Creat40Fish walks table rows 1 to
 * 164, stacks each row's band below the last, and spawns fish only for bands within the dive depth
 * plus 40. The shared field info carries the current row into CreatSceneFish, which instantiates
 * fish by id range and then rebuilds the hook's list of fish colliders from AllFishList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ControllerCreatFish : MonoBehaviour
{
    #region 模块
    /// <summary>
    /// Every fish spawned since the last LoadDB or DeleteAll; both destroy and clear it.
    /// </summary>
    public List<GameObject> AllFishList = new List<GameObject>();
    private BgMove m_bgMove;
    public Transform m_SceneFishTransform;
    /// <summary>
    /// Row being processed; Creat40Fish overwrites it before each CreatSceneFish call, which reads
    /// the band and ids from it.
    /// </summary>
    public ShopBuyRoleInfo info = new ShopBuyRoleInfo();
    public List<int> TX_xiaoId = new List<int>();
    public List<int> TX_daId = new List<int>();
    public GameObject m_TX_x;
    public GameObject m_TX_z;
    public GameObject m_TX_d;
    public GameObject m_currentTx;
    public Gou m_gou;
    private int Fishcount;
    /// <summary>
    /// Top of the next band; starts at 0 and is reset by LoadDB.
    /// </summary>
    private int currentHeightStart;
    private int currentCanDeapth;
    public static ControllerCreatFish Instence = null;
    public GameObject m_Panel;

    #endregion


    void Awake()
    {
        Instence = this;
        m_Panel.SetActive(true);
    }


    // Start is called before the first frame update
    void Start()
    {
        // BgMove.Instence is assigned in BgMove's Awake, which runs before this Start.
        m_bgMove = BgMove.Instence;
    }

    public void LoadDB() {
        currentHeightStart = 0;
        Fishcount = 0;
        for (int i = 0; i < AllFishList.Count; i++)
        {
            Destroy(AllFishList[i]);
        }
        AllFishList.Clear();
        // Queued through Invoke with zero delay, so Creat40Fish runs after LoadDB returns rather
        // than inside it.
        Invoke("Creat40Fish",0);
    }

    void Creat40Fish() {

        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            // Example: canDepth 30 gives a spawn limit of 70.
            currentCanDeapth = m_bgMove.canDepth+40;
        }
        else { 
            currentCanDeapth = BgMove_NewMap.Instence.canDepth+40;
        }
        for (int i = 1; i < 165; i++)
        {
            info = LoadGameConfigDB.Instance.GetShopBuyRoleInfo(i);
            // Example: start 0, EmbeddedUpward 2 and fishHeigth 6 give a band from MaxLine -4 up
            // to MinLine 2, and the next row starts at -4.
            info.MaxLine = info.EmbeddedUpward + currentHeightStart - info.fishHeigth;
            info.MinLine = currentHeightStart + info.EmbeddedUpward;
            currentHeightStart = info.MaxLine;
            // A skipped row still moves currentHeightStart, so later rows keep their positions.
            // With limit 70, MaxLine -72 is skipped and -70 is spawned.
            if (-info.MaxLine <= currentCanDeapth)
            {
                CreatSceneFish(i);
            }
        }
    }

    /// <summary>
    /// Places one fish of the current row's main id within its band, using the same position rules
    /// as the overload below.
    /// </summary>
    void CreatSceneFish()
    {
        GameFishDataTableInfo fishinfo = LoadGameConfigDB.Instance.GetFishInfo(info.MainFishId);
        for (int i = 0; i < 1; i++)
        {
            GameObject fishObj = Instantiate(fishinfo.SceneFishprefab, transform.position, Quaternion.identity);
            fishObj.transform.SetParent(m_SceneFishTransform);
            // Integer Random.Range excludes its upper bound, so heights run from MaxLine to
            // MinLine - 1 and are scaled by 100 into local y; x runs from -200 to 199.
            int high = Random.Range(info.MaxLine, info.MinLine);
            int LorR = Random.Range(-200, 200);
            fishObj.transform.localPosition = new Vector3(LorR, high * 100, 0);
            fishObj.transform.localScale = new Vector3(1, 1, 1);
            fishObj.name = "fish" + info.MainFishId;
            AllFishList.Add(fishObj);
        }
    }

    void CreatSceneFish(int index)
    {
        GameFishDataTableInfo fishinfo = LoadGameConfigDB.Instance.GetFishInfo(info.MainFishId);
        // Ids 101 to 199: rolls 0 to 59 (60 percent) spawn one fish with an effect child. The
        // effect comes from TX_xiaoId, then TX_daId, else m_TX_z.
        if (info.MainFishId < 200 && info.MainFishId > 100)
        {
            int random = Random.Range(0,100);
            if (random < 60)
            {
                GameObject fishObj = Instantiate(fishinfo.SceneFishprefab, transform.position, Quaternion.identity);
                fishObj.transform.SetParent(m_SceneFishTransform);
                int high = Random.Range(info.MaxLine, info.MinLine);
                int LorR = Random.Range(-200, 200);
                fishObj.transform.localPosition = new Vector3(LorR, high * 100, 0);
                fishObj.transform.localScale = new Vector3(1, 1, 1);
                fishObj.name = "specailfish" + info.MainFishId;
                AllFishList.Add(fishObj);
                if (TX_xiaoId.Contains(info.MainFishId))
                {
                    m_currentTx = m_TX_x;
                }
                else if (TX_daId.Contains(info.MainFishId))
                {
                    m_currentTx = m_TX_d;
                }
                else {
                    m_currentTx = m_TX_z;
                }
                GameObject fishtx = Instantiate(m_currentTx, transform.position, Quaternion.identity);
                fishtx.transform.SetParent(fishObj.transform);
                fishtx.transform.localPosition = Vector3.zero;
                fishtx.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        else if (info.MainFishId < 300 && info.MainFishId > 200)
        {
            // Ids 201 to 299: MainFishCount copies of the main fish and no extras.
            for (int i = 0; i < info.MainFishCount; i++)
            {
                GameObject fishObj = Instantiate(fishinfo.SceneFishprefab, transform.position, Quaternion.identity);
                fishObj.transform.SetParent(m_SceneFishTransform);
                int high = Random.Range(info.MaxLine, info.MinLine);
                int LorR = Random.Range(-200, 200);
                fishObj.transform.localPosition = new Vector3(LorR, high * 100, 0);
                fishObj.transform.localScale = new Vector3(1, 1, 1);
                fishObj.name = "xiyouyu" + info.MainFishId;
                AllFishList.Add(fishObj);
            }
        }
        else
        {
            // Every other id, including exactly 100, 200 and 300: MainFishCount main fish plus
            // OtherFishCount extras.
            for (int i = 0; i < info.MainFishCount; i++)
            {
                GameObject fishObj = Instantiate(fishinfo.SceneFishprefab, transform.position, Quaternion.identity);
                fishObj.transform.SetParent(m_SceneFishTransform);
                int high = Random.Range(info.MaxLine, info.MinLine);
                int LorR = Random.Range(-200, 200);
                fishObj.transform.localPosition = new Vector3(LorR, high * 100, 0);
                fishObj.transform.localScale = new Vector3(1, 1, 1);
                fishObj.name = "fish" + info.MainFishId;
                AllFishList.Add(fishObj);
            }
            for (int i = 0; i < info.OtherFishCount; i++)
            {
                // The extra id is MainFishId + 1 or + 2; for example, main id 17 gives 18 or 19,
                // and 19 is then remapped to 18. The cap at 47 is tested first, so the remaps
                // apply only at or below 47.
                int FishId = Random.Range(info.MainFishId + 1,info.MainFishId+3);
                //限制id
                if (FishId > 47)
                {
                    FishId = 47;
                }
                //id修正 重复鱼 【苏格拉底银珊卡，蓝布丁刀鳕--蓝布丁刀鳕】【幸运弯钩渔鲤，珍珠虹体鱼--珍珠虹体鱼】  
                //【珍珠虹体鱼，点雅枝鼻炎     --点雅枝鼻炎】【点雅枝鼻炎，华丽的金斑鱼--华丽的金斑鱼】
                else if (FishId == 19)
                {
                    FishId = 18;
                }
                else if (FishId == 23)
                {
                    FishId = 22;
                }
                else if (FishId == 29)
                {
                    FishId = 28;
                }
                GameFishDataTableInfo info1 = LoadGameConfigDB.Instance.GetFishInfo(FishId);
                GameObject fishObj = Instantiate(info1.SceneFishprefab, transform.position, Quaternion.identity);
                fishObj.transform.SetParent(m_SceneFishTransform);
                int high = Random.Range(info.MaxLine, info.MinLine);
                int LorR = Random.Range(-200, 200);
                fishObj.transform.localPosition = new Vector3(LorR, high * 100, 0);
                fishObj.transform.localScale = new Vector3(1, 1, 1);
                fishObj.name = "suijifish" + info.MainFishId;
                AllFishList.Add(fishObj);
            }
        }

        // Runs after every spawned row, so the hook's list matches AllFishList once the last
        // spawned row is placed.
        SetBox();
    }

    void SetBox() {
        // Replaces the hook's list with the Collider2D of each spawned fish, in spawn order.
        m_gou.m_ControllerCreatFishAllFishList.Clear();
        for (int i = 0; i < AllFishList.Count; i++)
        {
            m_gou.m_ControllerCreatFishAllFishList.Add(AllFishList[i].GetComponent<Collider2D>());
        }
    }

    /// <summary>
    /// Destroys and forgets the spawned fish without scheduling a new layout.
    /// </summary>
    public void DeleteAll() {
        for (int i = 0; i < AllFishList.Count; i++)
        {
            Destroy(AllFishList[i]);
        }
        AllFishList.Clear();
    }
}
