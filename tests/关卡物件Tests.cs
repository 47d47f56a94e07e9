/*
 * Plays level objects end to end: each test either builds a small level with 搭建 and 关卡: true or
 * opens level 1 with 开始(1), moves the player by setting its position, lets play run through 运行,
 * then checks the player, singletons such as 旁白系统.实例化 and GameManager.实例化, colours, texts and
 * scene state. The helpers at the top are shared by all tests: 走到 places the player and runs 0.1 s
 * so triggers react, 再进 first steps away to x = -8 so a trigger can be entered again, and 触发物
 * makes a trigger object with a 2-unit-high BoxCollider2D of the given width.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static 游戏;

public class 关卡物件Tests
{
    static 玩家控制 玩家 => 找<玩家控制>();
    /// <summary>
    /// The 0.1 s run after the move is what lets trigger and physics messages fire before the next
    /// assert.
    /// </summary>
    static void 走到(float x, float y = 0)
    {
        玩家.transform.position = new Vector3(x, y, 0);
        运行(0.1f);
    }
    static string 旁白 => 旁白系统.实例化.文本显示.text;
    static bool 旁白显示中 => 旁白系统.实例化.文本显示.transform.parent.gameObject.activeSelf;
    /// <summary>
    /// Stepping out to -8 first leaves every trigger these tests place between -9 and -15, so the
    /// second move counts as a fresh entry.
    /// </summary>
    static void 再进(float x)
    {
        走到(-8);
        走到(x);
    }
    static T 触发物<T>(string 名称, float x, float 宽 = 1) where T : Component
    {
        GameObject 对象 = 物体(名称, new Vector3(x, 0, 0), typeof(SpriteRenderer), typeof(T));
        对象.AddComponent<BoxCollider2D>().size = new Vector2(宽, 2);
        对象.GetComponent<BoxCollider2D>().isTrigger = true;
        return 对象.GetComponent<T>();
    }
    /// <summary>
    /// A narration line whose entries are shown in order; 条件, 没有条件 and 添加条件 are given as marks,
    /// with "" meaning none.
    /// </summary>
    static 旁白文本 句(string 条件, string 没有条件, string 添加条件, params string[] 文本) =>
        new 旁白文本 { name = "", 条件 = 条件, 没有条件 = 没有条件, 添加条件 = 添加条件, 文本集合 = new List<string>(文本) };

    [Fact]
    public void G8_地刺伤人推开_尖刺飞行命中或过射程消失_制导_复活后重置()
    {
        尖刺陷阱 陷阱 = null;
        敌人 敌人 = null;
        搭建(() =>
        {
            触发物<地刺>("地刺", -9, 0.5f);
            // The trap sits at x -14 with spike offsets (4,0) and (4,3), so its spikes start at
            // world (-10,0) and (-10,3) and fly toward -x with range 4.
            陷阱 = 尖刺(-14, new Vector3(4, 0, 0), new Vector3(4, 3, 0));
            敌人 = 找<敌人>();
            敌人.生命 = 2;
            尖刺(4, new Vector3(2, 0, 0), new Vector3(4, 0, 0));
        }, 关卡: true);
        走到(-8.8f);
        Assert.Equal(2, 玩家.生命);
        运行(0.2f);
        // Touching the ground spikes at -9 moves the player from -8.8 out to -8.2, and 生命 still
        // reads 2 in the assert just above.
        Assert.Equal(-8.2f, 玩家.transform.position.x, 2);

        运行(0.5f);
        走到(-14);
        运行(0.6f);
        // One life is lost to the low spike at y 0, and 阵亡数量 2 counts both spikes as gone: the one
        // that hit and the one at y 3 that flew past its range of 4.
        Assert.Equal(1, 玩家.生命);
        Assert.Equal(2, 陷阱.阵亡数量);
        Assert.False(陷阱.尖刺[0].gameObject.activeSelf || 陷阱.尖刺[1].gameObject.activeSelf);

        GameManager.实例化.主角复活();
        运行(0.1f);
        Assert.Equal(0, 陷阱.阵亡数量);
        // After revival the spike is back at its start, trap x -14 plus offset (4,3), which gives
        // (-10,3).
        Assert.Equal(new Vector3(-10, 3, 0), 陷阱.尖刺[1].position);
        Assert.True(陷阱.尖刺[1].gameObject.activeSelf);
        陷阱.行动 = 尖刺陷阱.行动轨迹.制导;
        走到(-14);
        运行(0.1f);
        // In 制导 mode the spike steers toward the player, so after 0.1 s it is within 4 units of
        // them.
        Assert.True(Vector3.Distance(陷阱.尖刺[1].position, 玩家.transform.position) < 4);
        Assert.True(敌人.死亡);
        Assert.DoesNotContain(敌人, GameManager.实例化.敌人集合);
    }

    /// <summary>A trap at x whose spikes, at these places beside it, fly toward -x.</summary>
    static 尖刺陷阱 尖刺(float x, params Vector3[] 刺位置)
    {
        尖刺陷阱 陷阱 = 触发物<尖刺陷阱>("陷阱", x);
        陷阱.行动 = 尖刺陷阱.行动轨迹.负x;
        陷阱.尖刺速度 = 10;
        foreach (Vector3 位置 in 刺位置)
        {
            GameObject 刺 = 场景搭建.物体("刺", 陷阱.transform, 位置, typeof(BoxCollider2D), typeof(尖刺触发器));
            刺.GetComponent<BoxCollider2D>().isTrigger = true;
            刺.GetComponent<尖刺触发器>().伤害 = 1;
            刺.GetComponent<尖刺触发器>().射程 = 4;
            陷阱.尖刺.Add(刺.transform);
        }
        return 陷阱;
    }

    [Fact]
    public void G9_红心满血不吃_两血加到上限3_钥匙卡加标记一次()
    {
        搭建(() =>
        {
            foreach (float x in new[] { -12f, -14f })
            {
                钥匙卡 卡 = 触发物<钥匙卡>("钥匙卡", x);
                卡.添加权限 = "钥匙";
                场景搭建.物体("边框", 卡.transform, Vector3.zero, typeof(SpriteRenderer));
            }
        }, 关卡: true);
        走到(-6);
        Assert.NotNull(GameObject.Find("红心"));
        走到(-8);
        玩家.生命 = 2;
        // 生命 2 plus 增加生命 2 would give 4, but the heart caps it at 3 and is removed once taken.
        找<红心>().增加生命 = 2;
        走到(-6);
        Assert.Equal(3, 玩家.生命);
        Assert.Null(GameObject.Find("红心"));

        走到(-12);
        // Both cards at -12 and -14 add the same mark 钥匙; Single below checks that the second card
        // does not add it again.
        Assert.Contains("钥匙", 旁白系统.实例化.触发条件);
        走到(-14);
        Assert.NotNull(GameObject.Find("钥匙卡"));
        Assert.Single(旁白系统.实例化.触发条件);
    }

    [Fact]
    public void G10_传送_条件不满足黄色说明_满足白色冷却后传送_无终端红色()
    {
        传送 甲 = null, 乙 = null;
        搭建(() =>
        {
            甲 = 触发物<传送>("传送甲", -12);
            乙 = 触发物<传送>("传送乙", 15);
            甲.终端 = 乙;
            甲.条件.Add("钥匙");
            甲.敌方数量 = 0;
            甲.冷却 = 0.5f;
            甲.条件满足对话.Add("传送中");
            甲.条件不满足对话.Add("需要钥匙");
            乙.空传送对话.Add("这里不通");
        }, 关卡: true);
        // Yellow marks a teleporter whose conditions are unmet, and the light red on 乙 marks one
        // with no 终端.
        Assert.Equal(new Color(1, 0.89f, 0.35f, 1), 甲.GetComponent<SpriteRenderer>().color);
        Assert.Equal(new Color(1, 0.46f, 0.46f, 1), 乙.GetComponent<SpriteRenderer>().color);
        走到(-12);
        Assert.Equal("需要钥匙", 旁白);
        走到(-8);
        旁白系统.实例化.触发条件.Add("钥匙");
        运行(0.1f);
        // With the key held the colour stays yellow, because 敌方数量 = 0 also requires the level's
        // enemy to be gone.
        Assert.Equal(new Color(1, 0.89f, 0.35f, 1), 甲.GetComponent<SpriteRenderer>().color);
        找<敌人>().命中(10);
        运行(2);
        Assert.Equal(Color.white, 甲.GetComponent<SpriteRenderer>().color);
        走到(-12);
        Assert.Equal("传送中", 旁白);
        // Right after entering, the player is still at -12; only after the 0.5 s 冷却 does the
        // player arrive at 乙's x of 15.
        Assert.Equal(-12, 玩家.transform.position.x, 1);
        运行(0.5f);
        Assert.Equal(15, 玩家.transform.position.x, 1);
        运行(2);
        Assert.Equal("这里不通", 旁白);
    }

    [Fact]
    public void G11_旁白_只触发一次按标记逐条_重复区循环_缺条件不触发()
    {
        旁白 一次 = null, 重复 = null, 锁住 = null;
        搭建(() =>
        {
            一次 = 触发物<旁白>("一次", -11);
            一次.只触发一次 = true;
            一次.文本.Add(句("", "", "见过", "第一句", "第二句"));
            一次.文本.Add(句("见过", "", "", "再见"));
            重复 = 触发物<旁白>("重复", -13);
            重复.文本.Add(句("", "钥匙", "", "没钥匙"));
            锁住 = 触发物<旁白>("锁住", -15);
            锁住.需要完成条件才能触发 = true;
            锁住.需要的条件.Add("钥匙");
            锁住.文本.Add(句("", "", "", "门开了"));
        }, 关卡: true);
        走到(-11);
        Assert.Equal("第一句", 旁白);
        Assert.Contains("见过", 旁白系统.实例化.触发条件);
        // 1.3 s is enough for each line to move on, so "第二句" follows and then the box closes.
        运行(1.3f);
        Assert.Equal("第二句", 旁白);
        运行(1.3f);
        Assert.False(旁白显示中);
        再进(-11);
        // On the second entry "见过" is held, so the entry that needs it gives "再见"; the third entry
        // shows nothing since 只触发一次 is set.
        Assert.Equal("再见", 旁白);
        运行(1.3f);
        再进(-11);
        Assert.False(旁白显示中);

        走到(-15);
        // Without the key the locked trigger at -15 shows nothing new, so the text still reads the
        // last line, "再见".
        Assert.Equal("再见", 旁白);
        走到(-13);
        Assert.Equal("没钥匙", 旁白);
        运行(1.3f);
        再进(-13);
        // This trigger is not 只触发一次, so its line repeats on every entry while 钥匙 is missing.
        Assert.True(旁白显示中);
        旁白系统.实例化.触发条件.Add("钥匙");
        运行(1.3f);
        走到(-15);
        Assert.Equal("门开了", 旁白);
    }

    [Fact]
    public void G12_平台_按S或摇杆向下穿下去_离开后恢复()
    {
        开始(1);
        BoxCollider2D 碰撞器 = GameObject.Find("碰撞器").GetComponent<BoxCollider2D>();
        foreach (bool 用摇杆 in new[] { false, true })
        {
            走到(-3, 2.6f);
            运行(0.5f);
            // Dropped from y 2.6, the player comes to rest on the platform at about y 2.1.
            Assert.Equal(2.1f, 玩家.transform.position.y, 1);
            // The first pass uses the S key; the second presses the joystick 150 px below its
            // background, a full downward tilt.
            if (用摇杆) GameManager.实例化.移动摇杆UI.OnPointerDown(new UnityEngine.EventSystems.PointerEventData(null)
                { position = (Vector2)GameManager.实例化.移动摇杆UI.背景.position + new Vector2(0, -150) });
            else Input.PressKey(KeyCode.S);
            运行(0.1f);
            Assert.False(碰撞器.enabled);
            GameManager.实例化.移动摇杆UI.OnPointerUp(null);
            运行(0.6f);
            // With the collider off the player falls through to ground level at y 0, and the
            // collider is on again afterwards.
            Assert.Equal(0, 玩家.transform.position.y, 1);
            Assert.True(碰撞器.enabled);
        }
    }

    [Fact]
    public void G13_镜头跟随玩家_保持z_抖动()
    {
        开始(1);
        Transform 镜头 = Camera.main.transform;
        走到(0);
        运行(1);
        Assert.True(镜头.position.x > -1);
        Assert.Equal(-10, 镜头.position.z);
        运行(1);
        float y = 镜头.position.y;
        GameManager.实例化.相机.抖动(0.5f, 0.4f, 1);
        运行(0.1f);
        Assert.NotEqual(y, 镜头.position.y);
        Assert.Equal(-10, 镜头.position.z);
    }

    [Fact]
    public void G14_进门_用时和最佳记录_下一关_最后一关_隐藏关卡()
    {
        开始(1);
        门 门 = 找<门>();
        // The returned record is the lowest so far: 10 first, 12 keeps 10, and 8 replaces it.
        Assert.Equal(10, 门.保存最佳通关记录(10));
        Assert.Equal(10, 门.保存最佳通关记录(12));
        Assert.Equal(8, 门.保存最佳通关记录(8));
        Assert.Equal("剩余敌人:1人", 文本("剩余敌人"));
        走到(12);
        // The door gives no level info while an enemy is still alive.
        Assert.Null(GameObject.Find("关卡信息"));
        走到(8);
        找<敌人>().命中(10);
        运行(1);
        走到(12);
        // Finishing the level stops time with timeScale 0 and stores the run time under "通关记录_1".
        Assert.Equal(0, Time.timeScale);
        float 用时 = PlayerPrefs.GetFloat("通关记录_1");
        Assert.InRange(用时, 1, 1.5f);
        Assert.StartsWith($"第<color=#00FFD1>1</color>关, 用时:<color=#7000FF>{用时}</color>秒 最佳:<color=red>{用时}</color>秒", 文本("关卡信息文本"));
        Assert.Null(GameObject.Find("返回主菜单"));
        点击("下一关");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);

        找<敌人>().命中(10);
        运行(0.1f);
        走到(12);
        // Level 2 is the last level, so only 返回主菜单 is offered and there is no 下一关.
        Assert.NotNull(GameObject.Find("返回主菜单"));
        Assert.Null(GameObject.Find("下一关"));

        开始(1);
        找<门>().自定义关卡 = true;
        找<门>().前往的关卡 = 2;
        找<敌人>().命中(10);
        运行(0.1f);
        走到(12);
        // With 自定义关卡 set, the door offers 隐藏关卡 in place of 下一关, and it leads to 前往的关卡, here scene
        // 2.
        Assert.Null(GameObject.Find("下一关"));
        点击("隐藏关卡");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }
}
