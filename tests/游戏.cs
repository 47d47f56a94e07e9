using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Test helpers: a fresh engine, the example's scenes, frames and look-ups.</summary>
static class 游戏
{
    /// <summary>A loopback port where nothing listens.</summary>
    public static int 空闲端口()
    {
        TcpListener 监听 = new TcpListener(IPAddress.Loopback, 0);
        监听.Start();
        int 端口 = ((IPEndPoint)监听.LocalEndpoint).Port;
        监听.Stop();
        return 端口;
    }

    /// <summary>A fresh engine whose saved data is in the folder given, else in a new one.</summary>
    public static void 重置(string 存档 = null)
    {
        PlayerLoop.Reset();
        Application.persistentDataPath = 存档 ?? Directory.CreateTempSubdirectory().FullName;
    }

    /// <summary>The example's build, started at the scene given; a test scene, when given, is added after it.</summary>
    public static void 开始(int 场景 = 0, int 端口 = 0, Action 测试场景 = null, string 存档 = null)
    {
        重置(存档);
        场景搭建.服务器端口 = 端口 == 0 ? 空闲端口() : 端口;
        场景搭建.注册场景();
        if (测试场景 != null) SceneManager.RegisterScene("测试", 测试场景);
        SceneManager.LoadScene(场景);
        PlayerLoop.Step();
        PlayerLoop.Step();
    }

    /// <summary>Objects built by the test as a scene holds them (fields set before Awake), then started;
    /// with 关卡, in the example's level beside its objects.</summary>
    public static void 搭建(Action 内容, bool 关卡 = false) =>
        开始(3, 0, () => { if (关卡) 场景搭建.关卡(); 内容(); });

    public static void 运行(float 秒) => PlayerLoop.Run(秒);

    /// <summary>Runs frames until the condition holds (network replies come in real time).</summary>
    public static void 直到(Func<bool> 条件, float 秒 = 10)
    {
        Stopwatch 计时 = Stopwatch.StartNew();
        while (!条件())
        {
            Assert.True(计时.Elapsed.TotalSeconds < 秒, "timed out");
            PlayerLoop.Step();
            Thread.Sleep(1);
        }
    }

    public static T 找<T>(string 名称) where T : Component =>
        UnityEngine.Object.FindObjectsOfType<T>().First(c => c.name == 名称);
    public static T 找<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    public static string 文本(string 名称) => UnityEngine.Object.FindObjectsOfType<Text>().FirstOrDefault(c => c.name == 名称)?.text ?? "";
    public static void 点击(string 名称)
    {
        找<Button>(名称).onClick.Invoke();
        PlayerLoop.Step();
        PlayerLoop.Step();
    }
    public static void 输入(string 名称, string 内容)
    {
        InputField 框 = 找<InputField>(名称);
        框.text = 内容;
        框.onEndEdit.Invoke(内容);
    }

    public static GameObject 物体(string 名称, Vector3 位置, params Type[] 组件) => 场景搭建.物体(名称, null, 位置, 组件);

    public static string 控制台(Action 动作)
    {
        TextWriter 原 = Console.Out;
        StringWriter 记录 = new StringWriter();
        Console.SetOut(记录);
        try { 动作(); }
        finally { Console.SetOut(原); }
        return 记录.ToString();
    }
}
