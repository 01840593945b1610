/*
 * Drives one rod entry in the shop list. SetLevelText binds the entry to a UI_Shop and an ID,
 * refreshes the shop's owned-ID list from OwnPlayerDB, and loads the name and price for that ID.
 * The buy and equip handlers update the stored coins, the owned IDs or the current ID, then ask
 * the shop to redraw through FillLevel. Unpurchased, Use and AlardyBug switch which overlay
 * objects are visible.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
///<summary> 单个渔竿数据 </summary> 
public class  PlayerData : MonoBehaviour
{

    public int RodId;

    public Text m_NameText;

    public Text m_PriceText;

    public GameObject m_UnpurchasedBtn;

    public GameObject  m_NotHaveMoneyPic;

    public GameObject m_EquipObj;

    public UI_Shop bo;


    /// <summary>
    /// Replaced by SetLevelText; before that call, Name and Price come from a default-constructed
    /// info.
    /// </summary>
    GameElementDataTableInfo Info = new GameElementDataTableInfo();



    private void OnEnable()
    {

    }

    public void SetLevelText(UI_Shop pbo,int level)
    {

        RodId = level;

        bo = pbo;
             
        // Overwrites the list held by the shop each time an entry is bound, so all entries read
        // the same stored state.
        bo.OwnPlayerIdList = OwnPlayerDB.Instance. GetDict();


        Info = LoadGameConfigDB.Instance. GetElementInfo(RodId);

        m_NameText.text = Info.Name;
        m_PriceText.text = UmengAnalytics.Instence.CoinRate(  Info.Price);


    }
 
    public void ClickBuyBtn()
    {   
        // The purchase goes ahead only when the stored coin total covers the price; otherwise
        // control falls through to the redraw.
        if(PlayerAccountDB.GetAllCoin>=Info.Price)
        {

            VoiceContorller.Instence.PlayGouMai();

            // The Contains check stops the same ID from being added twice before the whole list is
            // written back.
            if (bo!=null && !bo.OwnPlayerIdList.Contains(RodId))
            {
                bo.OwnPlayerIdList.Add(RodId);

                OwnPlayerDB.Instance.SaveTime(bo.OwnPlayerIdList);
            }

            // Passes the price negated to the same call that UI_ControllerBox uses with a positive
            // reward.
            PlayerAccountDB.SetAllCoin(-Info.Price);
            UI_GameController.Instence.m_CurrentCoinText.text= UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
            bo.currentCoinText.text =   UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);

        }

        // The redraw runs whether or not a purchase happened.
        bo.FillLevel();
         

    }

    //装备按钮
    public void ClickUseBtn()
    {
        PlayerAccountDB.SetCurrentPlayerId(RodId);

        bo.FillLevel();

    }

    //未购买界面
    public void Unpurchased()
    { 
        m_UnpurchasedBtn.SetActive(true);

        // The not-enough-money image shows only while coins are below the price.
        if (PlayerAccountDB.GetAllCoin >= Info.Price)
        {
            m_NotHaveMoneyPic.SetActive(false);
        }
        else
        {
            m_NotHaveMoneyPic.SetActive(true);
        }
        m_EquipObj.SetActive(false);
    }

    public void Use()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_NotHaveMoneyPic.SetActive(false);
        m_EquipObj.SetActive(false);
    }

    public void AlardyBug()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_NotHaveMoneyPic.SetActive(false);
        m_EquipObj.SetActive(true);
    }
}
