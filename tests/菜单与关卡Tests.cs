/*
 * Drives the start menu and scene changes, checking which scene loads and what PlayerPrefs keeps.
 * Restarting with the same persistent data folder stands in for relaunching the app.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static 游戏;

public class 菜单与关卡Tests
{
    [Fact]
    public void G1_新游戏_继续_退出()
    {
        开始();
        PlayerPrefs.SetInt("场景序列号", 2);
        PlayerPrefs.SetFloat("玩家生命", 1);
        点击("新游戏");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.False(PlayerPrefs.HasKey("场景序列号"));
        // A new game wipes the saved scene and starts at full health.
        Assert.Equal(3, 找<玩家控制>().生命);

        开始();
        PlayerPrefs.SetInt("场景序列号", 2);
        Application.Quit();
        // Reusing the folder keeps the saved scene index 2 across restart, so continue opens 关卡2.
        开始(存档: Application.persistentDataPath);
        点击("继续");
        Assert.Equal("关卡2", SceneManager.GetActiveScene().name);
        开始();
        点击("继续");
        // With no save, continue opens scene 1.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        开始();
        bool 退出 = false;
        System.Action 监听 = () => 退出 = true;
        Application.quitting += 监听;
        点击("退出");
        Application.quitting -= 监听;
        Assert.True(退出);
    }

    [Fact]
    public void G2_下一关_返回主菜单_重启后读回存档_单例换成新场景的()
    {
        开始(1);
        GameManager 旧 = GameManager.实例化;
        服务器 服务 = 服务器.实例化;
        找<玩家控制>().生命 = 2;
        GameManager.实例化.下一个场景();
        运行(0.1f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.NotSame(旧, GameManager.实例化);
        // The old manager is destroyed on load while the server object carries over.
        Assert.True(旧 == null);
        Assert.Same(服务, 服务器.实例化);
        Assert.True(服务器.实例化 != null);
        Assert.Equal(2, 找<玩家控制>().生命);

        // Going past the last level only logs a message.
        string 日志 = 控制台(() => GameManager.实例化.下一个场景());
        Assert.Contains("通关了", 日志);

        GameManager.实例化.切换场景(1);
        运行(0.1f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // Switching back to scene 1 leaves the saved index at 3.
        Assert.Equal(3, PlayerPrefs.GetInt("场景序列号"));
        找<玩家控制>().命中(5);
        运行(0.1f);
        点击("重新开始");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(3, 找<玩家控制>().生命);
        GameManager.实例化.返回主菜单();
        运行(0.1f);
        Assert.Equal("入口", SceneManager.GetActiveScene().name);
        Assert.Same(服务, 服务器.实例化);

        PlayerLoop.Reset();
        Assert.Equal(1, PlayerPrefs.GetInt("场景序列号"));
        Assert.Equal(3, PlayerPrefs.GetFloat("玩家生命"));
        PlayerPrefs.DeleteAll();
        // With nothing saved, loading health gives 3.
        Assert.Equal(3, new GameObject("管理").AddComponent<GameManager>().加载生命());
    }
}
