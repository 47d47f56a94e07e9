/*
 * Interface with one method that takes a single float.
 */
using UnityEngine;

public interface 攻击
{
    void 命中(float 伤害);

}
