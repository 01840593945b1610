/*
 * Shows which of the ten activity fish are unlocked and offers three ways out of the panel: a
 * plain OK, watching ads, or entering the new map once it is unlocked. ShowOwnFish reads the
 * shared unlocked-index list, reveals those fish and sets the button state. Ten fish unlock the
 * map directly, while eight or more with video available switch to an ad path that unlocks it
 * after three finished ads. Ad results arrive through a global event and count only when adEnum
 * was set by this panel's ad button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ControllerUnlockNewMap : MonoBehaviour
{
    public GameObject m_OkObj;
    public GameObject m_CheckObj;
    public GameObject m_LookAdObj;
    public AdEnum adEnum;
    public Text m_lookAdCountText;
    /// <summary>
    /// Stays 0 until Start runs, so the first OnEnable (which comes before Start) skips the refresh
    /// that Start is about to do; later enables refresh the view.
    /// </summary>
    int count;
    int lookAdCount;
    List<int> UnlockActivityFishIndexList = new List<int>();
    public List<int> OwnPlayerIdList = new List<int>();

    public List<GameObject> m_AllFishObjList;
    public List<Animator> m_AllFishAnimatorList;

    public Button m_OkBtn;
    public Button m_ReturnBut;
    public Button m_LookAdBtn;
    public Button m_CheckBtn;

    void OnEnable()
    {
        if (count > 0)
        {
            ShowOwnFish();
        }
    }

    void Start()
    {
        ShowOwnFish();
        count = 1;
        m_OkBtn.onClick.AddListener(ClickReturnAndOKBtn);
        m_LookAdBtn.onClick.AddListener(ClickCheckLookAds);
        m_ReturnBut.onClick.AddListener(ClickReturnAndOKBtn);
        m_CheckBtn.onClick.AddListener(ClickCheckBtn);
        OwnPlayerIdList = OwnPlayerDB.Instance.GetDict();
        // Removed again in OnDestroy, so the global event stops calling into a destroyed panel.
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }

    void OnDestroy()
    {
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }

    private void OnEvent_ShowAD_Click(ShowResult_Ad result_Ad)
    {
        switch (result_Ad)
        {
            case ShowResult_Ad.Failed:
                break;
            case ShowResult_Ad.Finished:
                // Only ads requested from this panel count. adEnum is reset to None after any
                // result, so a later ad for another feature is not counted here.
                if (adEnum == AdEnum.UnlockNewMap)
                {
                    PlayerAccountDB.SetLookAdUnlockNewMapCount();
                    m_lookAdCountText.text = PlayerAccountDB.GetLookAdUnlockNewMapCount + " / 3";
                    // The third finished ad, with the counter going from 2 to 3, unlocks the map
                    // and shows every fish.
                    if (PlayerAccountDB.GetLookAdUnlockNewMapCount >= 3)
                    {
                        PlayerAccountDB.SetTheCoreMapLock();
                        LockNewMap();
                    }
                    if (UmengAnalytics.Instence != null)
                    {
                        UmengAnalytics.Instence.AnalyticsEvent("LookAdToUnlockNewMap_Succeed");
                        UmengAnalytics.Instence.AnalyticsEvent("LookAdOffline_Succeed");
                    }
                }
                break;
            case ShowResult_Ad.None:
                break;
            default:
                break;
        }
        adEnum = AdEnum.None;
    }

    /// <summary>
    /// 显示自己身上的限定物品
    /// </summary>
    public void ShowOwnFish()
    {
        // This is the list object held by UnlockNewMapTenFish, not a copy, so it reflects fish
        // unlocked elsewhere; its indices must lie within m_AllFishObjList.
        UnlockActivityFishIndexList = UnlockNewMapTenFish.Instence.UnlockActivityFishIndexList;
        for (int i = 0; i < UnlockActivityFishIndexList.Count; i++)
        {
            m_AllFishObjList[UnlockActivityFishIndexList[i]].SetActive(true);
            // The unlock animation plays for the single newly unlocked fish, and the flag is
            // cleared so reopening the panel does not play it again.
            if (UnlockNewMapTenFish.Instence.IsNewUnlock)
            {
                if (UnlockActivityFishIndexList[i] == UnlockNewMapTenFish.Instence.NewUnlockIndex)
                {
                    m_AllFishAnimatorList[UnlockActivityFishIndexList[i]].Play("UnlockNewFish");
                    Debug.Log("播放解锁动画" + i);
                    UnlockNewMapTenFish.Instence.IsNewUnlock = false;
                    VoiceContorller.Instence.PlayHuoDongJieSuo();
                }
            }
        }
        // Ten unlocked fish unlock the map. With eight or nine and video ads available, the ad
        // button and its "n / 3" progress are shown instead; otherwise only OK is shown.
        if (UnlockActivityFishIndexList.Count >= 10)
        {
            PlayerAccountDB.SetTheCoreMapLock();
            LockNewMap();
        }
        else if (UnlockActivityFishIndexList.Count >= 8 && ASCSDKInterface.Instance.GetVideoFlag())
        {
            m_OkObj.SetActive(false);
            m_LookAdObj.SetActive(true);
            m_CheckObj.SetActive(false);

            lookAdCount = PlayerAccountDB.GetLookAdUnlockNewMapCount;
            m_lookAdCountText.text = lookAdCount + " / 3";
        }
        else
        {
            m_OkObj.SetActive(true);
            m_CheckObj.SetActive(false);
            m_LookAdObj.SetActive(false);
        }
    }

    public void ClickReturnAndOKBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        gameObject.SetActive(false);
    }

    public void ClickCheckLookAds()
    {
        Debug.Log("看广告解锁新地图");
        // Set before the ad is requested, so OnEvent_ShowAD_Click knows the result belongs to the
        // new-map unlock.
        adEnum = AdEnum.UnlockNewMap;
        AdmobModeCeShi.Instence.Jone();
    }

    private void ClickCheckBtn()
    {
        UI_GameController.Instence.ClickGoMapSence();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 确定地图已经解锁了
    /// </summary>
    private void LockNewMap()
    {
        // Adds any missing index from 0–9 to the shared list itself, so afterwards every fish
        // counts as unlocked; both fish lists need at least ten entries.
        UnlockActivityFishIndexList = UnlockNewMapTenFish.Instence.UnlockActivityFishIndexList;
        for (int i= 0;i< 10;i++)
        {
            if (!UnlockActivityFishIndexList.Contains(i))
            {
                UnlockActivityFishIndexList.Add(i);
            }
        }
        for (int i = 0; i < UnlockActivityFishIndexList.Count; i++)
        {
            m_AllFishObjList[UnlockActivityFishIndexList[i]].SetActive(true);
            m_AllFishAnimatorList[UnlockActivityFishIndexList[i]].Play("UnlockNewFish");
            // Leaves only the check button visible; ClickCheckBtn uses it to go to the map scene.
            m_OkObj.SetActive(false);
            m_LookAdObj.SetActive(false);
            m_CheckObj.SetActive(true); ;
        }
    }
}
