using UnityEngine;


namespace jaltalia.数据库.U3D保存
    { public class 系统储存
        {
        /// <summary>
        /// 保存string到本地
        /// </summary>
        /// <param name="键值">保存的引索</param>
        /// <param name="内容">保存的内容</param>
        public static void 保存_字符串(string 键值, string 内容)
            {

            PlayerPrefs.SetString(键值, 内容);

            }
        /// <summary>
        /// 保存int到本地
        /// </summary>
        /// <param name="键值">保存的引索</param>
        /// <param name="内容">保存的内容</param>
        public static void 保存_整型(string 键值, int 内容)
            {

            PlayerPrefs.SetInt(键值, 内容);

            }
        /// <summary>
        /// 保存float到本地
        /// </summary>
        /// <param name="键值">保存的引索</param>
        /// <param name="内容">保存的内容</param>
        public static void 保存_浮点型(string 键值, float 内容)
            {

            PlayerPrefs.SetFloat(键值, 内容);

            }



        /// <summary>
        /// 读取String
        /// </summary>
        /// <param name="键值"></param>
        /// <returns></returns>
        public static string 读取_字符串(string 键值)
            {
            return PlayerPrefs.GetString(键值);
            }
        /// <summary>
        /// 读取Int
        /// </summary>
        /// <param name="键值"></param>
        /// <returns></returns>
        public static int 读取_整形(string 键值)
            {
            return PlayerPrefs.GetInt(键值);
            }
        /// <summary>
        /// 读取float
        /// </summary>
        /// <param name="键值"></param>
        /// <returns></returns>
        public static float 读取_浮点数(string 键值)
            {
            return PlayerPrefs.GetFloat(键值);
            }

        }
    }
