// Stand-in for the game's own server, which can't be had: a plain in-memory server on 127.0.0.1 that answers
// every message of shared/protocol.md from what it was sent. Usable in-process (tests) or through Program.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using System.Threading;

namespace GameServer
{
    public class 游戏服务器
    {
        const string 前置 = "<前置>";
        static readonly JsonSerializerOptions 原文 = new JsonSerializerOptions { Encoder = JavaScriptEncoder.Create(UnicodeRanges.All) };
        readonly string 最新版本, 更新内容;
        readonly Dictionary<string, string> 救援代码 = new Dictionary<string, string>();
        readonly Dictionary<string, (int 分钟, long 注册日期)> 在线 = new Dictionary<string, (int, long)>();
        readonly Dictionary<int, Dictionary<string, (float 时长, long 日期)>> 关卡记录 = new Dictionary<int, Dictionary<string, (float, long)>>();
        readonly List<TcpClient> 连接 = new List<TcpClient>();
        readonly Random 随机 = new Random();
        TcpListener 监听;
        bool 已停止;

        public int 广告点击数 { get; private set; }
        public int 端口 { get; private set; }

        public 游戏服务器(string 最新版本, string 更新内容)
        {
            this.最新版本 = 最新版本;
            this.更新内容 = 更新内容;
        }

        /// <summary>Listens on 127.0.0.1; port 0 takes a free one (see 端口).</summary>
        public void 启动(int 端口)
        {
            已停止 = false;
            监听 = new TcpListener(IPAddress.Loopback, 端口);
            监听.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            监听.Start();
            this.端口 = ((IPEndPoint)监听.LocalEndpoint).Port;
            TcpListener 本次 = 监听;
            new Thread(() => 接受(本次)) { IsBackground = true }.Start();
        }

        /// <summary>Stops listening and closes every connection; the data stays for a later 启动.</summary>
        public void 停止()
        {
            lock (连接)
            {
                已停止 = true;
                监听.Stop();
                foreach (TcpClient c in 连接) c.Close();
                连接.Clear();
            }
        }

        void 接受(TcpListener 监听)
        {
            try
            {
                while (true)
                {
                    TcpClient 客户端 = 监听.AcceptTcpClient();
                    lock (连接)
                    {
                        if (监听 != this.监听 || 已停止)
                        {
                            客户端.Close();
                            return;
                        }
                        连接.Add(客户端);
                    }
                    new Thread(() => 服务(客户端)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { }
        }

        void 服务(TcpClient 客户端)
        {
            try
            {
                NetworkStream 流 = 客户端.GetStream();
                while (true)
                {
                    string 消息 = Encoding.UTF8.GetString(读取(流, BinaryPrimitives.ReadInt32LittleEndian(读取(流, 4))));
                    foreach (string 回复 in 处理(消息))
                    {
                        byte[] 内容 = Encoding.UTF8.GetBytes(回复), 长度 = new byte[4];
                        BinaryPrimitives.WriteInt32LittleEndian(长度, 内容.Length);
                        流.Write(长度);
                        流.Write(内容);
                    }
                }
            }
            catch (Exception) { }
            finally { 客户端.Close(); }
        }

        static byte[] 读取(NetworkStream 流, int 长度)
        {
            byte[] 数据 = new byte[长度];
            for (int 已读 = 0; 已读 < 长度;)
            {
                int n = 流.Read(数据, 已读, 长度 - 已读);
                if (n == 0) throw new IOException("closed");
                已读 += n;
            }
            return 数据;
        }

        static long 现在 => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>The replies to one message, in order; a message that does not split into two parts is dropped.</summary>
        public List<string> 处理(string 消息)
        {
            List<string> 回复 = new List<string>();
            string[] 部分 = 消息.Split(new[] { 前置 }, StringSplitOptions.RemoveEmptyEntries);
            if (部分.Length != 2) return 回复;
            string 主体 = 部分[1];
            string[] 项 = 主体.Split(',');
            lock (this)
            {
                switch (部分[0])
                {
                    case "版本请求":
                        回复.Add($"版本信息{前置}{最新版本},{更新内容}");
                        break;
                    case "注册":
                        if (救援代码.ContainsKey(主体))
                        {
                            回复.Add($"注册反馈{前置}1");
                            break;
                        }
                        string 代码 = new string(Enumerable.Range(0, 10).Select(_ => "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[随机.Next(32)]).ToArray());
                        救援代码[主体] = 代码;
                        在线[主体] = (在线.TryGetValue(主体, out var 旧) ? 旧.分钟 : 0, 现在);
                        回复.Add($"注册反馈{前置}{代码}");
                        break;
                    case "找回账号":
                        bool 正确 = 项.Length == 2 && 救援代码.TryGetValue(项[0], out string 已存) && 已存 == 项[1];
                        回复.Add($"找回反馈{前置}{(正确 ? "0" : "1")}");
                        break;
                    case "关卡排行榜提交-A":
                        {
                            float 时长 = float.Parse(项[1], CultureInfo.InvariantCulture);
                            Dictionary<string, (float 时长, long 日期)> 记录 = 关卡(int.Parse(项[2]));
                            if (!记录.TryGetValue(项[0], out var 最佳) || 时长 < 最佳.时长) 记录[项[0]] = (时长, 现在);
                            var 排行 = 记录.OrderBy(r => r.Value.时长).ToList();
                            回复.Add($"关卡排行榜前十-A2{前置}{排行.FindIndex(r => r.Key == 项[0]) + 1}");
                            回复.AddRange(排行.Take(10).Select(r => $"关卡排行榜前十-A1{前置}{关卡信息(r.Key, r.Value)}"));
                        }
                        break;
                    case "关卡排行榜-A":
                        {
                            float 最佳 = float.Parse(项[1], CultureInfo.InvariantCulture);
                            var 排行 = 关卡(int.Parse(项[0])).OrderBy(r => r.Value.时长).ToList();
                            回复.Add($"关卡排行榜反馈-A2{前置}{(最佳 == 0 ? 0 : 排行.Count(r => r.Value.时长 < 最佳) + 1)}");
                            回复.AddRange(排行.Select(r => $"关卡排行榜反馈-A1{前置}{关卡信息(r.Key, r.Value)}"));
                        }
                        break;
                    case "时长排行榜":
                        {
                            var 排行 = 在线.OrderByDescending(r => r.Value.分钟).Take(150).ToList();
                            回复.Add($"时长排行榜-A1{前置}{排行.FindIndex(r => r.Key == 主体) + 1}");
                            回复.AddRange(排行.Select(r => $"时长排行榜-A2{前置}" + JsonSerializer.Serialize(
                                new { 名称 = r.Key, 时长 = r.Value.分钟, 注册日期 = r.Value.注册日期 }, 原文)));
                        }
                        break;
                    case "在线时长":
                        在线[主体] = 在线.TryGetValue(主体, out var 已有) ? (已有.分钟 + 1, 已有.注册日期) : (1, 现在);
                        break;
                    case "广告点击":
                        广告点击数++;
                        break;
                }
            }
            return 回复;
        }

        Dictionary<string, (float 时长, long 日期)> 关卡(int 序号)
        {
            if (!关卡记录.TryGetValue(序号, out var 记录)) 关卡记录[序号] = 记录 = new Dictionary<string, (float, long)>();
            return 记录;
        }

        static string 关卡信息(string 玩家, (float 时长, long 日期) 记录) =>
            JsonSerializer.Serialize(new { 玩家 = 玩家, 通关日期 = 记录.日期, 时长 = 记录.时长 }, 原文);
    }
}
