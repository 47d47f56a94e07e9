/*
 * Narration trigger: on contact with an object tagged "玩家", it shows the lines of the first
 * remaining 文本 entry whose condition rules pass, through the 旁白系统 singleton. Conditions are
 * strings in the shared 旁白系统.实例化.触发条件 list, which this trigger can both test and extend. 对话事件
 * tracks the unshown indices, and a cooldown of 重复时间 seconds separates shows.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class 旁白: MonoBehaviour
    {
    [Header("属性")]
    public bool 只触发一次;
    public bool 需要完成条件才能触发;
    public bool 将会添加条件;
    [Tooltip("在勾选了 需要完成条件才能触发 后,完成该列表内的条件才会触发旁白事件")]
    public List <string>需要的条件= new List<string>();

    [Header("条件")]
    [Tooltip("玩家触发后将添加该条件至全局")]
    public string 添加的条件;
    public List<旁白文本> 文本 = new List<旁白文本>();

    private List<int>对话事件= new List<int>();
    [Header("基本参数")]
    [Tooltip("触发旁白事件间隔")]
    public float 重复时间;
    /// <summary>
    /// Earliest Time.time for the next show; Start sets it to the current time so the first contact
    /// passes.
    /// </summary>
    private float 时间;
    private void Start()
        {
        时间 = Time.time;
        //赋值List
        for (int i=0; i<文本.Count; i++)
            {
            对话事件.Add(i);
            }
        }

    private void OnTriggerEnter2D(Collider2D collision)
        {
        if (collision.tag=="玩家")
            {
            if (只触发一次==true)
                {
                if (对话事件.Count==0)
                    {
                    return;
                    }
                具体方法();
                }
            else
                {
                具体方法();
                }
            }
        }
    private void 具体方法()
        {
        // For a repeatable trigger whose entries have all been shown, restore every index so the
        // sequence restarts from entry 0.
        if (对话事件.Count==0 && 只触发一次==false)
            {
            for (int i=0; i<文本.Count; i++)
                {
                对话事件.Add(i);
                }
            }
        if (Time.time<时间)
            {
            return;
            }
        if (需要完成条件才能触发==true)
            {
            foreach (var item in 需要的条件)
                {
                if (!旁白系统.实例化.触发条件.Contains(item))
                    {
                    //不存在条件退出
                    return;
                    }
                }
            }
        // This condition is added as soon as the cooldown and the required conditions pass, even
        // when no entry below qualifies.
        if (将会添加条件==true)
            {
            if (!旁白系统.实例化.触发条件.Contains(添加的条件))
                {
                旁白系统.实例化.触发条件.Add(添加的条件);
                }
            }
        // At most one entry shows per contact, tried in 对话事件 order. An entry qualifies if it has
        // no 条件 and no 没有条件, if its 条件 is present globally, or if its 没有条件 is absent globally. The
        // return after each Remove ends the loop before the changed list is enumerated again.
        foreach (int i in 对话事件)
            {
            if (文本[i].条件=="" &&文本[i].没有条件=="")
                {
                时间 = Time.time + 重复时间;
                旁白系统.实例化.显示文本(文本[i].文本集合);
                // Remove takes the value i, not a position, so 文本[i] on the next lines is still
                // the same entry.
                对话事件.Remove(i);
                if (文本[i].添加条件!="")
                    {
                    旁白系统.实例化.触发条件.Add(文本[i].添加条件);
                    }
                return;
                }
            if (旁白系统.实例化.触发条件.Contains(文本[i].条件))
                {
                时间 = Time.time + 重复时间;
                旁白系统.实例化.显示文本(文本[i].文本集合);
                对话事件.Remove(i);
                if (文本[i].添加条件!="")
                    {
                    旁白系统.实例化.触发条件.Add(文本[i].添加条件);
                    }
                return;
                }
            if (文本[i].没有条件!="")
                {
                if (!旁白系统.实例化.触发条件.Contains(文本[i].没有条件))
                    {
                    时间 = Time.time + 重复时间;
                    旁白系统.实例化.显示文本(文本[i].文本集合);
                    对话事件.Remove(i);
                    if (文本[i].添加条件!="")
                        {
                        旁白系统.实例化.触发条件.Add(文本[i].添加条件);
                        }
                    return;
                    }
                }
            }

        }


    }
[Serializable]
public class 旁白文本
    {
    public string name;
    [Tooltip("如果不需要条件执行,不输入即可")]
    public string 条件;
    [Tooltip("没有这个条件将会触发")]
    public string 没有条件;
    [Tooltip("如果执行到还语句,将添加该条件至全局")]
    public string 添加条件;
    [TextArea(3, 4)]
    public List<string>文本集合= new List<string>();
    }
