/*
 * Head-icon scroll panel whose scroll-value handler only logs the ScrollRect's current velocity,
 * with a time stamp, to the console.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_RoleHeadIcon : MonoBehaviour
{

    public ScrollRect CurrentScrollRect;

    public Scrollbar CurrentScrollbar;

    // Use this for initialization
    void Start()
    {

    }

    public void OnValueChanged_Click()
    {
        if (CurrentScrollRect != null)
        {
            Debug.LogFormat("{0} > {1}", Time.time, CurrentScrollRect.velocity);
        }

        
    }

    public void OnValueChanged_ScrollbarClick()
    {

    }



}
