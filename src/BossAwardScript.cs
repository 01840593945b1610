/*
 * Rolls a random boss reward when the panel is enabled, applies it at once, and shows the matching
 * reward view with a collect button. OnEnable reloads the owned rod ids. ChackAward then picks one
 * of four prize tables, chosen by map (current player position 0 means the old map) and by boss id
 * (701 or any other). Each table sets index and AddCoin and saves the result, and ShowAward
 * displays both values. Collecting opens the current map's over panel and hides this one shortly
 * after.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BossAwardScript : MonoBehaviour
{
    /// <summary>
    /// Selects which AwardList entry is shown: 0 net, 1 depth, 2 lost level, 3 coins, 4 rod 5 and 5
    /// rod 6, as set by the prize methods.
    /// </summary>
    public int index = 0;
    public long AddCoin = 0;
    /// <summary>
    /// Reloaded from FishRodSaveDB on every enable; the old-map 702 table adds a newly won rod to
    /// it and saves it back.
    /// </summary>
    public List<int> OwnFishRodIdList = new List<int>();
    public List<GameObject> AwardList = new List<GameObject>();
    public Text m_AddCoinText;
    public Button m_CollectBtn;


    /// <summary>
    /// Runs on each activation, so every opening of the panel makes and saves a fresh roll; on the
    /// first activation it runs before Start.
    /// </summary>
    void OnEnable()
    {
        OwnFishRodIdList = FishRodSaveDB.Instance.GetDict();
        ChackAward();
    }
    void Start()
    {
        m_CollectBtn.onClick.AddListener(ClickToOver);
    }

    /// <summary>
    /// 显示奖励
    /// </summary>
    private void ShowAward()
    {
        // AddCoin stays 0 for upgrade and rod prizes, so in those cases the text is built from 0.
        m_AddCoinText.text = "+" + UmengAnalytics.Instence.CoinRate(AddCoin);
        // Only the entry at index is active; an index outside the list leaves every entry hidden.
        for (int i = 0; i < AwardList.Count; i++)
        {
            if (i == index)
            {
                AwardList[i].SetActive(true);
            }
            else
            {
                AwardList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 开始抽奖
    /// </summary>
    private void ChackAward()
    {
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            //旧地图
            if (Gou.Instence.currentBossId == 701)
            {
                ExtractPrize_701_OldMap();
            }
            else
            {
                ExtractPrize_702_OldMap();
            }
        }
        else
        {
            //新地图
            if (Gou.Instence.currentBossId == 701)
            {
                ExtractPrize_701_NewMap();
            }
            else
            {
                ExtractPrize_702_NewMap();
            }
        }
        ShowAward();
    }

    /// <summary>
    /// 关闭当前面板进入结算面板
    /// </summary>
    public void ClickToOver()
    {
        LoadOverScene();
    }

    public void LoadOverScene()
    {
        (PlayerAccountDB.GetcurrentPlayerPst == 0 ? UI_GameController.Instence.m_OverPanel : UI_GameController_NewMap.Instence.m_OverPanel).SetActive(true);
        // ClosePanel is invoked by name after 0.1 s, so the method must keep that exact name; the
        // over panel is activated first.
        Invoke("ClosePanel", 0.1f);
    }

    private void ClosePanel()
    {
        gameObject.SetActive(false);
    }


    /// <summary>
    /// 旧地图第一个BOSS奖励 毒煞鱼
    /// </summary>
    public void ExtractPrize_701_OldMap()
    {
        AddCoin = 0;
        // Random.Range with ints excludes the maximum, so r is 0 to 99. Each band of ten below 30
        // is therefore a 10% chance, and the remaining 70% gives coins.
        int r = Random.Range(0, 100);
        if (r < 10) //离线
        {
            Debug.Log("离线");
            PlayerAccountDB.SetLostLevel();
            index = 2;
            UI_GameController.Instence.SetTextNumber();
        }
        else if (r < 20)//鱼线
        {
            Debug.Log("鱼线");
            PlayerAccountDB.SetDepthLevel();
            index = 1;
            UI_GameController.Instence.SetTextNumber();
        }
        else if (r < 30)//渔网
        {
            Debug.Log("渔网");
            PlayerAccountDB.SetNetLevel();
            UI_GameController.Instence.SetTextNumber();
            index = 0;
        }
        else
        {
            // Coins are LengthNeedMoney × 1.65, truncated to int; for example, 1000 gives 1650.
            AddCoin = (int)(UI_GameController.Instence.LengthNeedMoney * 2.2f * 0.75f);
            index = 3;

        }
        // Runs for every outcome; the upgrade branches pass 0 because AddCoin was reset at the
        // start.
        PlayerAccountDB.SetAllCoin(AddCoin);
    }

    /// <summary>
    /// 旧地图第二个BOSS奖励 鲨鱼
    /// </summary>
    public void ExtractPrize_702_OldMap()
    {
        AddCoin = 0;
        // Uses the same 10/10/10 split as the first boss, then 5% for rod 5 (r 30–34), 5% for rod
        // 6 (r 35–39) and 60% coins.
        int r = Random.Range(0, 100);
        if (r < 10) //离线
        {
            Debug.Log("离线");
            PlayerAccountDB.SetLostLevel();
            index = 2;
            UI_GameController.Instence.SetTextNumber();
        }
        else if (r < 20)//鱼线
        {
            Debug.Log("鱼线");
            PlayerAccountDB.SetDepthLevel();
            index = 1;
            UI_GameController.Instence.SetTextNumber();
        }
        else if (r < 30)//渔网
        {
            Debug.Log("渔网");
            PlayerAccountDB.SetNetLevel();
            UI_GameController.Instence.SetTextNumber();
            index = 0;
        }
        else if (r < 35)//传奇
        {
            Debug.Log("传奇");
            // A rod the player already owns becomes LengthNeedMoney × 3 coins instead; for
            // example, 1000 gives 3000.
            if (OwnFishRodIdList.Contains(5))
            {
                AddCoin = (int)(UI_GameController.Instence.LengthNeedMoney * 3f);
                index = 3;
            }
            else
            {
                OwnFishRodIdList.Add(5);
                // The whole updated list is written back, so the rod is still owned on later
                // enables.
                FishRodSaveDB.Instance.SaveTime(OwnFishRodIdList);
                index = 4;
            }
        }
        else if (r < 40)//宝石
        {
            Debug.Log("宝石");
            if (OwnFishRodIdList.Contains(6))
            {
                AddCoin = (int)(UI_GameController.Instence.LengthNeedMoney * 3f);
                index = 3;
            }
            else
            {
                OwnFishRodIdList.Add(6);
                FishRodSaveDB.Instance.SaveTime(OwnFishRodIdList);
                index = 5;
            }

        }
        else
        {
            // Coins are LengthNeedMoney × 3.3; for example, 1000 gives 3300.
            AddCoin = (int)(UI_GameController.Instence.LengthNeedMoney * 2.2f * 1.5f);
            index = 3;
        }
        PlayerAccountDB.SetAllCoin(AddCoin);
    }


    /// <summary>
    /// 新地图第一个BOSS奖励 毒煞
    /// </summary>
    public void ExtractPrize_701_NewMap()
    {
        AddCoin = 0;
        // Same odds and coin factor as the old-map 701 table, but levels, coins and the text
        // refresh go to the new-map stores and controller.
        int r = Random.Range(0, 100);
        if (r < 10) //离线
        {
            Debug.Log("离线");
            PlayerAccountDB_NewMap.SetTheCoreMapLostLevel();
            index = 2;
            UI_GameController_NewMap.Instence.SetTextNumber();
        }
        else if (r < 20)//鱼线
        {
            Debug.Log("鱼线");
            PlayerAccountDB_NewMap.SetTheCoreMapDepthLevel();
            index = 1;
            UI_GameController_NewMap.Instence.SetTextNumber();
        }
        else if (r < 30)//渔网
        {
            Debug.Log("渔网");
            PlayerAccountDB_NewMap.SetTheCoreMapNetLevel();
            UI_GameController_NewMap.Instence.SetTextNumber();
            index = 0;
        }
        else
        {
            AddCoin = (int)(UI_GameController_NewMap.Instence.LengthNeedMoney * 2.2f * 0.75f);
            index = 3;

        }
        PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(AddCoin);
    }


    /// <summary>
    /// 新地图第二个BOSS奖励 鲨鱼
    /// </summary>
    public void ExtractPrize_702_NewMap()
    {
        AddCoin = 0;
        // The new-map second boss has no rod bands: 30% upgrades and 70% coins at LengthNeedMoney
        // × 3.3.
        int r = Random.Range(0, 100);
        if (r < 10) //离线
        {
            Debug.Log("离线");
            PlayerAccountDB_NewMap.SetTheCoreMapLostLevel();
            index = 2;
            UI_GameController_NewMap.Instence.SetTextNumber();
        }
        else if (r < 20)//鱼线
        {
            Debug.Log("鱼线");
            PlayerAccountDB_NewMap.SetTheCoreMapDepthLevel();
            index = 1;
            UI_GameController_NewMap.Instence.SetTextNumber();
        }
        else if (r < 30)//渔网
        {
            Debug.Log("渔网");
            PlayerAccountDB_NewMap.SetTheCoreMapNetLevel();
            UI_GameController_NewMap.Instence.SetTextNumber();
            index = 0;
        }
        else
        {
            AddCoin = (int)(UI_GameController_NewMap.Instence.LengthNeedMoney * 2.2f * 1.5f);
            index = 3;
        }
        PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(AddCoin);
    }
}
