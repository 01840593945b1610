/*
 * Applies the serialized order once at Start, either to this object's Canvas (added when absent)
 * or to every Renderer on it and its children.
 */
using UnityEngine;
//设置画布的order为一个值，便于控制层级关系
public class CanvasSetOrder : MonoBehaviour 
{
	public int order;			//设置的层级,此值也是该对象需要的层级
	public bool isUI = true;
	void Start () 
	{
		if (isUI) 
		{
			var curCanvas = GetComponent<Canvas>();
			if (curCanvas == null)
			{
				curCanvas = gameObject.AddComponent<Canvas>();
			}
			// Without overrideSorting a nested canvas inherits its parent's order and sortingOrder
			// is ignored.
			curCanvas.overrideSorting = true;
			curCanvas.sortingOrder = order;
		}
		else
		{
			Renderer[] renderers = GetComponentsInChildren<Renderer>();
			foreach (Renderer renderer in renderers)
			{
				renderer.sortingOrder = order;
			}
		}
	}
}
