/*
 * Runs a one-question survey. Answer items report their choice here, a check mark moves onto the
 * chosen button, and the collect button replaces its grey placeholder. Collecting pays a fixed
 * reward, logs the answer and marks the survey done.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SurveyQustion : MonoBehaviour
{
    public int AwaserId;
    public List<string> AllTitleDirctionList = new List<string>();
    public GameObject m_ShoujiHui;
    public Button m_ShoujiBtn;
    public Transform m_HongGou;

    void Start()
    {
        // Until an answer is picked, only the grey placeholder shows, so collect cannot be pressed
        // first.
        m_ShoujiHui.SetActive(true);
        m_ShoujiBtn.gameObject.SetActive(false);
        m_HongGou.gameObject.SetActive(false);
        UI_GameController.Instence.m_TXYuPiao.SetActive(false);
        m_ShoujiBtn.onClick.AddListener(ClickCollect);
    }

    public void ClickBtn(int id, Transform m_butTran)
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_HongGou.gameObject.SetActive(true);
        // SetParent keeps world position by default, so local position and scale are then reset to
        // put the mark at (5, 5) on the chosen button.
        m_HongGou.SetParent(m_butTran);
        m_HongGou.localPosition = new Vector3(5, 5, 0);
        m_HongGou.localScale = Vector3.one;
        AwaserId = id;

        m_ShoujiHui.SetActive(false);
        m_ShoujiBtn.gameObject.SetActive(true);

    }


    public void ClickCollect()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Pays 20000 coins, then logs the answer and stores the submitted flag before hiding the
        // panel.
        UI_GameController.Instence.RepatingAddCoin(20000, false);
        UmengEvent();
        UI_GameController.Instence.m_TXYuPiao.SetActive(true);
        PlayerAccountDB.SetSubmitSurvey(1);
        gameObject.SetActive(false);
    }



    private void UmengEvent()
    {
        // Ids 1–3 each send their own event; any other id is logged as other.
        if (AwaserId == 1)
        {
            if (UmengAnalytics.Instence != null)
            {
                UmengAnalytics.Instence.AnalyticsEvent("QUE_1_Explore");
            }
        }
        else if (AwaserId == 2)
        {
            if (UmengAnalytics.Instence != null)
            {
                UmengAnalytics.Instence.AnalyticsEvent("QUE_2_levelUP");
            }
        }
        else if (AwaserId == 3)
        {
            if (UmengAnalytics.Instence != null)
            {
                UmengAnalytics.Instence.AnalyticsEvent("QUE_3_Money");
            }
        }
        else
        {
            if (UmengAnalytics.Instence != null)
            {
                UmengAnalytics.Instence.AnalyticsEvent("QUE_4_Other");
            }
        }
    }
}
