/*
 * Panel listing other games. Each button copies one inspector-set link into CurrentUrl and opens
 * it with Application.OpenURL. The SuZi and path buttons also record a task count through
 * TaskFinishDB. ClickReturn shows Tx again and hides this panel, undoing what UI_Game's open
 * button did.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 我们的游戏界面管理
/// </summary>
public class UI_OurGame : MonoBehaviour
{

    public GameObject Tx;
    public string PathUrl;
    public string SuZiUrl;
    public string EggsUrl;
    public string CreamUrl;
    public string CurrentUrl;
    public AdEnum adEnum;
	void Start ()
    {
		
    }


    //跳转到素子
    public void ClickSuzi()
    {
        CurrentUrl = SuZiUrl;
        Application.OpenURL(CurrentUrl);
        // Set to 1 rather than incremented, so repeated clicks store the same value.
        TaskFinishDB.SetDowmSuZiCount(1);
    }

    //跳转到路径追踪
    public void ClickPathPursuit()
    {
        CurrentUrl = PathUrl;
        Application.OpenURL(CurrentUrl);
        TaskFinishDB.SetDowmPathCount(1);
    }
    //跳转到图片
    public void ClickEgg()
    {
        CurrentUrl = EggsUrl;
        Application.OpenURL(CurrentUrl);
    }
    //跳转到界面
    public void ClickCream()
    {
        CurrentUrl = CreamUrl;
        Application.OpenURL(CurrentUrl);
    }



    //返回主界面
    public void ClickReturn()
    {
        Tx.SetActive(true);
        gameObject.SetActive(false);
    }


}
