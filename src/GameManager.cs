/*
 * Singleton hub for the level loop: it tracks live enemies and opens the exit when none remain,
 * revives the player from free revives or an ad, and moves between scenes while saving progress in
 * PlayerPrefs. Scene changes call 服务器.实例化.解析重置 and 广告.实例化.重置完成事件 before loading. 玩家赋值 and 门赋值 must
 * run before anything that reads 玩家 or 出口.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    private 玩家控制 玩家;
    public 镜头跟随 相机;
    public 门 出口;
    public 操纵杆 移动摇杆UI;
    public int 场景总数;

    public static GameManager 实例化;

    public List<敌人> 敌人集合 = new List<敌人>();

    [Header("复活相关")]
    public bool 游戏结束;
    public Vector3 复活点;

    public int 复活次数 = 3;
    private void Awake()
    {


        // The first instance becomes 实例化 and later ones destroy their GameObject, though Awake
        // still runs to the end for them.
        if (实例化 == null)
        {

            实例化 = this;
        }
        else
        {

            Destroy(gameObject);
        }

        场景总数 = SceneManager.sceneCountInBuildSettings;
    }


    private void Start()
    {
        Time.timeScale = 1;
        // 主角复活_0 is handed to 广告.实例化 so the ad code can trigger a revive after 复活次数 has run out.
        广告.实例化.添加完成事件(主角复活_0);


    }
    private void Update()
    {
        // Runs every frame, so the game-over panel always matches the 游戏结束 flag.
        UI控制器.实例化.游戏结束(游戏结束);
    }
    /// <summary>
    /// Restores 3 health, clears the death flag, redraws the hearts and moves the player back to
    /// 复活点 with the revive animation.
    /// </summary>
    void 主角复活_0()
    {
        游戏结束 = false;
        玩家.生命 = 3;
        玩家.死亡 = false;

        UI控制器.刷新生命值((int)玩家.生命);
        玩家.transform.position = 复活点;
        玩家.动画器.SetTrigger("复活");
    }

    public void 主角复活()
    {
       
        // Free revives are spent first, for example 3, 2, 1; at 0 an ad is played.
        if (复活次数 > 0)
        {
            主角复活_0();
            复活次数--;
        }
        else
        {
            广告.实例化.播放广告();
        }
       
    }


    public void 玩家赋值(玩家控制 玩家)
    {
        this.玩家 = 玩家;
        
    }
    public void 门赋值(门 门)
    {
        出口 = 门;
        StartCoroutine(检测敌人());
    }


    /// <summary>
    /// Waits one frame before checking, so enemies that call 添加敌人 in the same frame are counted;
    /// with an empty list the door opens at once.
    /// </summary>
    IEnumerator 检测敌人()
    {
        yield return null;
        if (敌人集合.Count == 0)
        {
            出口.打开门();

        }

    }

    public void 添加敌人(敌人 类)
    {
        敌人集合.Add(类);
    }

    public void 移除敌人(敌人 类)
    {
        敌人集合.Remove(类);
        // The door opens when the last enemy is removed, and again on any later call while the
        // list is empty.
        if (敌人集合.Count == 0)
        {

            出口.打开门();
        }

       
    }

    public void NewGame()
    {
        if (PlayerPrefs.HasKey("场景序列号"))
        {

            PlayerPrefs.DeleteKey("场景序列号");
        }

        if (PlayerPrefs.HasKey("玩家生命"))
        {

            PlayerPrefs.DeleteKey("玩家生命");
        }


        服务器.实例化.解析重置();
        广告.实例化.重置完成事件();
        SceneManager.LoadScene(1);


    }


    public void 加载游戏()
    {
        if (PlayerPrefs.HasKey("场景序列号"))
        {
            服务器.实例化.解析重置();
            广告.实例化.重置完成事件();
            SceneManager.LoadScene(PlayerPrefs.GetInt("场景序列号"));
        }
        else
        {
            NewGame();
        }

    }

    public void 返回主菜单()
    {
        // Stores the current index, so 加载游戏 restarts this level, whereas 保存数据 stores the next one.
        PlayerPrefs.SetInt("场景序列号", SceneManager.GetActiveScene().buildIndex);
        PlayerPrefs.SetFloat("玩家生命", 玩家.生命);
        PlayerPrefs.Save();
        SceneManager.LoadScene("入口");
    }



    public void 重置场景()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        服务器.实例化.解析重置();
        广告.实例化.重置完成事件();
        PlayerPrefs.DeleteKey("玩家生命");

    }

    public void 切换场景(int 序号)
    {
        保存数据();
        服务器.实例化.解析重置();
        广告.实例化.重置完成事件();
        SceneManager.LoadScene(序号);
    }

    public void 下一个场景()
    {
        int 对象 = SceneManager.GetActiveScene().buildIndex + 1;
        // With 5 scenes in the build and active index 4, 对象 is 5, which is not below 5, so 通关函数
        // runs.
        if(场景总数 > 对象)
        {
            保存数据();
            
            服务器.实例化.解析重置();
            广告.实例化.重置完成事件();
            SceneManager.LoadScene(对象);
        }
        else 
        {
            通关函数();
        }
    }

    public void 通关函数()
    {
        Debug.Log("通关了");
    }

    public void 退出游戏()
    {
        Application.Quit();
    }

    public float 加载生命()
    {
        // Returns 3 when nothing is saved and writes that default back.
        if (!PlayerPrefs.HasKey("玩家生命"))
        {
            PlayerPrefs.SetFloat("玩家生命",3);
        }
        return PlayerPrefs.GetFloat("玩家生命");
        
    }

    public void 保存数据()
    {
        PlayerPrefs.SetFloat("玩家生命", 玩家.生命);
        // Saves the index after the active one, so a later 加载游戏 from level 2 opens level 3.
        PlayerPrefs.SetInt("场景序列号", SceneManager.GetActiveScene().buildIndex + 1 );
        PlayerPrefs.Save();
    }
}
