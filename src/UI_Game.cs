/*
 * Runs the title screen. Start sets a default language from the system language on first launch,
 * then plays the logo clip for the saved language. The buttons load the game or shop scene by
 * name, or open the settings or other-games page while hiding Tx.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 主页面管理
/// </summary>
public class UI_Game : MonoBehaviour
{

    public static UI_Game Instence = null;
    public Animator m_LogoAnimator;
    public GameObject SetPage;
    public GameObject OurGamePage;

    public GameObject Tx;

    void Awakr()
    {
        Instence = this;
    }
    void Start()
    {
        GetLocalLanguage();
        // Called after GetLocalLanguage, so a first launch already has a language when the logo
        // picks its clip.
        SetLogoAnimator();
    }

    //获取本地语言，第一次进入游戏
    private void GetLocalLanguage()
    {
        // Runs only while GetFirstEnter is 0 and sets it to 1 at the end, so the system language
        // is applied once and later choices persist. Only Chinese and ChineseSimplified choose 1;
        // every other language, including ChineseTraditional, chooses 0.
        if (PlayerAccountDB.GetFirstEnter == 0)
        {
            //本地语言中文或者简体中文
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                PlayerAccountDB.SetSettingLaunguage(1);
            }
            else
            {
                PlayerAccountDB.SetSettingLaunguage(0);
            }
            PlayerAccountDB.SetFirstEnterGame(1);
        }
    }


    //设置standLogo动画
    public void SetLogoAnimator()
    {
        // Any value other than 0 plays the Chinese clip.
        if (PlayerAccountDB.SettingLaunguage == 0)
        {
            m_LogoAnimator.Play("English");
        }
        else
        {
            m_LogoAnimator.Play("Chinese");
        }
    }

    public void StartGameBtn()
    {
        SceneManager.LoadScene("MainScene");
    }

    public void ClickSetBtn()
    {
        SetPage.SetActive(true);
        // Tx stays hidden while a sub-page is open; UI_OurGame.ClickReturn shows it again.
        Tx.SetActive(false);
    }

    public void ClickShopBtn()
    {
        SceneManager.LoadScene("Level_Shop");
    }

    public void ClickOurGameBtn()
    {
        OurGamePage.SetActive(true);
        Tx.SetActive(false);
    }

    public void ClickRankListBtn()
    {
    }

}
