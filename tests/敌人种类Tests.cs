/*
 * Builds enemies inside the example's level and checks their skills against real bombs from the
 * player's prefab. Each test runs frames with 运行 or 直到 and reads position, scale, parenting, body
 * type and animator state afterwards. Skill states come from a stub animator whose events call the
 * enemy's methods by name.
 */
using UnityEngine;
using Xunit;
using static 游戏;

public class 敌人种类Tests
{
    /// <summary>
    /// Gives every enemy patrol targets one unit to each side. When 技能状态 is given, it adds a
    /// 0.4-second state ending in 跑, entered on the 技能 transition, carrying the given events.
    /// </summary>
    static T 造<T>(Vector3 位置, Transform 父级 = null, string 技能状态 = null, params AnimationEvent[] 事件) where T : 敌人
    {
        T 敌人 = 场景搭建.造敌人<T>(位置, 父级);
        敌人.目标A = 物体("A", 位置 + Vector3.left).transform;
        敌人.目标B = 物体("B", 位置 + Vector3.right).transform;
        if (技能状态 != null)
        {
            敌人.GetComponent<Animator>().AddState(技能状态, 0.4f, "跑", 0, 事件);
            敌人.GetComponent<Animator>().AddTransition("技能", 技能状态);
        }
        return 敌人;
    }

    static AnimationEvent 事件(float 时间, string 方法) => new AnimationEvent { time = 时间, functionName = 方法 };
    /// <summary>
    /// Copies the player's bomb prefab so enemies react to a real bomb.
    /// </summary>
    static 炸弹 放炸弹(float x) => Object.Instantiate(找<玩家控制>().炸弹预制体, new Vector3(x, 0, 0), Quaternion.identity).GetComponent<炸弹>();

    [Fact]
    public void G7_鱼吃炸弹长大_吃过上限死了吐出来()
    {
        鱼 鱼 = null;
        搭建(() =>
        {
            鱼 = 造<鱼>(new Vector3(-15, 0, 0), null, "鱼_吃", 事件(0.1f, "吃炸弹"));
            鱼.体积增幅 = new Vector3(0.2f, 0.2f, 0);
            鱼.速度增幅 = 1;
            鱼.死亡吐炸弹力道 = 2;
        }, 关卡: true);
        鱼.炸弹 = 找<玩家控制>().炸弹预制体;
        炸弹 炸弹 = 放炸弹(-13.5f);
        运行(1.2f);
        // The eaten bomb is destroyed; Unity's == reports it as null.
        Assert.True(炸弹 == null);
        // One bomb adds 0.2 to a scale of 1, giving 1.2.
        Assert.Equal(1.2f, 鱼.transform.localScale.x, 3);
        Assert.Equal(2.5f, 鱼.speed, 3);
        Assert.True(鱼.死亡);
        炸弹 吐出 = Object.FindObjectOfType<炸弹>();
        Assert.NotNull(吐出);
        // The spat bomb is pushed clear of the fish's body.
        Assert.True(Mathf.Abs(吐出.transform.position.x - 鱼.transform.position.x) > 0.5f);
    }

    [Fact]
    public void G7_蓝胖子捡起炸弹再扔出去()
    {
        蓝胖子 胖子 = null;
        Transform 根 = null;
        搭建(() =>
        {
            根 = 物体("敌人根", Vector3.zero).transform;
            胖子 = 造<蓝胖子>(new Vector3(-15, 0, 0), 场景搭建.物体("敌人们", 根, Vector3.zero).transform, "蓝胖子_捡", 事件(0.1f, "捡起炸弹"), 事件(0.3f, "扔炸弹"));
            胖子.炸弹位置 = 场景搭建.物体("炸弹位置", 胖子.transform, new Vector3(0, 0.8f, 0)).transform;
            胖子.扔炸弹力道 = 5;
        }, 关卡: true);
        炸弹 炸弹 = 放炸弹(-14);
        直到(() => 胖子.有炸弹);
        // While held, the bomb rides on 炸弹位置 as a kinematic body.
        Assert.Same(胖子.炸弹位置, 炸弹.transform.parent);
        Assert.Equal(RigidbodyType2D.Kinematic, 炸弹.GetComponent<Rigidbody2D>().bodyType);
        直到(() => !胖子.有炸弹);
        // When thrown, the bomb moves to 根, two levels above the enemy, and becomes dynamic again.
        Assert.Same(根, 炸弹.transform.parent);
        Assert.Equal(RigidbodyType2D.Dynamic, 炸弹.GetComponent<Rigidbody2D>().bodyType);
        Assert.True(炸弹.GetComponent<Rigidbody2D>().velocity.y > 3);
    }

    [Fact]
    public void G7_踢腿怪踢飞玩家_黄瓜怪吹灭炸弹_海盗头子逃跑()
    {
        黄瓜怪 黄瓜 = null;
        海盗头子 海盗 = null;
        搭建(() =>
        {
            造<踢腿怪>(new Vector3(-7, 0, 0)).攻击距离 = 2;
            黄瓜 = 造<黄瓜怪>(new Vector3(15, 0, 0), null, "黄瓜怪_吹", 事件(0.1f, "熄灭炸弹"));
            海盗 = 造<海盗头子>(new Vector3(-15, 0, 0));
            海盗.渲染 = 海盗.GetComponent<SpriteRenderer>();
            海盗.GetComponent<Animator>().AddState("空", 0, null, 1);
            海盗.GetComponent<Animator>().AddState("逃跑", 1, "空", 1);
        }, 关卡: true);
        运行(0.2f);
        // The kicker, two units of attack range from its spot, has launched the player upward.
        Assert.True(找<玩家控制>().transform.position.y > 1);

        炸弹 炸弹 = 放炸弹(14);
        运行(3);
        // A blown-out bomb stays in the scene instead of exploding.
        Assert.True(炸弹 != null);
        Assert.True(炸弹.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("炸弹_熄灭"));

        海盗.当前目标点 = 炸弹.transform;
        float x = 海盗.transform.position.x;
        海盗.GetComponent<Animator>().Play("逃跑", 1);
        海盗.技能函数();
        // In the 逃跑 state on layer 1, the skill moves the pirate to lower x and flips the sprite.
        Assert.True(海盗.transform.position.x < x);
        Assert.True(海盗.渲染.flipX);
        海盗.GetComponent<Animator>().Play("空", 1);
        海盗.技能函数();
        Assert.False(海盗.渲染.flipX);
        海盗.翻转true();
        Assert.True(海盗.渲染.flipX);
    }
}
