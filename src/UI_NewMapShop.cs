/*
 * Drives a shop panel for the new map that lists boats and props and shows a preview of the
 * current boat. Each time the panel is enabled, it sets the preview animation and ClickCount from
 * the current boat id, picks a PstY offset from the ads flag, and refreshes the boat items, prop
 * items and coin texts. Awake sets the static Instence, and Start caches the game controller and
 * player creator that the return button uses. The left and right buttons move ClickCount and play
 * transition states on the animator, and the return button restores the main screen and hides this
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_NewMapShop : MonoBehaviour
{
    public static UI_NewMapShop Instence;

    #region FishBoat

    public List<FishBoatItem> m_allFishBoatItemList = new List<FishBoatItem>();

    public List<int> OwnFishBoatList = new List<int>();

    #endregion

    #region Prop

    public List<NewPropItem> m_allNewPropList = new List<NewPropItem>();

    #endregion

    public RectTransform RowBgTransform;

    public Animator m_PlayerControllerAnimator;
    public GameObject RightBtn;

    public GameObject LeftBtn;

    public Text currentCoinText;

    public Text currentTokenCoinText;

    /// <summary>
    /// With this limit at 1, a right click only moves ClickCount from 0 to 1 and plays 0-1100; at 1
    /// or above the click does nothing.
    /// </summary>
    int ClickRightMax = 1;

    public int PstY;

    GameElementDataTableInfo Info = new GameElementDataTableInfo();

    public UI_GameController_NewMap UI_GameController_newMap = new UI_GameController_NewMap();
    public ControllerPlayerCreat m_ControllerPlayerCreat;

    private void Awake()
    {
        Instence = this;
    }

    void OnEnable()
    {
        SetCurrentPlayerBg();

        if (PlayerAccountDB.GetHaveAds == 0)
        {
            PstY = 40;
        }
        else
        {
            PstY = 0;

        }
        SetPlayerBoat();
        FillProp();
    }

    void Start()
    {
        UI_GameController_newMap = UI_GameController_NewMap.Instence;
        m_ControllerPlayerCreat = ControllerPlayerCreat.Instence;

    }

    public void SetCurrentPlayerBg()
    {
        Debug.Log(PlayerAccountDB_NewMap.GetTheCoreMapCurrentBoatId + "****");
        // Only boat ids 101 and 102 are handled; any other id leaves the animator state and
        // ClickCount as they were.
        if (PlayerAccountDB_NewMap.GetTheCoreMapCurrentBoatId == 101)
        {
            m_PlayerControllerAnimator.Play("0");
            ClickCount = 0;

            return;
        } else if (PlayerAccountDB_NewMap.GetTheCoreMapCurrentBoatId == 102)
        {
            m_PlayerControllerAnimator.Play("1100");
            ClickCount = 1;
       
            return;
        }
    }

    public void SetPlayerBoat()
    {
        SetCoinText();

        OwnFishBoatList = FishBoatSaveDB.Instance.GetDict();

        for (int i = 0; i < m_allFishBoatItemList.Count; i++)
        {
            FishBoatItem fishBoatItem = m_allFishBoatItemList[i];

            // List position maps to boat id: item 0 is boat 101 and item 1 is boat 102, so the
            // list order must follow the ids. An owned boat that is current gets Use, any other
            // owned boat gets AlardyBug, and the rest get Unpurchased.
            int id = i + 101;

            fishBoatItem.SetLevelText(this, id);

            if (OwnFishBoatList.Contains(id))
            {
                if (PlayerAccountDB_NewMap.GetTheCoreMapCurrentBoatId == id)
                {
                    fishBoatItem.Use();
                }
                else
                {
                    fishBoatItem.AlardyBug();
                }
            }
            else
            {
                fishBoatItem.Unpurchased();
            }
        }
    }



    public void FillProp()
    {
        SetCoinText();
        for (int i = 0; i < m_allNewPropList.Count; i++)
        {
            NewPropItem newPropItem = m_allNewPropList[i];

            // Props are numbered from 1, so item 0 gets 1.
            newPropItem.SetLevelText(this, i + 1);
        }
    }
    public void SetCoinText()
    {
        // Needs UmengAnalytics.Instence to be set, since both texts are formatted through its
        // CoinRate without a null check.
        currentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
        currentTokenCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllTokenCoin);
    }

    public int ClickCount = 0;
    public void ClickRightBtn()
    {
        if (ClickCount < ClickRightMax)
        {
            ClickCount++;
            VoiceContorller.Instence.PlayDianjiBtn();
            if (ClickCount == 1)
            {
                 m_PlayerControllerAnimator.Play("0-1100");
            }
            else
            {
                m_PlayerControllerAnimator.Play("1100-2200");
                ClickCount = 2;
            }

          
        }

    }
    public void ClickLeftBtn()
    {
        // From 1 this goes to 0 and plays "1100-0". At 0 the preview is already leftmost.
        if (ClickCount > 0)
        {
            ClickCount--;
            VoiceContorller.Instence.PlayDianjiBtn();
            if (ClickCount == 1)
            {
                 m_PlayerControllerAnimator.Play("2200-1100");
            }
            else
            {
                m_PlayerControllerAnimator.Play("1100-0");
                ClickCount = 0;
            }
        }

    }


    public void ClickShopReturnBtn()
    {
        // Start must have run before this, because these calls use the references it cached.
        UI_GameController_newMap.m_UIObj.SetActive(true);

        UI_GameController_newMap.m_CD.SetActive(true);
        UI_GameController_newMap.SetDownCoin();
        UI_GameController_newMap.SetTextNumber();
        m_ControllerPlayerCreat.CreatPlayer();
        UI_GameController_newMap.m_MainBgObj.SetActive(true);

        gameObject.SetActive(false);
    }
}
