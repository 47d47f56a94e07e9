/*
 * Hit trigger that passes its enemy's 攻击伤害 to 攻击.命中 on any collider tagged "玩家".
 */
using UnityEngine;

public class 攻击点 : MonoBehaviour
{
    public 敌人 敌人属性;

    private void OnTriggerEnter2D(Collider2D 目标)
    {
        if (目标.CompareTag("玩家"))
        {
            目标.GetComponent<攻击>().命中(敌人属性.攻击伤害);
        }

    }
}
