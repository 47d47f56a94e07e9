/*
 * Drives the tool libraries against a small scene that each test builds with 搭建, then checks the
 * coordinates, hits and line positions they return. Screen input is set through
 * Input.mousePosition and Input.touches, and PlayerLoop.Step advances frames for per-frame click
 * state. The asserted numbers imply a 1920×1080 screen and 108 pixels per world unit, with the
 * camera ten units back.
 */
using System.Collections.Generic;
using jaltalia.工具库.U3D空间计算;
using jaltalia.工具库.U3D渲染;
using jaltalia.工具库.物理检测;
using UnityEngine;
using Xunit;
using static 游戏;

public class 引擎工具Tests
{
    [Fact]
    public void T2_鼠标与触控换成世界和画布坐标_射线()
    {
        RectTransform 画布 = null;
        搭建(() =>
        {
            物体("Main Camera", new Vector3(0, 0, -10), typeof(Camera)).tag = "MainCamera";
            画布 = 物体("画布", new Vector3(100, 100, 0), typeof(RectTransform), typeof(Canvas)).GetComponent<RectTransform>();
            物体("地面", new Vector3(1, 2, 0), typeof(BoxCollider)).layer = LayerMask.NameToLayer("地面");
        });
        // 108 and 216 pixels right and up of the screen centre (960, 540) give world (1, 2) on the
        // z = 0 plane.
        Input.mousePosition = new Vector3(960 + 108, 540 + 216, 0);
        Assert.Equal(new Vector3(1, 2, 0), 触控.获取_鼠标世界坐标(Vector3.zero));
        Assert.Equal(new Vector3(1, 2, -10), 触控.获取_鼠标世界坐标());
        // The canvas sits at (100, 100), so local is 1068 − 100 = 968 and 756 − 100 = 656.
        Assert.Equal(new Vector2(968, 656), 触控.获取局部鼠标坐标(画布));
        Assert.Equal(new Vector2(968, 656), 空间计算.获取局部鼠标坐标(画布.GetComponent<Canvas>()));
        Input.touches = new[] { new Touch { position = new Vector2(960 - 108, 540) } };
        Assert.Equal(1, 触控.获取_屏幕手指数量());
        // 108 pixels left of centre is one world unit, so the touch maps to x = −1.
        Assert.Equal(new Vector3(-1, 0, 0), 触控.获取_手指世界坐标(画布, 0));
        Assert.Equal(new Vector2(1920, 1080), 触控.获取_屏幕长宽());
        Input.PressMouseButton(0);
        PlayerLoop.Step();
        // The click reads true only in the frame after the press; the next Step clears it.
        Assert.True(触控.获取_鼠标点击事件(0));
        PlayerLoop.Step();
        Assert.False(触控.获取_鼠标点击事件(0));

        Ray 射线 = Camera.main.ScreenPointToRay(Input.mousePosition);
        Assert.True(Physics.Raycast(射线, out RaycastHit 命中, 20, LayerMask.GetMask("地面")));
        // A default box collider is one unit deep, so its front face at z = −0.5 lies 9.5 from the
        // camera at z = −10.
        Assert.Equal(9.5f, 命中.distance, 3);
        触控.射线(画布, 20);
    }

    [Fact]
    public void T3_物理检测_重叠与射线_带图层和不带()
    {
        搭建(() =>
        {
            物体("球", new Vector3(0, 0, 0), typeof(SphereCollider)).layer = LayerMask.NameToLayer("地面");
            物体("盒", new Vector3(3, 0, 0), typeof(BoxCollider));
            物体("圆2D", new Vector3(0, 0, 0), typeof(CircleCollider2D)).layer = LayerMask.NameToLayer("地面");
            物体("盒2D", new Vector3(3, 0, 0), typeof(BoxCollider2D));
        });
        int 地面 = LayerMask.GetMask("地面");
        // The radius 1.1 around x = 1.5 spans 0.4 to 2.6, reaching the sphere edge at 0.5 and the
        // box edge at 2.5.
        Assert.Equal(2, 物理检测.圆形碰撞检测(new Vector3(1.5f, 0, 0), 1.1f).Length);
        Assert.Single(物理检测.圆形碰撞检测(new Vector3(1.5f, 0, 0), 1.1f, 地面));
        Assert.Equal("盒", 物理检测.盒状碰撞检测(new Vector2(2.4f, 0), new Vector2(0.2f, 0.2f), Quaternion.identity)[0].name);
        Assert.Empty(物理检测.盒状碰撞检测(new Vector2(2.4f, 0), new Vector2(0.2f, 0.2f), Quaternion.identity, 地面));
        Assert.Empty(物理检测.盒状碰撞检测(new Vector3(2.2f, 0, 0), new Vector3(0.4f, 0.4f, 0.4f), Quaternion.identity));
        Assert.Empty(物理检测.盒状碰撞检测(new Vector3(3, 0, 1), new Vector3(0.4f, 0.4f, 0.4f), Quaternion.identity));
        // Coming from x = 10, the ray meets the box at 3 before the sphere, unless the mask leaves
        // only 地面.
        Assert.Equal("盒", 物理检测.物理射线(new Vector3(10, 0, 0), Vector3.left, 20).transform.name);
        Assert.Equal("球", 物理检测.物理射线(new Vector2(10, 0), (Vector2)Vector3.left, 20, 地面).transform.name);
        // The sphere's radius is 0.5, so a ray from z = −10 reaches its surface at 9.5.
        Assert.Equal(9.5f, 物理检测.物理射线(new Vector3(0, 0, -10), Vector3.forward, 20, 地面).distance, 3);
        Assert.Null(物理检测.物理射线(new Vector3(10, 5, 0), Vector3.left, 20).collider);

        Assert.Equal(2, 物理检测2D.圆形碰撞检测All(new Vector2(1.5f, 0), 1.1f).Length);
        Assert.Equal("圆2D", 物理检测2D.圆形碰撞检测(new Vector2(1.5f, 0), 1.1f, 地面).name);
        // Spanning x 0..3 and y −1..1 reaches both colliders, while x 1..2 below falls in the gap
        // between them.
        Assert.Equal(2, 物理检测2D.矩形碰撞检测All(new Vector2(0, -1), new Vector2(3, 1)).Length);
        Assert.Null(物理检测2D.矩形碰撞检测(new Vector2(1, -1), new Vector2(2, 1)));
        Assert.Equal("盒2D", 物理检测2D.盒状碰撞检测(new Vector2(2.6f, 0), Vector2.one, 0).name);
        Assert.Empty(物理检测2D.盒状碰撞检测All(new Vector2(2.6f, 0), Vector2.one, 0, 地面));
        RaycastHit2D 命中 = 物理检测2D.物理射线(new Vector2(10, 0), (Vector2)Vector3.left, 20);
        Assert.Equal("盒2D", 命中.transform.name);
        // The 2D box's right edge is at 3.5, so the distance from x = 10 is 6.5.
        Assert.Equal(6.5f, 命中.distance, 3);
        Assert.Equal("圆2D", 物理检测2D.物理射线(new Vector2(10, 0), (Vector2)Vector3.left, 20, 地面).transform.name);
        // A length of 5 stops at x = 5, short of every collider; RaycastHit2D converts to false on
        // a miss.
        Assert.False(物理检测2D.物理射线(new Vector2(10, 0), (Vector2)Vector3.left, 5));
    }

    [Fact]
    public void T4_射线视觉_标签命中给距离平方_画圆画线()
    {
        Transform 眼 = null;
        GameObject 目标2D = null, 目标3D = null;
        搭建(() =>
        {
            眼 = 物体("眼", Vector3.zero).transform;
            目标2D = 物体("目标2D", new Vector3(0, 5, 0), typeof(BoxCollider2D));
            目标3D = 物体("目标3D", new Vector3(0, 0, 5), typeof(BoxCollider));
        });
        目标2D.tag = 目标3D.tag = "敌人";
        射线视觉 视觉2D = new 射线视觉(null, 3, 90, 10, 0.1f, Color.red, true, true, 眼);
        // Only the middle of three rays hits, at 4.5 on a length of 10; 0.3025 equals (1 −
        // 4.5/10)².
        Assert.Equal(new List<float> { 0, 0.3025f, 0 }, 视觉2D.视觉信息(new[] { "敌人" }), new 约等());
        // The middle ray's line ends at the hit point, not at full length.
        Assert.Equal(new Vector3(0, 4.5f, 0), 视觉2D.射线列表[1].GetPosition(1));
        Assert.Equal(new List<float> { 0, 0, 0 }, 视觉2D.视觉信息(new[] { "墙" }));
        射线视觉 视觉3D = new 射线视觉(null, 1, 10, 10, 0.1f, Color.red, false, false, 眼);
        Assert.Equal(0.3025f, 视觉3D.视觉信息(new[] { "敌人" })[0], 4);
        Assert.False(视觉3D.射线列表[0].gameObject.activeSelf);

        眼.position = new Vector3(0, 1.5f, 1.5f);
        绘制圆 圆 = new 绘制圆(null, 眼, Color.red, 0.1f, 2, 4, true);
        圆.刷新();
        LineRenderer 线 = 眼.Find("范围").GetComponent<LineRenderer>();
        // Four segments plus one point that closes the loop.
        Assert.Equal(5, 线.positionCount);
        // Points stay relative to the eye, which sits at (0, 1.5, 1.5), and lie in the XY plane at
        // radius 2.
        Assert.Equal(new Vector3(0, 2, 0), 线.GetPosition(1));
        Assert.Equal(0.1f, 线.endWidth);
        圆._2D = false;
        圆.刷新();
        // With _2D off, the circle moves to the XZ plane.
        Assert.Equal(new Vector3(0, 0, 2), 线.GetPosition(1));
        绘制线 直线 = new 绘制线(null, 眼, Color.red, 0.1f);
        直线.设置线(Vector3.zero, Vector3.one);
        Assert.Equal(Vector3.one, 直线.线.GetPosition(1));
        Assert.Equal(0.1f, 直线.线.endWidth);
    }

    /// <summary>
    /// Lets list assertions compare floats within 1e-4.
    /// </summary>
    class 约等 : IEqualityComparer<float>
    {
        public bool Equals(float a, float b) => Mathf.Abs(a - b) < 1e-4f;
        /// <summary>
        /// A constant hash keeps near-equal values from being split by hash code.
        /// </summary>
        public int GetHashCode(float f) => 0;
    }
}
