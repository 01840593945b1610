/*
 * Drives the shop screen for rods and characters. OnEnable sets the character carousel from the
 * current player id and the row offset PstY from GetHaveAds. It then rebuilds the rod cells
 * through FillLevel, which also marks each entry in PlayerlList as in use, owned or unpurchased.
 * ClickRightBtn and ClickLeftBtn move ClickCount between 0 and ClickRightMax and play the matching
 * animator transition. Instence is set in Awake, and ClickShopReturnBtn restores the main game UI
 * before hiding the shop.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class UI_Shop : MonoBehaviour {

  public static UI_Shop Instence = null;
  private  GameElementDataTableInfo Info = new GameElementDataTableInfo();

  public RectTransform RowBgTransform;
  //控制边缘
  public float LeftMax;
  public float RightMax;
  public float TopMax;     
  public float BottemMax;
  // 横向
  public float Width;
  //纵向
  private float Height;
  // 按下
  public float DownPoint;
  public bool isDown = false;

  public bool IsDrag = false;

  #region FishRod
  public UI_FishRodData FishRodPrefab;

  public PlayerData playerPrefab;

  public Transform FishRodTransformParent;

  public Transform PlayerTransformParent;

  public int IdStart = 1;
  List<UI_FishRodData> levelList = new List<UI_FishRodData> { };

  public List<PlayerData> PlayerlList = new List<PlayerData> { };

  public List<int> OwnFishRodIdList = new List<int> { };

  public List<int> OwnPlayerIdList = new List<int> { };
  #endregion

  public int IdEnd = 14;

  public ControllerFishRod m_ControllerFishRod;

  public Animator m_PlayerControllerAnimator;

  public GameObject RightBtn;
  public GameObject LeftBtn;

  public List<GameObject> Player_1ShopList = new List<GameObject>();
  public List<GameObject> Player_2ShopList = new List<GameObject>();

  public Text currentCoinText;

  /// <summary>
  /// Replaced with UI_GameController.Instence in Start; ClickShopReturnBtn works through this
  /// field.
  /// </summary>
  public UI_GameController UI_GameController = new UI_GameController();

  public int PstY;

  public ControllerPlayerCreat m_ControllerPlayerCreat;

  public RectTransform m_WhiteBgRect;

  /// <summary>
  /// Carousel position 0, 1 or 2, matching the animator states "0", "1100" and "2200".
  /// </summary>
  public int ClickCount;
  /// <summary>
  /// Limit for right steps: 1 while GetHaveDay is above 0, otherwise 2; SetCurrentPlayerBg also
  /// sets it to 2 for ids other than 50 and 51.
  /// </summary>
  private int ClickRightMax;

  void Awake()
  {
    Instence = this;
  }

  public GameObject m_NotCanUseObj;
 void OnEnable()
  {
 
 SetCurrentPlayerBg();
    // Cells sit 40 units up when GetHaveAds is 0 and at 0 otherwise.
    if (PlayerAccountDB.GetHaveAds == 0)
    {
      PstY = 40;
    }
    else
    {
      PstY = 0;
    }
    FillLevel();
  }
  
	void Start () {
  Height = Screen.height;
    UI_GameController = UI_GameController.Instence;
  // Start runs after the first OnEnable, so on the first opening this value replaces any 2 that
  // SetCurrentPlayerBg set.
  if (LimitActivitySaveDB.GetHaveDay() > 0)
    {
      ClickRightMax = 1;
    }
    else
    {
      ClickRightMax = 2;
    }
	}

  public void ShowNotCanUSE()
  {
    m_NotCanUseObj.SetActive(true);
    Invoke("NotShowNotCanUse", 0.8f);
  }

  void NotShowNotCanUse()
  {
    m_NotCanUseObj.SetActive(false);
  }


   public void SetCurrentPlayerBg()
  {
    Debug.Log(PlayerAccountDB.GetCurrentPlayerId + "****");
    if (PlayerAccountDB.GetCurrentPlayerId == 50)
    {
       m_PlayerControllerAnimator.Play("0");
       ClickCount = 0;
    }
    else if(PlayerAccountDB.GetCurrentPlayerId == 51)
    {
       m_PlayerControllerAnimator.Play("1100");
       ClickCount = 1;
    }
    else
    {
       m_PlayerControllerAnimator.Play("2200");
      ClickRightMax = 2;
      ClickCount = 2;
    }
  }
  
  public void GetScreenSize() {
    // 获取屏幕的高度
    Height = Screen.height;
    // 获取屏幕的宽度
    Width = Screen.width;
    // 获取屏幕的分辨率
    float currentScale = (float)Math.Round((Height / Width), 1);
    Debug.Log(currentScale);
  }

  void SetCoinText()
  {
    currentCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
  }

  // 实例化关卡按钮
  public void FillLevel() {
    ChangePlayerFishRod();
    DeleteAll ();
    SetCoinText();
    // 获取拥有的鱼竿列表
    OwnFishRodIdList = FishRodSaveDB.Instance.GetDict();

    for (int i = IdStart; i <= IdEnd; i++)
     {
      UI_FishRodData go = Instantiate(FishRodPrefab);
      go.gameObject.SetActive(true);
      go.transform.SetParent(FishRodTransformParent);
      go.transform.localScale = Vector3.one;
      // Example: with IdStart 1 and IdEnd 14 this builds 14 cells, from x -250 for id 1 in steps
      // of 230 up to x 2740 for id 14.
      go.transform.localPosition = new Vector3(-250 + (i - 1) * 230, PstY, 0);
      go.name = string.Format("cell_{0}" ,i);
      go.SetLevelText(this,i);
      // levelList keeps the cells so that DeleteAll can destroy them on the next fill.
      levelList.Add(go);

      // Unowned rods show as unpurchased; among owned rods only the current rod id shows Use.
      if (OwnFishRodIdList.Contains(i) == false)
      {
        go.Unpurchased();
      }
      else {
        if (i == PlayerAccountDB.GetCurrentFishRodId)
        {
          go.Use();
        }
        else
        {
           go.PurchasedNotUse();
        }
      }



    }

    // Works on the character cells and OwnPlayerIdList as FillPlayer last left them; this loop
    // creates nothing.
    for (int j = 0; j < PlayerlList.Count; j++)
    {
      PlayerData lv = PlayerlList[j];
      lv.SetLevelText(this, j + 50);

      if (OwnPlayerIdList.Contains(j + 50))
      {
        if (PlayerAccountDB.GetCurrentPlayerId == j + 50)
        {
          lv.Use();
        }
        else
        {
          Debug.Log(j);
          lv.AlardyBug();
        }
      }
      else
      { 
        lv.Unpurchased();
      }

    }
  }


  public void FillPlayer() {
    DeletePlayerAll();

    OwnPlayerIdList = OwnPlayerDB.Instance.GetDict();

    for (int i = IdStart; i <= IdEnd; i++)
    {
      PlayerData go = Instantiate(playerPrefab);
      go.gameObject.SetActive(true);
      go.transform.SetParent(PlayerTransformParent);
      go.transform.localScale = Vector3.one;
      // Example: i = 6 sits at x 0 and each step is 910, so i = 1 is at x -4550.
      go.transform.localPosition = new Vector3((i - 6) * 910, 250, 0);
      go.name = string.Format("cell_{0}", i);
      // Character ids are list index plus 50, as in FillLevel.
      go.SetLevelText(this, i - IdStart + 50);
      PlayerlList.Add(go);

      if (OwnPlayerIdList.Contains(i - IdStart + 50) == false)
      {
        go.Unpurchased();
      }
      else
      {
          // Every owned character is marked Use here; FillLevel later marks only the current one
          // as Use.
          go.Use();
      
      }



    }
  }

  // 删除地图上所有关卡
  private void DeleteAll() {
    for (int i = 0; i < levelList.Count; i++)
    {
      UI_FishRodData go = levelList[i];
      if (go != null)
      {
        Destroy(go.gameObject);
      }
    }
    // Cleared after the destroy loop so the list never holds destroyed cells.
    levelList.Clear();
  }

  /// <summary>
  /// 释放地图上的player
  /// </summary>
  private void DeletePlayerAll()
  {
    for (int i = 0; i < PlayerlList.Count; i++)
    {
      PlayerData go = PlayerlList[i];
      if (go != null)
      {
        Destroy(go.gameObject);
      }
    }
    PlayerlList.Clear();
  }

  public void ChangePlayerFishRod()
  {
    // Entry i stands for rod id i + 1, so each character's preview shows only the current rod.
    for (int i = 0; i < Player_1ShopList.Count; i++)
    {
      if (PlayerAccountDB.GetCurrentFishRodId == i + 1)
      {
        Player_1ShopList[i].SetActive(true);
     
      }
      else
      {
       
        Player_1ShopList[i].SetActive(false);
      }

    }

    for (int i = 0; i < Player_2ShopList.Count; i++)
    {
      if (PlayerAccountDB.GetCurrentFishRodId == i + 1)
      {
        Player_2ShopList[i].SetActive(true);
        
      }
      else
      {

        Player_2ShopList[i].SetActive(false);
      }
    }
  }


  public void ClickRightBtn()
  {
    // Example: from ClickCount 0 with a limit of 2, one click plays 0-1100, a second plays
    // 1100-2200, and further clicks do nothing.
    if(ClickCount < ClickRightMax)
    {
      ClickCount += 1;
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

  

  public void ClickLeftBtn() {
    // Mirrors the right button: from 2 it plays 2200-1100, from 1 it plays 1100-0, and at 0 it
    // does nothing.
    if(ClickCount > 0)
    {
      ClickCount -= 1;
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
      UI_GameController.m_TXYuPiao.SetActive(true);
      UI_GameController.m_UIObj.SetActive(true);
    UI_GameController.m_CD.SetActive(true);
    // The upgrade buttons are weighed again against the coins the shop has left.
    UI_GameController.SetDownCoin();
    UI_GameController.SetTextNumber();
    m_ControllerPlayerCreat.CreatPlayer();

    UI_GameController.m_MainBgObj.SetActive(true);

    this.gameObject.SetActive(false);
  }


}
