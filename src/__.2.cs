/*
 * Fused bomb: after 爆炸时间 seconds it plays its explosion animation unless it has been put out. 爆炸
 * then pushes, relights or damages whatever lies within 爆炸半径 on 图层. 熄灭炸弹 and 激活炸弹 switch it
 * between dormant and lit, moving it between the NPC and 炸弹 layers.
 */
using UnityEngine;

public class 炸弹 : MonoBehaviour
{
    private Animator 动画;
    private Collider2D 碰撞体;
    private Rigidbody2D 刚体;
    [Header("炸弹属性")]
    public float 伤害;
    public float 爆炸时间;
    public float 爆炸半径;
    public float 爆炸力道;
    private float startTime;
    public LayerMask 图层;
    bool 熄灭状态;
    private void Start()
    {
        动画 = GetComponent<Animator>();
        startTime = Time.time;
        碰撞体 = GetComponent<Collider2D>();
        刚体 = GetComponent<Rigidbody2D>();
    }
    private void Update()
    {

        // A dormant bomb never explodes on its own, however long ago startTime was.
        if (!动画.GetCurrentAnimatorStateInfo(0).IsName("炸弹_熄灭") && Time.time >= startTime + 爆炸时间)
        {
            动画.Play("炸弹_爆炸");
        }
        
    }
    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, 爆炸半径);
    }
    public void 爆炸()
    {
        碰撞体.enabled = false;
        Collider2D[] colliders2Ds = jaltalia.工具库.物理检测.物理检测2D.圆形碰撞检测All(transform.position, 爆炸半径,图层);
        刚体.gravityScale = 0;
        foreach (Collider2D i in colliders2Ds)
        {
            // 方向 points from the target to the bomb, so -方向 pushes away from the bomb. A body one
            // unit to the right gets (1,1)*爆炸力道. Distance is not normalised, so farther bodies get
            // a larger push.
            Vector3 方向 =transform.position-i.transform.position;
            Rigidbody2D rb = i.GetComponent<Rigidbody2D>();
            if (rb!=null)
            {
                rb.AddForce((-方向+Vector3.up)*爆炸力道,ForceMode2D.Impulse);
            }
            if (i.CompareTag("炸弹"))
            {
               
                炸弹 炸弹 = i.transform.GetComponent<炸弹>();
                if (炸弹.动画.GetCurrentAnimatorStateInfo(0).IsName("炸弹_熄灭"))
                {
                  
                    炸弹.激活炸弹();
                }
            }
            if (i.CompareTag("玩家")||i.CompareTag("NPC"))
            {
                i.GetComponent<攻击>().命中(伤害);
            }
        }
        GameManager.实例化.相机.抖动(0.1f, 0.4f, 0.5f);
    }
    public void 销毁()
    {
        Destroy(gameObject);
    }
    public void 熄灭炸弹()
    {
        动画.Play("炸弹_熄灭");
        gameObject.layer = LayerMask.NameToLayer("NPC");
    }
    
    public void 激活炸弹()
    {
        
        动画.Play("炸弹_点燃");
        gameObject.layer=LayerMask.NameToLayer("炸弹");
        // Resetting the fuse clock gives a relit bomb the full 爆炸时间 again.
        startTime = Time.time;
    }
}
