/*
 * Each frame copies the Rigidbody2D velocity and 玩家控制's jump and ground flags into Animator
 * parameters, with 速度 as unsigned horizontal speed.
 */
using UnityEngine;

public class 玩家动画 : MonoBehaviour
{
    private Animator 动画器;
    private Rigidbody2D rb;
    private 玩家控制 kz;
    private void Start()
    {
        动画器 = GetComponent<Animator>();
        kz = GetComponent<玩家控制>();
        rb = GetComponent<Rigidbody2D>();
    }
    private void Update()
    {
        动画器.SetFloat("速度", jaltalia.工具库.数学.绝对值(rb.velocity.x));
        动画器.SetFloat("垂直速度", rb.velocity.y);
        动画器.SetBool("跳跃", kz.正在跳);
        动画器.SetBool("在地面", kz.在地面);
    }
   
  
}
