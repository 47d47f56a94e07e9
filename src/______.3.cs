/*
 * Inspector attribute demo: it shows how Unity attributes change field display and adds a
 * context-menu item that logs a message. It requires a Rigidbody on the same object.
 */
using UnityEngine;

[AddComponentMenu("示例/演示代码")]
[RequireComponent(typeof(Rigidbody))]
public class 面板信息代码 : MonoBehaviour
{
    /// <summary>
    /// This private field still appears in the Inspector because of SerializeField.
    /// </summary>
    [SerializeField]
    private int SerializeField;
    [HideInInspector]
    public int HideInInspector;//是否要面板显示它，不显示，可以使用。
    [Range(0, 100)]
    public float temp01;
    [Tooltip("Temp02提示")]
    public string temp02;

    [Space(20)]//是否增加空白。                     
    public float temp03;

    [Header("标题:")]
    public float temp04;


    [Multiline(3)]//可以fuzhi多行文本
    public string temp05;
    [TextArea(2, 5)]//自动换行.
    public string temp06;

    public enum Temp07
    {
        test01,
        test02,
    };

    /// <summary>
    /// 检视面板的一个下拉框.
    /// </summary>
    /// <remarks>
    /// 在界面默认会出请选择的下拉框可以选择指定的选项,选择哪一项,Temp07就为该选项的值.获取是通过Temp07.value即可
    /// 下拉框中的选项为Temp07的枚举名
    /// </remarks>
    public Temp07 mode;

    public Color Temp08;


    /// <summary>
    /// Appears in the component's context menu in the editor and runs when chosen.
    /// </summary>
    [ContextMenu("执行内置函数")]
    void TestShow()
    {
        Debug.Log("TestShow方法执行");
    }
}
