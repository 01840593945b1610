/*
 * Handles UI and settings events for a scene. Start subscribes to the hub's UI and settings
 * channels and applies the saved music and sound settings to two AudioSources. OnDestroy removes
 * both listeners. OnEvent_Click acts on the go-to-main-page and shop-ad button ids. A settings
 * event re-reads the saved value for sound or music. Pressing F7 clears all PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HandleSystemCommonEvent : MonoBehaviour
{
    public AudioSource AudioSourceMusic;
    public AudioSource AudioSourceSound;

    // Use this for initialization
    void Start()
    {
        SystemCommonEvent.Instance.GameUIEvent.AddListener(OnEvent_Click);
       
        SystemCommonEvent.Instance.UpdateUILanguageEvent.AddListener(OnLanguageEvent_Click);


        Open_AudioSourceMusic();
        Open_AudioSourceSound();
    }

    void OnDestroy()
    {
        // The hub is static and outlives scenes; without this, a destroyed component would still
        // be invoked, for example after button 5 reloads Level_01.
        SystemCommonEvent.Instance.GameUIEvent.RemoveListener(OnEvent_Click);
        SystemCommonEvent.Instance.UpdateUILanguageEvent.RemoveListener(OnLanguageEvent_Click);
    }

    private void OnEvent_Click(UIParameterInfo uiInfo)
    {
        // Start game does nothing, settings and shop return early, and button 4 matches no branch,
        // so only 5 and 101 have an effect.
        if(uiInfo.ButtonCMD == AppConfig.Button_1_StartGame)
        {
        }
        else if (uiInfo.ButtonCMD == AppConfig.Button_2_GameSetting
            ||uiInfo.ButtonCMD== AppConfig.Button_3_Shop)
        {
            return;
        }

        else if (uiInfo.ButtonCMD == AppConfig.Button_5_GoMainPage)
        {
            // LoadScene by name requires Level_01 to be in the build settings.
            SceneManager.LoadScene("Level_01");
        }
        else if (uiInfo.ButtonCMD == AppConfig.Button_101_OpenADforShop)
        {
            Debug.LogFormat("{0} open ad", Time.time);
        }
     
    }


    #region 打开关闭声音音乐
    void Open_AudioSourceMusic()
    {
        if (AudioSourceMusic != null)
        {
            // A saved value of 0 disables the source; any other value enables it, and a null
            // source is skipped.
            if (PlayerAccountDB.SettingMusic == 0)
            {
                if (AudioSourceMusic.enabled)
                {
                    AudioSourceMusic.enabled = false;
                }
            }
            else
            {
                if (!AudioSourceMusic.enabled)
                {
                    AudioSourceMusic.enabled = true;
                }
            }
        }
    }
    void Open_AudioSourceSound()
    {
        if (AudioSourceSound != null)
        {
            // Same rule as music: 0 disables, anything else enables.
            if (PlayerAccountDB.SettingSound == 0)
            {
                if (AudioSourceSound.enabled)
                {
                    AudioSourceSound.enabled = false;
                }
            }
            else
            {
                if (!AudioSourceSound.enabled)
                {
                    AudioSourceSound.enabled = true;
                }
            }
        }
    }
    private void OnLanguageEvent_Click(OpenCloseSettign setting)
    {
        if (setting == OpenCloseSettign.Sound)
        {
            Open_AudioSourceSound();
        }
        else if(setting== OpenCloseSettign.Music)
        {
            Open_AudioSourceMusic();
        }
    }
    #endregion

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F7))
        {
            // Also erases the saved audio settings, but the sources keep their current state until
            // the next Start or settings event.
            PlayerPrefs.DeleteAll();
            Debug.LogFormat("{0} Delete All PlayerPrefs!", Time.time);
        }
    } 
}
