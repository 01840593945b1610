/*
 * Sets the look of one upgrade purchase button for one of three upgrade kinds chosen by id, and
 * decides whether an unaffordable upgrade is offered through a rewarded video instead of coins.
 * CheckCanBuy picks one of three displays: maxed out, affordable, or unaffordable. Only the
 * unaffordable path loads the stored round counter and ad flag through SetIntervalGameCount. It
 * may roll a 30 percent chance to switch the ad offer on, and switches it off again once enough
 * rounds have passed. Both values live in PlayerAccountDB on the first map and in
 * PlayerAccountDB_NewMap on any other, so every read and write branches on the player's map first.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuySetValue : MonoBehaviour
{
    public Image m_BgImag;
    public Image m_coinImage;
    public Sprite m_CanBuySprite;
    public Sprite m_NotCanBuySprite;
    public Sprite m_coinColor;
    public Sprite m_coinHui;
    public Text m_ValueText;
    public Text m_NeedCoinText;
    public Button m_clickBtn;
    public Color m_MeiHongColor = default(Color);
    public Color m_HuiColor = default(Color);
    public Color m_GreenColor = default(Color);
    public GameObject m_MaxObj;
    public GameObject m_AdObj;
    public GameObject m_coinObj;

    /// <summary>
    /// 1 and 2 pick the first two pairs of stored values; any other value falls through to the
    /// third pair.
    /// </summary>
    public int id =1;  //网  深  离  的id  方便看广告
    /// <summary>
    /// Local copy of the stored ad flag, 1 while an ad offer is active and 0 otherwise; reloaded
    /// each time CheckCanBuy takes the unaffordable path.
    /// </summary>
    public int ShowLookAd ;
    /// <summary>
    /// Local copy of the stored round counter, compared against 8 to start an offer and against 3
    /// to end one.
    /// </summary>
    public int IntervalGameCount ;

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Loads both values for the current map and id into the fields; CheckCanBuy calls this before
    /// testing them, since nothing else fills them.
    /// </summary>
    void SetIntervalGameCount() {
        //玩家第一层地图

        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            // 网  1  深度 2  离线3
            if (id == 1)
            {
                IntervalGameCount = PlayerAccountDB.GetintervalRoundCount_Net;
                ShowLookAd = PlayerAccountDB.GetCanLookAd_Net;

            }
            else if (id == 2)
            {
                IntervalGameCount = PlayerAccountDB.GetintervalRoundCount_Depth;
                ShowLookAd = PlayerAccountDB.GetCanLookAd_Depth;
                Debug.Log(IntervalGameCount + "深度");

            }
            else
            {
                IntervalGameCount = PlayerAccountDB.GetintervalRoundCount_OffLine;
                ShowLookAd = PlayerAccountDB.GetCanLookAd_OffLine;

            }
        }
        else
        {
            // 网  1  深度 2  离线3
            if (id == 1)
            {
                IntervalGameCount = PlayerAccountDB_NewMap.GetintervalRoundCount_NetTheCoreMap;
                ShowLookAd = PlayerAccountDB_NewMap.GetCanLookAd_NetTheCoreMap;

            }
            else if (id == 2)
            {
                IntervalGameCount = PlayerAccountDB_NewMap.GetintervalRoundCount_DepthTheCoreMap;
                ShowLookAd = PlayerAccountDB_NewMap.GetCanLookAd_DepthTheCoreMap;

            }
            else
            {
                IntervalGameCount = PlayerAccountDB_NewMap.GetintervalRoundCount_OffLineTheCoreMap;
                ShowLookAd = PlayerAccountDB_NewMap.GetCanLookAd_OffLineTheCoreMap;

            }
        }
    }

    /// <summary>
    /// 更新游戏道具装备价格， 及设置是否可以购买
    /// </summary>
    /// <param name="isCanBuy">是否可以购买</param>
    /// <param name="needCoin">需要金币数量</param>
    public void CheckCanBuy(bool isCanBuy,bool isMax ,long needCoin)
    {
        // Maxed out wins over isCanBuy. The cost and ad are hidden, the Max marker is shown, the
        // button component is disabled and the value text is emptied.
        if (isMax)
        {
            m_coinObj.SetActive(false);
            m_AdObj.SetActive(false);
            m_MaxObj.SetActive(true);
            m_BgImag.sprite = m_NotCanBuySprite;
            m_clickBtn.enabled = false;
            m_ValueText.color = m_HuiColor;
            m_NeedCoinText.color = m_HuiColor;
            m_ValueText.text = string.Empty;

        }
        else if (isCanBuy)
        {
            // Affordable: the coin cost is shown in full colour and the button is enabled; the
            // stored ad state is not touched.
            m_coinObj.SetActive(true);
            m_AdObj.SetActive(false);
            m_MaxObj.SetActive(false);
            m_BgImag.sprite = m_CanBuySprite;
            m_clickBtn.enabled = true;
            m_ValueText.color = m_GreenColor;
            m_NeedCoinText.color = m_MeiHongColor;
            m_coinImage.sprite = m_coinColor;
        }
        else
        {
            SetIntervalGameCount(); //通过判断当前页面 加载距离下场游戏局数
            //超过的距离局数   是否可以看广告飞金币
            if (needCoin >= 25000 && IntervalGameCount >= 8 && ShowLookAd == 0)
            {
                //随机 -- 能看广告+金币
                int random = Random.Range(0, 100);
                // Example: needCoin 30000, stored count 9, flag 0 and a roll of 12 turn the offer
                // on. Rolls of 30 to 99 leave it off until a later call rolls again.
                if (random < 30)
                {
                    // The local count becomes 0 while storage receives -1. The local 0 keeps the
                    // expiry test below from firing in this same call.
                    IntervalGameCount = 0;
                    ShowLookAd = 1;
                    if (PlayerAccountDB.GetcurrentPlayerPst == 0) {
                        // 网  1  深度 2  离线3
                        if (id == 1)
                        {
                            PlayerAccountDB.SetintervalRoundCount_Net(-1);
                            PlayerAccountDB.SetCanLookAd_Net(1);
                        }
                        else if (id == 2)
                        {
                            PlayerAccountDB.SetintervalRoundCount_Depth(-1);
                            PlayerAccountDB.SetCanLookAd_Depth(1);
                            Debug.Log(IntervalGameCount + "深度有广告");
                        }
                        else
                        {
                            PlayerAccountDB.SetintervalRoundCount_OffLine(-1);
                            PlayerAccountDB.SetCanLookAd_OffLine(1);
                        }
                    }
                    else
                    {
                        // 网  1  深度 2  离线3
                        if (id == 1)
                        {
                            PlayerAccountDB_NewMap.SetintervalRoundCount_NetTheCoreMap(-1);
                            PlayerAccountDB_NewMap.SetCanLookAd_NetTheCoreMap(1);
                        }
                        else if (id == 2)
                        {
                            PlayerAccountDB_NewMap.SetintervalRoundCount_DepthTheCoreMap(-1);
                            PlayerAccountDB_NewMap.SetCanLookAd_DepthTheCoreMap(1);
                        }
                        else
                        {
                            PlayerAccountDB_NewMap.SetintervalRoundCount_OffLineTheCoreMap(-1);
                            PlayerAccountDB_NewMap.SetCanLookAd_OffLineTheCoreMap(1);
                        }
                    }

                }
            }

            // An active offer expires once the stored count reaches 3. The flag is cleared and the
            // count is written back as -1.
            if (ShowLookAd == 1 && IntervalGameCount >= 3)
            {
                ShowLookAd = 0;
                if (PlayerAccountDB.GetcurrentPlayerPst == 0)
                {
                    // 网  1  深度 2  离线3
                    if (id == 1)
                    {
                        PlayerAccountDB.SetCanLookAd_Net(0);
                        PlayerAccountDB.SetintervalRoundCount_Net(-1);
                    }
                    else if (id == 2)
                    {
                        PlayerAccountDB.SetCanLookAd_Depth(0);
                        PlayerAccountDB.SetintervalRoundCount_Depth(-1);
                    }
                    else
                    {
                        PlayerAccountDB.SetCanLookAd_OffLine(0);
                        PlayerAccountDB.SetintervalRoundCount_OffLine(-1);
                    }
                }
                else
                {
                    // 网  1  深度 2  离线3
                    if (id == 1)
                    {
                        PlayerAccountDB_NewMap.SetCanLookAd_NetTheCoreMap(0);
                        PlayerAccountDB_NewMap.SetintervalRoundCount_NetTheCoreMap(-1);
                    }
                    else if (id == 2)
                    {
                        PlayerAccountDB_NewMap.SetCanLookAd_DepthTheCoreMap(0);
                        PlayerAccountDB_NewMap.SetintervalRoundCount_DepthTheCoreMap(-1);
                    }
                    else
                    {
                        PlayerAccountDB_NewMap.SetCanLookAd_OffLineTheCoreMap(0);
                        PlayerAccountDB_NewMap.SetintervalRoundCount_OffLineTheCoreMap(-1);
                    }
                }
            }

            // The ad look needs both the active flag and ASCSDKInterface reporting a video. When
            // the flag is set but no video is available, the grey coin look below is shown and the
            // stored flag stays 1.
            if (ShowLookAd == 1 && ASCSDKInterface.Instance.GetVideoFlag())
            {
                Debug.Log("可以看广告");
                m_coinObj.SetActive(false);
                m_AdObj.SetActive(true);
                m_MaxObj.SetActive(false);
                m_BgImag.sprite = m_CanBuySprite;
                m_clickBtn.enabled = true;
                m_ValueText.color = m_GreenColor;
                m_NeedCoinText.color = m_MeiHongColor;
                m_coinImage.sprite = m_coinColor;
            }
            else
            {
                // Unaffordable and no ad: the coin cost is shown in grey and the button component
                // is disabled.
                m_coinObj.SetActive(true);
                m_AdObj.SetActive(false);
                m_MaxObj.SetActive(false);
                m_BgImag.sprite = m_NotCanBuySprite;
                m_clickBtn.enabled = false;
                m_ValueText.color = m_HuiColor;
                m_NeedCoinText.color = m_HuiColor;
                m_coinImage.sprite = m_coinHui;
            }

        }
       
    }
}
