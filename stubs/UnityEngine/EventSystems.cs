// Stand-in for Unity's UnityEngine.EventSystems drag interfaces and RectTransform.
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Carries no data, unlike Unity's pointer event class.
	/// </summary>
	public class PointerEventData { }
	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine
{
	public class RectTransform : Transform { }
}
