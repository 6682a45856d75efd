/*
 * Checks that each pointer and drag call on UnityUIEventHandler reaches only the delegate assigned
 * to it, with the same event object passed through. It also checks that the six calls throw
 * nothing when no delegate is set. SendAll fixes the call order that the first test compares
 * against.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class UnityUIEventHandlerTests
{
    private readonly UnityUIEventHandler handler = new GameObject("Button").AddComponent<UnityUIEventHandler>();
    private readonly PointerEventData data = new PointerEventData();

    private void SendAll()
    {
        handler.OnBeginDrag(data);
        handler.OnDrag(data);
        handler.OnEndDrag(data);
        handler.OnPointerDown(data);
        handler.OnPointerUp(data);
        handler.OnPointerClick(data);
    }

    [Fact]
    public void EachEventGoesToItsOwnDelegate()
    {
        List<string> got = new List<string>();
        void Record(string name, PointerEventData eventData)
        {
            // The same-instance check shows the handler forwards the caller's event object rather
            // than a new one.
            Assert.Same(data, eventData);
            got.Add(name);
        }
        handler.onBeginDragEvent = e => Record("begin", e);
        handler.onDragEvent = e => Record("drag", e);
        handler.onEndDragEvent = e => Record("end", e);
        handler.onPointDownEvent = e => Record("down", e);
        handler.onPointUpEvent = e => Record("up", e);
        handler.onClickEvent = e => Record("click", e);
        SendAll();
        Assert.Equal(new[] { "begin", "drag", "end", "down", "up", "click" }, got);
    }

    [Fact]
    public void UnsetDelegatesDoNothing()
    {
        Assert.Null(Record.Exception(SendAll));
    }
}
