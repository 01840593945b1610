/*
 * Lets the player trade core map coins for token coins at 10000 coins each, picking an amount with
 * plus, minus, min and max buttons before confirming. Each button changes the chosen count and its
 * coin cost together, then calls SetAllTextValue. That method re-reads both balances from storage
 * and refreshes this panel and the main game labels. Holding plus or minus repeats the step
 * through InvokeRepeating until the finger is lifted.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExchangeCoin : MonoBehaviour {


    public Text m_currentCanExTokenCoinCountText;
    public Text m_currentNeedCoinCountText;
    public Text m_currentAllTokenCoinText;
    public Text m_currentAllCoinText;

    /// <summary>
    /// The count to exchange. Every button keeps m_currentNeedCoinCountCount equal to this count
    /// times 10000.
    /// </summary>
    public long m_currentCanExTokenCoinCount = 0;
    public long m_currentNeedCoinCountCount = 0;
    public long m_currentAllTokenCoinCount = 0;
    public long m_currentAllCoinCount = 0;

    public Button m_addBtn;
    public Button m_downBtn;
    public Button m_minBtn;
    public Button m_maxBtn;
    public Button m_exchangeBtn;
    public Button m_closeBtn;



    // Use this for initialization
    void Start () {
        m_addBtn.onClick.AddListener(ClickAddBtn);
        m_downBtn.onClick.AddListener(ClickDwonBtn);
        m_minBtn.onClick.AddListener(ClickMinBtn);
        m_maxBtn.onClick.AddListener(ClickMaxBtn);
        m_exchangeBtn.onClick.AddListener(ClickExchangeBtn);
        m_closeBtn.onClick.AddListener(ClickCloseBtn);
        SetAllTextValue();               //设置所有的文本
    }

    //点击加按钮
    void ClickAddBtn()
    {
        // Allows the step only if the balance covers one more token. With 25000 coins and 2
        // chosen, 30000 would be needed, so the step is refused.
        if (m_currentAllCoinCount >= (m_currentCanExTokenCoinCount + 1) * 10000)
        {
            VoiceContorller.Instence.PlayDianjiBtn();
            m_currentCanExTokenCoinCount++;
            m_currentNeedCoinCountCount += 10000;
        }
        else
        {
            Debug.Log("钱不够");
        }

        SetAllTextValue();               //设置所有的文本
    }
    //点击减按钮
    void ClickDwonBtn()
    {
        if (m_currentCanExTokenCoinCount > 0)
        {
            VoiceContorller.Instence.PlayDianjiBtn();
            m_currentCanExTokenCoinCount--;
            m_currentNeedCoinCountCount -= 10000;
        }
        else
        {
            Debug.Log("不能再减了");
        }
        SetAllTextValue();               //设置所有的文本
    }
    //点击最小按钮
    void ClickMinBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_currentCanExTokenCoinCount = 0;
        m_currentNeedCoinCountCount = 0;

        SetAllTextValue();               //设置所有的文本
    }
    //点击最大按钮
    void ClickMaxBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Integer division drops the remainder: 25000 coins gives 2 tokens costing 20000.
        m_currentCanExTokenCoinCount = m_currentAllCoinCount / 10000;
        Debug.Log(m_currentCanExTokenCoinCount);
        m_currentNeedCoinCountCount = 10000 * m_currentCanExTokenCoinCount;
        SetAllTextValue();               //设置所有的文本
    }
    //点击兑换按钮
    void ClickExchangeBtn()
    {
        VoiceContorller.Instence.PlayCoinFly();
        //加宝石              要兑换的
        PlayerAccountDB.SetAllTokenCoin(m_currentCanExTokenCoinCount);
        //扣金币
        PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(-m_currentNeedCoinCountCount);
        // Clears the selection after the trade, so pressing again exchanges nothing.
        m_currentCanExTokenCoinCount = 0;
        m_currentNeedCoinCountCount = 0;
        SetAllTextValue();               //设置所有的文本
    }
    //点击关闭按钮
    void ClickCloseBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The first repeat comes after 0.4 s and then every 0.1 s. The method is looked up by its name
    /// string, so renaming ClickAddBtn stops this from working without a compile error.
    /// </summary>
    public void AddFingerDown()
    { InvokeRepeating("ClickAddBtn", 0.4f, 0.1f); }
    public void AddFingerUp()
    { CancelInvoke("ClickAddBtn"); }

    public void DownFingerDown()
    { InvokeRepeating("ClickDwonBtn", 0.4f, 0.1f); }
    public void DownFingerUp()
    { CancelInvoke("ClickDwonBtn"); }



    //设置各个文本的值
    private void SetAllTextValue()
    {
        // Balances are re-read on every refresh, so the add check compares against the current
        // stored coin total.
        m_currentAllCoinCount = PlayerAccountDB_NewMap.GetTheCoreMapAllCoin;
        m_currentAllTokenCoinCount = PlayerAccountDB.GetAllTokenCoin;
        //设置自己有的金币
        m_currentAllCoinText.text = UmengAnalytics.Instence.CoinRate(m_currentAllCoinCount);
        //设置拥有的宝石
        m_currentAllTokenCoinText.text = UmengAnalytics.Instence.CoinRate(m_currentAllTokenCoinCount);
        //设置可兑换的宝石数量
        m_currentCanExTokenCoinCountText.text = UmengAnalytics.Instence.CoinRate(m_currentCanExTokenCoinCount);
        //设置需要的金币
        m_currentNeedCoinCountText.text = UmengAnalytics.Instence.CoinRate(m_currentNeedCoinCountCount);
        //设置主界面金币
        UI_GameController_NewMap.Instence.SetTextNumber();
        UI_GameController_NewMap.Instence.SetDownCoin();
    }
}
