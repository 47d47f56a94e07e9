/*
 * Keeps the first instance alive across scene loads and destroys later copies, so only one of
 * these objects exists after scenes load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class 保留物体 : MonoBehaviour
{
    /// <summary>
    /// 静态加载,防止生成额外的物体
    /// </summary>
    public static 保留物体 静态加载;
    /// <summary>
    /// 当前物体
    /// </summary>
    private GameObject 当前物体;
    void Awake()
    {
        当前物体 = gameObject;
        if (静态加载 == null)
        {
            DontDestroyOnLoad(当前物体);
            静态加载 = this;
        }
        else if(静态加载!=null)
        {
            Destroy(当前物体);
        }
    }

    /// <summary>
    /// Destroys the kept object when other code asks for it.
    /// </summary>
    public void DestroyThis()
    {
        if (当前物体!=null)
        {
            Destroy(this.gameObject);
        }
    }
}
