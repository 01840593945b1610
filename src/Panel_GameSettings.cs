/*
 * Settings panel that keeps the stored language choice in step with its language dropdown and
 * toggle button, and shows or hides team panels. Each language change writes
 * PlayerAccountDB.SettingLaunguage first and then broadcasts Send_UpdateUILanguageEvent, so
 * listeners read the new value when they refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Panel_GameSettings : MonoBehaviour
{

    public Dropdown dropdownLan;
    public Transform teamInfo;
    public bool IsShowTeamInfo;

    public GameObject TeamPan;

    // Use this for initialization
    void Start()
    {
        if (dropdownLan != null)
        {
            // Assigning Dropdown.value raises its onValueChanged event when the value differs from
            // the current one, so a handler wired to it runs here too.
            dropdownLan.value = PlayerAccountDB.SettingLaunguage;
            
        }

        // IsShowTeamInfo is read only once, at Start; changing it later does not update teamInfo.
        if (IsShowTeamInfo)
        {
            ShowTeamInfo();
        }
        else
        {
            HideTeamInfo();
        }
    }

    private void ShowTeamInfo()
    {
        if (teamInfo != null)
        {
            teamInfo.gameObject.SetActive(true);
        }
    }

    private void HideTeamInfo()
    {
        if (teamInfo != null)
        {
            teamInfo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 当你点击语言
    /// 
    /// </summary>
    public void OnClickChangeLuang()
    {
        if (VoiceContorller.Instence != null)
        {
        }

        // Flips between 0 and 1 only: any stored value other than 0, such as 2, becomes 0.
        if (PlayerAccountDB.SettingLaunguage == 0)
        {
            PlayerAccountDB.SetSettingLaunguage(1);
        }
        else
        {
            PlayerAccountDB.SetSettingLaunguage(0);
        }

        SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.UILanguage);
    }

    /// <summary>
    /// 蓝铁图标
    /// </summary>
    public void SetTeamActive()
    {
        if (VoiceContorller.Instence != null)
        {
        }

        // TeamPan is not null-checked, so it must be assigned in the inspector.
        if (TeamPan.activeSelf)
        {
            TeamPan.SetActive(false);
        }
        else
        {
            TeamPan.SetActive(true);
        }
    }

    /// <summary>
    /// 语言下拉框
    /// </summary>
    public void OnClick_OnValueChanged()
    {
        if (VoiceContorller.Instence != null)
        {
        }

        if (dropdownLan != null)
        {
            // The dropdown's option index is stored directly as the language value, so option
            // order must follow the language codes; indexes 0 and 1 match the values
            // OnClickChangeLuang toggles between.
            PlayerAccountDB.SetSettingLaunguage(dropdownLan.value);
            SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.UILanguage);
            Debug.LogFormat("{0}  click:{1}", Time.time, dropdownLan.value);
        }
    }
}
