/*
 * Game-server front end plus two capped leaderboards. 服务器 is a scene singleton that connects a
 * 客户端类 on a worker thread and frames requests as type<前置>body. 信息处理 queues raw strings; Update
 * drains the queue on the main thread, wraps each entry in a 信息格式 and passes it to every handler
 * added with 添加解析. Update also sends a heartbeat every 60 seconds and retries the connection every
 * 3 seconds while disconnected.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Threading;
using 凌依.网络工具;
using System;
using System.Linq;
using System.Globalization;
public class 服务器 : MonoBehaviour, 客户端类.客户端输出接口
{
    public 客户端类 客户端;
    public static 服务器 实例化;
    [Header("服务器信息")]
    public string 服务器IP;
    public int 服务器端口;
    float time;
    public 信息格式 信息;
    float 重连时间;
    private string 调试信息;
    public List<string> 来自服务器的信息=new List<string>();
    private List<自定义解析> 解析 = new List<自定义解析>();
    public delegate void 自定义解析(信息格式 信息);
    private void Awake()
    {
        // The first instance wins; later copies destroy their whole GameObject.
        if (实例化 == null)
        {
            实例化 = this;
        }
        else
        {
            Destroy(this.gameObject);
        }

    }
    /// <summary>
    /// Sends only while 客户端.状态 is true. Any exception, including one from a 客户端 the connect thread
    /// has not yet assigned, is caught and ignored.
    /// </summary>
    private void 发送信息(string 类型,string 主体)
    {
        try
        {
            if (客户端.状态)
            {
                string 信息 = 类型 + "<前置>" + 主体;
                客户端.发送消息(信息);
            }
        }
        catch
        {
           
        }

    }

    public void 发送版本检测请求()
    {
       发送信息("版本请求", "0");

    }
    public void 发送排行榜信息请求(string 玩家名, float 通关时长, int 关卡id)
    {
        // InvariantCulture keeps a dot decimal, so 12.5 stays 12.5 rather than 12,5, which would
        // split on the comma separator. For example, (a, 12.5, 3) sends 关卡排行榜提交-A<前置>a,12.5,3.
        string 信息 = "关卡排行榜提交-A<前置>" + 玩家名 + "," + 通关时长.ToString(CultureInfo.InvariantCulture) + "," + 关卡id.ToString();
        客户端.发送消息(信息);
    }
    public void 发送注册请求(string 玩家名)
    {
       发送信息("注册", 玩家名);
    }
    public void 发送找回账号申请(string 玩家名, string md5值)
    {
        发送信息("找回账号", 玩家名+","+md5值);
    }
    public void 发送时间排行榜数据请求(string 玩家名)
    {
       发送信息("时长排行榜",玩家名);

    }

    public void 发送关卡排行榜请求(int 关卡 ,float 分数)
    {
        发送信息("关卡排行榜-A",关卡+","+分数.ToString(CultureInfo.InvariantCulture));
    }
    public void 广告点击()
    {
        发送信息("广告点击", "0");
    }

    #region 数据解析
    /// <summary>
    /// Drops every registered handler, including ones added by other objects.
    /// </summary>
    public void 解析重置()
    {
        解析 = new List<自定义解析>();
    }
    public void 添加解析(自定义解析 解析)
    {
        this.解析.Add(解析);
    }
    public void 移除解析(自定义解析 解析)
    {
        this.解析.Remove(解析);
    }
    public void 信息处理(string 信息)
    {
        来自服务器的信息.Add(信息);
    }
    private void 信息解析()
    {
        try
        {
            foreach (string i in 来自服务器的信息)
            {
                if (i == "")
                {
                    来自服务器的信息.Remove(i);
                    break;
                }
                string[] 分隔符 = { "<前置>" };
                // An entry must split into exactly two non-empty parts around <前置>. Anything else
                // is discarded without reaching the handlers.
                string[] 解析 = i.Split(分隔符, StringSplitOptions.RemoveEmptyEntries);
                if (解析.Length != 2)
                {
                    来自服务器的信息.Remove(i);
                    break;
                }
                信息 = new 信息格式(解析[0], 解析[1]);
                来自服务器的信息.Remove(i);
                foreach (自定义解析 j in this.解析)
                {
                    j(信息);
                }
            }
        }
        catch (Exception)
        {
           
        }
    }

    #endregion
    private void Update()
    {
        if (来自服务器的信息.Count>0)
        {
            信息解析();
        }
        // time holds the next heartbeat moment. Start sets it 60 seconds ahead, so no heartbeat
        // goes out at launch.
        if (Time.time > time)
        {
            time = Time.time + 60;
            发送信息("在线时长", PlayerPrefs.GetString("玩家名称"));
        }
        // Requires a 客户端 from an earlier attempt. If the thread cannot start, 重连时间 = 1e18 moves
        // the next attempt beyond any reachable Time.time.
        if (Time.time>重连时间+3&&客户端!=null&&!客户端.状态)
        {
            重连时间 = Time.time;
            try
            {
                Thread 线程 = new Thread(连接服务器);
                线程.Start();
            }
            catch (Exception 错误)
            {
                重连时间 = 1e18f;
                Debug.Log(错误);
            }
            
        }
    }
    /// <summary>
    /// Runs on a worker thread; the new client replaces 客户端 once its constructor returns, with this
    /// as its output target.
    /// </summary>
    private void 连接服务器()
    {
       客户端 = new 客户端类(服务器IP, 服务器端口, this);
      
    }
    public void 调试输出(params object[] 输出)
    {

    }
    private void Start()
    {
        Thread 线程 = new Thread(连接服务器);
        线程.Start();
        time = Time.time + 60;
        
        广告.实例化.添加完成事件(广告点击);
    }
}
public class 信息格式
{
    public string 类型;
    public string 主体;
    public 信息格式(string 类型, string 主体)
    {
        this.类型 = 类型;
        this.主体 = 主体;
    }
}
public class 关卡列表
{
    public List<关卡信息> 关卡信息 = new List<关卡信息>();
    public int 数据上限;
    public int 排名=0 ;
    public 关卡列表(int 最大上限)
    {
        this.数据上限 = 最大上限;
    }
    private void 排序()
    {
        关卡信息 = (from t in this.关卡信息 orderby t.时长 select t).ToList();
    }
    public void 添加信息(long 通关日期 ,float 时长,string 玩家)
    {
        关卡信息 信息 = new 关卡信息(通关日期, 时长, 玩家);
        添加信息(信息);
    }
    public void 添加信息(关卡信息 信息)
    {
        this.关卡信息.Add(信息);
        排序();
        // Sorting ascending before trimming drops the slowest entry: cap 3 holding 10, 12, 15 plus
        // 11 becomes 10, 11, 12.
        if (this.关卡信息.Count > this.数据上限)
        {
            this.关卡信息.Remove(this.关卡信息[this.关卡信息.Count-1]);
        }
    }
    public void 添加信息(List<关卡信息> 信息)
    {
        foreach (关卡信息 i in 信息)
        {
            添加信息(i);
        }

    }
    public List<关卡信息> 返回信息()
    {
        return this.关卡信息;
    }


}
public class 关卡信息
{
    public string 玩家;
    public long 通关日期;
    public float 时长;
    public 关卡信息(long 通关日期, float 时长, string 玩家)
    {
        this.时长 = 时长;
        this.通关日期 = 通关日期;
        this.玩家 = 玩家;
    }
}


public class 玩家在线信息
{
    public string 名称;
    public int 时长;
    public long 注册日期;
    public 玩家在线信息(string 名称, int 时长, long 注册日期)
    {
        this.名称 = 名称;
        this.时长 = 时长;
        this.注册日期 = 注册日期;
    }
  
}
public class 玩家在线时长排行榜
{
    public List<玩家在线信息> 信息 = new List<玩家在线信息>();
    public int 上限;
    public int 排行 =0;
    public 玩家在线时长排行榜(int 上限)
    {
        this.上限 = 上限;
    }
    public void 排序()
    {
        信息 = (from t in 信息 orderby t.时长 descending select t).ToList();
    }
    public void 添加信息(List<玩家在线信息> 信息)
    {
        foreach (玩家在线信息 i in 信息)
        {
            this.信息.Add(i);
        }
        清理排后玩家();
    }
    /// <summary>
    /// Unlike the list overload, this neither sorts nor trims; call 清理排后玩家 afterwards to restore
    /// order and 上限.
    /// </summary>
    public void 添加信息(玩家在线信息 信息)
    {
        this.信息.Add(信息);

    }
    public void 清理排后玩家()
    {
        排序();
        // Trims from the end after the descending sort: with 上限 2 and times 5, 9, 7, only 9 and 7
        // remain.
        while (this.信息.Count > this.上限)
        {
            this.信息.Remove(this.信息[this.信息.Count - 1]);
        }
    }
}
