/*
 * Drives one fish slot on a collection screen. Start loads the config entry for FishId, its sprite
 * and English name, so FishId must be set before Start runs. SetLevelText binds the slot to its
 * CreatHomeFish owner and loads the new and owned fish id lists for the current map.
 * CheckCurrentHaveNew then sets the badges, the image colour and the owner's new-fish count.
 * ClickFish clears this fish's new marks, saves the list, grants coins through the owner and fills
 * the shared detail panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UI_FishHomeData : MonoBehaviour
{
    public int FishId;
    [Tooltip("鱼的图片")]
    public Sprite m_Sprite;
    public GameObject m_NewRed;
    public GameObject m_Tanhao;
    public GameObject DirctionBg;
    public Image m_FishImage;
    public Text m_NameText;
    public Image SelfImage;
    public Image m_SpecailImage;
    /// <summary>
    /// configInfo is the entry for FishId; SpecialConfigInfo is the entry for FishId + 100, or null
    /// when FishId is 45 or more.
    /// </summary>
    private GameFishDataTableInfo configInfo = new GameFishDataTableInfo();
    private GameFishDataTableInfo SpecialConfigInfo = new GameFishDataTableInfo();
    /// <summary>
    /// This field hides the inherited Object.name, so name in this class reads the English fish
    /// name, not the GameObject's name.
    /// </summary>
    public string name = string.Empty;
    public List<int> NewFishList = new List<int>();
    public List<int> OwnFishList = new List<int>();
    /// <summary>
    /// Owner set by SetLevelText; CheckCurrentHaveNew and ClickFish use it, so they must not run
    /// before SetLevelText.
    /// </summary>
    private CreatHomeFish m_bo;
    // Use this for initialization
    void Start()
    {
        StartLoadAB();
    }

    public void SetLevelText(CreatHomeFish bo, int level)
    {
        FishId = level;
        m_bo = bo;
        LoadAD();
    }

    void StartLoadAB()
    {
        configInfo = LoadGameConfigDB.Instance.GetFishInfo(FishId);
        if (FishId < 45)
        {
            // For example, FishId 12 reads entry 112.
            SpecialConfigInfo = LoadGameConfigDB.Instance.GetFishInfo(FishId + 100);
        }
        else
        {
            SpecialConfigInfo = null;
        }

        m_Sprite = configInfo.m_Sprite;
        SelfImage.sprite = m_Sprite;
        SelfImage.SetNativeSize();
        // Replaces any inspector value with the second child.
        m_NewRed = transform.GetChild(1).gameObject;
        name = configInfo.EnFishName;
    }
    void LoadAD()
    {
        // Player position 0 uses the first map's stores; any other value uses the new-map stores.
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            NewFishList = NewFishDB.Instance.GetDict();
            OwnFishList = OwnFisnIdDB.Instance.GetDict();
        }
        else
        {
            NewFishList = NewMapNewFishDB.Instance.GetDict();
            OwnFishList = OwnNewMapFishIdDB.Instance.GetDict();
        }
        CheckCurrentHaveNew();
    }

    void CheckCurrentHaveNew()
    {
        // The red badge takes priority: when both FishId and FishId + 100 are new, only m_NewRed
        // shows, yet the count below still rises by 2.
        if (NewFishList.Contains(FishId))
        {
            m_NewRed.SetActive(true);
            m_Tanhao.SetActive(false);
            m_bo.currentNewFishCount++;
        }
        else if(NewFishList.Contains(FishId + 100))
        {
            m_NewRed.SetActive(false);
            m_Tanhao.SetActive(true);
        }
        else
        {
            m_NewRed.SetActive(false);
            m_Tanhao.SetActive(false);
        }
        if (NewFishList.Contains(FishId + 100))
        {
            m_bo.currentNewFishCount++;
        }

        SetSelfImageColor();
        m_bo.ShowFishCount();
    }
    void SetSelfImageColor()
    {
        // Only fish that are owned and no longer marked new show in colour; all others are drawn
        // black.
        if (!NewFishList.Contains(FishId) &&OwnFishList.Contains(FishId))
        {
            SelfImage.color = new Color(255, 255, 255, 255);
        }
        else
        {
            SelfImage.color = new Color(0, 0, 0, 255);
        }
    }

    public void ClickFish()
    {
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            // Reloads the list so the check below matches the stored state.
            NewFishList = NewFishDB.Instance.GetDict();
        }
        else
        {
            NewFishList = NewMapNewFishDB.Instance.GetDict();
        }
        VoiceContorller.Instence.PlayDianjiBtn();
        if (NewFishList.Contains(FishId))
        {
            NewFishList.Remove(FishId);
            if (PlayerAccountDB.GetcurrentPlayerPst == 0)
            {
                NewFishDB.Instance.SaveTime(NewFishList);
            }
            else
            {
                NewMapNewFishDB.Instance.SaveTime(NewFishList);
            }
            m_bo.currentNewFishCount--;
            // For example, with Valuable 10, FishId 12 gives RepatingAddCoin(80, 1) and FishId 70
            // gives RepatingAddCoin(10, 3).
            if (FishId < 60)
            {
                m_bo.RepatingAddCoin(configInfo.Valuable * 8, 1);
            }
            else {
                m_bo.RepatingAddCoin(configInfo.Valuable, 3);
            }
        }
        if (NewFishList.Contains(FishId + 100))
        {
            m_bo.currentNewFishCount--;
            NewFishList.Remove(FishId+100);
            if (PlayerAccountDB.GetcurrentPlayerPst == 0)
            {
                NewFishDB.Instance.SaveTime(NewFishList);
            }
            else
            {
                NewMapNewFishDB.Instance.SaveTime(NewFishList);
            }
            // Invoke calls the method by its name string, so renaming SpecailAddCoin silently
            // stops the delayed reward.
            Invoke("SpecailAddCoin",0.3f);
        }
        // Uses OwnFishList as LoadAD last loaded it; it is not reloaded here.
        if (OwnFishList.Contains(FishId+100))
        {
            m_SpecailImage.sprite = SpecialConfigInfo.m_Sprite;
            m_SpecailImage.gameObject.SetActive(true);
            m_SpecailImage.SetNativeSize();

        }
        else
        {
            m_SpecailImage.gameObject.SetActive(false);

        }
        // Both ids were just removed, so this only resets the badges and colour and adds nothing
        // to the count.
        CheckCurrentHaveNew();
        DirctionBg.SetActive(true);
        m_FishImage.sprite = m_Sprite;
        m_FishImage.SetNativeSize();
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            m_NameText.text = name;
        }
        else
        {
            m_NameText.text = string.Empty;
        }
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            NewFishList = NewFishDB.Instance.GetDict();
        }
        else
        {
            NewFishList = NewMapNewFishDB.Instance.GetDict();
        }

        m_bo.ShowFishCount();
    }

    void SpecailAddCoin()
    {
        // For example, Valuable 20 grants RepatingAddCoin(100, 2).
        m_bo.RepatingAddCoin(SpecialConfigInfo.Valuable*5,2);
    }

  
}
