/*
 * A two-state toggle whose handle slides on its own after a click. The click sets isMove, and from
 * then on each Update steps value by moveSpeed toward the opposite end, clamps it, and places the
 * handle at handleParentWidth * value. When value reaches 0 or 1, limitValue stops the motion,
 * calls changeState to swap the background sprite and direction, and raises OnChange with true for
 * the right end. Pointer down and up can dim and then restore both images' alpha through one
 * shared color field.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
[AddComponentMenu("UI/SliderButton", 27)]
public class SliderButton : MonoBehaviour, IPointerDownHandler, IPointerClickHandler, IPointerUpHandler, IDragHandler
{
    public Image BgImg;                     //开关背景
    public Image handleImg;                         //开关把手
    public Sprite BgHighlightedSprite;      //背景 left
    public Sprite BgPressedSprite;          //背景 right
    public RectTransform handleParent;
    public RectTransform handle;
    private float handleParentWidth;
    private bool isMove;            //是否允许复位
    private float handlePosX;       //把手x坐标  
    private float handlePosY;       //把手Y坐标

    [Range(0f, 1f)]
    public float value;                             //0左，1右
    [Range(0f, 1f)]
    public float moveSpeed = 0.1f;                  //移动速度   
    public bool lucency;            //是否为按下状态显示半透明
    private Color color = new Color(1, 1, 1);     //uI控件颜色 
    /// <summary>
    /// Starts as left, the enum default, so until changeState runs a click moves value upward
    /// toward 1 whatever value was set in the inspector.
    /// </summary>
    private SliderButton.handlerState nowState; //当前所描述的状态   
    private enum handlerState
    {
        left, right
    }
    public UnityEngine.Events.UnityAction<bool> OnChange;     //返回当前是否为向右    
    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (lucency)
        {
            // The background drops to 0.9 alpha and the handle to 0.95; OnPointerUp puts the same
            // shared color back to alpha 1 on both.
            color.a = 0.9f;//按下时显示半透明状态
            BgImg.color = color;
            color.a = 0.95f;
            handleImg.color = color;
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (lucency)
        {
            color.a = 1;
            BgImg.color = color;
            handleImg.color = color;
        }
    }
    void Start()
    {
        isMove = false;
        if (handleParent != null)
        {
            // The handle's travel is 80% of the parent's width, for example 200 wide gives 160, so
            // value 0.5 puts the handle at x = 80; without a parent the width stays 0 and the
            // handle never leaves x = 0.
            handleParentWidth = handleParent.sizeDelta.x * .8f;
        }
        handlePosX = handle.sizeDelta.x;
        handlePosY = handle.sizeDelta.y;
    }


    // Update is called once per frame
    void Update()
    {
        // Step first, then clamp, then position, so the handle is never drawn past either end; at
        // moveSpeed 0.1 a full slide takes about ten frames.
        if (isMove) { StartMove(); }
        limitValue();
        handle.anchoredPosition = new Vector2(handleParentWidth * value, 0f);
    }
    /// <summary>
    /// 把手是否滑动到两端
    /// </summary>
    void limitValue()
    {
        // Clamping and the OnChange call happen only during a click-started slide; a value set
        // directly while idle is not corrected here.
        if (isMove)

            if (value <= 0 || value >= 1)
            {
                if (value <= 0)
                {
                    value = 0f;
                    isMove = false;
                    // After clamping, value is exactly 0 or 1, so the cast always hits one of
                    // changeState's two cases.
                    changeState((int)value);
                    OnChange(false);
                    return;
                }
                if (value >= 1)
                {
                    value = 1;
                    isMove = false;
                    changeState((int)value);
                    OnChange(true);
                    return;
                }
            }
    }
    /// <summary>
    /// 开始移动
    /// </summary>
    void StartMove()
    {
        // The direction comes from the state the slide started in: left counts up toward 1 and
        // right counts down toward 0.
        switch (nowState)
        {
            case SliderButton.handlerState.left:
                value += moveSpeed;
                break;
            case handlerState.right:
                value -= moveSpeed;
                break;
        }

    }
    /// <summary>
    /// 手动点击
    /// </summary>
    void OnClick()
    {
        isMove = true;
    }
    /// <summary>
    /// Sets the sprite and direction for 0 or 1 without animating and without raising OnChange; any
    /// other number leaves the sprite and state alone but still becomes value.
    /// </summary>
    public void changeState(int v)
    {
        switch (v)
        {
            //false
            case 0:
                BgImg.sprite = BgHighlightedSprite;
                nowState = handlerState.left;
                break;
            //true
            case 1:
                BgImg.sprite = BgPressedSprite;
                nowState = handlerState.right;
                break;
        }
        value = v;
    }
    public void OnDrag(PointerEventData eventData)
    {

    }
}
