/*
 * Checkpoint that sets GameManager's respawn point to its position on player contact, then
 * deactivates itself.
 */
using UnityEngine;
using jaltalia.工具库;
public class 存档点 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag=="玩家")
        {
            
            GameManager.实例化.复活点 = transform.position;
            gameObject.SetActive(false);
        }
    }

}
