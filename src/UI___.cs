/*
 * Singleton UI that shows the three-heart health bar and the game-over panel. It finds the heart
 * Animators once in Awake and keeps them in static fields, so the static 刷新生命值 can be called
 * without an instance. Both methods swallow any exception, so missing objects leave the display
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI控制器 : MonoBehaviour
{
    public static UI控制器 实例化;

    public GameObject 血条;
    public GameObject 游戏结束UI;
    public Text 复活按钮;
    public Text 调试;



    /// <summary>
    /// These Animators are static and shared by every instance; each Awake, including a
    /// duplicate's, overwrites them with its own 血条 children.
    /// </summary>
    static Animator 第一格血条动画器;
    static Animator 第二格血条动画器;
    static Animator 第三格血条动画器;
    private void Awake()
    {

        if (实例化 == null)
        {

            实例化 = this;
        }
        else
        {

            Destroy(gameObject);
        }

        // The hearts are looked up as children named "1", "2" and "3" under 血条.
        try
        {
            第一格血条动画器 = 血条.transform.Find("1").GetComponent<Animator>();
            第二格血条动画器 = 血条.transform.Find("2").GetComponent<Animator>();
            第三格血条动画器 = 血条.transform.Find("3").GetComponent<Animator>();
        }
        catch
        {

            
        }
        
    }

    public static void 刷新生命值(int 当前生命)
    {
        
        try
        {
            // Sets one "存活" bool per heart: for 2, hearts one and two are on and heart three is
            // off. Values outside 0 to 3 change nothing.
            switch (当前生命)
            {
                case 0:
                    第一格血条动画器.SetBool("存活", false);
                    第二格血条动画器.SetBool("存活", false);
                    第三格血条动画器.SetBool("存活", false);
                    break;
                case 1:
                    第一格血条动画器.SetBool("存活", true);
                    第二格血条动画器.SetBool("存活", false);
                    第三格血条动画器.SetBool("存活", false);

                    break;
                case 2:
                    第一格血条动画器.SetBool("存活", true);
                    第二格血条动画器.SetBool("存活", true);
                    第三格血条动画器.SetBool("存活", false);

                    break;
                case 3:
                    第一格血条动画器.SetBool("存活", true);
                    第二格血条动画器.SetBool("存活", true);
                    第三格血条动画器.SetBool("存活", true);

                    break;

                default:
                    break;
            }
        }
        catch
        {

            
        }
        
    }

    public void 暂停Game()
    {
        Time.timeScale = 0;
    }

    public void 恢复Game()
    {
        Time.timeScale = 1;
    }

    public void 游戏结束(bool 状态)
    {
        try
        {
            游戏结束UI.SetActive(状态);
            if (状态)
            {
                // At 0 revives left the button reads "广告复活"; with 2 left it reads "存档点复活(2)".
                if (GameManager.实例化.复活次数 == 0)
                {
                    复活按钮.text = string.Format("广告复活");
                }
                else
                {
                    复活按钮.text = string.Format("存档点复活({0})", GameManager.实例化.复活次数);
                }

            }
        }
        catch
        {

            
        }
       
    }
}
