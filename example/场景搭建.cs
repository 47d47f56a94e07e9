// The host's part of the example: builds the build's scenes as the editor's scene files would hold them, with
// the game's own components wired as the inspector would. Blank placeholders stand where art is missing.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code: each builder creates the objects, sets their fields and wires UI
/// events as saved scenes would, and is registered with SceneManager under its scene name.
/// </summary>
public static class 场景搭建
{
    /// <summary>
    /// Defaults that Program may replace from the command line; 保留 copies them into the 服务器
    /// component each time a scene is built.
    /// </summary>
    public static string 服务器IP = "127.0.0.1";
    public static int 服务器端口 = 7777;

    /// <summary>Registers the build's scenes: 0 "入口" (the main menu), 1 and 2 two levels, and the layer matrix.</summary>
    public static void 注册场景()
    {
        // Registration order gives the build indices, and both levels share one builder, so 关卡1
        // and 关卡2 come out identical.
        SceneManager.RegisterScene("入口", 入口);
        SceneManager.RegisterScene("关卡1", 关卡);
        SceneManager.RegisterScene("关卡2", 关卡);
        // Players pass through bombs and NPCs, and bombs pass through NPCs.
        foreach (string 图层 in new[] { "炸弹", "NPC" }) Physics2D.IgnoreLayerCollision(层("玩家"), 层(图层));
        Physics2D.IgnoreLayerCollision(层("炸弹"), 层("NPC"));
        // Of the named layers, 检测 colliders meet only 玩家 and 炸弹, so the enemy's circle and 攻击点
        // react to players and bombs but not to ground, platforms, NPCs or each other.
        foreach (string 图层 in new[] { "Default", "地面", "平台", "NPC", "检测" }) Physics2D.IgnoreLayerCollision(层("检测"), 层(图层));
    }

    static int 层(string 名称) => LayerMask.NameToLayer(名称);

    /// <summary>
    /// worldPositionStays is false and the position is set after parenting, so 位置 is relative to
    /// 父级; with a null parent it is a world position.
    /// </summary>
    public static GameObject 物体(string 名称, Transform 父级, Vector3 位置, params Type[] 组件)
    {
        GameObject 对象 = new GameObject(名称, 组件);
        对象.transform.SetParent(父级, false);
        对象.transform.localPosition = 位置;
        return 对象;
    }

    static Text 文本(string 名称, Transform 父级, string 内容 = "") 
    {
        Text 显示 = 物体(名称, 父级, Vector3.zero, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        显示.text = 内容;
        return 显示;
    }

    /// <summary>
    /// Listeners are added in argument order and onClick runs them in that order; the 返回 button,
    /// for instance, calls 显示玩家名称 before hiding the page.
    /// </summary>
    static GameObject 按钮(string 名称, Transform 父级, params UnityAction[] 点击)
    {
        GameObject 对象 = 物体(名称, 父级, Vector3.zero, typeof(RectTransform), typeof(Image), typeof(Button));
        foreach (UnityAction 事件 in 点击) 对象.GetComponent<Button>().onClick.AddListener(事件);
        return 对象;
    }

    /// <summary>
    /// Panels start inactive, so nothing under them runs or shows until game code activates them.
    /// </summary>
    static GameObject 面板(string 名称, Transform 父级)
    {
        GameObject 对象 = 物体(名称, 父级, Vector3.zero, typeof(RectTransform));
        对象.SetActive(false);
        return 对象;
    }

    static BoxCollider2D 盒子(GameObject 对象, float 宽, float 高, bool 触发器 = false)
    {
        BoxCollider2D 碰撞 = 对象.AddComponent<BoxCollider2D>();
        碰撞.size = new Vector2(宽, 高);
        碰撞.isTrigger = 触发器;
        return 碰撞;
    }

    /// <summary>An enemy of the kind, with its trigger that finds targets, its alert mark 警示 and its 攻击点, on only
    /// while the attack clip that the trigger "攻击" leads into plays.</summary>
    public static T 造敌人<T>(Vector3 位置, Transform 父级) where T : 敌人
    {
        GameObject 对象 = 物体(typeof(T).Name, 父级, 位置, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(Animator), typeof(T));
        对象.tag = "NPC";
        对象.layer = 层("NPC");
        盒子(对象, 0.8f, 1);
        Animator 动画器 = 对象.GetComponent<Animator>();
        // Layer 0 starts in 站立, which moves on to 跑 after 1 s; 死亡 sends 死亡处理 on its first frame
        // and then holds, since it names no next state.
        动画器.AddState("站立", 1, "跑");
        动画器.AddState("跑");
        动画器.AddState("死亡", 0.5f, null, 0, new AnimationEvent { time = 0, functionName = "死亡处理" });
        动画器.AddState("攻击", 0.3f, "跑");
        动画器.AddActiveCurve("攻击", "攻击点");
        // The trigger parameters share their states' names, and with no from-state either one can
        // fire from any state.
        动画器.AddTransition("死亡", "死亡");
        动画器.AddTransition("攻击", "攻击");
        T 敌人 = 对象.GetComponent<T>();
        敌人.speed = 1.5f;
        敌人.生命 = 1;
        敌人.攻击间隔 = 1;
        敌人.攻击距离 = 1;
        敌人.攻击伤害 = 1;
        敌人.技能距离 = 1;
        GameObject 检测 = 物体("检测", 对象.transform, Vector3.zero);
        检测.layer = 层("检测");
        // A child trigger circle of radius 3 on the 检测 layer; because of the layer matrix it only
        // meets players and bombs.
        检测.AddComponent<CircleCollider2D>().radius = 3;
        检测.GetComponent<CircleCollider2D>().isTrigger = true;
        GameObject 警示 = 物体("警示", 对象.transform, new Vector3(0, 1, 0), typeof(SpriteRenderer), typeof(Animator));
        警示.GetComponent<Animator>().AddState("警示", 0.5f);
        警示.SetActive(false);
        // Sits 0.6 to the right of the enemy on the 检测 layer and is handed the enemy through 敌人属性.
        GameObject 攻击点 = 物体("攻击点", 对象.transform, new Vector3(0.6f, 0, 0), typeof(攻击点));
        攻击点.layer = 层("检测");
        攻击点.GetComponent<攻击点>().敌人属性 = 敌人;
        盒子(攻击点, 0.5f, 0.8f, true);
        攻击点.SetActive(false);
        return 敌人;
    }

    /// <summary>The object kept across scenes: 保留物体, 服务器 and 广告 (a later copy destroys itself).</summary>
    static void 保留()
    {
        GameObject 对象 = 物体("服务器", null, Vector3.zero, typeof(保留物体), typeof(服务器), typeof(广告));
        // Every scene builds this object and copies the static values when it is built, which is
        // why Program sets them before the first LoadScene.
        对象.GetComponent<服务器>().服务器IP = 服务器IP;
        对象.GetComponent<服务器>().服务器端口 = 服务器端口;
    }

    public static void 入口()
    {
        保留();
        GameManager 管理 = 物体("GameManager", null, Vector3.zero, typeof(GameManager)).GetComponent<GameManager>();
        物体("UI控制器", null, Vector3.zero, typeof(UI控制器));
        Transform 画布 = 物体("画布", null, Vector3.zero, typeof(RectTransform), typeof(Canvas)).transform;

        版本信息 版本 = 物体("版本信息", 画布, Vector3.zero, typeof(RectTransform), typeof(版本信息)).GetComponent<版本信息>();
        版本.当前版本 = "1.0";
        版本.等待服务器时间 = 5;
        版本.版本号显示 = 文本("版本号", 版本.transform);
        版本.最新版展示 = 文本("最新版", 版本.transform);
        版本.更新内容显示 = 文本("更新内容", 版本.transform);
        版本.花式催更 = 面板("花式催更", 版本.transform);

        GameObject 注册 = 面板("注册页面", 画布);
        注册页面 页面 = 注册.AddComponent<注册页面>();
        页面.玩家名称 = 物体("玩家名称", 注册.transform, Vector3.zero, typeof(RectTransform), typeof(InputField)).GetComponent<InputField>();
        页面.md5输入 = 物体("救援代码输入", 注册.transform, Vector3.zero, typeof(RectTransform), typeof(InputField)).GetComponent<InputField>();
        页面.md5输入.gameObject.SetActive(false);
        // Both fields act on end of edit; the listeners drop the text and call 页面 methods, which
        // read the fields themselves.
        页面.玩家名称.onEndEdit.AddListener(_ => 页面.玩家名输入完成());
        页面.md5输入.onEndEdit.AddListener(_ => 页面.md5校验());
        页面.通过按钮 = 按钮("提交注册", 注册.transform, 页面.提交注册信息按钮);
        页面.找回申请 = 按钮("找回账号", 注册.transform, 页面.提交找回申请);
        页面.返回按钮 = 按钮("返回", 注册.transform, 页面.显示玩家名称, () => 注册.SetActive(false));
        // The md5输入 field and all three buttons start hidden, inside a page that itself starts
        // inactive.
        foreach (GameObject 对象 in new[] { 页面.通过按钮, 页面.找回申请, 页面.返回按钮 }) 对象.SetActive(false);
        页面.未通过显示 = 文本("提示", 注册.transform);
        // MD5显示 lives on its own inactive panel inside the page, so showing the text also takes
        // activating that panel.
        页面.MD5显示 = 文本("救援代码", 面板("救援代码面板", 注册.transform).transform);
        页面.玩家名称显示 = 文本("玩家名称显示", 画布);
        页面.玩家名称显示.gameObject.SetActive(false);
        首次注册名称 首次 = 物体("首次注册名称", 画布, Vector3.zero, typeof(RectTransform), typeof(首次注册名称)).GetComponent<首次注册名称>();
        首次.注册页面 = 注册;
        首次.玩家名 = 文本("玩家名", 首次.transform);
        首次.玩家名.gameObject.SetActive(false);

        GameObject 排行页 = 面板("排行榜页面", 画布);
        关卡排行榜总榜 总榜 = 排行页.AddComponent<关卡排行榜总榜>();
        总榜.内容显示 = 文本("关卡榜内容", 排行页.transform);
        总榜.标题 = 文本("关卡榜标题", 排行页.transform);
        总榜.选择 = 物体("选择关卡", 排行页.transform, Vector3.zero, typeof(RectTransform), typeof(Dropdown)).GetComponent<Dropdown>();
        总榜.选择.onValueChanged.AddListener(_ => 总榜.更改关卡());
        时间排行榜 时间榜 = 物体("时间排行榜", 排行页.transform, Vector3.zero, typeof(RectTransform), typeof(时间排行榜)).GetComponent<时间排行榜>();
        时间榜.显示内容 = 文本("时间榜内容", 时间榜.transform);
        时间榜.标题 = 文本("时间榜标题", 时间榜.transform);
        时间榜.刷新按钮 = 按钮("刷新时间榜", 时间榜.transform, 时间榜.发送请求);
        判断连接 连接 = 物体("判断连接", 画布, Vector3.zero, typeof(判断连接)).GetComponent<判断连接>();
        连接.打开的对象 = 排行页;
        // One click runs 连接.打开页面 first, the method of the 判断连接 that was given this page as 打开的对象,
        // then asks both boards for data through 延迟发送请求.
        按钮("排行榜", 画布, 连接.打开页面, 总榜.延迟发送请求, 时间榜.延迟发送请求);
        按钮("关闭排行榜", 排行页.transform, () => 排行页.SetActive(false));

        GameObject 新游戏 = 按钮("新游戏", 画布, 管理.NewGame);
        // 色彩渐变 works on the button's own Image, between white and (1, 0.8, 0.4), yellow under the
        // pointer, at 速度 0.02.
        色彩渐变 渐变 = 新游戏.AddComponent<色彩渐变>();
        渐变.改变对象 = 新游戏.GetComponent<Image>();
        渐变.起始 = Color.white;
        渐变.结束 = new Color(1, 0.8f, 0.4f);
        渐变.鼠标颜色 = Color.yellow;
        渐变.速度 = 0.02f;
        按钮("继续", 画布, 管理.加载游戏);
        按钮("退出", 画布, 管理.退出游戏);
    }

    public static void 关卡()
    {
        保留();
        GameManager 管理 = 物体("GameManager", null, Vector3.zero, typeof(GameManager)).GetComponent<GameManager>();
        Transform 画布 = 物体("画布", null, Vector3.zero, typeof(RectTransform), typeof(Canvas)).transform;

        // Unlike the bare UI控制器 in 入口, this one is a canvas child with the fields that the level
        // fills in below.
        UI控制器 界面 = 物体("UI控制器", 画布, Vector3.zero, typeof(RectTransform), typeof(UI控制器)).GetComponent<UI控制器>();
        界面.血条 = 物体("血条", 界面.transform, Vector3.zero, typeof(RectTransform));
        foreach (string 格 in new[] { "1", "2", "3" }) 物体(格, 界面.血条.transform, Vector3.zero, typeof(RectTransform), typeof(Image), typeof(Animator));
        界面.游戏结束UI = 面板("游戏结束", 界面.transform);
        // 复活按钮 holds the Text label of the 复活 button, not the button; clicks go to 管理.主角复活.
        界面.复活按钮 = 文本("复活", 按钮("复活按钮", 界面.游戏结束UI.transform, 管理.主角复活).transform);
        按钮("重新开始", 界面.游戏结束UI.transform, 管理.重置场景);
        界面.调试 = 文本("调试", 界面.transform);
        按钮("暂停", 画布, 界面.暂停Game);
        按钮("恢复", 画布, 界面.恢复Game);

        GameObject 旁白 = 物体("旁白", 画布, Vector3.zero, typeof(RectTransform));
        文本("Text", 面板("旁白系统", 旁白.transform).transform);
        // 旁白系统 sits on 旁白, whose child panel "旁白系统" starts inactive and holds a Text named "Text";
        // 字速度 is 12.
        旁白.AddComponent<旁白系统>().字速度 = 12;

        // the player: 玩家 with its feet, beside its two smoke puffs
        Transform 主角 = 物体("主角", null, Vector3.zero).transform;
        // The smoke objects are siblings of 玩家 under 主角, so they don't move with the player.
        foreach (string 烟雾 in new[] { "起跳", "落下" })
        {
            GameObject 对象 = 物体(烟雾, 主角, Vector3.zero, typeof(跳跃烟雾), typeof(SpriteRenderer), typeof(Animator));
            // The event sits at 0.3, the clip's end, so 落地烟雾 is sent on the frame the clip
            // finishes; with no next state, the clip then holds.
            对象.GetComponent<Animator>().AddState("烟雾", 0.3f, null, 0, new AnimationEvent { time = 0.3f, functionName = "落地烟雾" });
            对象.SetActive(false);
        }
        GameObject 玩家 = 物体("玩家", 主角, new Vector3(-8, 0, 0), typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(Animator), typeof(玩家控制), typeof(玩家动画));
        玩家.tag = "玩家";
        玩家.layer = 层("玩家");
        盒子(玩家, 0.8f, 1);
        Animator 玩家动画器 = 玩家.GetComponent<Animator>();
        // Layer 0 starts in 玩家_站立; 起跳 and 落地 send their events on their first frame and last 0.2 s
        // and 0.1 s before moving to 玩家_空中 and 玩家_站立.
        玩家动画器.AddState("玩家_站立");
        玩家动画器.AddState("玩家_起跳", 0.2f, "玩家_空中", 0, new AnimationEvent { time = 0, functionName = "起跳1" });
        玩家动画器.AddState("玩家_空中");
        玩家动画器.AddState("玩家_落地", 0.1f, "玩家_站立", 0, new AnimationEvent { time = 0, functionName = "落地" });
        玩家动画器.AddState("玩家_死亡");
        // Layer 1 rests in 空; 玩家_受伤 plays there for 0.5 s and returns to 空, so being hurt never
        // replaces a layer 0 state.
        玩家动画器.AddState("空", 0, null, 1);
        玩家动画器.AddState("玩家_受伤", 0.5f, "空", 1);
        // From-states stop transitions from refiring: 在地面, held true, leads to 玩家_落地 only from
        // 玩家_空中, and 复活 only leaves 玩家_死亡.
        玩家动画器.AddTransition("跳跃", "玩家_起跳", "玩家_站立");
        玩家动画器.AddTransition("在地面", "玩家_落地", "玩家_空中");
        玩家动画器.AddTransition("死亡", "玩家_死亡");
        玩家动画器.AddTransition("复活", "玩家_站立", "玩家_死亡");
        玩家动画器.AddTransition("受伤", "玩家_受伤", null, 1);
        玩家控制 控制 = 玩家.GetComponent<玩家控制>();
        // The foot sits 0.5 below the player's center, on the bottom edge of its box, which is 1
        // high.
        控制.脚位置 = 物体("脚", 玩家.transform, new Vector3(0, -0.5f, 0)).transform;
        控制.检测图层 = LayerMask.GetMask("地面", "平台");
        控制.检测范围 = 0.1f;
        控制.jumpForce = 12;
        控制.攻击频率 = 1;

        // The bomb template sits under an inactive parent, so the template itself never runs; 控制
        // gets it as 炸弹预制体.
        Transform 预制体 = 面板("预制体", null).transform;
        GameObject 炸弹 = 物体("炸弹", 预制体, Vector3.zero, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Animator), typeof(炸弹));
        炸弹.tag = "炸弹";
        炸弹.layer = 层("炸弹");
        炸弹.GetComponent<CircleCollider2D>().radius = 0.3f;
        Animator 炸弹动画器 = 炸弹.GetComponent<Animator>();
        炸弹动画器.AddState("炸弹_点燃");
        // 爆炸 is sent 0.1 s in and 销毁 at 0.5 s, the end of the clip.
        炸弹动画器.AddState("炸弹_爆炸", 0.5f, null, 0,
            new AnimationEvent { time = 0.1f, functionName = "爆炸" }, new AnimationEvent { time = 0.5f, functionName = "销毁" });
        炸弹动画器.AddState("炸弹_熄灭");
        炸弹 炸弹属性 = 炸弹.GetComponent<炸弹>();
        炸弹属性.伤害 = 1;
        炸弹属性.爆炸时间 = 2;
        炸弹属性.爆炸半径 = 1.5f;
        炸弹属性.爆炸力道 = 5;
        炸弹属性.图层 = LayerMask.GetMask("玩家", "NPC", "炸弹");
        控制.炸弹预制体 = 炸弹;

        Camera 相机 = 物体("Main Camera", null, new Vector3(-8, 0, -10), typeof(Camera), typeof(镜头跟随)).GetComponent<Camera>();
        相机.tag = "MainCamera";
        镜头跟随 跟随 = 相机.GetComponent<镜头跟随>();
        跟随.玩家 = 玩家.transform;
        跟随.相机 = 相机.transform;
        跟随.速度 = 5;
        管理.相机 = 跟随;

        // The ground's box is 1 high at y -1, so its top is at -0.5, exactly where the bottom of
        // the player's box is when the player stands at y 0.
        GameObject 地面 = 物体("地面", null, new Vector3(0, -1, 0), typeof(SpriteRenderer));
        地面.layer = 层("地面");
        盒子(地面, 40, 1);
        GameObject 平台 = 物体("平台", null, new Vector3(-3, 1.5f, 0), typeof(平台));
        平台.layer = 层("平台");
        // The platform's own box is a 2 × 1.2 trigger; the solid part is the 0.2-high child
        // collider, which is also on the 平台 layer that 检测图层 includes.
        盒子(平台, 2, 1.2f, true);
        盒子(物体("碰撞器", 平台.transform, Vector3.zero, typeof(SpriteRenderer)), 2, 0.2f).gameObject.layer = 层("平台");

        敌人 敌人 = 造敌人<敌人>(new Vector3(4, 0, 0), null);
        敌人.目标A = 物体("目标A", null, new Vector3(2, 0, 0)).transform;
        敌人.目标B = 物体("目标B", null, new Vector3(7, 0, 0)).transform;

        GameObject 关卡面板 = 面板("关卡信息", 画布);
        关卡排行榜 排行 = 关卡面板.AddComponent<关卡排行榜>();
        排行.排行榜标题 = 文本("排行榜标题", 关卡面板.transform);
        排行.排行榜内容 = 文本("排行榜内容", 关卡面板.transform);
        排行.关卡信息 = 文本("关卡信息文本", 关卡面板.transform);
        排行.下一关按钮 = 按钮("下一关", 关卡面板.transform, 管理.下一个场景);
        排行.隐藏关卡按钮 = 按钮("隐藏关卡", 关卡面板.transform);
        排行.返回主菜单按钮 = 按钮("返回主菜单", 关卡面板.transform, 管理.返回主菜单);
        GameObject 门对象 = 物体("门", null, new Vector3(12, 0, 0), typeof(SpriteRenderer), typeof(Animator), typeof(门));
        盒子(门对象, 1, 2, true);
        门对象.GetComponent<Animator>().AddState("关门");
        门对象.GetComponent<Animator>().AddState("打开门");
        门 门 = 门对象.GetComponent<门>();
        门.关卡信息UI = 关卡面板.transform;
        门.关卡描述 = "打败敌人,走进门";
        文本("剩余敌人", 画布).gameObject.AddComponent<剩余敌人刷新>();

        // The 存档点 at the origin and the 红心 at x -6 lie between the player's start at x -8 and the
        // enemy at x 4.
        盒子(物体("存档点", null, new Vector3(0, 0, 0), typeof(存档点)), 1, 2, true);
        盒子(物体("红心", null, new Vector3(-6, 0, 0), typeof(SpriteRenderer), typeof(红心)), 0.5f, 0.5f, true);

        RectTransform 摇杆 = 物体("摇杆", 画布, new Vector3(-700, -300, 0), typeof(RectTransform)).GetComponent<RectTransform>();
        面板("触发器", 摇杆);
        操纵杆 操纵 = 摇杆.gameObject.AddComponent<操纵杆>();
        操纵.背景 = 物体("背景", 摇杆, Vector3.zero, typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>();
        // A 200 × 200 background gives 操纵杆 a radius of 100: a drag 50 right of its center reads 水平
        // 0.5.
        操纵.背景.sizeDelta = new Vector2(200, 200);
        操纵.手柄 = 物体("手柄", 操纵.背景, Vector3.zero, typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>();
        管理.移动摇杆UI = 操纵;
        GameObject 跳跃 = 按钮("跳跃", 画布, 控制.跳跃按钮);
        GameObject 攻击 = 按钮("攻击", 画布, 控制.攻击);

        设置UI位置 设置 = 物体("设置UI位置", 画布, Vector3.zero, typeof(RectTransform), typeof(设置UI位置)).GetComponent<设置UI位置>();
        设置.摇杆 = 摇杆;
        设置.跳跃 = 跳跃.GetComponent<RectTransform>();
        设置.攻击 = 攻击.GetComponent<RectTransform>();
        设置.字幕速度 = 物体("字幕速度", 设置.transform, Vector3.zero, typeof(RectTransform), typeof(Slider)).GetComponent<Slider>();
        // 字幕速度 starts at 0.4; the save and cancel buttons sit on the inactive 设置背景 panel.
        设置.字幕速度.value = 0.4f;
        设置.字幕速度显示 = 文本("字幕速度显示", 设置.transform);
        设置.背景图 = 面板("设置背景", 设置.transform);
        按钮("设置", 画布, 设置.设置UI);
        按钮("保存设置", 设置.背景图.transform, 设置.设置完成_保存);
        按钮("取消设置", 设置.背景图.transform, 设置.设置完成_取消);
    }
}
