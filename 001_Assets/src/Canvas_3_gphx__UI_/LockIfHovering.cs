/*
 * While a drag runs over this RectTransform and IsDragable is false, the shared
 * StaticSwitches.hitWebScreen flag is set to true; it is set back to false when the drag ends. A
 * draggable element leaves the flag untouched.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(RectTransform))]
public class LockIfHovering : 
	MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
	public bool IsDragable;
    public void OnBeginDrag(PointerEventData eventData)
    {
        if(!IsDragable)
        {
			StaticSwitches.hitWebScreen = true;
			Debug.Log("OnBeginDrag:Do something");
		}
	}
	
	public void OnDrag(PointerEventData eventData)
	{
		if(!IsDragable){
			StaticSwitches.hitWebScreen = true;
			Debug.Log("OnDrag:Do something");
			return;
		}				
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		if(!IsDragable){
			StaticSwitches.hitWebScreen = false;
			Debug.Log("OnEndDrag:Do something");
			return;
		}					
	}
}
