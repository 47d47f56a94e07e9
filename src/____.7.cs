/*
 * Patrol state: walks toward the farther patrol point and picks again on arriving within 0.1
 * units. It switches to attack once anything is detected.
 */
using UnityEngine;

public class 巡逻状态 : 状态机
{
    public override void OnUpdate(敌人 类)
    {
        if (!类.动画器.GetCurrentAnimatorStateInfo(0).IsName("站立"))
        {
            类.动画状态 = 1;
            类.朝目标点前进();

        }

        类.翻转方向();
        if (Mathf.Abs(类.transform.position.x - 类.当前目标点.position.x) < 0.1f)
        {
            类.状态切换(类.巡逻);
        }
        if (类.检测范围目标.Count > 0)
        {
            类.状态切换(类.攻击);
        }
    }

    public override void 起始(敌人 类)
    {
       类.动画状态 = 0;

        类.切换目标点();
    }
}
