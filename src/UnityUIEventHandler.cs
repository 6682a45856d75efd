/*
 * Forwards EventSystem pointer and drag callbacks from this UI object to delegate fields that
 * other code assigns. Six callbacks (begin drag, drag, end drag, pointer down, pointer up, click)
 * pass their PointerEventData on and are skipped while their field is null. The remaining
 * interfaces have empty bodies.
 */
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// 可以简单给unity的控件添加各类unity的基础事件
/// </summary>
public class UnityUIEventHandler : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler, IScrollHandler, IUpdateSelectedHandler, ISelectHandler
{
    /// <summary>
    /// These are plain public delegate fields, not events, so any caller can replace a handler with
    /// = or chain more with +=.
    /// </summary>
    public OnBeginDragEvent onBeginDragEvent;
    public OnDraggEvent onDragEvent;
    public OnEndDragEvent onEndDragEvent;
    public OnPointDownEvent onPointDownEvent;
    public OnPointUpEvent onPointUpEvent;
    public OnClickEvent onClickEvent;
    public void OnBeginDrag(PointerEventData eventData)
    {
        onBeginDragEvent?.Invoke(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        onDragEvent?.Invoke(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        onEndDragEvent?.Invoke(eventData);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        onPointDownEvent?.Invoke(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        onPointUpEvent?.Invoke(eventData);
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        onClickEvent?.Invoke(eventData);
    }
    /// <summary>
    /// Even empty, these handlers make this object the receiver the EventSystem picks for drop,
    /// enter, exit, scroll and select, so parents higher in the hierarchy do not get those events
    /// from it.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {

    }

    public void OnInitializePotentialDrag(PointerEventData eventData)
    {

    }

    public void OnPointerEnter(PointerEventData eventData)
    {

    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }

    public void OnScroll(PointerEventData eventData)
    {

    }

    public void OnSelect(BaseEventData eventData)
    {

    }

    public void OnUpdateSelected(BaseEventData eventData)
    {

    }
    /// <summary>
    /// All six delegate types share one signature, and each field can hold a lambda or method
    /// taking PointerEventData.
    /// </summary>
    public delegate void OnBeginDragEvent(PointerEventData eventData);
    public delegate void OnDraggEvent(PointerEventData eventData);
    public delegate void OnEndDragEvent(PointerEventData eventData);
    public delegate void OnPointDownEvent(PointerEventData eventData);
    public delegate void OnPointUpEvent(PointerEventData eventData);
    public delegate void OnClickEvent(PointerEventData eventData);
}
