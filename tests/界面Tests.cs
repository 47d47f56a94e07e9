/*
 * Exercises the example's interface scripts and two helper libraries through clicks, pointer
 * events, sliders and stored preferences. Settings are checked across save, cancel and a scene
 * reset that reads them back from PlayerPrefs. Tile and permission checks need only a fresh engine
 * from 重置.
 */
using jaltalia.安卓权限;
using jaltalia.工具库.U2D地图;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Xunit;
using static 游戏;

public class 界面Tests
{
    [Fact]
    public void G15_暂停时不动_恢复后继续()
    {
        开始(1);
        Transform 玩家 = 找<玩家控制>().transform;
        点击("暂停");
        Input.SetAxis("水平", 1);
        运行(0.5f);
        // While paused, the player stays at its start of x = −8 despite input.
        Assert.Equal(-8, 玩家.position.x, 2);
        点击("恢复");
        运行(0.5f);
        Assert.True(玩家.position.x > -6);
    }

    [Fact]
    public void G16_设置按键位置和字幕速度_保存_取消_重进读回()
    {
        开始(1);
        设置UI位置 设置 = 找<设置UI位置>();
        Assert.Equal(12, 旁白系统.实例化.字速度);
        Assert.Contains("\"字幕速度\": 12", PlayerPrefs.GetString("UI坐标数据"));
        点击("设置");
        Assert.NotNull(GameObject.Find("设置背景"));
        Assert.NotNull(GameObject.Find("触发器"));
        Input.mousePosition = new Vector3(1500, 300, 0);
        设置.跳跃位置();
        设置.摇杆位置();
        // The jump button is anchored to the right, so 1500 becomes 1500 − 1920 = −420, while the
        // joystick keeps screen x.
        Assert.Equal(new Vector2(-420, 300), 设置.跳跃.anchoredPosition);
        Assert.Equal(new Vector2(1500, 300), 设置.摇杆.anchoredPosition);
        Input.touches = new[] { new Touch { position = new Vector2(1800, 100) } };
        设置.攻击位置();
        // A touch takes priority over the mouse: 1800 − 1920 = −120.
        Assert.Equal(new Vector2(-120, 100), 设置.攻击.anchoredPosition);
        设置.字幕速度.value = 0.5f;
        运行(0.1f);
        // A slider value of 0.5 shows as 15 characters per second.
        Assert.Equal("15字/s", 文本("字幕速度显示"));
        点击("保存设置");
        Assert.Equal(15, 旁白系统.实例化.字速度);
        Assert.Null(GameObject.Find("触发器"));

        点击("设置");
        设置.跳跃位置();
        Assert.Equal(new Vector2(-120, 100), 设置.跳跃.anchoredPosition);
        点击("取消设置");
        // Cancel restores the last saved positions.
        Assert.Equal(new Vector2(-420, 300), 设置.跳跃.anchoredPosition);
        Assert.Null(GameObject.Find("设置背景"));
        设置.跳跃位置();
        // Once settings are closed, placing a button does nothing.
        Assert.Equal(new Vector2(-420, 300), 设置.跳跃.anchoredPosition);

        GameManager.实例化.重置场景();
        运行(0.1f);
        设置 = 找<设置UI位置>();
        Assert.Equal(new Vector2(1500, 300), 设置.摇杆.anchoredPosition);
        Assert.Equal(0.5f, 设置.字幕速度.value, 3);
        // A stored speed of 0 counts as unset: the reload falls back to 12 and writes 12 back.
        PlayerPrefs.SetString("UI坐标数据", "{\"摇杆记录\":{\"x\":1500,\"y\":300},\"字幕速度\":0}");
        GameManager.实例化.重置场景();
        运行(0.1f);
        Assert.Equal(12, 旁白系统.实例化.字速度);
        UI坐标数据类 存 = JsonUtility.FromJson<UI坐标数据类>(PlayerPrefs.GetString("UI坐标数据"));
        Assert.Equal(new Vector2(1500, 300), 存.摇杆记录);
        Assert.Equal(12, 存.字幕速度);
    }

    [Fact]
    public void G18_拖拽保持偏移_色彩渐变来回_悬停保持颜色()
    {
        开始();
        UI拖拽 拖拽 = 物体("面板", new Vector3(100, 100, 0), typeof(RectTransform)).AddComponent<UI拖拽>();
        拖拽.OnBeginDrag(new PointerEventData(null) { position = new Vector2(110, 120) });
        拖拽.OnDrag(new PointerEventData(null) { position = new Vector2(200, 200) });
        拖拽.OnEndDrag(null);
        // The grab point (110, 120) is 10 and 20 from the panel at (100, 100), and that offset is
        // kept at (200, 200).
        Assert.Equal(new Vector3(190, 180, 0), 拖拽.transform.position);

        色彩渐变 渐变 = 找<色彩渐变>();
        Image 按钮 = 渐变.改变对象;
        运行(0.5f);
        Color 中途 = 按钮.color;
        Assert.NotEqual(渐变.起始, 中途);
        运行(0.5f);
        Assert.NotEqual(中途, 按钮.color);
        运行(2);
        // The colour keeps moving back and forth instead of resting at the start.
        Assert.True(按钮.color.b < 0.99f);
        渐变.OnPointerEnter(null);
        运行(0.5f);
        Assert.Equal(渐变.鼠标颜色, 按钮.color);
        渐变.OnPointerExit(null);
        运行(0.1f);
        Assert.NotEqual(渐变.鼠标颜色, 按钮.color);
    }

    [Fact]
    public void G19_模拟物理按自己的步长_暂停时停_右键菜单的方法写日志()
    {
        Rigidbody 刚体 = null;
        搭建(() =>
        {
            刚体 = 物体("球", Vector3.zero, typeof(Rigidbody), typeof(SphereCollider), typeof(模拟物理)).GetComponent<Rigidbody>();
            物体("面板", Vector3.zero, typeof(Rigidbody), typeof(面板信息代码));
        });
        运行(1);
        float y = 刚体.transform.position.y;
        // Falling under gravity for one second gives about −4.9.
        Assert.InRange(y, -7f, -4f);
        Time.timeScale = 0;
        运行(1);
        // Its stepping follows timeScale, so a scale of 0 halts it.
        Assert.Equal(y, 刚体.transform.position.y);
        Assert.Contains("TestShow方法执行", 控制台(() => GameObject.Find("面板").SendMessage("TestShow")));
    }

    [Fact]
    public void T5_瓦片_创建_放置上色_清除()
    {
        重置();
        Sprite 图 = new Sprite();
        Assert.Same(图, 瓦片地图.创建_瓦片(图).sprite);
        Assert.Equal(2, 瓦片地图.创建_瓦片(new[] { 图, new Sprite() }).Length);
        Assert.Equal("草", 瓦片地图.创建_瓦片(图, "草").name);
        Tile 红 = 瓦片地图.创建_瓦片(图, "红", Color.red);
        Assert.Equal(Color.red, 瓦片地图.创建_瓦片(图, Color.red).color);
        Tilemap 地图 = new GameObject("地图").AddComponent<Tilemap>();
        Vector3Int 格 = new Vector3Int(1, 2, 0);
        // The cell gets the tile and the tile's red colour; passing a colour overrides it.
        瓦片地图.区块_创建(地图, 格, 红);
        Assert.Same(红, 地图.GetTile(格));
        Assert.Equal(Color.red, 地图.GetColor(格));
        瓦片地图.区块_创建(地图, 格, 红, Color.green);
        Assert.Equal(Color.green, 地图.GetColor(格));
        瓦片地图.区块_清除(地图, 格);
        Assert.Null(地图.GetTile(格));
    }

    [Fact]
    public void T7_安卓权限_检查_申请后允许()
    {
        重置();
        // Permission is refused until it is requested, and granting one does not grant another.
        Assert.False(安卓权限.检查权限(权限类型.相机));
        Assert.True(安卓权限.获取权限(权限类型.相机));
        Assert.True(安卓权限.检查权限(权限类型.相机));
        Assert.False(安卓权限.检查权限(权限类型.麦克风));
    }
}
