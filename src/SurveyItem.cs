/*
 * One answer button of a survey. On Start it takes a random text from the shared SurveyQustion
 * list and removes it, so sibling buttons get different texts; a click passes its id and transform
 * back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SurveyItem : MonoBehaviour
{
    public SurveyQustion m_surveyQustion;
    public Button m_btn;
    public Text m_dicText;
    public int id = 1;

    void Start()
    {
        m_btn.onClick.AddListener(ClickBtn);
        ShowText();
    }

    private void ShowText()
    {
        int Rd = Random.Range(0, m_surveyQustion.AllTitleDirctionList.Count);
        m_dicText.text = m_surveyQustion.AllTitleDirctionList[Rd];
        m_surveyQustion.AllTitleDirctionList.Remove(m_surveyQustion.AllTitleDirctionList[Rd]);
    }

    private void ClickBtn()
    {
        m_surveyQustion.ClickBtn(id, m_btn.transform);
    }
}
