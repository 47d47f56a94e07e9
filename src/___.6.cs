/*
 * Key card: its child "边框" sprite is tinted with 边框颜色. On player contact it adds 添加权限 to the
 * global condition list and destroys itself, or stays in place if that condition is already
 * present.
 */
using UnityEngine;

public class 钥匙卡 : MonoBehaviour
    {
    public Color 边框颜色;

    private SpriteRenderer 边框渲染;

    public string 添加权限;
    private void Awake()
        {
        边框渲染 = transform.Find("边框").GetComponent<SpriteRenderer>();
        边框渲染.color = 边框颜色;
        }
    private void OnTriggerEnter2D(Collider2D collision)
        {
        if (collision.tag != "玩家")
            {
            return;
            }
        if (!旁白系统.实例化.触发条件.Contains(添加权限))
            {
            旁白系统.实例化.触发条件.Add(添加权限);
            Destroy(gameObject);
            }
        }


    }
