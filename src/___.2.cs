/*
 * Enemy that picks up a bomb and carries it at 炸弹位置, then throws it at a player in range, or
 * upward at random if none is found.
 */
using UnityEngine;

public class 蓝胖子 : 敌人
{
    public Transform 炸弹位置;
    public float 扔炸弹力道;
    public override void 技能函数()
    {
        base.技能函数();
        
    }

    public void 捡起炸弹()
    {
        // Only a target tagged "炸弹" is carried; making it kinematic stops physics from pulling it
        // off the carry point.
        if (当前目标点.tag == "炸弹" && !有炸弹)
        {
            当前目标点.position = 炸弹位置.position;
            当前目标点.SetParent(炸弹位置);
            当前目标点.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            有炸弹 = true;
        }
       
    }

    public void 扔炸弹()
    {
        if (有炸弹)
        {
            当前目标点.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            // The bomb is reparented to this enemy's grandparent before the throw.
            当前目标点.SetParent(transform.parent.parent);
            foreach (var Target in 检测范围目标)
            {
                if (Target.tag == "玩家")
                {
                    
                    // A player to the left gets an impulse along (-1, 0.7) times 扔炸弹力道, otherwise
                    // along (1, 0.7); the first player found decides.
                    if (Target.position.x - transform.position.x < 0)
                    {
                        
                        当前目标点.GetComponent<Rigidbody2D>().AddForce(new Vector2(-1, 0.7f)* 扔炸弹力道,ForceMode2D.Impulse);
                        有炸弹 = false;

                    }
                    else
                    {
                        当前目标点.GetComponent<Rigidbody2D>().AddForce(new Vector2(1, 0.7f) * 扔炸弹力道, ForceMode2D.Impulse);
                        有炸弹 = false;

                    }
                    return;
                }
            }


            // With no player in range, x is picked between -1 and 0.7 and y is 1.
            当前目标点.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-1f, 0.7f), 1) * 扔炸弹力道, ForceMode2D.Impulse);
            有炸弹 = false;
        }
        
    }
}
