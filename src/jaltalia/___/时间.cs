/*
 * Turns Unix seconds into a DateTime in the machine's local time zone through DateTimeOffset.
 */
using System;

namespace jaltalia.工具库
    {
    public static class 时间
        {
        /// <summary>
        /// Unix时间戳(秒)转本地日期时间
        /// </summary>
        /// <param name="时间戳">从1970-01-01 UTC起的秒数</param>
        public static DateTime 获取时间戳日期(long 时间戳)
            {
            return DateTimeOffset.FromUnixTimeSeconds(时间戳).LocalDateTime;
            }
        }
    }
