/*
 * Pickup that adds 增加生命 to a player it touches, caps health at 3, refreshes the hearts and
 * destroys itself. A player already at 3 or more leaves it in place.
 */
using UnityEngine;

public class 红心 : MonoBehaviour
{
    public int 增加生命 = 1;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "玩家")
        {
            玩家控制 玩家 = collision.GetComponent<玩家控制>();
            if(玩家.生命 < 3)
            {
                // With 生命 2.5 and 增加生命 1 the sum is 3.5, so health is clamped to 3.
                if (玩家.生命 + 增加生命 > 3)
                {
                    玩家.生命 = 3;
                    UI控制器.刷新生命值((int)玩家.生命);
                    Destroy(gameObject);
                    
                }
                else
                {
                    玩家.生命 += 增加生命;
                    UI控制器.刷新生命值((int)玩家.生命);
                    Destroy(gameObject);
                }
            }
        }

        
    }
}
