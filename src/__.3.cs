/*
 * Base enemy that runs a patrol/attack state machine on each Update while it is alive and has both
 * patrol points, and feeds 动画状态 and 死亡 to its Animator. Trigger callbacks keep 检测范围目标 as the
 * colliders currently inside its trigger, and the states read that list to choose 当前目标点. 攻击玩家 and
 * 技能 share one cooldown and call virtual hooks for subclasses. 命中 applies incoming damage.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class 敌人 : MonoBehaviour, 攻击
{



    private 状态机 状态;
    public bool 有炸弹;
    public Animator 动画器;
    public int 动画状态;
    private GameObject 警戒对象;
    [Header("移动")]
    public float speed;
    public Transform 目标A;
    public Transform 目标B;
    public Transform 当前目标点;
    public List<Transform> 检测范围目标 = new List<Transform>();
    [Header("技能参数")]
    public float 攻击间隔;
    public float 攻击距离;
    public float 攻击伤害;
    public float 技能距离;
    private float 技能开始时间;
    [Header("生命")]
    public float 生命;
    public bool 死亡;
    /// <summary>
    /// Each enemy owns its own state objects, and 状态切换 reuses these instances.
    /// </summary>
    public 巡逻状态 巡逻 = new 巡逻状态();
    public 攻击状态 攻击 = new 攻击状态();
    public virtual void 初始化()
    {
        动画器 = GetComponent<Animator>();
        警戒对象 = transform.Find("警示").gameObject;
    }
    private void Awake()
    {
        初始化();
    }
    private void Start()
    {
        状态切换(巡逻);
        GameManager.实例化.添加敌人(this);
    }
    public virtual void Update()
    {
        // Without both patrol points the enemy stays idle and does not even update its Animator.
        if (目标A == null || 目标B == null)
        {
            return;
        }
        动画器.SetBool("死亡", 死亡);
        if (死亡)
        {
            // Runs every frame while dead, so 移除敌人 is called repeatedly.
            GameManager.实例化.移除敌人(this);
            return;
        }
        状态.OnUpdate(this);
        动画器.SetInteger("状态", 动画状态);

    }
    public void 状态切换(状态机 状态)
    {
        this.状态 = 状态;
        状态.起始(this); ;
    }
    public void 朝目标点前进()
    {
        transform.position = Vector2.MoveTowards(transform.position,当前目标点.position,speed*Time.deltaTime);
    }
    public void 攻击玩家()
    {
        // 技能开始时间 is the earliest time of the next action. With 攻击间隔 1.5, an attack at time 10
        // blocks both attacks and skills until after 11.5.
        if (Vector2.Distance(transform.position,当前目标点.position)<攻击距离&&Time.time>技能开始时间)
        {
            动画器.SetTrigger("攻击");

            技能开始时间 = Time.time+攻击间隔;
            攻击函数();
        }
    }
    public void 技能()
    {
        if (有炸弹)
        {
            return;
        }
        if (Vector2.Distance(transform.position, 当前目标点.position) < 技能距离 && Time.time > 技能开始时间)
        {
            动画器.SetTrigger("技能");
            技能开始时间 = Time.time + 攻击间隔;
            技能函数();
        }
    }
    public virtual void 攻击函数()
    {

    }
    public virtual void 技能函数()
    {

    }
    public void 翻转方向()
    {
        if (transform.position.x < 当前目标点.position.x)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {
            transform.rotation = Quaternion.Euler(0, 180, 0);
        }

    }
    public void 切换目标点()
    {
        if (目标A==null||目标B==null)
        {
            return;
        }
        // Picks the farther point. At x 0 with A at -5 and B at 2, A is chosen, so patrols run end
        // to end.
        if (jaltalia.工具库.数学.绝对值(目标A.position.x - transform.position.x) > Mathf.Abs(目标B.position.x - transform.position.x))
        {
            当前目标点 = 目标A;
        }
        else
        {
            当前目标点 = 目标B;
        }
    }
    
    private void OnTriggerStay2D(Collider2D collision)
    {

        if (有炸弹||死亡||GameManager.实例化.游戏结束)
        {
            return;
        }
        // The Contains check keeps each transform listed once, although this fires every physics
        // step.
        if (!检测范围目标.Contains(collision.transform))
        {
            检测范围目标.Add(collision.transform);
        }


    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        检测范围目标.Remove(collision.transform);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (生命<=0||GameManager.实例化.游戏结束)
        {
            return;
        }
        StartCoroutine(警戒());

    }
    IEnumerator 警戒()
    {
        警戒对象.SetActive(true);
        // An animator just switched on has no clip until its first update.
        yield return null;
        // Hides the warning marker after one length of its current clip.
        yield return new WaitForSeconds(警戒对象.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.length);
        警戒对象.SetActive(false);
    }

    public virtual void 命中(float 伤害)
    {
        // Damage equal to the remaining health kills: 生命 3 hit for 3 drops to 0 and sets 死亡.
        if (生命>伤害)
        {
            生命 = 生命-伤害;
            动画器.SetTrigger("受伤");
        }
        else
        {
            生命 = 0;
            死亡 = true;
        }
    }
}
public abstract class 状态机
{
    public abstract void 起始(敌人 类);
    public abstract void OnUpdate(敌人 类);

}
