/*
 * Enemy whose attack and skill both knock the current target away from it with an upward impulse.
 */
using UnityEngine;

public class 踢腿怪 : 敌人
{
    public float 踢腿力道 = 20;

    public override void 攻击函数()
    {
        base.攻击函数();
        int X = -1;
        if (当前目标点.position.x > gameObject.transform.position.x)
        {
            X = 1;
        }

        // With the target at x 5 and this enemy at x 3, X is 1, so the impulse is (20, 20) for
        // 踢腿力道 20.
        当前目标点.GetComponent<Rigidbody2D>().AddForce(new Vector2(X, 1) * 踢腿力道, ForceMode2D.Impulse);


    }

    public override void 技能函数()
    {
        base.技能函数();

        int X = -1;
        if (当前目标点.position.x > gameObject.transform.position.x)
        {
            X = 1;
        }

        当前目标点.GetComponent<Rigidbody2D>().AddForce(new Vector2(X, 1) * 踢腿力道, ForceMode2D.Impulse);


    }
}
