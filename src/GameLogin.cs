/*
 * Shows a loading bar while the scene named in m_senceName loads asynchronously, then hides its
 * panels and destroys the kept canvas. The bar follows elapsed time, not load progress, and
 * HelperAsynLoading reports when loading is done.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SELNERO;


public class GameLogin : MonoBehaviour
{

    public RectTransform m_login_panel;
    public RectTransform m_game_panel;
    public Image m_loadingRate;
    public GameObject m_canvaObj;
    public string m_senceName;
    public Text m_rateLoadingText;                     //进度条百分比

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(m_canvaObj);
        load();
    }

    // Update is called once per frame
    void Update()
    {

        // Time advances at three times real speed against the 2.5 s estimate, so the bar fills in
        // about 0.83 s. The percent text is truncated, so 0.837 shows as 83%.
        HelperAsynLoading.Instance.Update(Time.deltaTime * 3);

        m_loadingRate.fillAmount = HelperAsynLoading.Instance.TimeProgress;
        int percent = (int)(HelperAsynLoading.Instance.TimeProgress * 100);
        m_rateLoadingText.text =percent+"%";

    }

    public void load()
    {
        HelperAsynLoading.Instance.LoadSceneAsyn(this, m_senceName, loadFinished,2.5f);
    }

    void loadFinished()
    {

        Debug.Log("删除");
        m_login_panel.gameObject.SetActive(false);
        m_game_panel.gameObject.SetActive(false);
        Destroy(m_canvaObj);
    }

}
