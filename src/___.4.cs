/*
 * Enemy subtype that can put out the bomb at 当前目标点.
 */
using UnityEngine;

public class 黄瓜怪 : 敌人
{
    public void 熄灭炸弹()
    {
        当前目标点.GetComponent<炸弹>().熄灭炸弹();
    }
    public override void 技能函数()
    {
        技能();
    }
}
