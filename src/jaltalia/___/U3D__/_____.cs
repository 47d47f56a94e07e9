/*
 * Draws helper lines with LineRenderer objects created as children of a given transform. 射线视觉 fans
 * out 射线数量 rays around 物体 and casts each with 2D or 3D physics. It returns one proximity score per
 * ray and moves each line to its hit point or to full length. Its constructor calls 生成射线, which
 * must run again whenever 射线数量 changes. 绘制圆 rebuilds a closed circle in local space on each 刷新
 * call, and 绘制线 holds a two-point local-space line set by 设置线.
 */
using System.Collections.Generic;
using UnityEngine;
using jaltalia.工具库.U3D空间计算;

/// <summary>
/// 在X周围生成一组射线,支持2D与3D
/// </summary>
namespace jaltalia.工具库.U3D渲染
    {
    /// <summary>
    /// 视觉传感器,主要用与AI寻路
    /// </summary>
    [System.Serializable]
    public class 射线视觉
        {
        public Material 射线材质;
        public Transform 物体;
        public int 射线数量;
        public float 射线间隔角度;
        public float 射线长度;
        public float 射线宽度;
        public Color 射线颜色;
        public bool 显示射线;
        public bool _2D = false;
        /// <summary>
        /// One LineRenderer per ray. 视觉信息 reads indices 0 to 射线数量-1 from this list, so it must hold
        /// at least that many entries.
        /// </summary>
        public List<LineRenderer> 射线列表;
        public 射线视觉(Material 材质, int 数量, float 间隔角度, float 长度, float 宽度, Color 颜色,bool 显示射线,bool _2D,Transform 物体)
            {
            射线材质 = 材质;
            this.物体 = 物体;
            射线数量 = 数量;
            射线间隔角度 = 间隔角度;
            射线长度 = 长度;
            射线宽度 = 宽度;
            射线颜色 = 颜色;
            this.显示射线 = 显示射线;
            this._2D = _2D;
            生成射线();
            }
        public void 生成射线()
            {
            
            // Destroys the lines from any previous call; a null list throws here, and the catch
            // lets creation go on.
            try
                {
                foreach (var item in 射线列表)
                    {
                    GameObject.DestroyImmediate(item.gameObject);
                    }
                }
            catch
                {
                射线列表 = new List<LineRenderer>();
                }
            射线列表 = new List<LineRenderer>();

            for (int i = 0; i < 射线数量; i++)
                {
                // Each ray is a separate child GameObject at the parent's origin. useWorldSpace
                // keeps its default, so the world positions set in 视觉信息 apply directly.
                GameObject gameObject = new GameObject("射线" + i);

                LineRenderer line = gameObject.AddComponent<LineRenderer>();
                line.transform.SetParent(物体);
                line.transform.localPosition = Vector3.zero;
                line.transform.localRotation = Quaternion.identity;
                line.startWidth = 射线宽度;
                line.endWidth = 射线宽度;
                line.material = 射线材质;
                line.startColor = 射线颜色;
                line.endColor = 射线颜色;
                line.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                line.receiveShadows = false;

                射线列表.Add(line);
                }
            }
        public List<float> 视觉信息(string[] 碰撞标签)
            {

            // Integer division makes the fan symmetric only for odd counts: 5 rays at 10° give
            // -20, -10, 0, 10, 20, while 4 rays give -20, -10, 0, 10.
            float 开始角度 = -(射线数量 / 2) * 射线间隔角度;

            List<float> 结果;
            结果 = new List<float>();
            // The result holds exactly one value per ray, in ray order. The value is (1 -
            // hitDistance/射线长度)^2 when the first hit carries one of 碰撞标签, and 0 otherwise.
            // Example: with 射线长度 10, a hit at 4 gives 0.6^2 = 0.36, so nearer matches score closer
            // to 1.
            if (_2D == true)
                {

                    for (int i = 0; i < 射线数量; i++)
                        {
                        // Visibility follows 显示射线 on every call; hidden lines still get their
                        // positions updated.
                        射线列表[i].gameObject.SetActive(显示射线);
                        射线列表[i].SetPosition(0, 物体.position);

                        // In 2D, the direction is 物体.up rotated about 物体.forward by the ray's
                        // angle.
                        Vector3 方向 = Quaternion.AngleAxis(开始角度 + i * 射线间隔角度, 物体.forward) * 物体.up;


                        RaycastHit2D result = Physics2D.Raycast(空间计算.坐标转换(物体.position), 空间计算.坐标转换(方向), 射线长度);
                        // Computed before the hit test; when nothing is hit, the value goes unused
                        // because that branch adds 0.
                        float distance = 1 - result.distance / 射线长度;
                        distance = Mathf.Pow(distance, 2);
                        if (result.transform != null)
                            {
                            bool 符合条件 = false;


                            // Only the first collider hit is tested. A hit that doesn't match
                            // scores 0, and its drawn line still runs to full length.
                            foreach (var item in 碰撞标签)
                                {
                                if (result.transform.tag == item)
                                    {
                                    符合条件 = true;
                                    结果.Add(distance);
                                    break;
                                    }
                                }
                            if (符合条件 == true)
                                {
                                射线列表[i].SetPosition(1, result.point);
                                }
                            else
                                {
                                结果.Add(0);
                                射线列表[i].SetPosition(1, 物体.position + 方向 * 射线长度);
                                }
                            }
                        else
                            {

                            结果.Add(0);
                            射线列表[i].SetPosition(1, 物体.position + 方向 * 射线长度);

                            }
                        }
                    }
            else
                {
                for (int i = 0; i < 射线数量; i++)
                    {
                    射线列表[i].gameObject.SetActive(显示射线);
                    射线列表[i].SetPosition(0, 物体.position);

                    // In 3D, the direction is 物体.forward rotated about 物体.up, so the fan spreads
                    // around the object's facing.
                    Vector3 方向 = Quaternion.AngleAxis(开始角度 + i * 射线间隔角度, 物体.up) * 物体.forward;


                    RaycastHit result;

                    // No layer mask is passed, so any collider on the default raycast layers can
                    // block the ray before a tagged one.
                    if (Physics.Raycast(物体.position, 方向, out result, 射线长度))
                        {
                        float distance = 1 - result.distance / 射线长度;
                        distance = Mathf.Pow(distance, 2);
                        bool 符合条件 = false;
                        foreach (var item in 碰撞标签)
                            {
                            if (result.transform.tag == item)
                                {
                                结果.Add(distance);
                                符合条件 = true;
                                break;
                                }
                            }
                        if (符合条件 == true)
                            {
                            射线列表[i].SetPosition(1, result.point);
                            }
                        else
                            {

                            结果.Add(0);
                            射线列表[i].SetPosition(1, 物体.position + 方向 * 射线长度);
                            }

                        }
                    else
                        {

                        结果.Add(0);
                        射线列表[i].SetPosition(1, 物体.position + 方向 * 射线长度);

                        }
                    }
                }
            return 结果;
            }
        }
    /// <summary>
    /// 绘制圆
    /// </summary>
    [System.Serializable]
    public class 绘制圆
        {
        /// <summary>
        /// Assigned only by the constructor; while it is null, 刷新 logs an error and draws nothing.
        /// </summary>
        private LineRenderer 线;
        public float 半径;
        public int 点数;
        public Color 色彩;
        public float 宽度;
        public bool _2D = false;
        public 绘制圆(Material 材质, Transform 主体,Color 色彩,float 宽度,float 半径,int 点数,bool _2D)
            {
            // The circle uses local space, so it moves and rotates with 主体.
            线 = new GameObject("范围").AddComponent<LineRenderer>();
            线.transform.SetParent(主体);
            线.transform.localPosition = Vector3.zero;
            线.transform.localRotation = Quaternion.identity;
            线.startWidth = 宽度;
            线.endWidth = 宽度;
            this.宽度 = 宽度;
            this.色彩 = 色彩;
            线.startColor = 色彩;
            线.endColor = 色彩;
            线.material = 材质;
            this.半径 = 半径;
            线.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            线.receiveShadows = false;
            this.点数 = 点数;
            this._2D = _2D;
            线.useWorldSpace = false;
            }
        /// <summary>
        /// 局部坐标
        /// </summary>
        public void 刷新()
            {
            if (线 == null)
                {
                Debug.LogError("请先初始化 绘制圆");
                return;
                }

            // Writes 点数+1 points so the last equals the first and closes the loop; 点数 must be
            // positive. Example: 点数 4 and 半径 2 give (2,0), (0,2), (-2,0), (0,-2), (2,0) on the XY
            // plane in 2D, or the same values on XZ in 3D.
            if (_2D==true)
                {
                线.positionCount = 点数 + 1;
                // Width changes take effect here, but 色彩 is applied only by the constructor.
                线.startWidth = 宽度;
                线.endWidth = 宽度;
                for (int i = 0; i < 点数 + 1; i++)
                    {
                    float x = 半径 * Mathf.Cos(360f / 点数 * i * Mathf.Deg2Rad);
                    float y = 半径 * Mathf.Sin(360f / 点数 * i * Mathf.Deg2Rad);

                    线.SetPosition(i, new Vector3(x, y, 0));

                    }
                
                }
            else
                {
                线.positionCount = 点数 + 1;
                线.startWidth = 宽度;
                线.endWidth = 宽度;
                for (int i = 0; i < 点数 + 1; i++)
                    {
                    float x = 半径 * Mathf.Cos(360f / 点数 * i * Mathf.Deg2Rad);
                    float z = 半径 * Mathf.Sin(360f / 点数 * i * Mathf.Deg2Rad);

                    线.SetPosition(i, new Vector3(x, 0, z));

                    }
                }
            }
        }
    /// <summary>
    /// 绘制线
    /// </summary>

    public class 绘制线
        {
        public LineRenderer 线;
        public Color 色彩;
        public float 宽度;
        public 绘制线(Material 材质, Transform 主体, Color 色彩, float 宽度)
            {
            线 = new GameObject("射线").AddComponent<LineRenderer>();
            线.transform.SetParent(主体);
            线.transform.localPosition = Vector3.zero;
            线.transform.localRotation = Quaternion.identity;
            线.startWidth = 宽度;
            线.endWidth = 宽度;
            this.宽度 = 宽度;
            this.色彩 = 色彩;
            线.startColor = 色彩;
            线.endColor = 色彩;
            线.material = 材质;
            线.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            线.receiveShadows = false;
            线.useWorldSpace = false;
            // The line keeps two points in the local space of 主体, and 设置线 moves both ends.
            线.positionCount = 2;

            }
        /// <summary>
        /// 设置局部坐标
        /// </summary>
        /// <param name="开始"></param>
        /// <param name="结束"></param>
        public void 设置线(Vector3 开始,Vector3 结束)
            {
            线.SetPosition(0, 开始);
            线.SetPosition(1, 结束);
            }
        }



    }
