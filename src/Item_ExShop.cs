/*
 * Locks an exchange shop behind a one-off payment of 1000 PlayerAccountDB coins, tracked by a
 * stored unlock flag. While the flag is 0, the price display shows, and the unlock button opens a
 * confirmation panel only if the player can pay. Confirming checks the balance again, sets the
 * flag, charges the coins and switches the display. After unlocking, the other button opens the
 * exchange panel; closing or confirming shows the boat object again and calls
 * UI_Level_Map.SetBoatPst.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item_ExShop : MonoBehaviour {

    
    public Button m_unlockBtn;
    public Button m_lockBtn;
    public Button m_closeBtn;
    public Button m_confirmBtn;
    public GameObject m_unlockExShopPanel;
    public GameObject m_unlockObg;
    public GameObject m_lockObj;
    public Text m_needCoinText;
    public Text m_needCoinText_1;
    public GameObject m_mapExCoinPanel;
    public GameObject m_boatObj;

    private long m_needCoinCount = 1000;
    
    // Use this for initialization
    void Start () {
        SetState();
        m_unlockBtn.onClick.AddListener(ClickUnlockBtn);
        m_lockBtn.onClick.AddListener(ClickLockBtn);
        m_confirmBtn.onClick.AddListener(ClickConfirmBtn);
        m_closeBtn.onClick.AddListener(ClickCloseBtn);
    }

    void SetState()
    {
        // m_unlockObg is shown while the shop is still locked, and m_lockObj after it is unlocked.
        if (PlayerAccountDB.GetUnlockExShop == 0)
        {
            m_unlockObg.SetActive(true);
            m_lockObj.SetActive(false);
            m_needCoinText.text = UmengAnalytics.Instence.CoinRate(m_needCoinCount);
            m_needCoinText_1.text = UmengAnalytics.Instence.CoinRate(m_needCoinCount);
        }
        else
        {
            m_unlockObg.SetActive(false);
            m_lockObj.SetActive(true);
        }
    }


    void ClickLockBtn()
    {
        m_mapExCoinPanel.gameObject.SetActive(true);
        m_boatObj.SetActive(false);
        VoiceContorller.Instence.PlayDianjiBtn();
    }
    
    void ClickUnlockBtn()
    {
        if (PlayerAccountDB.GetAllCoin >= m_needCoinCount)
        {
            VoiceContorller.Instence.PlayDianjiBtn();
            m_boatObj.SetActive(false);
            m_unlockExShopPanel.gameObject.SetActive(true);
        }
    }
    //确定买下按钮
    void ClickConfirmBtn() {
        // Checked again when confirming; if the player can't pay, nothing happens and the panel
        // stays open.
        if (PlayerAccountDB.GetAllCoin >= m_needCoinCount)
        {
            VoiceContorller.Instence.PlayDianjiBtn();
            PlayerAccountDB.SetUnlockExShop(1);
            PlayerAccountDB.SetAllCoin(-m_needCoinCount);
            m_unlockExShopPanel.gameObject.SetActive(false);
            m_boatObj.SetActive(true);
            UI_Level_Map.Instence.SetBoatPst();
            SetState();
        }
    }
    //关闭购买界面按钮
    void ClickCloseBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_unlockExShopPanel.gameObject.SetActive(false);
        m_boatObj.SetActive(true);
        UI_Level_Map.Instence.SetBoatPst();
    }
}
