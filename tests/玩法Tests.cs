/*
 * Plays the example's first level through simulated keys and axes, and reads the player, enemies,
 * bombs and the GameManager singleton after timed frames. The tests cover movement, jumping, bomb
 * cooldown, damage with brief invulnerability, checkpoint and ad revives, bomb chains, and enemy
 * patrol and attack. Health cells are looked up by name and read through their 存活 animator bool.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static 游戏;

public class 玩法Tests
{
    static 玩家控制 玩家 => 找<玩家控制>();
    /// <summary>
    /// Reads one health-cell object, named by its number, through its 存活 animator flag.
    /// </summary>
    static bool 存活(string 格) => 找<Transform>(格).GetComponent<Animator>().GetBool("存活");

    [Fact]
    public void G3_移动转向_跳跃二段跳_烟雾_炸弹冷却_动画参数()
    {
        开始(1);
        Assert.True(玩家.在地面);
        Input.SetAxis("水平", -1);
        运行(0.2f);
        // Moving left turns the player 180 degrees around y.
        Assert.Equal(180, 玩家.transform.eulerAngles.y);
        Input.SetAxis("水平", 1);
        运行(0.5f);
        Assert.Equal(0, 玩家.transform.eulerAngles.y);
        Assert.Equal(5, 玩家.动画器.GetFloat("速度"));
        Input.SetAxis("水平", 0);

        Input.PressKey(KeyCode.Space);
        运行(0.1f);
        Assert.True(玩家.transform.position.y > 0.5f);
        Assert.True(玩家.正在跳 && 玩家.动画器.GetBool("跳跃"));
        Assert.NotNull(GameObject.Find("起跳"));
        Input.PressKey(KeyCode.Space);
        运行(0.05f);
        Input.PressKey(KeyCode.Space);
        运行(0.05f);
        // Two more presses in the air use up the extra jumps, leaving 0.
        Assert.Equal(0, 玩家.多段跳跃);
        运行(1.2f);
        Assert.True(玩家.在地面);
        Assert.Equal(0, 玩家.transform.position.y, 2);
        // GameObject.Find skips inactive objects. The effects are therefore deactivated rather
        // than destroyed, and 落下 is still found below under the player's parent.
        Assert.Null(GameObject.Find("起跳"));
        Assert.Null(GameObject.Find("落下"));
        // The landing effect is placed at the foot position.
        Assert.Equal(玩家.脚位置.position, 玩家.transform.parent.Find("落下").position);

        Input.PressKey(KeyCode.E);
        运行(0.1f);
        Input.PressKey(KeyCode.E);
        运行(0.1f);
        // A second press 0.1 s later is held back by the cooldown, which has passed after one more
        // second.
        Assert.Single(Object.FindObjectsOfType<炸弹>());
        运行(1);
        Input.PressKey(KeyCode.E);
        运行(0.1f);
        Assert.Equal(2, Object.FindObjectsOfType<炸弹>().Length);
    }

    [Fact]
    public void G4_受伤_血条_死亡_三次存档点复活_再用广告复活()
    {
        开始(1);
        Assert.False(UnityEngine.Advertisements.Advertisement.testMode);
        玩家.命中(1);
        Assert.Equal(2, 玩家.生命);
        Assert.False(存活("3"));
        Assert.True(存活("2"));
        运行(0.1f);
        玩家.命中(1);
        // A hit 0.1 s after the last one does no damage.
        Assert.Equal(2, 玩家.生命);
        运行(0.6f);

        // Walking onto the checkpoint at x = 0 removes it and sets the revive point there.
        玩家.transform.position = new Vector3(0, 0, 0);
        运行(0.1f);
        Assert.Null(GameObject.Find("存档点"));
        Assert.Equal(Vector3.zero, GameManager.实例化.复活点);
        for (int 次 = 3; 次 >= 0; 次--)
        {
            玩家.transform.position = new Vector3(-5, 0, 0);
            玩家.命中(5);
            运行(0.1f);
            Assert.True(GameManager.实例化.游戏结束);
            Assert.False(存活("1"));
            // Three checkpoint revives count down, for example (3) then 2 left; then only the ad
            // revive is offered.
            Assert.Equal(次 > 0 ? $"存档点复活({次})" : "广告复活", 文本("复活"));
            点击("复活按钮");
            Assert.False(GameManager.实例化.游戏结束);
            Assert.Null(GameObject.Find("游戏结束"));
            Assert.Equal(3, 玩家.生命);
            Assert.Equal(0, 玩家.transform.position.x, 1);
            // The count stays at 0 once the ad revive is used.
            Assert.Equal(System.Math.Max(次 - 1, 0), GameManager.实例化.复活次数);
        }
    }

    [Fact]
    public void G5_引信_爆炸推开伤人_重燃熄灭的炸弹_镜头抖动_熄灭的不炸()
    {
        开始(1);
        GameObject 预制体 = 玩家.炸弹预制体;
        炸弹 炸弹 = Object.Instantiate(预制体, new Vector3(3, 0, 0), Quaternion.identity).GetComponent<炸弹>();
        炸弹 熄灭的 = Object.Instantiate(预制体, new Vector3(3.5f, 0, 0), Quaternion.identity).GetComponent<炸弹>();
        炸弹 远处的 = Object.Instantiate(预制体, new Vector3(-12, 0, 0), Quaternion.identity).GetComponent<炸弹>();
        敌人 敌人 = 找<敌人>();
        敌人.生命 = 3;
        敌人.transform.position = new Vector3(4, 0, 0);
        运行(0.1f);
        熄灭的.熄灭炸弹();
        远处的.熄灭炸弹();
        // An extinguished bomb moves to the NPC layer.
        Assert.Equal(LayerMask.NameToLayer("NPC"), 熄灭的.gameObject.layer);
        Vector3 镜头 = Camera.main.transform.position;
        运行(1.85f);
        Assert.True(炸弹.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("炸弹_点燃"));
        运行(0.2f);
        // The blast at x = 3 takes 1 of 3 health from the enemy at x = 4 and knocks it away.
        Assert.Equal(2, 敌人.生命);
        Assert.True(敌人.GetComponent<Rigidbody2D>().velocity.magnitude > 1);
        // The blast relights the nearby extinguished bomb and returns it to the 炸弹 layer.
        Assert.True(熄灭的.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("炸弹_点燃"));
        Assert.Equal(LayerMask.NameToLayer("炸弹"), 熄灭的.gameObject.layer);
        Assert.NotEqual(镜头.y, Camera.main.transform.position.y);
        运行(0.5f);
        Assert.True(炸弹 == null);
        运行(3);
        Assert.True(熄灭的 == null);
        // The far bomb at x = −12 is outside the blast and stays out.
        Assert.True(远处的 != null);
        Assert.True(远处的.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("炸弹_熄灭"));
    }

    [Fact]
    public void G6_巡逻_警示_追击攻击玩家_受伤死亡_最后一个死了门开()
    {
        开始(1);
        敌人 敌人 = 找<敌人>();
        运行(1.2f);
        Assert.Same(敌人.目标B, 敌人.当前目标点);
        Assert.True(敌人.transform.position.x > 4);
        Assert.Equal(1, 敌人.动画状态);

        // Putting the player 2.5 units away makes the enemy notice, switch its target and enter
        // state 2.
        玩家.transform.position = new Vector3(敌人.transform.position.x - 2.5f, 0, 0);
        运行(0.1f);
        Assert.NotNull(GameObject.Find("警示"));
        Assert.Same(玩家.transform, 敌人.当前目标点);
        Assert.Equal(2, 敌人.动画状态);
        运行(0.6f);
        Assert.Null(GameObject.Find("警示"));
        运行(0.5f);
        Assert.Equal(2, 玩家.生命);
        运行(1);
        Assert.Equal(1, 玩家.生命);

        敌人.命中(0.5f);
        Assert.Equal(0.5f, 敌人.生命);
        // The door's collider stays off while any enemy is left.
        Assert.False(GameObject.Find("门").GetComponent<BoxCollider2D>().enabled);
        敌人.命中(1);
        运行(0.1f);
        Assert.True(敌人.死亡);
        Assert.Empty(GameManager.实例化.敌人集合);
        Assert.True(GameObject.Find("门").GetComponent<BoxCollider2D>().enabled);
        Assert.True(GameObject.Find("门").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("打开门"));
        Assert.Equal("敌人清除,门已打开!", 文本("剩余敌人"));
        玩家.transform.position = 敌人.transform.position + new Vector3(-3, 0, 0);
        运行(0.5f);
        玩家.transform.position = 敌人.transform.position;
        运行(0.5f);
        // A dead enemy deals no more damage, even on contact.
        Assert.Equal(1, 玩家.生命);
    }
}
