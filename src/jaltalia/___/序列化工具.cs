/*
 * Thin Newtonsoft.Json helpers: one re-parses JSON text and writes it back indented, the other
 * builds an object of the requested type from JSON; malformed input throws in both.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace jaltalia.工具库
    {
    /// <summary>
    /// 通用Json工具,序列化工具_U3D 的排版与服务器数据的解析都经过它
    /// </summary>
    public static class 序列化工具
        {
        /// <summary>
        /// 将Json排版为缩进格式,便于阅读
        /// </summary>
        public static string 格式化_json(string json)
            {
            return JToken.Parse(json).ToString(Formatting.Indented);
            }
        /// <summary>
        /// Json转对象;字段按名称绑定到构造函数参数,所以没有无参构造函数的类(关卡信息,玩家在线信息)也能创建
        /// </summary>
        public static T 反序列化_json<T>(string json)
            {
            return JsonConvert.DeserializeObject<T>(json);
            }
        }
    }
