// Starts the game server's stand-in: dotnet run --project stubs/GameServer -- [port] [latest version] [update notes]
using System;
using System.Threading;

namespace GameServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            int 端口 = args.Length > 0 ? int.Parse(args[0]) : 7777;
            游戏服务器 服务器 = new 游戏服务器(args.Length > 1 ? args[1] : "1.0", args.Length > 2 ? args[2] : "首个版本");
            服务器.启动(端口);
            Console.WriteLine($"GameServer stand-in listening on 127.0.0.1:{服务器.端口}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
