/*
 * Level-end panel and per-level top list. The three 介绍 methods each show exactly one of the
 * next-level, hidden-level and main-menu buttons and fill in the level text. Server replies reach
 * 排行榜信息解析: "-A2" resets the list with the player's rank, and each "-A1" adds one entry and
 * redraws.
 */
using UnityEngine;
using UnityEngine.UI;
using jaltalia.工具库;

public class 关卡排行榜 : MonoBehaviour
{
    public Text 排行榜标题;
    public Text 排行榜内容;
    public Text 关卡信息;
    public GameObject 下一关按钮;
    public GameObject 隐藏关卡按钮;
    public GameObject 返回主菜单按钮;


    关卡列表 排行榜 = new 关卡列表(20);
    void Start()
    {
        服务器.实例化.添加解析(排行榜信息解析);

    }

    public void 下一关介绍(int 关卡, float 用时,float 最佳记录,string 场景描述)
    {
        隐藏关卡按钮.SetActive(false);
        返回主菜单按钮.SetActive(false);
        下一关按钮.SetActive(true);
        // The format uses {1} for 关卡 and {0} for 用时: level 3 with 12.5 s and a best of 10 gives
        // "第3关, 用时:12.5秒 最佳:10秒".
        关卡信息.text = string.Format(
            @"第<color=#00FFD1>{1}</color>关, 用时:<color=#7000FF>{0}</color>秒 最佳:<color=red>{2}</color>秒

<size=36><color=#000000>{3}</color></size>"
            , 用时, 关卡, 最佳记录, 场景描述);
    }

    public void 隐藏关卡介绍(int 关卡, string 场景描述)
    {
        隐藏关卡按钮.SetActive(true);
        返回主菜单按钮.SetActive(false);
        下一关按钮.SetActive(false);
        关卡信息.text = string.Format(
            @"第<color=#00FFD1>{0}</color>关

<size=36><color=#000000>{1}</color></size>",关卡,场景描述);
    }

    public void 最后一关介绍(int 关卡, float 用时, float 最佳记录,string 场景描述)
    {
        返回主菜单按钮.SetActive(true);
        隐藏关卡按钮.SetActive(false);
        下一关按钮.SetActive(false);
        关卡信息.text = string.Format(
            @"第<color=#00FFD1>{1}</color>关, 用时:<color=#7000FF>{0}</color>秒 最佳:<color=red>{2}</color>秒

<size=36><color=#000000>{3}</color></size>"
            , 用时, 关卡, 最佳记录, 场景描述);
    }

    void 刷新显示(关卡列表 排行榜)
    {
        string 内容 = @"   <color=#00aaff>名称:</color>       通关时间:           通关日期:
";
        foreach (var 关卡 in 排行榜.关卡信息)
        {
            内容 += "<color=#00aaff>" + 关卡.玩家 + "</color>  ";
            内容 += "<color=#00ff00>" + 关卡.时长 + "</color>    ";
            内容 += 时间.获取时间戳日期(关卡.通关日期).ToString();
            内容 += "\n";
        }
        排行榜内容.text = 内容;

        // A rank of 0 means no entry was found for this player.
        if (排行榜.排名 == 0)
        {

            排行榜标题.text = "您的排名:" + "未找到数据";
        }
        else
        {

            排行榜标题.text = "您的排名:" + 排行榜.排名;
        }
    }

    public void 排行榜信息解析(信息格式 信息)
    {
        try
        {
            // Here "-A2" carries the rank and resets the list, the reverse of the other
            // leaderboards; a failed int.Parse is swallowed.
            if (信息.类型 == "关卡排行榜前十-A2")
            {
                排行榜 = new 关卡列表(20);
                排行榜.排名 = int.Parse(信息.主体);
                
            }
            if (信息.类型 == "关卡排行榜前十-A1")
            {
                排行榜.添加信息(序列化工具.反序列化_json<关卡信息>(信息.主体));
                刷新显示(排行榜);

            }
        }
        catch
        {


        }
    }
}
