/*
 * Shows a hint arrow on enable only while the GetHaveShouShi flag is 0 and GetFirstGetNewFish is
 * not 1. Once this object's local Y leaves the value recorded in OnEnable, the arrow hides and
 * SetHaveShouShi is called.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ControllerJianTou : MonoBehaviour
{
    float currentPstY = 0;

    public GameObject jiantou;
	
	void OnEnable()
	{
        currentPstY = transform.localPosition.y;
        if (PlayerAccountDB.GetHaveShouShi == 0)
        {
            if (PlayerAccountDB.GetFirstGetNewFish == 1)
            {
                jiantou.SetActive(false);
            }
            else
            {
                jiantou.SetActive(true);
            }
        }
        else {
            jiantou.SetActive(false);
        }
    }

    void Update()
    {
        if (jiantou != null && jiantou.activeSelf) {
            // This is an exact float comparison, so any Y change since OnEnable, however small,
            // hides the arrow.
            if (transform.localPosition.y != currentPstY) {
                jiantou.SetActive(false);
                PlayerAccountDB.SetHaveShouShi();
            }
        }
    }
}
