/*
 * Teleporter linked to another 传送 through 终端. Every frame, Update recomputes 条件满足 from the
 * narration trigger keys and the enemy count, and tints the sprite to match. When the player
 * enters with the condition met, a delay of 冷却 starts, and Update later moves the player above the
 * target. 冷却结束执行对话 chooses whether the success dialogue plays on entry or when the teleport
 * happens.
 */
using System.Collections.Generic;
using UnityEngine;

public class 传送 : MonoBehaviour
{
    public 传送 终端;

    SpriteRenderer 渲染器;
    [TextArea(3, 4)]
    public List<string> 条件满足对话 = new List<string>();
    [TextArea(3, 4)]
    public List<string> 空传送对话 = new List<string>();
    
    [TextArea(3, 4)]
    public List<string> 条件不满足对话 = new List<string>();
    public List<string> 条件 = new List<string>();
    /// <summary>
    /// 敌方数量,如果大于该数量,不允许传送
    /// </summary>
    public int 敌方数量=99;
    /// <summary>
    /// 传送冷却
    /// </summary>
    public float 冷却;

    public bool 冷却结束执行对话;

    /// <summary>
    /// Time after which a pending teleport fires; it is set to Time.time + 冷却 on entry.
    /// </summary>
    float t;

    private bool 进入传送;

    private Transform 玩家;

    /// <summary>
    /// 传送条件满足
    /// </summary>
    private bool 条件满足;

    private void Awake()
    {
        渲染器 = GetComponent<SpriteRenderer>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "玩家")
        {
            

            if (终端 == null)
            {
                旁白输出(空传送对话);
                return;
            }
            // For example, with 冷却 at 2 and entry at 10 s, the teleport fires on the first frame
            // after 12 s if the player is still inside.
            if (条件满足&&!冷却结束执行对话)
            {
                t = Time.time + 冷却;
                玩家 = collision.transform;
                进入传送 = true;
                旁白输出(条件满足对话);
                return;
            }

            // This point is reached here only when the condition is unmet, because the branch
            // above returned otherwise.
            if (!冷却结束执行对话)
            {
                旁白输出(条件不满足对话);
                return;
            }

            // With deferred dialogue and an unmet condition, this check fails and entry does
            // nothing.
            if (冷却结束执行对话 && 条件满足)
            {
                t = Time.time + 冷却;
                玩家 = collision.transform;
                进入传送 = true;
            }
        }
    }

    /// <summary>
    /// 将文本内容用旁白输出
    /// </summary>
    /// <param name="文本"></param>
    public void 旁白输出(List<string> 文本)
    {
        // Empty lists are skipped, so the narration system is never asked to show an empty text
        // list.
        if (文本.Count==0)
        {
            return;
        }
        旁白系统.实例化.显示文本(文本);
    }


    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "玩家")
        {
            进入传送 = false;
            玩家 = null;
        }
    }

    void Update()
    {
        if (条件.Count >= 1)
        {
            int 正确数量 = 0;
            // Counts how many required keys are present in the narration system's trigger list.
            // All must be present; for example, 2 of 3 leaves the condition false.
            foreach (string 条件 in 条件)
            {
                if (旁白系统.实例化.触发条件.Contains(条件))
                {
                    正确数量++;
                }
            }
            if (正确数量== this.条件.Count&&GameManager.实例化.敌人集合.Count<=敌方数量)
            {
                条件满足 = true;
            }
            else
            {
                条件满足 = false;
            }
        }
        else
        {
            // With no keys, the flag is only set true here and never cleared. Once enemies drop to
            // 敌方数量 or fewer, it stays satisfied.
            if (GameManager.实例化.敌人集合.Count <= 敌方数量)
            {
                条件满足 = true;
            }
        }
        

        if (条件满足)
        {
            渲染器.color = new Color(1, 1, 1, 1);
        }
        else
        {
            渲染器.color = new Color(1, 0.89f, 0.35f, 1);
        }

        if (进入传送&&终端!=null)
        {
            if (Time.time > t)
            {

                传送函数(玩家);
            }
        }else if (终端 == null)
        {
            // A red tint marks a teleporter with no target, overriding the colour set above.
            渲染器.color = new Color(1, 0.46f, 0.46f, 1);
        }
    }

    public void 传送函数(Transform 玩家)
    {
        // The condition is checked again when the teleport fires. If it fails, this frame's move
        // is skipped while 进入传送 stays set, so the move is tried again next frame.
        if (!条件满足)
        {
            return;
        }
        if (冷却结束执行对话)
        {
            旁白输出(条件满足对话);
        }
        // Places the player one unit above the target's origin.
        玩家.position = 终端.transform.position+Vector3.up;
    }


}
