/*
 * Runs a short-lived popup that shows the given text, an optional fish sprite and an optional
 * "new" marker. It shows the double marker when the saved gold flag is nonzero and destroys itself
 * one second after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeImageToNum : MonoBehaviour {

    public string damage;//输入的数字
    public Text text;
    public Sprite spr;
    public Image m_fishImage;//飘出的鱼的图片
    public GameObject m_New;
    public bool isNew = false;
    public GameObject m_DoubleObj;
    private float timer = 1.0f;
    void Start () {
        ChangeZiTi(damage);
        DestoryObj();
    }
    void DestoryObj()
    {
        Destroy(this.gameObject, timer);
    }
    void ChangeZiTi(string damage)
    {
        text.text = damage;
        if (m_fishImage != null)
        {
            m_fishImage.sprite = spr;
        }
        if (m_New !=null)
        {
            if (isNew)
            {
                m_New.SetActive(true);
            }
            else
            {
                m_New.SetActive(false);
            }
        }
        // Unlike the fish image and the new marker, m_DoubleObj is used without a null check.
        if (PlayerAccountDB.GetHaveGold == 0)
        {
            m_DoubleObj.SetActive(false);
        }
        else
        {
            m_DoubleObj.SetActive(true);
        }
    }
}
