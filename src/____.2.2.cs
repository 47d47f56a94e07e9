/*
 * Attack state. Each update moves 当前目标点 to whichever detected transform is horizontally nearest.
 * It uses a skill on bombs or attacks players, then faces and walks toward the target. With
 * nothing detected it switches back to patrol.
 */
using UnityEngine;

public class 攻击状态:状态机
{
    public override void OnUpdate(敌人 类)
    {
        // An enemy holding a bomb freezes in this state.
        if (类.有炸弹)
        {
            return;
        }
        if (类.检测范围目标.Count == 0)
        {
            类.状态切换(类.巡逻);
        }
        if (类.检测范围目标.Count > 1)
        {
            for (int i = 0; i < 类.检测范围目标.Count; i++)
            {
                try
                {
                    // Only the x gap counts: a target 1 unit left and 5 units up beats one 2 units
                    // right.
                    if (Mathf.Abs(类.transform.position.x - 类.检测范围目标[i].position.x) < Mathf.Abs(类.transform.position.x - 类.当前目标点.position.x))
                    {
                        类.当前目标点 = 类.检测范围目标[i];
                    }
                }
                catch
                {
                    if (类.检测范围目标.Count == 0)
                    {
                        类.状态切换(类.巡逻);
                    }
                }

            }
        }
        else if(类.检测范围目标.Count == 1)
        {
            类.当前目标点 = 类.检测范围目标[0];
        }

        try
        {
            if (类.当前目标点.CompareTag("炸弹"))
            {
                类.技能();
            }

            if (类.当前目标点.CompareTag("玩家"))
            {
                类.攻击玩家();
            }
        }
        catch
        {
           
        }

        if (类.当前目标点==null)
        {
            return;
        }
        类.翻转方向();
        类.朝目标点前进();
    }

    public override void 起始(敌人 类)
    {
        if (类.检测范围目标.Count > 0)
        {
            类.动画状态 = 2;
            类.当前目标点 = 类.检测范围目标[0];
        }

    }
}
