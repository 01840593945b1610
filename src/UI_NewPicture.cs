/*
 * Shows a run of new-fish sprites, one per Continue click, and then opens the next panel. On
 * enable it sets the player portrait, copies the new-fish list from the game controller that
 * GetcurrentPlayerPst selects, resets ShowIndex and shows the first entry. Each ClickContinueBtn
 * moves ShowIndex forward. Past the end it hides itself and opens the open-box panel, else the
 * boss-award panel, else the over panel after a 0.1 second Invoke.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UI_NewPicture : MonoBehaviour {
  private  int ShowIndex ;

  public int FishId;

  public Image m_FishImage;

  public List<int> CurrentNewFishList = new List<int>();

  public Sprite m_Nv;

  public Sprite m_Nan;
  public Sprite m_ChriNan;

  public Image m_PlayerPicImage;

  public Text m_NameText;

  public GameObject m_ContnueBtn;

  public Animator m_PictureAnimator;

  private GameFishDataTableInfo configInfo = new GameFishDataTableInfo();

  void OnEnable()
  {
    VoiceContorller.Instence.PlayXinTuPian();

    m_ContnueBtn.SetActive(true);
    SetCurrentPlayerPic();
    // Position 0 selects UI_GameController and any other value selects UI_GameController_NewMap,
    // the same split used for the panels opened at the end.
    if (PlayerAccountDB.GetcurrentPlayerPst == 0)
    {
      CurrentNewFishList = UI_GameController.Instence.CurrentNewFishList;
    }
    else {
      CurrentNewFishList = UI_GameController_NewMap.Instence.CurrentNewFishList;
    }
    ShowIndex = 0;
    FishId = 0;
    // ShowNewPicture reads the list by index, so an empty list throws here at ShowIndex 0.
    ShowNewPicture();
  }

  void SetCurrentPlayerPic()
  {

    if (PlayerAccountDB.GetCurrentPlayerId == 50)
    {
      m_PlayerPicImage.sprite = m_Nv;
    }
    else if( PlayerAccountDB.GetCurrentPlayerId == 51) {
      m_PlayerPicImage.sprite = m_Nan;
    }
    else
    {
      m_PlayerPicImage.sprite = m_ChriNan;
    }

  }

  void ShowNewPicture()
  {
    FishId = CurrentNewFishList[ShowIndex];
    LoadNewFishDB();
  }


 void LoadNewFishDB()
  {
    configInfo = LoadGameConfigDB.Instance.GetFishInfo(FishId);
    m_FishImage.sprite = configInfo.m_NewFishSprite;
  }

  public void ClickContinueBtn()
  {

    VoiceContorller.Instence.PlayDianjiBtn();
    ShowIndex += 1;

    // Example: with three fish, the first two clicks raise ShowIndex to 1 and 2 and show those
    // fish; the third click reaches 3 and ends the run.
    if(ShowIndex < CurrentNewFishList.Count)
    {
      ShowNewPicture();
    }
    else
    {
      m_ContnueBtn.SetActive(false);
      this.gameObject.SetActive(false);

 // The box panel comes before the boss award; its flag is reset to 0 so it opens once, while
 // m_isCatchBoss is left unchanged here.
 if(PlayerAccountDB.GetHaveBox == 1)
      {
        (PlayerAccountDB.GetcurrentPlayerPst == 0 ? UI_GameController.Instence.m_OpenBoxPanel : UI_GameController_NewMap.Instence.m_OpenBoxPanel).SetActive(true);
        PlayerAccountDB.SetHaveBox(0);
      }
      else if (Gou.Instence.m_isCatchBoss == 2)
      {
        (PlayerAccountDB.GetcurrentPlayerPst == 0 ? UI_GameController.Instence.m_BossAwardPanel : UI_GameController_NewMap.Instence.m_BossAwardPanel).SetActive(true);
      }
      else {
        Invoke("LoadOverScene", 0.1f);
      }
    }

  }

  void CloseGameObject()
  {
    this.gameObject.SetActive(false);
  }

  public void ClickShare()
  {
  }

  void LoadOverScene()
  {
    if (PlayerAccountDB.GetcurrentPlayerPst == 0)
    {
      UI_GameController.Instence.m_OverPanel.SetActive(true);
    }
    else
    {
      UI_GameController_NewMap.Instence.m_OverPanel.SetActive(true);
    }

  }

}
