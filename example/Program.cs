// Starts the game in the engine stand-in: dotnet run --project example -- [server IP] [server port]
// Frames run in real time; typed lines on standard input play the keyboard, pointer and screen.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from standard input: a reader thread queues typed lines while the main thread
/// steps frames and takes at most one queued command per frame.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        // Scene building copies these into the server object, so they must be set before
        // LoadScene; a port that isn't a number throws here, before any scene loads.
        if (args.Length > 0) 场景搭建.服务器IP = args[0];
        if (args.Length > 1) 场景搭建.服务器端口 = int.Parse(args[1]);
        bool 结束 = false;
        // The loop stops only when this event fires; both the quit command and the end of input
        // ask for it through Application.Quit.
        Application.quitting += () => 结束 = true;
        场景搭建.注册场景();
        SceneManager.LoadScene(0);

        BlockingCollection<string> 输入 = new BlockingCollection<string>();
        new Thread(() =>
        {
            for (string 行; (行 = Console.ReadLine()) != null;) 输入.Add(行);
            输入.CompleteAdding();
        }) { IsBackground = true }.Start();

        float 等到 = 0;
        while (!结束)
        {
            PlayerLoop.Step();
            Thread.Sleep((int)(PlayerLoop.frameTime * 1000));
            if (Time.unscaledTime < 等到) continue;
            // IsCompleted turns true only after input has ended and every queued line has been
            // taken, so the last commands still run before quitting.
            if (输入.IsCompleted) Application.Quit();
            if (!输入.TryTake(out string 命令)) continue;
            // At most three words, with the last keeping its spaces: "type 玩家名称 hello world" sets
            // the text to "hello world".
            string[] 词 = 命令.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (词.Length == 0) continue;
            // A missing word, a bad number or key name, or an unknown object throws; the message
            // is printed and the loop goes on.
            try
            {
                switch (词[0])
                {
                    case "wait": 等到 = Time.unscaledTime + float.Parse(词[1], CultureInfo.InvariantCulture); break;
                    case "key": Input.PressKey(Enum.Parse<KeyCode>(词[1])); break;
                    case "axis": Input.SetAxis(词[1], float.Parse(词[2], CultureInfo.InvariantCulture)); break;
                    case "click": 找<Button>(词[1]).onClick.Invoke(); break;
                    case "type":
                        InputField 输入框 = 找<InputField>(词[1]);
                        输入框.text = 词.Length > 2 ? 词[2] : "";
                        输入框.onEndEdit.Invoke(输入框.text);
                        break;
                    case "show": 显示(); break;
                    case "quit": Application.Quit(); break;
                    default: Console.WriteLine($"? {命令}"); break;
                }
            }
            catch (Exception 错误) { Console.WriteLine($"{命令}: {错误.Message}"); }
        }
    }

    /// <summary>
    /// Only active objects are searched, so controls on hidden panels can't be reached; when
    /// several share the name, the first one found is used.
    /// </summary>
    static T 找<T>(string 名称) where T : Component =>
        UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.name == 名称) ?? throw new ArgumentException("no active " + typeof(T).Name + " named " + 名称);

    static void 显示()
    {
        Console.WriteLine($"== {SceneManager.GetActiveScene().name}");
        foreach (Text 文本 in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.text != ""))
            Console.WriteLine($"[{文本.name}] {文本.text}");
        foreach (玩家控制 玩家 in UnityEngine.Object.FindObjectsOfType<玩家控制>())
            Console.WriteLine($"[玩家] {玩家.transform.position} 生命 {玩家.生命}");
    }
}
