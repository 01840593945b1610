/*
 * Drives a slide toggle for the sound or the music setting, chosen by ID. Start reads the saved
 * value and places the knob. Each click moves the knob to the other side, recolors the background
 * and saves 1 or 0. It then raises the settings event for the matching option.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButton_SingleBox : MonoBehaviour {

   
    public Image btnSoundBG;
    public Image btnSound;
   
    bool btnSoundState;
    [Tooltip("1=sound,2=music")]
    public int ID = 1;
    public float btnSoundPosRight = 48;
    public float btnSoundPosLeft = -48;
    Color Color_gray = Color.gray;
    public Color Color_Open = Color.green;
    public Color Color_Close = Color.gray;

    void Start(){
        Color_gray = btnSoundBG.color;
        // Any ID other than 1 reads the music setting here. SaveState only handles 1 and 2, so
        // other IDs never save.
        if (ID == 1)
        {
            if (PlayerAccountDB.SettingSound == 0)
            {btnSoundState = false;}
            else{btnSoundState = true;}
            Refresh_ShowState();
        }
        else
        {
            if (PlayerAccountDB.SettingMusic == 0)
            {btnSoundState = false;}
            else{btnSoundState = true;}
            Refresh_ShowState();
        }
        
    }

    void Refresh_ShowState(){
       // Without a knob image nothing is shown, and in OnClick_btnSound2 the state neither flips
       // nor saves.
       if (btnSound != null)
        {
            RectTransform rect = btnSound.GetComponent<RectTransform>();
            if (btnSoundState)
            {
                rect.localPosition = new Vector3(btnSoundPosRight,rect.localPosition.y,rect.localPosition.z);
                btnSoundBG.color =Color_Open ;
            }
            else
            {
               
                rect.localPosition = new Vector3(btnSoundPosLeft, rect.localPosition.y, rect.localPosition.z);
                btnSoundBG.color = Color_Close;
            }
        }
    }

    public void OnClick_btnSound()
    {
        if (VoiceContorller.Instence != null)
        {  
        }
        OnClick_btnSound2();
    }

    void OnClick_btnSound2(){
        if (btnSound != null)
        {
            RectTransform rect = btnSound.GetComponent<RectTransform>();
            // State is flipped together with the knob move so that SaveState receives the new
            // value.
            if (btnSoundState){
                rect.localPosition = new Vector3(btnSoundPosLeft, rect.localPosition.y, rect.localPosition.z);
                btnSoundState = ! btnSoundState;
                btnSoundBG.color = Color_Close;
            }
            else
            {
                rect.localPosition = new Vector3(btnSoundPosRight, rect.localPosition.y, rect.localPosition.z);
                btnSoundState = !btnSoundState;
                btnSoundBG.color = Color_Open;
            }
            SaveState(btnSoundState);
        }
    }
   


    /// <summary>
    /// True is stored as 1 and false as 0, matching the zero test Start uses when reading it back.
    /// </summary>
    void SaveState(bool btnSoundState)
    {
        if (ID == 1)
        {
            if (btnSoundState)
            {
                PlayerAccountDB.SetSettingSound(1);
                Debug.LogFormat("{0} sound btnSound state:{1}", Time.time, 1);
            }
            if (!btnSoundState)
            {
                PlayerAccountDB.SetSettingSound(0);
                Debug.LogFormat("{0} sound btnSound state:{1}", Time.time, 0);
            }
            SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.Sound);
        }
        else if (ID == 2)
        {
            if (btnSoundState)
            {
                PlayerAccountDB.SetSettingMusic(1);
                Debug.LogFormat("{0} btnSound state:{1}", Time.time, 1);
            }
            if (!btnSoundState)
            {
                PlayerAccountDB.SetSettingMusic(0);
                Debug.LogFormat("{0} btnSound state:{1}", Time.time, 0);
            }
            SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.Music);
        }
    }


}
