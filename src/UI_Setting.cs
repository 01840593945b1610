/*
 * Settings panel for background music and sound effects. Start makes each pair of icons match the
 * values saved in PlayerAccountDB. Each toggle button flips its saved value between 0 and 1, swaps
 * the icons, has VoiceContorller apply the change and flips the panel's open/close animation.
 * isOpen records which animation pair was played last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 设置界面声音和
/// </summary>
public class UI_Setting : MonoBehaviour
{
    public GameObject SetBgObj;

    public bool isOpen;
    public Animator m_SetAnimator;
    public Animator m_setAnimator;
    public List<GameObject> BGMusicList = new List<GameObject>();
    public List<GameObject> ClipList = new List<GameObject>();
    void Start()
    {
        StartSetSet();
    }

    /// <summary>
    /// Each list needs at least two entries: index 0 is shown when the saved setting is 0, index 1
    /// otherwise.
    /// </summary>
    private void StartSetSet()
    {
        if (PlayerAccountDB.SettingMusic == 0)
        {
            BGMusicList[0].SetActive(true);
            BGMusicList[1].SetActive(false);
        }
        else
        {
            BGMusicList[0].SetActive(false);
            BGMusicList[1].SetActive(true);
        }

        if (PlayerAccountDB.SettingSound == 0)
        {
            ClipList[1].SetActive(false);
            ClipList[0].SetActive(true);
        }
        else
        {
            ClipList[0].SetActive(false);
            ClipList[1].SetActive(true);
        }
    }

    public void ClickMusicBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Any nonzero stored value goes to 0, and 0 goes to 1.
        if (PlayerAccountDB.SettingMusic == 0)
        {
            PlayerAccountDB.SetSettingMusic(1);
            BGMusicList[1].SetActive(true);
            BGMusicList[0].SetActive(false);
        }
        else
        {
            PlayerAccountDB.SetSettingMusic(0);
            BGMusicList[1].SetActive(false);
            BGMusicList[0].SetActive(true);
        }
        // Called after the new value is saved, so VoiceContorller applies the updated setting.
        VoiceContorller.Instence.setBgAudio();
        SetReturn();
    }

    public void ClickClipBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        if (PlayerAccountDB.SettingSound == 0)
        {
            PlayerAccountDB.SetSettingSound(1);
            ClipList[0].SetActive(false);
            ClipList[1].SetActive(true);
        }
        else
        {
            PlayerAccountDB.SetSettingSound(0);
            ClipList[1].SetActive(false);
            ClipList[0].SetActive(true);
        }
        VoiceContorller.Instence.setSound();
        SetReturn();
    }

    public void ClickReturn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // isOpen is left unchanged, so the next SetReturn continues from the last animation state.
        gameObject.SetActive(false);
    }


    public void ClickSet()
    {
        SetReturn();
        VoiceContorller.Instence.PlayDianjiBtn();
    }

    /// <summary>
    /// isOpen flips on every call and picks the clip pair: opening plays set_all+ and set+, and
    /// closing plays set_all- and set-, each pair on two separate animators.
    /// </summary>
    private void SetReturn()
    {
        if (isOpen)
        {
            isOpen = false;
            m_SetAnimator.Play("set_all-");
            m_setAnimator.Play("set-");
        }
        else
        {
            isOpen = true;
            m_SetAnimator.Play("set_all+");
            m_setAnimator.Play("set+");
        }
    }
	
	/// <summary>
	/// Like the toggle buttons, this flips the panel animation before calling
	/// ASCSDKInterface.Instance.OnRate.
	/// </summary>
	public void ClickComment(){
		SetReturn();
		ASCSDKInterface.Instance.OnRate();
	}


}
