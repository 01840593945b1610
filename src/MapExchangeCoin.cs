/*
 * Lets the player move coins between two account stores at a fixed rate of 10 spent for 7
 * received, with m_currentMapId picking the direction: 0 spends from PlayerAccountDB and credits
 * PlayerAccountDB_NewMap, and 1 does the reverse. The add, down, min and max handlers only adjust
 * a pending pair of amounts, while the exchange handler commits that pair to both stores and
 * clears it. Each handler that changes the amounts or the direction ends in SetAllTextValue, which
 * re-reads both balances and redraws the labels, so the cached totals used by the checks stay
 * current. OnEnable clears the pending amounts every time the panel opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 海洋世界兑换地心世界的钱脚本
/// </summary>
public class MapExchangeCoin : MonoBehaviour {
    //总钱数--就是，从哪个地图跳过来就是那边的钱
    public Text m_currentOtherMapCanExCoinCountText;//当前另一地图移动金额数量 
    public Text m_currentNeedCoinCountText; //当前需要移动币数量 

    //其他地图剩余总钱数 
    public Text m_currentOtherMapAllCoinText;//当前另一地图所剩金额 
    //海洋世界的钱 
    public Text m_currentAllCoinText;//当前总的金额数量
     
    /// <summary>
    /// Pending amount the receiving side gets; the buttons keep it a multiple of 7 and never below
    /// 0.
    /// </summary>
    public long m_currentOtherMapCoinCount;//当前另一地图币数
    /// <summary>
    /// Pending cost on the spending side, kept at exactly 10/7 of the amount above.
    /// </summary>
    public long m_currentNeedCoinCountCount;//当前移动所需币数

    public long m_currentOtherMapAllCoinCount;//另一地图总的金额数量
    /// <summary>
    /// Balance of the spending side, refreshed by SetAllTextValue and checked by ClickAddBtn before
    /// each step.
    /// </summary>
    public long m_currentAllCoinCount;
     
    //增加和减小按钮
    public Button m_addBtn;
    public Button m_downBtn;
    //当前游戏中钱  
    public Button m_minBtn;
    public Button m_maxBtn;
    /// <summary>
    /// 兑换
    /// </summary>
    public Button m_exchangeBtn;
    //关闭兑换
    public Button m_closeBtn;
    public Button m_mapIdAddBtn;//地图箭头增加切换地图按钮
    public Button m_mapIdDownBtn;//地图箭头减少切换地图按钮
    
    //金币 
    public Image m_coinImage;   //兑换界面金币图 
    public Image m_coinImage_1; //他钱数的图片 
    public Image m_coinImage_2; //移动金币数的图片 
    public Sprite m_coinSprite;         //海洋金币图片    
    public Sprite m_theCoreCoinSprite;   //地心金币图片 
    //地图名称
    public Text m_mapNameText; 
    public string m_mapName;
    //地图id
    public int m_currentMapId;


    //船对象  
    public GameObject m_boatObj;
    /// <summary>
    /// Runs on every activation, so a panel closed with a pending amount reopens at zero with fresh
    /// balances.
    /// </summary>
    private void OnEnable()
    {
        m_currentOtherMapCoinCount = 0;
        m_currentNeedCoinCountCount = 0;
        SetAllTextValue();
    }
    // Use this for initialization
    void Start()
    {
        m_addBtn.onClick.AddListener(ClickAddBtn);
        m_downBtn.onClick.AddListener(ClickDwonBtn);
        m_minBtn.onClick.AddListener(ClickMinBtn);
        m_maxBtn.onClick.AddListener(ClickMaxBtn);
        m_exchangeBtn.onClick.AddListener(ClickExchangeBtn);
        m_closeBtn.onClick.AddListener(ClickCloseBtn);

        m_mapIdAddBtn.onClick.AddListener(ClickChangeMapAdd);
        m_mapIdDownBtn.onClick.AddListener(ClickChangeMapDown);
    }
     
    private void ClickAddBtn()
    {
        // Each step adds 7 coins on the target side for 10 taken from this side; the step is
        // allowed while this side's total covers the cost after the step, e.g. 7+7=14 gives
        // 14*10/7 = 20, so it needs 20.
        if (m_currentAllCoinCount >= (m_currentOtherMapCoinCount+7)*10/7)
        {
            VoiceContorller.Instence.PlayDianjiBtn();
            m_currentOtherMapCoinCount += 7;
            m_currentNeedCoinCountCount += 10;
        }
        else
        {
            Debug.Log("钱不够"); 
        }
        SetAllTextValue();
    }

    private void ClickDwonBtn()
    {
        // Each step undoes one add step; amounts only move in sevens, so from any positive value
        // this stops at zero.
        if (m_currentOtherMapCoinCount > 0)
        {
            VoiceContorller.Instence.PlayDianjiBtn();
            m_currentOtherMapCoinCount -= 7;
            m_currentNeedCoinCountCount -= 10;
        }
        else
        {
            Debug.Log("不能再减了");
        }
        SetAllTextValue();
    }

    /// <summary>
    /// 兑换数量置为最小
    /// </summary>
    private void ClickMinBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_currentOtherMapCoinCount = 0;
        m_currentNeedCoinCountCount = 0;
        SetAllTextValue();
    }
    /// <summary>
    /// 计算能兑换的最大值
    /// </summary>
    private void ClickMaxBtn() {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Integer division drops the remainder first: a balance of 25 gives 25/10 = 2, so 14 is
        // received, and the next line gives a cost of 10*14/7 = 20.
        m_currentOtherMapCoinCount = m_currentAllCoinCount /10 *7;
        m_currentNeedCoinCountCount = 10 * m_currentOtherMapCoinCount / 7;
        SetAllTextValue();
    }

    private void ClickExchangeBtn() {
        VoiceContorller.Instence.PlayCoinFly();
        // Map 0 spends from PlayerAccountDB and credits PlayerAccountDB_NewMap, and map 1 does the
        // opposite, so the same pending pair is applied with swapped signs.
        if (m_currentMapId==0)
        {
            PlayerAccountDB.SetAllCoin(-m_currentNeedCoinCountCount);
            PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(m_currentOtherMapCoinCount);//地改变
        }
        else
        {
            PlayerAccountDB.SetAllCoin(m_currentOtherMapCoinCount);
            PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(-m_currentNeedCoinCountCount);//转换以后的钱是扣除以后的钱
        }
        // Clearing after the commit means a second press commits zero, and SetAllTextValue then
        // re-reads the new balances.
        m_currentOtherMapCoinCount = 0;
        m_currentNeedCoinCountCount = 0;
        SetAllTextValue();
    }

    /// <summary>
    /// +
    /// </summary>
    void ClickChangeMapAdd() {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Only switches from 0 to 1; the pending pair is cleared because it was sized against the
        // other side's balance.
        if (m_currentMapId == 0)
        {
            m_currentMapId = 1;
            m_currentOtherMapCoinCount = 0;
            m_currentNeedCoinCountCount = 0;
            SetAllTextValue();
        }
    }

    /// <summary>
    /// -
    /// </summary>
    void ClickChangeMapDown()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Mirror of the add arrow: only 1 moves to 0, with the same reset.
        if (m_currentMapId == 1)
        {
            m_currentMapId = 0;
            m_currentOtherMapCoinCount = 0;
            m_currentNeedCoinCountCount = 0;
            SetAllTextValue();
        }
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private void ClickCloseBtn() {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Shows the boat again and lets UI_Level_Map place it before this panel hides itself;
        // reopening then runs OnEnable.
        m_boatObj.SetActive(true);
        UI_Level_Map.Instence.SetBoatPst();
        this.gameObject.SetActive(false);
    }
    public void AddFingerDown()
    {
        // Holding the button repeats the add step by method name, first after 0.4 s and then every
        // 0.1 s, until AddFingerUp cancels it; each repeat still checks the balance.
        InvokeRepeating("ClickAddBtn", 0.4f, 0.1f);
    }
    public void AddFingerUp()
    {
        CancelInvoke("ClickAddBtn");
    }
    public void DownFingerDown()
    {
        InvokeRepeating("ClickDwonBtn", 0.4f, 0.1f);

    }
    public void DownFingerUp()
    {
        CancelInvoke("ClickDwonBtn");
    }


    /// <summary>
    /// 设置 所有钱
    /// </summary>
    void SetAllTextValue()
    {
        // Map 0 treats PlayerAccountDB as the spending side and sets the coin sprites to match;
        // map 1 reverses both.
        if (m_currentMapId==0)
        {
            m_currentAllCoinCount = PlayerAccountDB.GetAllCoin;
            m_currentOtherMapAllCoinCount = PlayerAccountDB_NewMap.GetTheCoreMapAllCoin;
           
            m_mapName = "海洋世界";
            m_coinImage.sprite = m_coinSprite;
            m_coinImage_1.sprite = m_theCoreCoinSprite;
            m_coinImage_2.sprite = m_coinSprite;
        }
        else
        {
            m_currentAllCoinCount = PlayerAccountDB_NewMap.GetTheCoreMapAllCoin;//地心所剩金额
            m_currentOtherMapAllCoinCount = PlayerAccountDB.GetAllCoin;//海洋所剩金额
            
            m_mapName = "地心世界";
            m_coinImage.sprite = m_theCoreCoinSprite;
            m_coinImage_1.sprite = m_coinSprite;
            m_coinImage_2.sprite = m_theCoreCoinSprite;
        }
        m_mapNameText.text = m_mapName;   
        // These two labels show PlayerAccountDB and PlayerAccountDB_NewMap in fixed places,
        // whichever side is spending.
        m_currentAllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
        m_currentOtherMapAllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
        m_currentOtherMapCanExCoinCountText.text = UmengAnalytics.Instence.CoinRate(m_currentOtherMapCoinCount);
        m_currentNeedCoinCountText.text = UmengAnalytics.Instence.CoinRate(m_currentNeedCoinCountCount);
        UI_Level_Map.Instence.ShowCurrentAllCoin();
    }
}
