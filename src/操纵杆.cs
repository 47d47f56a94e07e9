/*
 * Turns pointer drags on an on-screen stick into 水平 and 垂直. Pointer down moves the background to
 * the pointer unless the stick is Fixed, then goes through OnDrag. OnDrag scales the pointer's
 * offset from the background's center by half the background's size, clears a locked axis, zeroes
 * input inside the dead zone and clamps it to length 1, then places the handle. Pointer up zeroes
 * the input and returns a moved background to the spot Start recorded.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 屏幕虚拟摇杆:按下,拖动,抬起指针得到 水平 与 垂直(-1..1)
/// </summary>
public class 操纵杆 : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    [Header("摇杆")]
    public AxisOptions 轴向 = AxisOptions.Both;
    public JoystickType 类型 = JoystickType.Fixed;
    [Range(0, 1)]
    public float 死区;
    public RectTransform 背景;
    public RectTransform 手柄;

    private Vector2 输入 = Vector2.zero;
    private Vector2 初始位置;

    public float 水平 { get { return 输入.x; } }
    public float 垂直 { get { return 输入.y; } }

    private void Start()
    {
        初始位置 = 背景.anchoredPosition;
    }

    public void OnPointerDown(PointerEventData 事件)
    {
        // 浮动与动态摇杆:背景移到按下的位置
        if (类型 != JoystickType.Fixed)
        {
            背景.position = 事件.position;
        }
        OnDrag(事件);
    }

    public void OnDrag(PointerEventData 事件)
    {
        // 指针相对背景中心的偏移,按背景半径缩放
        Vector2 半径 = 背景.sizeDelta / 2;
        Vector2 偏移 = 事件.position - (Vector2)背景.position;
        输入 = new Vector2(偏移.x / 半径.x, 偏移.y / 半径.y);
        if (轴向 == AxisOptions.Horizontal)
        {
            输入.y = 0;
        }
        else if (轴向 == AxisOptions.Vertical)
        {
            输入.x = 0;
        }

        float 长度 = 输入.magnitude;
        if (长度 < 死区)
        {
            输入 = Vector2.zero;
        }
        else if (长度 > 1)
        {
            // 动态摇杆:拖出边缘时背景跟随指针
            if (类型 == JoystickType.Dynamic)
            {
                // Example: with radius 100, a pointer 150 to the right gives length 1.5, so a
                // Dynamic background moves 50 right and the input becomes (1, 0).
                背景.position += (Vector3)Vector2.Scale(输入.normalized * (长度 - 1), 半径);
            }
            输入 = 输入.normalized;
        }
        手柄.anchoredPosition = Vector2.Scale(输入, 半径);
    }

    public void OnPointerUp(PointerEventData 事件)
    {
        输入 = Vector2.zero;
        手柄.anchoredPosition = Vector2.zero;
        if (类型 != JoystickType.Fixed)
        {
            背景.anchoredPosition = 初始位置;
        }
    }
}
