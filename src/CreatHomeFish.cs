/*
 * Builds a list of fish cells and animates coin gains on the fish home screen. FillLevel creates
 * one cell per id from IdStart to IdEnd into FishList, and FillLevel_Open reactivates and relabels
 * those same cells on every enable. RepatingAddCoin saves the gain to PlayerAccountDB when
 * GetcurrentPlayerPst is 0, or to PlayerAccountDB_NewMap otherwise. It then spawns a short popup
 * and repeats OneAddCoin, which counts the shown total up in tenths and then reloads both coin
 * texts from storage. ReturnBtn and ClickClose hand control back to the matching game controller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CreatHomeFish: MonoBehaviour {
	/// <summary>
	/// Set in Awake, so it stays null until an instance has awoken; a later instance overwrites it.
	/// </summary>
	public static CreatHomeFish Instence = null;
    private void Awake()
    {
        Instence = this;
    }
    public UI_FishHomeData cellFishPrefab;
	public Transform cellLevelPrefabParent_1 = null;

    [Tooltip("鱼购买框")]
    public GameObject ShowKuang;

    public GameObject m_FishDataPanel;
    public GameObject m_ZhiYinPanel;
    public GameObject JianTouObj;

    /// <summary>
    /// Running total shown during the count-up; it starts at the stored total from before the gain.
    /// </summary>
    long CurrentAllCoinCount = 0;
    /// <summary>
    /// Amount still to add; each tick takes aveAddCoin off it, and it can end below zero.
    /// </summary>
    public long CurrentAddCoinCount = 0;
    long aveAddCoin = 0;
    public Text m_CurrentCoinText;
    public Text m_MainCoinText;

    /// <summary>
    /// Inclusive range used by FillLevel: 1 to 40 makes 40 cells.
    /// </summary>
    public int IdStart = 1;
    public int IdEnd = 40;

    public List<UI_FishHomeData> FishList = new List<UI_FishHomeData>();
    public UI_GameController UI_GameController = new UI_GameController();
    public UI_GameController_NewMap UI_GameController_NewMap = new UI_GameController_NewMap();

    public GameObject m_FishHomeCoinObj;
    public List<GameObject> AddCoinList = new List<GameObject>();

    public int currentNewFishCount = 0;
    public GameObject m_haveNewFishFoundObj;
    public Text m_newFishCountText;

    void Start()
    {
        // The objects created by the field initializers are replaced here by the shared instances.
        UI_GameController = UI_GameController.Instence;
        UI_GameController_NewMap = UI_GameController_NewMap.Instence;
    }

    private void OnEnable()
    {
        // Reset on every enable, so ShowFishCount reports only what is added after this point.
        currentNewFishCount = 0;
        // Creates no cells, so FillLevel must already have filled FishList.
        FillLevel_Open();

        // Resets the counter text to the current map's total.
        m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetcurrentPlayerPst == 0 ? PlayerAccountDB.GetAllCoin : PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
        m_FishHomeCoinObj.SetActive(false);
    }

    public void ShowFishCount()
    {
        // The badge shows only for a positive count; the text is updated in both branches.
        if (currentNewFishCount > 0) {
            m_haveNewFishFoundObj.SetActive(true);
            m_newFishCountText.text = currentNewFishCount.ToString();
        }
        else { 
            m_haveNewFishFoundObj.SetActive(false);
            m_newFishCountText.text = currentNewFishCount.ToString();
        }
    }
    /// <summary>
    /// 填充关卡
    /// </summary>

    public void FillLevel() {
        // Destroys and forgets the old cells before the new ones are added.
        DeleteAll();
        for (int i = IdStart; i <= IdEnd; i++)
        {
            UI_FishHomeData tempObj = Instantiate(cellFishPrefab);
            tempObj.gameObject.SetActive(true);
            tempObj.transform.SetParent(cellLevelPrefabParent_1);
            UI_FishHomeFreeMove move = tempObj.GetComponent<UI_FishHomeFreeMove>();
            tempObj.transform.localScale = Vector3.one;
            int posX = 0;

            posX = UnityEngine.Random.Range(-320, 320);
            // Cells go 120 units apart: i = 1 sits at y = -440 and i = 2 at -560. Integer
            // Random.Range excludes its maximum, so x is -320 to 319.
            tempObj.transform.localPosition = new Vector3(posX, -440 - (i - 1) * 120, 0);
            tempObj.name = string.Format("cell_{0}", i);

            if (i > 50)
            {
                // Ids past 50 jump into the 200 range: i = 51 becomes 201.
                tempObj.SetLevelText(this, i - 50 + 200);
            }
            else
            {
                tempObj.SetLevelText(this, i);
            }
            FishList.Add(tempObj);
        }
    }

    public void FillLevel_Open() {
        for (int i = 0; i < FishList.Count; i++) {
            UI_FishHomeData tempObj = FishList[i];
            tempObj.gameObject.SetActive(true);

            if (i > 49)
            {
                // Index 50 becomes 201 and index 49 becomes 50, as in FillLevel.
                tempObj.SetLevelText(this, i - 49 + 200);
            }
            else
            {
                tempObj.SetLevelText(this, i + 1);
            }
        }
    }

    void DeleteAll() {
        for (int i = 0; i < FishList.Count; i++)
        {

            UI_FishHomeData tempObj = FishList[i];
            // Entries destroyed elsewhere compare equal to null in Unity and are skipped.
            if (tempObj != null)
            {
                Destroy(tempObj.gameObject);
            }
        }
        FishList.Clear();
    }

    public void ClickClose() {
        VoiceContorller.Instence.PlayDianjiBtn();
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            UI_GameController.SetTextNumber();
        }
        else {
            UI_GameController_NewMap.SetTextNumber();
        }
        m_FishDataPanel.SetActive(false);
    }

    public void ReturnBtn() {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Only ever writes 1 here; once the flag is 1 it is left alone.
        if (PlayerAccountDB.GetYetAddOffLineCoin == 0)
        {
            PlayerAccountDB.SetYetAddOffLineCoin(1);
        }


        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            UI_GameController.m_TXYuPiao.SetActive(true);
            UI_GameController.CheckHaveNew();
            UI_GameController.m_MainBgObj.SetActive(true);
        }
        else
        {
            UI_GameController_NewMap.CheckHaveNew();
            UI_GameController_NewMap.m_MainBgObj.SetActive(true);
        }


        // These panels are hidden only after the controller's main background has been shown.
        m_ZhiYinPanel.SetActive(false);
        gameObject.SetActive(false);
    }

    void OneAddCoin()
    {
        // Stops once the remainder reaches zero or below, or at once when coinCount is under 10 and
        // the step is 0.
        if (CurrentAddCoinCount > 0 && aveAddCoin > 0)
        {
            CurrentAllCoinCount += aveAddCoin;
            m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(CurrentAllCoinCount);
            // Example: coinCount 1005 gives a step of 100. After ten ticks 5 remains; the eleventh
            // tick overshoots to -95, and the next tick stops.
            CurrentAddCoinCount -= aveAddCoin;
        }
        else {

            // The final text comes from storage, not from the running total, which corrects any
            // overshoot or remainder left by the step.
            if (PlayerAccountDB.GetcurrentPlayerPst == 0)
            {
                m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
                m_MainCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
            }
            else {
                m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
                m_MainCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
            } 
            // The popup container hides 0.3 s after the count ends, and the repeating ticks stop.
            Invoke("SetNotShow", 0.3f);
            CancelInvoke("OneAddCoin");
        }
    }

    public void RepatingAddCoin(long coinCount,int fishenum) {
       
        m_FishHomeCoinObj.SetActive(true);
        // Integer division, so coinCount 25 gives a step of 2.
        aveAddCoin = coinCount / 10;
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            // The old total is read before the gain is saved, so the display counts up from the
            // value it had before the gain.
            CurrentAllCoinCount = PlayerAccountDB.GetAllCoin;
            PlayerAccountDB.SetAllCoin(coinCount);
        }
        else {
            CurrentAllCoinCount = PlayerAccountDB_NewMap.GetTheCoreMapAllCoin;
            PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(coinCount);
        }
        CurrentAddCoinCount = coinCount;

        GameObject currentObj = null;
        // fishenum 1 and 2 pick the first two prefabs and any other value picks the third, so
        // AddCoinList needs at least three entries.
        if (fishenum == 1)
        {
            currentObj = Instantiate(AddCoinList[0]);
        }
        else if (fishenum == 2) {
            currentObj = Instantiate(AddCoinList[1]);
        }
        else 
        {
            currentObj = Instantiate(AddCoinList[2]);
        }
        currentObj.transform.SetParent(m_FishHomeCoinObj.transform);
        currentObj.transform.localPosition = Vector3.zero;
        currentObj.transform.localScale = Vector3.one;
        currentObj.gameObject.SetActive(true);
        // The popup's first child must carry a Text component for the "+amount" label.
        currentObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = "+" +UmengAnalytics.Instence.CoinRate(coinCount);
        // The popup is removed after 0.5 s, whether or not the count-up has finished.
        Destroy(currentObj, 0.5f);
        VoiceContorller.Instence.PlayCoinFly();
        // First tick comes after 0.3 s, then every 0.05 s; a second call before the first finishes
        // replaces its repeat.
        CancelInvoke("OneAddCoin");
        InvokeRepeating("OneAddCoin", 0.3f, 0.05f);
    }

    void SetNotShow() {
        m_FishHomeCoinObj.SetActive(false);
    }

}
