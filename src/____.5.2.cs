using UnityEngine;
/// <summary>
/// 扩展功能类
/// </summary>
public static class 扩展方法
{
    /// <summary>
    /// 两坐标直接距离
    /// </summary>
    /// <param name="起始">起始坐标</param>
    /// <param name="结束">结束坐标</param>
    public static float 距离(this Vector3 起始, Vector3 结束)
    {
        // Extension wrapper so a Vector3 can call 距离 on itself.
        return Vector3.Distance(起始, 结束);
    }
}
