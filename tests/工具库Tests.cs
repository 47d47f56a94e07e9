/*
 * Checks library helpers through the running game and directly: patrol point choice, distance,
 * angle and movement helpers, the game server's leaderboard reply and its JSON, the Unity JSON
 * helpers and clone, timestamp conversion, local storage through PlayerPrefs, and the on-screen
 * joystick with its axis lock, dead zone and floating or dynamic modes. The Unity-based tests
 * build scenes with 搭建 or 开始 from 游戏, and T6 calls 重置 before it uses storage.
 */
using System;
using System.Linq;
using GameServer;
using jaltalia.工具库;
using jaltalia.工具库.U3D空间计算;
using jaltalia.数据库.U3D保存;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static 游戏;

public class 工具库Tests
{
    [Fact]
    public void T1_绝对值选远的巡逻点_空间计算()
    {
        敌人 敌人 = null;
        搭建(() =>
        {
            敌人 = 物体("敌人", new Vector3(0, 0, 0), typeof(Animator), typeof(敌人)).GetComponent<敌人>();
            物体("警示", Vector3.zero).transform.SetParent(敌人.transform);
            敌人.目标A = 物体("A", new Vector3(-5, 0, 0)).transform;
            敌人.目标B = 物体("B", new Vector3(2, 0, 0)).transform;
        });
        // At x 0 the enemy picks the farther point: A at -5 is 5 away and B at 2 only 2, so A
        // wins; from x -4 the distances become 1 and 6, so B wins.
        敌人.切换目标点();
        Assert.Same(敌人.目标A, 敌人.当前目标点);
        敌人.transform.position = new Vector3(-4, 0, 0);
        敌人.切换目标点();
        Assert.Same(敌人.目标B, 敌人.当前目标点);
        Assert.Equal(3f, 数学.绝对值(-3f));

        Assert.Equal(5f, 空间计算.相距(new Vector3(3, 4, 0), Vector3.zero), 3);
        Assert.Equal(5f, new Vector3(3, 4, 0).距离(Vector3.zero), 3);
        Assert.Equal(45f, 空间计算.角度计算_2d(Vector3.zero, new Vector3(1, 1, 0)).z, 3);
        Transform 自身 = 敌人.目标B, 目标 = 敌人.目标A;
        自身.position = Vector3.zero;
        目标.position = new Vector3(-1, 1, 0);
        Assert.True(空间计算.获得方向(目标, 自身) > 0);
        目标.position = new Vector3(1, 1, 0);
        Assert.True(空间计算.获得方向(目标, 自身) < 0);
        目标.position = new Vector3(1, -1, 0);
        Assert.True(空间计算.获得方向(目标, 自身) < -1);
        空间计算.角度计算(目标, 自身, Vector3.up);
        Assert.True((自身.up - new Vector3(1, -1, 0).normalized).magnitude < 1e-3f);
        自身.position = Vector3.zero;
        // A speed of 1/deltaTime moves exactly one unit per call, so the step toward (5,0,0) lands
        // on (1,0,0).
        空间计算.瞄准_三维前进(自身, new Vector3(5, 0, 0), Vector3.up, 1 / Time.deltaTime);
        Assert.Equal(new Vector3(1, 0, 0), 自身.position);
        自身.position = Vector3.zero;
        空间计算.瞄准_二维前进(自身, new Vector3(3, 4, 0), 1 / Time.deltaTime);
        // Toward (3,4,0), one unit is the normalised direction (0.6,0.8,0).
        Assert.Equal(new Vector3(0.6f, 0.8f, 0), 自身.position);
        Assert.Equal(new Vector2Int(3, 5), 空间计算.获取_周围2维坐标(new Vector2Int(3, 4))[0]);
        // The first neighbour of (3,4) is the one above it, and all 8 neighbours are distinct.
        Assert.Equal(8, 空间计算.获取_周围2维坐标(new Vector2Int(3, 4)).Distinct().Count());
        Assert.Equal(new Vector3Int(1, 2, 0), 空间计算.坐标转换(new Vector2Int(1, 2)));
    }

    [Fact]
    public void T6_服务器的关卡信息_设置的坐标_时间戳_本地储存()
    {
        string 消息 = new 游戏服务器("1", "").处理("关卡排行榜提交-A<前置>小明,12.5,1")[1];
        // "<前置>" is 4 characters, so the JSON starts 4 characters after its index.
        关卡信息 信息 = 序列化工具.反序列化_json<关卡信息>(消息.Substring(消息.IndexOf("<前置>") + 4));
        Assert.Equal("小明", 信息.玩家);
        Assert.Equal(12.5f, 信息.时长);
        Assert.True(信息.通关日期 > 1700000000);
        Assert.Contains("\n", 序列化工具.格式化_json("{\"a\":1}"));

        UI坐标数据类 数据 = new UI坐标数据类(new Vector2(1, 2), new Vector2(3, 4), new Vector2(5, 6), 12);
        string json = 序列化工具_U3D.序列化_U3D_Json(数据);
        Assert.Contains("\"x\": 1.0", json);
        UI坐标数据类 读回 = 序列化工具_U3D.反序列化_U3D_Json<UI坐标数据类>(json);
        Assert.Equal(new Vector2(3, 4), 读回.跳跃记录);
        Assert.Equal(12, U3D文件操作.克隆(数据).字幕速度);

        Assert.Equal(new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime(), 时间.获取时间戳日期(1577836800));

        重置();
        系统储存.保存_字符串("名", "小明");
        系统储存.保存_整型("关", 2);
        系统储存.保存_浮点型("时", 1.5f);
        PlayerPrefs.Save();
        // The reset falls between Save and the reads, so the asserts check that saved values
        // outlive a fresh start of the player.
        PlayerLoop.Reset();
        Assert.Equal("小明", 系统储存.读取_字符串("名"));
        Assert.Equal(2, 系统储存.读取_整形("关"));
        Assert.Equal(1.5f, 系统储存.读取_浮点数("时"));
        Assert.Equal(Application.persistentDataPath, U3D文件操作.获取_保存地址());
    }

    [Fact]
    public void G17_摇杆拖动给出水平垂直_锁轴_松开归零_玩家跟着走()
    {
        开始(1);
        操纵杆 摇杆 = GameManager.实例化.移动摇杆UI;
        Vector2 中心 = 摇杆.背景.position;
        摇杆.OnPointerDown(new PointerEventData(null) { position = 中心 + new Vector2(50, 30) });
        // A press 50 px right and 30 px up gives 0.5 and 0.3, so the joystick's full range is 100
        // px from the background centre.
        Assert.Equal(0.5f, 摇杆.水平, 3);
        Assert.Equal(0.3f, 摇杆.垂直, 3);
        摇杆.OnDrag(new PointerEventData(null) { position = 中心 + new Vector2(300, 0) });
        // A drag 300 px right clamps to 1, and the handle stops at the 100 px edge.
        Assert.Equal(1f, 摇杆.水平, 3);
        Assert.Equal(new Vector2(100, 0), 摇杆.手柄.anchoredPosition);
        float 起点 = 找<玩家控制>().transform.position.x;
        运行(0.5f);
        Assert.True(找<玩家控制>().transform.position.x > 起点 + 2);
        摇杆.OnPointerUp(null);
        Assert.Equal(0f, 摇杆.水平);
        Assert.Equal(0f, 摇杆.垂直);

        摇杆.轴向 = AxisOptions.Horizontal;
        摇杆.OnDrag(new PointerEventData(null) { position = 中心 + new Vector2(50, 80) });
        Assert.Equal(0f, 摇杆.垂直);
        摇杆.轴向 = AxisOptions.Both;
        摇杆.死区 = 0.5f;
        摇杆.OnDrag(new PointerEventData(null) { position = 中心 + new Vector2(20, 20) });
        // The offset (20,20) is about 0.28 of the range, below the 0.5 dead zone, so the input
        // reads 0.
        Assert.Equal(0f, 摇杆.水平);

        摇杆.类型 = JoystickType.Floating;
        摇杆.OnPointerDown(new PointerEventData(null) { position = new Vector2(10, 10) });
        Assert.Equal(new Vector2(10, 10), (Vector2)摇杆.背景.position);
        摇杆.类型 = JoystickType.Dynamic;
        摇杆.OnDrag(new PointerEventData(null) { position = new Vector2(310, 10) });
        // In Dynamic mode, dragging 300 px from (10,10) pulls the background along so that it
        // stays 100 px behind the pointer, which puts it at (210,10).
        Assert.Equal(new Vector2(210, 10), (Vector2)摇杆.背景.position);
        摇杆.OnPointerUp(null);
        Assert.Equal(new Vector2(0, 0), 摇杆.背景.anchoredPosition);
    }
}
