/*
 * Online-time leaderboard panel. 发送请求 asks the server and hides the refresh button; 刷新限制 shows the
 * button again once per 刷新限制时间 seconds. Server replies come through 时间排行榜解析 as one "-A1" message
 * with the rank, then one "-A2" message per entry, each of which redraws the whole list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using jaltalia.工具库;
using UnityEngine.UI;

public class 时间排行榜 : MonoBehaviour
{
    玩家在线时长排行榜 排行榜 = new 玩家在线时长排行榜(300);
    public Text 显示内容;
    public Text 标题;

    public float 刷新限制时间 = 15;

    public GameObject 刷新按钮;
    float t;
    void Start()
    {

        服务器.实例化.添加解析(时间排行榜解析);

        t = 刷新限制时间;

        StartCoroutine(刷新限制());
    }

    IEnumerator 刷新限制()
    {
        while (true)
        {
            // With the default of 15, the button appears after 15 s; t then becomes 30, so a click
            // at 20 s brings it back at 30 s.
            if (Time.time > t)
            {
                t = Time.time + 刷新限制时间;
                刷新按钮.SetActive(true);

                yield return null;
            }
            yield return null;
        }
    }

    IEnumerator 刷新()
    {
        yield return new WaitForSeconds(0.3f);
        // Waits 0.3 s, then polls every 0.2 s until connected; at most 11 polls, about 2.5 s in
        // all, before giving up.
        for (int i = 0; !服务器.实例化.客户端.状态; i++)
        {
            yield return new WaitForSeconds(0.2f);
            if (i >= 10)
            {

                break;
            }
        }

        if (服务器.实例化.客户端.状态)
        {
            发送请求();
        }
    }

    public void 延迟发送请求()
    {
        StartCoroutine(刷新());
    }

    public void 刷新显示(玩家在线时长排行榜 数据)
    {
        
        // A rank of 0 is shown as "150+".
        if (数据.排行 == 0)
        {
            标题.text = "在线时间排行榜(150+)";
        }
        else
        {

            标题.text = "在线时间排行榜(" + 数据.排行 + ")";
        }
        显示内容.text = @"<color=#00aaff>玩家名称</color>      <color=#00ff00>在线时间</color>      注册日期
";
        foreach (var 排名 in 数据.信息)
        {
            string 日期 = 时间.获取时间戳日期(排名.注册日期).ToString();
            显示内容.text += @"<color=#00aaff>" + 排名.名称 + "</color>  ";
            显示内容.text += @"<color=#00ff00>" + 排名.时长.ToString() + @"分</color>     ";
            显示内容.text += 日期;
            显示内容.text += @"
";
        }

        
    }

    public void 发送请求()
    {
        刷新按钮.SetActive(false);
        服务器.实例化.发送时间排行榜数据请求(PlayerPrefs.GetString("玩家名称"));
        
    }



    public void 时间排行榜解析(信息格式 数据)
    {

        try
        {
            // "-A1" starts a fresh list and sets the rank, so it has to arrive before the "-A2"
            // entries it heads; parse errors are ignored.
            if (数据.类型 == "时长排行榜-A1")
            {
                排行榜 = new 玩家在线时长排行榜(300);
                排行榜.排行 = int.Parse(数据.主体);
            }
            if (数据.类型 == "时长排行榜-A2")
            {
                排行榜.添加信息(序列化工具.反序列化_json<玩家在线信息>(数据.主体));
                刷新显示(排行榜);

            }
        }
        catch
        {


        }
    }

}
