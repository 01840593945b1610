/*
 * Shows one upgrade entry of the new-map shop and buys its next level with token coins.
 * SetLevelText stores the given number as id and loads the entry's config.
 * CheckCurrentLevelAndState then reads the saved level for that id, prices the next level and
 * switches among the can-buy, cannot-buy and max objects. A purchase spends the price, raises the
 * matching level and calls back into the owning UI_NewMapShop.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewPropItem : MonoBehaviour
{
    public Text m_nameText;
    public Text m_dirctionText;
    public Text m_levevlText;
    public Text m_priceText;
    public Text m_price_1Text;
    public Image m_iconImage;
    public Button m_buyBtn;
    //解锁可买 
    public GameObject m_canBuyObj;//按钮解锁
    public GameObject m_notCanBuyObj; //按钮未解锁
    public GameObject m_maxObj; //升到顶级

    public int id = 1;//道具
    NewPropInfo Info = new NewPropInfo();
    private int m_currentLevel;
    private int m_maxLevel;
    private long m_price;
    /// <summary>
    /// Token balance as of the last CheckCurrentLevelAndState, used both for the button state and
    /// for the purchase check.
    /// </summary>
    private long m_currentAllTokenCoin;
    public UI_NewMapShop bo;
    // Use this for initialization
    void Start()
    {
        m_buyBtn.onClick.AddListener(ClickBuyBtn);
    }
    public void SetLevelText(UI_NewMapShop pbo,int level)
    {
        id = level;
        bo = pbo;
        Info = LoadGameConfigDB.Instance.GetNewPropInfo(id); 
        m_maxLevel = Info.MaxLevel;
        m_nameText.text = Info.nameStr;
        m_iconImage.sprite = Info.iconSprite;
        m_dirctionText.text = Info.dirctionStr;

        CheckCurrentLevelAndState();
    }
     
    void CheckCurrentLevelAndState()
    {
        m_currentAllTokenCoin = PlayerAccountDB.GetAllTokenCoin;
        // Ids 1 to 4 map to four stored levels and every other id falls through to the last one;
        // ClickBuyBtn uses the same mapping, so both must change together.
        if (id == 1)
        {
            m_currentLevel = PlayerAccountDB_NewMap.GetBossShowRateLevel;
        }
        else if (id == 2)
        {
            m_currentLevel = PlayerAccountDB_NewMap.GetBossDownBloodLevel;
        }
        else if (id == 3)
        {
            m_currentLevel = PlayerAccountDB_NewMap.GetTheCoreMapAddCoinToFishLevel;
        }
        else if (id==4)
        {
            m_currentLevel = PlayerAccountDB_NewMap.GetBoxShowLevel;
        }
        else
        {
            m_currentLevel = PlayerAccountDB_NewMap.GetPerfactLevel;
        }
        m_levevlText.text = "Lv." + m_currentLevel;
        //最高级情况
        if (m_currentLevel >= m_maxLevel)
        {
            Max();
            return;
        }
        // Price grows by half each level and is truncated: level 1 costs 2, level 2 costs 3, and
        // level 3 costs 4 (4.5 cut).
        m_price = (long)(2 * Mathf.Pow(1.5f, m_currentLevel - 1));
        m_priceText.text = UmengAnalytics.Instence.CoinRate(m_price);
        m_price_1Text.text= UmengAnalytics.Instence.CoinRate(m_price);
        if (m_price<=m_currentAllTokenCoin)
        {  
            CanBuy();
        }
        else
        {
            NotCanBuy();
        }
    }
     
    public void ClickBuyBtn()
    {
        // Compares with the balance cached at the last state check rather than re-reading it.
        if (m_currentAllTokenCoin >= m_price)
        {
            VoiceContorller.Instence.PlayGouMai();
            PlayerAccountDB.SetAllTokenCoin(-m_price);
            if (id == 1)
            {
                PlayerAccountDB_NewMap.SetBossShowRateLevel();
            }
            else if (id == 2)
            {
                PlayerAccountDB_NewMap.SetBossDownBloodLevel();
            }
            else if (id == 3)
            {
                PlayerAccountDB_NewMap.SetTheCoreMapAddCoinToFishLevel();
            }
            else if (id==4)
            {
                PlayerAccountDB_NewMap.SetBoxShowLevel();
            }
            else
            {
                PlayerAccountDB_NewMap.SetPerfactLevel();
            }
        }
        // Called whether or not the purchase went through.
        bo.FillProp();
    }
    public void CanBuy()
    {
        m_canBuyObj.SetActive(true);
        m_notCanBuyObj.SetActive(false);
        m_maxObj.SetActive(false);
    }
    public void NotCanBuy()
    {
        m_canBuyObj.SetActive(false);
        m_notCanBuyObj.SetActive(true);
        m_maxObj.SetActive(false);
    }
    public void Max()
    {
        m_canBuyObj.SetActive(false);
        m_notCanBuyObj.SetActive(false);
        m_maxObj.SetActive(true);
    }
}
