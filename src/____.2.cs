/*
 * Enemy that runs away from its target while its animator's layer 1 is in the "逃跑" state.
 */
using UnityEngine;

public class 海盗头子 : 敌人
{
    public SpriteRenderer 渲染;

    public void 翻转()
    {
        渲染.flipX = false;
    }
    public void 翻转true()
    {
        渲染.flipX = true;
    }

    public override void 技能函数()
    {
        base.技能函数();
        if (动画器.GetCurrentAnimatorStateInfo(1).IsName("逃跑"))
        {
            渲染.flipX = true;
            if(transform.position.x > 当前目标点.position.x)
            {
                // At x 4 with the target at x 2 it moves right at twice speed; otherwise it moves
                // left.
                transform.position = Vector2.MoveTowards(transform.position, transform.position + Vector3.right, speed * 2 * Time.deltaTime);

            }
            else
            {
                transform.position = Vector2.MoveTowards(transform.position, transform.position + Vector3.left, speed * 2 * Time.deltaTime);
            }
        }
        else
        { 
            渲染.flipX = false;
        }
    }
}
