/*
 * Steps through a guide sequence: OpenPage shows only the ZhiYinList entry at Index, and shows
 * BtnPanel and m_Player only for Index 1 to 4. Each ClickPanelBtn moves Index forward; past 4 it
 * calls AddFirstGetNewFish, shows jiantoushouzhi and hides itself.
 */
using UnityEngine;
using System.Collections.Generic;


public class ZhiYinPlayer : MonoBehaviour {

  public GameObject BtnPanel;

  public int Index;
  public List<GameObject> ZhiYinList = new List<GameObject>();

  public GameObject m_Player;
  public GameObject jiantoushouzhi;

  void Start () {
    OpenPage();
	}

  public void OpenPage()
  {
    for (int i = 0; i < ZhiYinList.Count; i++)
    {
      if(i == Index)
      {
        ZhiYinList[i].SetActive(true);
      }
      else
      {
        ZhiYinList[i].SetActive(false);
      }
    }

    if(Index > 0 && Index < 5)
    {
      BtnPanel.SetActive(true);
      m_Player.SetActive(true);
    }
    else {
      BtnPanel.SetActive(false);
      m_Player.SetActive(false);
    }
    jiantoushouzhi.SetActive(false);
  }

  public void ClickPanelBtn()
  {
    Index +=1;
    VoiceContorller.Instence.PlayDianjiBtn();
    OpenPage();
    if(Index > 4)
    {
      PlayerAccountDB.AddFirstGetNewFish();
      jiantoushouzhi.SetActive(true);
      this.gameObject.SetActive(false);
    }

  }


}
