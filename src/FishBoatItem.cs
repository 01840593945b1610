/*
 * Drives one boat row in the shop. SetLevelText binds the row to a shop and a boat id, loads the
 * boat's name, price and text, and reloads the shop's owned list from storage. Buying charges core
 * map coins, records ownership through FishBoatSaveDB and then calls the shop's SetPlayerBoat.
 * Unpurchased, Use and AlardyBug switch the row between its three looks.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 船配技
/// </summary>
public class FishBoatItem : MonoBehaviour {

    //配技注油
    public int BoatId;
    public Text m_NameText;
    public Text m_dircText;
    public Text m_PriceText;

    public GameObject m_UnpurchasedBtn;
    public GameObject m_NotHaveMoneyPic;
    public GameObject m_EquipObj;

    private GameElementDataTableInfo Info = new GameElementDataTableInfo();
    public UI_NewMapShop bo;
    void OnEnable()
    {
    }

    //用对象初始化
    public void SetLevelText(UI_NewMapShop pbo, int level)
    {
        BoatId = level;
        bo = pbo;
        // Reloaded on each row setup, so the shop's list matches what is saved, including the
        // default id 101.
        bo.OwnFishBoatList = FishBoatSaveDB.Instance.GetDict();
        Info = LoadGameConfigDB.Instance.GetElementInfo(BoatId);
        m_NameText.text = Info.Name;
        m_PriceText.text = UmengAnalytics.Instence.CoinRate(Info.Price);
        m_dircText.text = Info.Driction;
    }

    //点击购买按钮 扣除一定的金币  存入存档  把存档给每个商店
    public void ClickBuyBtn()
    {
        if (PlayerAccountDB_NewMap.GetTheCoreMapAllCoin >= Info.Price)
        {
            VoiceContorller.Instence.PlayGouMai();
            // The Contains check stops an id from being stored twice.
            if (bo != null && !bo.OwnFishBoatList.Contains(BoatId))
            {
                bo.OwnFishBoatList.Add(BoatId);
                FishBoatSaveDB.Instance.SaveTime(bo.OwnFishBoatList);
            }
            PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(-Info.Price);
            UI_GameController_NewMap.Instence.m_CurrentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
            bo.currentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
        }

        // Runs whether or not the balance was enough to buy.
        bo.SetPlayerBoat();                         
    }
    //点击使用按钮  把配置使用到这里
    public void ClickUseBtn()
    {
        PlayerAccountDB_NewMap.SetTheCoreMapCurrentBoatId( BoatId);
        //更新场景内的船只
        bo.SetPlayerBoat();
    }

    //未拥有的船
    public void Unpurchased()
    {
        m_UnpurchasedBtn.SetActive(true);
        // The not-enough-money picture shows while the balance is below the price.
        if (PlayerAccountDB_NewMap.GetTheCoreMapAllCoin >= Info.Price)
        {
            m_NotHaveMoneyPic.SetActive(false);
        }
        else
        {
            m_NotHaveMoneyPic.SetActive(true);
        }
        m_EquipObj.SetActive(false);
    }

    //可使用状态
    public void Use()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_NotHaveMoneyPic.SetActive(false);
        m_EquipObj.SetActive(false);
    }
    //已装备状态
    public void AlardyBug()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_NotHaveMoneyPic.SetActive(false);
        m_EquipObj.SetActive(true);
    }

}
