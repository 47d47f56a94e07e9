/*
 * Base class for draggable UI: it receives the EventSystem drag and pointer callbacks and keeps
 * the object at a fixed offset from the pointer while dragging. Each callback is forwarded to an
 * empty virtual hook for subclasses to override.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using jaltalia.工具库;

/// <summary>
/// UI拖拽基类
/// </summary>
public class UI拖拽 : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler ,IPointerEnterHandler,IPointerExitHandler,IPointerDownHandler
{
    /// <summary>
    /// 鼠标和 UI中心的偏移值
    /// </summary>
    Vector2 位置偏移;


    // 拖拽开始时进行拖拽的物体
    public void OnBeginDrag(PointerEventData eventData)
    {
        // The pointer-to-object offset is captured once at drag start so the object keeps its grip
        // point. For example, a pointer at (110,50) over an object at (100,50) gives an offset of
        // (10,0).
        位置偏移 = eventData.position - new Vector2(transform.position.x, transform.position.y);
            拖拽开始(eventData);
    }

     
    // 拖动时物体移动
    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position - 位置偏移;
        拖拽进行中(eventData);
    }
    


    // 停止拖动
    public void OnEndDrag(PointerEventData eventData)
    {
        停止拖拽(eventData);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        当鼠标移到UI(eventData);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        当鼠标移出UI(eventData);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        当鼠标按下UI(eventData);
    }

    /// <summary>
    /// Hooks run after the built-in handling and have empty bodies, so overriding them adds
    /// behaviour without changing the drag movement.
    /// </summary>
    public virtual void 拖拽开始(PointerEventData 信息)
    {
    }

    public virtual void 拖拽进行中(PointerEventData 信息)
    {
    }

    public virtual void 停止拖拽(PointerEventData 信息)
    {
    }

    public virtual void 当鼠标移到UI(PointerEventData 信息)
    {

    }
    public virtual void 当鼠标移出UI(PointerEventData 信息)
    {

    }
    public virtual void 当鼠标按下UI(PointerEventData 信息)
    {

    }
}
