/*
 * Fills the Text on the same object with the configured string for LanguageID. It uses the English
 * string when the saved language setting is 0 and the Chinese string otherwise. This happens at
 * Start and whenever the UI-language event arrives.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIText_Language : MonoBehaviour {

    private Text m_Txt = null;
    public int LanguageID = 1;

	// Use this for initialization
	void Start () {
        SystemCommonEvent.Instance.UpdateUILanguageEvent.AddListener(OnLanguageEvent_Click);
        RefreshLaunguage();
    }

    private void OnLanguageEvent_Click(OpenCloseSettign arg0)
    {
        if (arg0 == OpenCloseSettign.UILanguage)
        {
            RefreshLaunguage();
        }
    }

    void RefreshLaunguage()
    {
        if (m_Txt == null)
        {
            m_Txt = GetComponent<Text>();
        }
        GameTextDataTableInfo info = LoadGameConfigDB.Instance.GetLanguageInfo(LanguageID);
        // A missing Text component or config entry leaves the current text unchanged.
        if (m_Txt != null && info != null)
        {
            //0英文 1中文
            if (PlayerAccountDB.SettingLaunguage == 0)
            {
                m_Txt.text = info.LaunguageEN;
            }
            else
            {
                m_Txt.text = info.LaunguageCH;
            }
        }
    }

    private void OnDestroy()
    {
        // Removes the listener so the shared event stops calling a destroyed component.
        SystemCommonEvent.Instance.UpdateUILanguageEvent.RemoveListener(OnLanguageEvent_Click);
    }
}
