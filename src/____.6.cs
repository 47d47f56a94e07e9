/*
 * Player controller. Update sets the Animator's 死亡 flag and reads the jump and E keys; FixedUpdate
 * checks the ground, moves, and applies a pending jump. The 跳 flag carries a jump request from
 * Update or 跳跃按钮 into the next FixedUpdate. Start loads health from GameManager, registers itself
 * there and records the respawn point. Once 死亡 is set, movement stops and 游戏结束 is raised on each
 * physics step.
 */
using UnityEngine;

public class 玩家控制 : MonoBehaviour, 攻击
{  
    #region 成员
    private Rigidbody2D rb;
    private Transform 起跳;
    private Transform 落地object;
    public float speed=5;
    public float jumpForce;
    public Animator 动画器;
    [Header("状态")]
    public bool 在地面;
    public bool 跳;
    public bool 正在跳;
    public float 检测范围=0.2f;
    public int 多段跳跃;
    public int 连跳上限=2;
    [Header("状态检测条件")]
    public Transform 脚位置;
    public LayerMask 检测图层;
    [Header("炸弹")]
    public GameObject 炸弹预制体;
    public float 攻击时间;
    public float 攻击频率;
    [Header("生命")]
    public float 生命;
    public bool 死亡;
    #endregion
   private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // 起跳 and 落下 must be children of this object's parent.
        起跳 = transform.parent.Find("起跳");
        落地object = transform.parent.Find("落下");
        动画器 = GetComponent<Animator>();
        生命 = GameManager.实例化.加载生命();
        UI控制器.刷新生命值((int)生命);
        GameManager.实例化.玩家赋值(this);
        GameManager.实例化.复活点 = transform.position;
    }
    private void FixedUpdate()
    {
        if (死亡)
        {
            rb.velocity = Vector2.zero;
           GameManager.实例化.游戏结束 = true;
            return;
        }
        检测地面();
       
        Move();
        跳跃();
    }
    private void Update()
    {
        动画器.SetBool("死亡", 死亡);
        if (死亡)
        {
            return;
        }
        
        检测跳跃();
        if (Input.GetKeyDown(KeyCode.E))
        {
            攻击();
        }

    }
    private void 翻转人物(float 水平移动)
    {

        if (水平移动 > 0)
        {
            transform.eulerAngles = new Vector3(0, 0, 0);

        }
        else if (水平移动 < 0)
        {
            transform.eulerAngles = new Vector3(0, 180, 0);
            
        }

    }
    private void 检测地面()
    {

        // Touching ground refills 多段跳跃 to 连跳上限, so a value of 2 gives two jumps per airtime.
        // Gravity is 1 on the ground and 4 in the air.
        在地面 = Physics2D.OverlapCircle(脚位置.position, 检测范围, 检测图层);
        if (在地面)
        {
            rb.gravityScale = 1f;
            多段跳跃 = 连跳上限;
            正在跳 = false;
        }
        else
        {
            rb.gravityScale = 4f;
        }

    }
    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(脚位置.position, 检测范围);
    }
    private void 检测跳跃()
    {
        if (Input.GetKeyDown(KeyCode.Space)&&多段跳跃>0)
        {

                跳 = true;
            
            
        }
        
    }
   public void 跳跃按钮()
    {
        if (多段跳跃>0)
        {
            跳 = true;
        }
    }
    private void 跳跃()
    {
        if (跳)
        {
            // Setting velocity rather than adding force gives each jump the same height, even
            // while falling.
            rb.velocity = new Vector2(rb.velocity.x, jumpForce);
            rb.gravityScale = 4f;
            多段跳跃--;
            跳 = false;
            正在跳 = true;
            起跳.position=脚位置.position;
        }
    }
    public void 攻击()
    {
        if (Time.time > 攻击时间)
        {
            攻击时间 = Time.time + 攻击频率;
            // Spawns a bomb 0.3 units above the player; 攻击频率 is the cooldown between bombs.
            Instantiate(炸弹预制体,transform.position+Vector3.up*0.3f,Quaternion.identity);
        }
        
    }
    public void 落地()
    {
        落地object.position= 脚位置.position;
        落地object.gameObject.SetActive(true);
    }
    public void 起跳1()
    {
        起跳.gameObject.SetActive(true);
    }
    private void Move()
    {
        float 水平移动 = Input.GetAxisRaw("水平");
        // The keyboard axis takes priority. The joystick is read only when the keyboard gives
        // zero, and only its sign counts, so a half push still moves at full speed.
        if (水平移动==0)
        {
           
            if (GameManager.实例化.移动摇杆UI!=null)
            {
                if (GameManager.实例化.移动摇杆UI.水平 > 0)
                {
                    水平移动 = 1;
                }
                else if (GameManager.实例化.移动摇杆UI.水平 < 0)
                {
                    水平移动 = -1;
                }
                else
                {
                    水平移动 = 0;
                }
            }
            
        }
        翻转人物(水平移动);
        rb.velocity = new Vector2(水平移动*speed,rb.velocity.y);
    }

    public void 命中(float 伤害)
    {
        // No damage is taken while layer 1 plays 玩家_受伤, which makes the player invulnerable for
        // that clip.
        if (动画器.GetCurrentAnimatorStateInfo(1).IsName("玩家_受伤"))
        {
            return;
        }
        if (生命 > 伤害)
        {
            生命 = 生命 - 伤害;
            动画器.SetTrigger("受伤");
        }
        else
        {
            生命 = 0f;
            死亡 = true;
        }
        // The UI gets a truncated value: 生命 2.5 shows as 2.
        UI控制器.刷新生命值((int)生命);
    }

   
}
