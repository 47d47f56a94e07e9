/*
 * Frames messages over one TCP connection as a 4-byte little-endian length followed by UTF-8 text.
 * The constructor blocks while it connects, and only a successful connection starts the background
 * reader. That reader hands each received text to 信息处理 on its own thread, not the caller's. Any
 * read error, including the server closing, reports through 调试输出, clears 状态 and closes the
 * connection. Sends may come from any thread, because each frame is built whole and written under
 * a lock.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace 凌依.网络工具
{
    /// <summary>
    /// TCP客户端:每条消息为4字节小端长度加UTF-8文本
    /// </summary>
    public class 客户端类
    {
        public interface 客户端输出接口
        {
            void 信息处理(string 信息);
            void 调试输出(params object[] 输出);
        }

        private readonly TcpClient 连接 = new TcpClient();
        private readonly 客户端输出接口 输出;
        private NetworkStream 流;
        private volatile bool 已连接;

        /// <summary>
        /// 连接中为true,断开后为false
        /// </summary>
        public bool 状态 { get { return 已连接; } }

        /// <summary>
        /// 阻塞直到连上;失败不抛出,状态保持false,错误交给 调试输出
        /// </summary>
        public 客户端类(string IP, int 端口, 客户端输出接口 输出)
        {
            this.输出 = 输出;
            try
            {
                连接.Connect(IP, 端口);
                流 = 连接.GetStream();
                已连接 = true;
                new Thread(接收) { IsBackground = true }.Start();
            }
            catch (Exception 错误)
            {
                输出.调试输出("连接失败", 错误.Message);
            }
        }

        /// <summary>
        /// 发送一条消息;未连接时抛出异常
        /// </summary>
        public void 发送消息(string 信息)
        {
            byte[] 内容 = Encoding.UTF8.GetBytes(信息);
            byte[] 帧 = new byte[4 + 内容.Length];
            // For "hi" the frame is 02 00 00 00 68 69: the byte count, low byte first, then the
            // text bytes.
            BinaryPrimitives.WriteInt32LittleEndian(帧, 内容.Length);
            内容.CopyTo(帧, 4);
            lock (连接)
            {
                流.Write(帧, 0, 帧.Length);
            }
        }

        private void 接收()
        {
            try
            {
                while (true)
                {
                    int 长度 = BinaryPrimitives.ReadInt32LittleEndian(读取(4));
                    输出.信息处理(Encoding.UTF8.GetString(读取(长度)));
                }
            }
            catch (Exception 错误)
            {
                输出.调试输出("连接断开", 错误.Message);
            }
            已连接 = false;
            连接.Close();
        }

        private byte[] 读取(int 长度)
        {
            byte[] 数据 = new byte[长度];
            for (int 已读 = 0; 已读 < 长度;)
            {
                int 本次 = 流.Read(数据, 已读, 长度 - 已读);
                // Read returns 0 only at end of stream; without this check the loop would spin
                // forever.
                if (本次 == 0)
                {
                    throw new IOException("服务器关闭了连接");
                }
                已读 += 本次;
            }
            return 数据;
        }
    }
}
