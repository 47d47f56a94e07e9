/*
 * Enemy subtype that eats the bomb it targets and grows larger, faster and healthier with each
 * one. It dies once it has eaten a set number. 死亡处理 then throws out one bomb for each bomb eaten,
 * 0.2 seconds apart.
 */
using System.Collections;
using UnityEngine;

public class 鱼 : 敌人
{
    [Header("吃炸弹增幅")]
    public float 速度增幅;
    public Vector3 体积增幅;
    public float 生命恢复;
    public float 死亡吐炸弹力道;
    public int 吃下多少数量会死亡;
    private int 吃下的数量;
    public GameObject 炸弹;
    /// <summary>
    /// Requires 当前目标点 to carry a 炸弹. With 吃下多少数量会死亡 = 3, the third bomb sets 死亡 and forces 生命 below
    /// zero.
    /// </summary>
    public void 吃炸弹()
    {
        当前目标点.GetComponent<炸弹>().销毁();
        transform.localScale += 体积增幅;
        speed += 速度增幅;
        生命 += 生命恢复;
        吃下的数量 += 1;
        if (吃下的数量 >= 吃下多少数量会死亡)
        {
            生命 = -1;
            死亡 = true;
        }
    }
    IEnumerator enumerator()
    {
        for (int i = 0; i < 吃下的数量; i++)
        {
            GameObject gameObject = Instantiate(炸弹, transform.position, Quaternion.identity);
            // Yaw 180 is the left-facing pose set by 翻转方向, so the bombs fly left.
            if (transform.rotation.eulerAngles.y==180)
            {
                gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2
                    (-Random.Range(1f,3f), Random.Range(1f,2f))*死亡吐炸弹力道, ForceMode2D.Impulse);
            }
            else
            {
                gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2
                    (Random.Range(1f,3f), Random.Range(1f,2f))*死亡吐炸弹力道, ForceMode2D.Impulse);
            }
            yield return new WaitForSeconds(0.2f);
        }
    }
    public void 死亡处理()
    {
        StartCoroutine(enumerator());
    }
   
    public override void 技能函数()
    {
        base.技能函数();

    }
}
