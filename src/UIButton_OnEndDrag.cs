/*
 * Tracks the horizontal direction of a drag on this UI element. OnBeginDrag records the pointer's
 * x, and each OnDrag compares the new x with the last one and sets m_IsRightToLeft.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIButton_OnEndDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public float m_BeginMousePosX;

    public bool m_IsRightToLeft;

    // Use this for initialization
    void Start()
    {

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        m_BeginMousePosX = Input.mousePosition.x;
    }

    public void OnDrag(PointerEventData eventData)
    {
        float deltaX = Input.mousePosition.x - m_BeginMousePosX;
        // A delta of zero counts as right-to-left.
        if (deltaX > 0)
        {
            m_IsRightToLeft = false;
        }
        else
        {
            m_IsRightToLeft = true;
        }

        if (Panel_SelectLevel.Instance != null)
        {
            
        }

        // Reset on each event, so the direction reflects only the latest movement, not the whole
        // drag.
        m_BeginMousePosX = Input.mousePosition.x;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (Panel_SelectLevel.Instance != null)
        {
           
        }
    }

   

}
