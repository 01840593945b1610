/*
 * Shows one rod entry in the shop and handles its buy and equip buttons. SetLevelText must run
 * first, because it stores the UI_Shop owner and the Info entry that every other method reads.
 * Unpurchased, PurchasedNotUse and Use choose which buttons show, and both clicks end by calling
 * the owner's FillLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_FishRodData : MonoBehaviour
{
    public int RodId;
    public int m_StateOpen;
    public Text m_NameText;
    public Text m_PropUpText;
    public Text m_PriceText;
    public Image m_RodImage;
    public GameObject m_PurchasedNotUseBtn;
    public GameObject m_UnpurchasedBtn;
    public GameObject m_NotHaveMoneyPic;
    public GameObject m_BoxHuode;
    private UI_Shop bo;
    private GameElementDataTableInfo Info = new GameElementDataTableInfo();
    public Animator m_FunAnimator;
    public Text m_FunText;
    // Use this for initialization
    void Start()
    {
    }

    public void SetLevelText(UI_Shop pbo, int level)
    {
        RodId = level;
        bo = pbo;
        Info = LoadGameConfigDB.Instance.GetElementInfo(RodId);
        m_NameText.text = Info.Name;
        m_PropUpText.text = Info.Driction;
        // Coin-priced rods show the formatted price; any other condition shows a fixed label.
        if (Info.getCondition == GameElementGetCondition.Coin)
        {
            m_PriceText.text = UmengAnalytics.Instence.CoinRate(Info.Price);
        }
        else
        {
            m_PriceText.text = "Treasure Box";
        }
        
        m_RodImage.sprite = Info.m_RodSprite;
    }

    /// <summary>
    /// 鱼竿购买按钮
    /// </summary>
    public void ClickBuyBtn()
    {
        // An equal balance is enough. For example, 500 coins and price 300 buys the rod and leaves
        // 200. With too few coins, nothing happens and no sound plays.
        if (PlayerAccountDB.GetAllCoin >= Info.Price)
        {
            VoiceContorller.Instence.PlayGouMai();
            if (bo != null)
            {
                // Adds the id only once, so the saved list holds no duplicates.
                if (!bo.OwnFishRodIdList.Contains(RodId))
                {
                    bo.OwnFishRodIdList.Add(RodId);
                    FishRodSaveDB.Instance.SaveTime(bo.OwnFishRodIdList);
                }
            }
            // The price is passed as a negative amount to take it off the balance.
            PlayerAccountDB.SetAllCoin(-Info.Price);
            UI_GameController.Instence.m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
            bo.FillLevel();
        }
       
    }
    public void ClickUseBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // When the owner's ClickCount is 2, the click only plays the sound.
        if (bo.ClickCount == 2)
        {
            return;
        }
        m_FunAnimator.Play("FunctionText");
        PlayerAccountDB.SetCurrentFishRodId(RodId);
        m_FunText.text = Info.Driction;
        bo.FillLevel();
    }

    public void Unpurchased()
    {
        m_PurchasedNotUseBtn.SetActive(false);
        // Coin rods show the buy button, plus the no-money image when the balance is below the
        // price. Other rods show the box marker instead.
        if (Info.getCondition == GameElementGetCondition.Coin)
        {
            m_UnpurchasedBtn.SetActive(true);
            m_BoxHuode.SetActive(false);
            if (PlayerAccountDB.GetAllCoin >= Info.Price)
            {
                m_NotHaveMoneyPic.SetActive(false);
            }
            else
            {
                m_NotHaveMoneyPic.SetActive(true);
            }
        }
        else {
            m_BoxHuode.SetActive(true);
            m_UnpurchasedBtn.SetActive(false);
        }
      
    }

    public void PurchasedNotUse()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_PurchasedNotUseBtn.SetActive(true);
        m_NotHaveMoneyPic.SetActive(false);
    }

    /// <summary>
    /// For the rod currently in use, hides all three controls.
    /// </summary>
    public void Use()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_PurchasedNotUseBtn.SetActive(false);
        m_NotHaveMoneyPic.SetActive(false);

    }
}
