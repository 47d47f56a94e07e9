/*
 * One-way platform: colliders staying in its trigger are tracked in 玩家. While any is present,
 * pressing S or pushing the on-screen stick below -0.9 disables the solid child collider so they
 * drop through. Any exit re-enables that collider and removes the leaver from the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class 平台 : MonoBehaviour
{
    private BoxCollider2D 碰撞器;
    public List<Transform> 玩家 = new List<Transform>();

    private void Awake()
    {
        碰撞器 = transform.Find("碰撞器").GetComponent<BoxCollider2D>();
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (!玩家.Contains(collision.transform))
        {
            玩家.Add(collision.transform);
        }
    }

    void Update()
    {
        if (玩家.Count>=1)
        {
            if (Input.GetKeyDown(KeyCode.S))
            {
                碰撞器.enabled = false;
            }

            if (GameManager.实例化.移动摇杆UI.垂直 < -0.9f)
            {
                碰撞器.enabled = false;
            }
        }
        


    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        碰撞器.enabled = true;
        玩家.Remove(collision.transform);
    }
}
