/*
 * Gives a float's absolute value through Math.Abs; NaN stays NaN.
 */
using System;

namespace jaltalia.工具库
    {
    public static class 数学
        {
        /// <summary>
        /// 绝对值
        /// </summary>
        public static float 绝对值(float 数值)
            {
            return Math.Abs(数值);
            }
        }
    }
