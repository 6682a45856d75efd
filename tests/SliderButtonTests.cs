/*
 * Checks the SliderButton switch, built the way the host builds it: every part sits on one
 * GameObject, the fields are set, and then Awake and Start are sent by hand. xUnit makes a new
 * instance for each test, so each test gets its own sprites, its own OnChange record and its own
 * switch. Frames sends Update the given number of times and returns the handle's x, which the
 * assertions compare with the expected travel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SliderButtonTests
{
    private readonly Sprite left = new Sprite { name = "left" };
    private readonly Sprite right = new Sprite { name = "right" };
    private readonly List<bool> changes = new List<bool>();
    private readonly GameObject switchObject = new GameObject("Switch");
    private readonly SliderButton slider;

    public SliderButtonTests()
    {
        slider = switchObject.AddComponent<SliderButton>();
        slider.BgImg = switchObject.AddComponent<Image>();
        slider.handleImg = switchObject.AddComponent<Image>();
        slider.BgHighlightedSprite = left;
        slider.BgPressedSprite = right;
        slider.handleParent = switchObject.AddComponent<RectTransform>();
        slider.handleParent.sizeDelta = new Vector2(200, 40);
        slider.handle = switchObject.AddComponent<RectTransform>();
        // Each OnChange value is appended in call order, so the assertions can compare the whole
        // history.
        slider.OnChange = changes.Add;
        switchObject.SendMessage("Awake");
        switchObject.SendMessage("Start");
    }
    private float Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            switchObject.SendMessage("Update");
        }
        return slider.handle.anchoredPosition.x;
    }

    [Fact]
    public void ClickRunsTheHandleRightThenBack()
    {
        slider.OnPointerClick(new PointerEventData());
        // After five frames the handle is expected about halfway, at 80 of 160, to three decimal
        // places, and no change has been reported yet.
        Assert.Equal(80f, Frames(5), 3);
        Assert.Empty(changes);
        Assert.Equal(160f, Frames(10));
        Assert.Same(right, slider.BgImg.sprite);
        Assert.Equal(new[] { true }, changes);
        slider.OnPointerClick(new PointerEventData());
        Assert.Equal(0f, Frames(15));
        Assert.Same(left, slider.BgImg.sprite);
        Assert.Equal(new[] { true, false }, changes);
    }

    [Fact]
    public void LucencyDimsOnlyWhilePressed()
    {
        slider.lucency = true;
        slider.OnPointerDown(new PointerEventData());
        Assert.Equal((0.9f, 0.95f), (slider.BgImg.color.a, slider.handleImg.color.a));
        slider.OnPointerUp(new PointerEventData());
        Assert.Equal((1f, 1f), (slider.BgImg.color.a, slider.handleImg.color.a));
        slider.lucency = false;
        slider.OnPointerDown(new PointerEventData());
        Assert.Equal((1f, 1f), (slider.BgImg.color.a, slider.handleImg.color.a));
    }

    [Fact]
    public void ChangeStateRestoresASavedSetting()
    {
        // Setting state 1 directly is expected to show the right sprite and put the handle at 160
        // after one frame without calling OnChange. The only recorded change is therefore the
        // later click's false.
        slider.changeState(1);
        Assert.Same(right, slider.BgImg.sprite);
        Assert.Equal(160f, Frames(1));
        slider.OnPointerClick(new PointerEventData());
        Assert.Equal(0f, Frames(15));
        Assert.Equal(new[] { false }, changes);
        // State 2 is expected to show the left sprite and to leave value at 2.
        slider.changeState(2);
        Assert.Same(left, slider.BgImg.sprite);
        Assert.Equal(2f, slider.value);
    }
}
