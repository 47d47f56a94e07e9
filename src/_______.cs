/*
 * All-levels leaderboard with a dropdown of levels. 更改关卡 requests the chosen level's ranking and
 * sends the local best time, and replies through 关卡排行榜反馈 rebuild the list: "-A2" resets it with
 * the player's rank, and each "-A1" appends one entry and redraws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jaltalia.工具库;

public class 关卡排行榜总榜 : MonoBehaviour
{
    public Text 内容显示;
    public Text 标题;
    public Dropdown 选择;
    关卡列表 收到信息 = new 关卡列表(300);
    void Start()
    {
        List<string> 关卡 = new List<string>();
        // Starts at 1 so build scene 0 is left out: with 6 scenes the list runs from "第1关" to
        // "第5关".
        for (int i = 1, 长度 = (GameManager.实例化.场景总数); i < 长度; i++)
        {
            关卡.Add("第"+i+"关");
        }
        选择.AddOptions(关卡);
        服务器.实例化.添加解析(关卡排行榜反馈);
    }

    IEnumerator 刷新()
    {
        yield return new WaitForSeconds(0.3f);
        // Polls every 0.2 s for up to 11 tries after 0.3 s, then requests only if connected.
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
            更改关卡();
        }
    }

    public void 延迟发送请求()
    {
        StartCoroutine(刷新());
    }

    public void 更改关卡()
    {
        // The dropdown value is zero-based, so +1 gives the level number used in the "通关记录_N" key;
        // PlayerPrefs returns 0 when no record exists.
        float 最佳 = PlayerPrefs.GetFloat("通关记录_" + (选择.value + 1));
        服务器.实例化.发送关卡排行榜请求(选择.value + 1, 最佳);
    }

    public void 刷新信息(关卡列表 数据)
    {
        内容显示.text = @"<color=#00aaff>玩家名称</color>      <color=#00ff00>过关时长</color>      过关时间
";
        foreach (var 关卡 in 数据.关卡信息)
        {
            string 日期 = 时间.获取时间戳日期(关卡.通关日期).ToString();
            内容显示.text += @"<color=#00aaff>" + 关卡.玩家 + "</color>  ";
            内容显示.text += @"<color=#00ff00>" + 关卡.时长.ToString() + @"秒</color>     ";
            内容显示.text += 日期;
            内容显示.text += @"
";
        }

        标题.text = "关卡排行榜<" +(选择.value + 1)+ ">(" + 数据.排名+")";
    }

    public void 关卡排行榜反馈(信息格式 信息)
    {
        try
        {
            if (信息.类型 == "关卡排行榜反馈-A1")
            {
                关卡信息 数据 = 序列化工具.反序列化_json<关卡信息>(信息.主体);
                收到信息.添加信息(数据);
                刷新信息(收到信息);
            }
            // A failed parse here is swallowed, leaving the previous list in place.
            if (信息.类型 == "关卡排行榜反馈-A2")
            {
                int 排名 = int.Parse(信息.主体);
                收到信息 = new 关卡列表(300);
                收到信息.排名 = 排名;

            }
        }
        catch (System.Exception)
        {
            
            
        }
    }
}
