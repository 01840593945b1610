/*
 * Drives the level-map screen, where a boat marks which of two map positions the player is at and
 * a button leads into that map's scene. Awake publishes the instance through a static field.
 * OnEnable refreshes both coin totals, wires the button and maps the stored player position (0
 * becomes 1, anything else 2) into currentPstNum. Playnimator and SetBoatPst then choose boat
 * animation clips from currentPstNum together with numberMove. ClickEnterBtn shows the loading
 * panel and records which scene to load.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UI_Level_Map : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one other code reaches.
    /// </summary>
    public static UI_Level_Map Instence = null;
    public Button m_returnBtn;

    public Animator m_boatAnimator;

    public int numberMove;
    public int currentPstNum;

    public GameLogin gameLogin;
    public GameObject m_loadingPanel;
    public Image m_loadImage;
    public Image m_rateImage;

    public Sprite m_oldSprite, m_newSprite;

    public Text m_allCoinText;
    public Text m_allNewMapCoinText;

    public GameObject m_boatObj;

    public List<Map_Item> m_mapItemList = new List<Map_Item>();
    void Awake()
    {
        Instence = this;
    }
    
    void OnEnable()
    {
        ShowCurrentAllCoin();
        // Removing before adding keeps repeated enables from stacking duplicate listeners, which
        // would run ClickEnterBtn several times per click.
        m_returnBtn.onClick.RemoveListener(ClickEnterBtn);
        m_returnBtn.onClick.AddListener(ClickEnterBtn);
        // Position 0 maps to 1; any other stored value maps to 2.
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            
            currentPstNum = 1;
            
            m_boatAnimator.Play("boat");
            
        }
        else
        {
            currentPstNum = 2;
            m_boatAnimator.Play("boat2");
        }
        
    }
    void Start () {
		
	}

   
    //老关卡地图的相关方法：
    #region 老的地图相关
    public void ShowCurrentAllCoin()
    {
        // The old-map total and the new-map total are both formatted through the same CoinRate
        // call.
        m_allCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
        m_allNewMapCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
    }
    //核对地图Items的激活状态
    public void CheckMapItemListState()
    {
        for (int i = 0; i < m_mapItemList.Count; i++)
        {
            // Only index currentPstNum - 1 becomes enterable; with currentPstNum 2, item 1 enters
            // and items 0 and 2+ only show. If the list is shorter, no item is enterable.
            if (currentPstNum-i==1)
            {
                m_mapItemList[i].CanEnterState();
            }
            else
            {
                m_mapItemList[i].CanShowEnterState();
            }
        }
    }
    public void Playnimator()
    {
        CheckMapItemListState();
        // At position 1 both branches play the same clip; only position 2 differs by numberMove.
        if (numberMove == 1)
        {
            //向上走
            if (currentPstNum==1) {

                m_boatAnimator.Play("boatTurn_2moveTo_1");
                

            }
            else
            {
                m_boatAnimator.Play("boat_1moveTo_2");
                
                
            }
        }
        else
        {
            if (currentPstNum == 1)
            {

                m_boatAnimator.Play("boatTurn_2moveTo_1");
                

            }
            else
            {
                m_boatAnimator.Play("boatTurn_1moveTo_2");
                
                
            }
            //向下走
        }
    }

   
    void ClickReturnBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            UI_GameController.Instence.m_TXYuPiao.SetActive(true);
            UI_GameController.Instence.m_ui_bigMapPanel.SetActive(false);
            UI_GameController.Instence.SetCurrentBgMusicClip(false);
        }
        else
        {
            UI_GameController_NewMap.Instence.m_ui_bigMapPanel.SetActive(false);
            UI_GameController_NewMap.Instence.SetCurrentBgMusicClip(false);
        }
       
    }
    public void SetBoatPst()
    {
        //当前为没动的2或者1,或者是动的2到1
        if (numberMove == 0)
        {
            //都是初始位置
            if (currentPstNum==1)
            {
                m_boatAnimator.Play("boat");
            }
            else
            {
                m_boatAnimator.Play("boat2");
            }
        }
        else
        {
            //说明是动过的情况，肯定是动状态
            if (currentPstNum==1)
            {
                m_boatAnimator.Play("boat3");

            }
            else
            {
                m_boatAnimator.Play("boat2");
            }
        }
    }
    #endregion
    #region 进入点击事件
    /// <summary>
    /// Only records the scene name on gameLogin; no scene load starts within this method.
    /// </summary>
    public void ClickEnterBtn()
    {

        m_loadingPanel.SetActive(true);
        m_boatObj.SetActive(false);
        VoiceContorller.Instence.PlayDianjiBtn();
        if (PlayerAccountDB.GetcurrentPlayerPst==0)
        {
            m_loadImage.sprite = m_oldSprite;
            gameLogin.m_senceName = "Level_Shop";
        }
        else
        {
            m_loadImage.sprite = m_newSprite;
            gameLogin.m_senceName = "Level_NewMap";
        }
       
    }
    #endregion
   
}
