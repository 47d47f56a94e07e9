/*
 * One spike of a 尖刺陷阱: it damages a player or NPC it hits. It is deactivated on any contact not
 * tagged 陷阱, or once farther than 射程 from its start. Each deactivation adds one to the parent's
 * 阵亡数量.
 */
using UnityEngine;
using jaltalia.工具库;
public class 尖刺触发器 : MonoBehaviour
{
    public int 伤害;
    public float 射程;
    private 尖刺陷阱 父级;
    private Vector3 起始坐标;
    void Awake()
    {
        父级 = transform.parent.transform.GetComponent<尖刺陷阱>();
        // Awake runs once, so this start point is not refreshed when the trap moves the spike
        // back.
        起始坐标 = transform.position;
    }


    private void 销毁()
    {
        // The active check stops one spike being counted twice, for example when the player branch
        // and the final call below both reach here.
        if (gameObject.activeSelf)
        {
            父级.阵亡数量++;
            gameObject.SetActive(false);
        }

        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("陷阱触发器");
        if (collision.tag == "玩家")
        {
            collision.GetComponent<攻击>().命中(伤害);
            销毁();
        }else if (collision.tag == "NPC")
        {
            collision.GetComponent<攻击>().命中(伤害);
            销毁();
        }
        else if (collision.tag == "陷阱")
        {
            return;
        }
        销毁();
    }



    private void Update()
    {
        if (jaltalia.工具库.U3D空间计算.空间计算.相距(transform.position, 起始坐标) > 射程)
        {
            销毁();
        }
    }
}
