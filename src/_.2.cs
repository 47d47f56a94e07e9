/*
 * Level-exit door. It starts with its collider off, and 打开门 plays the opening animation and
 * enables the trigger. While the player stands in the trigger, the game is paused and the
 * completion time is rounded. The time is stored as a local best and sent to the leaderboard
 * server, and the info panel is filled for a last, hidden or next level. Start registers the door
 * with GameManager and wires the panel's hidden-level button to load 前往的关卡.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using jaltalia.工具库;


public class 门 : MonoBehaviour
{
    private Animator 动画器;
    private BoxCollider2D 碰撞;
    public bool 自定义关卡;
    public int 前往的关卡;
    private float 开始时间;
    [TextArea(3, 5)]
    public string 关卡描述;



    public Transform 关卡信息UI;
    private 关卡排行榜 关卡UI;

    private float 通关时长;

    // Start is called before the first frame update
    void Start()
    {
        动画器 = GetComponent<Animator>();
        碰撞 = GetComponent<BoxCollider2D>();
        // The collider stays disabled until 打开门 runs, so the trigger cannot fire before the door
        // is opened.
        碰撞.enabled = false;
        关卡UI = 关卡信息UI.GetComponent<关卡排行榜>();
        关卡UI.隐藏关卡按钮.GetComponent<Button>().onClick.AddListener(进入特定关卡);
        GameManager.实例化.门赋值(this);
        // The level timer starts when this Start runs, and 通关时长 is measured from here.
        开始时间 = Time.time;
    }

    /// <summary>
    /// 打开门
    /// </summary>
    public void 打开门()
    {
        动画器.Play("打开门");
        碰撞.enabled = true;
    }

    public void 进入特定关卡()
    {
        GameManager.实例化.切换场景(前往的关卡);
    }
    /// <summary>
    /// 保存游戏通关记录
    /// </summary>
    /// <param name="通关时间">通关时间</param>
    /// <returns>数值不为-1,说明保存成功,回传刚刚保存的数值</returns>
    public float 保存最佳通关记录(float 通关时间)
    {
        // There is one PlayerPrefs key per scene build index, so scene 3 uses 通关记录_3.
        string 关卡名称 = $"通关记录_{SceneManager.GetActiveScene().buildIndex}";

        if (PlayerPrefs.HasKey(关卡名称))
        {
            
            if (通关时间 < PlayerPrefs.GetFloat(关卡名称))
            {
                PlayerPrefs.SetFloat(关卡名称, 通关时间);
            }
        }
        else
        {
            PlayerPrefs.SetFloat(关卡名称, 通关时间);
        }

        // Returns the stored best, which may be an older, lower time than 通关时间. For example, a
        // best of 12.5 and a new 14.0 leaves and returns 12.5.
        return PlayerPrefs.GetFloat(关卡名称);
    }


    private void OnTriggerStay2D(Collider2D collision)
    {
        //进入门
        if (collision.tag=="玩家")
        {
            // A time scale of 0 pauses the game while the result panel is shown.
            Time.timeScale = 0;
            float 记录最佳;
            // Custom levels record no time and report a best of 0.
            if (自定义关卡)
                记录最佳 = 0;
            else
            {
                通关时长 = Time.time - 开始时间;
                // Truncates to two decimals: 12.3456 s becomes 1234, then 12.34.
                int 缩小 = (int)(通关时长 * 100);
                通关时长 = 缩小 / 100f;
                记录最佳 = 保存最佳通关记录(通关时长);
                // Any exception from the leaderboard request is swallowed, so a failed send does
                // not stop the panel from opening.
                try
                {
                    服务器.实例化.发送排行榜信息请求(PlayerPrefs.GetString("玩家名称"), 通关时长,
                       SceneManager.GetActiveScene().buildIndex);
                }
                catch
                {

                }

            }

            //如果是本关卡是最后一关
            if (SceneManager.GetActiveScene().buildIndex==GameManager.实例化.场景总数-1)
            {
                关卡信息UI.gameObject.SetActive(true);
                关卡UI.最后一关介绍(SceneManager.GetActiveScene().buildIndex, 通关时长 ,记录最佳, 关卡描述);
            }
            else
            {
                if (自定义关卡)
                {
                    关卡信息UI.gameObject.SetActive(true);
                    关卡UI.隐藏关卡介绍(SceneManager.GetActiveScene().buildIndex , 关卡描述);
                    // Returns early so the hidden-level panel is not replaced by the next-level
                    // one below.
                    return;
                }

                关卡信息UI.gameObject.SetActive(true);
                关卡UI.下一关介绍(SceneManager.GetActiveScene().buildIndex, 通关时长, 记录最佳, 关卡描述);
            }
        }
    }

}
