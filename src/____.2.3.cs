/*
 * Highlight that ping-pongs an Image colour between 起始 and 结束 each frame, and holds 鼠标颜色 while the
 * pointer is over it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class 色彩渐变 : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    public Color 起始;
    public Color 结束;
    public Color 鼠标颜色;
    public Image 改变对象;
    public float 速度;

    private float 进度;
    private bool 反向;
    private bool 鼠标;

    private void Start()
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        改变对象.color = 鼠标颜色;
        鼠标 = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        鼠标 = false;
    }

    void Update()
    {
        if (进度 >= 1)
        {
            反向 = true;
        }
        if (进度 <= 0)
        {
            反向 = false;
        }
        if (反向)
        {
            // 速度 is a per-frame step, not per second. With 0.01, one sweep takes 100 frames, and
            // 进度 may overshoot 0 or 1 by up to one step before reversing.
            进度 -= 速度;
        }
        else
        {
            进度 += 速度;
        }
        if (!鼠标)
            改变对象.color = Color.Lerp(起始, 结束, 进度);
    }
}
