// Stand-in of Unity's UI, event system and events, not the engine: the members these scripts call.
// The host delivers pointer events by calling the handlers.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1f, 1f, 1f);
        public Sprite sprite;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    /// <summary>
    /// This carries no pointer data and takes no EventSystem, unlike Unity's PointerEventData,
    /// whose constructor needs one and which holds position, button and drag state.
    /// </summary>
    public class PointerEventData : BaseEventData
    {
    }

    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
    public interface IScrollHandler { void OnScroll(PointerEventData eventData); }
    public interface IUpdateSelectedHandler { void OnUpdateSelected(BaseEventData eventData); }
    public interface ISelectHandler { void OnSelect(BaseEventData eventData); }
}
