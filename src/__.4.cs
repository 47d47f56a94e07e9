/*
 * Spike hazard: a player or NPC that enters takes 减血 damage through its 攻击 component and is pushed
 * horizontally away from the spike's x position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 地刺 : MonoBehaviour
{
    public int 减血 = 1;
    public float 推开力道 = 3f;

    /// <summary>
    /// Shifts the target by 精度 on x each frame for 10 frames, outside physics. With 推开力道 3 the step
    /// is 0.06, moving 0.6 units in total.
    /// </summary>
    private IEnumerator 推开(Transform 目标, float 精度)
    {
        for (int i = 0; i < 10; i++)
        {
            目标.position = new Vector3(目标.position.x + 精度, 目标.position.y, 目标.position.z);
            yield return null;
        }

    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "玩家")
        {
            collision.GetComponent<攻击>().命中(减血);
            // A spike to the right of the target gives a positive difference, so the push goes
            // toward negative x.
            if (transform.position.x - collision.transform.position.x > 0)
            {
                StartCoroutine(推开(collision.transform, -推开力道 / 50));

            }
            else
            {
                StartCoroutine(推开(collision.transform, 推开力道 / 50));

            }
        }
        else if (collision.tag == "NPC")
        {
            collision.GetComponent<攻击>().命中(减血);
            if (transform.position.x - collision.transform.position.x > 0)
            {
                // NPCs get a physics impulse up and away instead, for example (-3,3) with the
                // default 推开力道.
                collision.GetComponent<Rigidbody2D>().AddForce(new Vector2(-1, 1) * 推开力道, ForceMode2D.Impulse);
            }
            else
            {
                collision.GetComponent<Rigidbody2D>().AddForce(new Vector2(1, 1) * 推开力道, ForceMode2D.Impulse);
            }
        }
    }
}
