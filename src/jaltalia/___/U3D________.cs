/*
 * Unity JSON helpers: serialization goes through JsonUtility.ToJson and then 序列化工具.格式化_json. Both
 * 克隆 methods round-trip an object through that JSON, so only fields JsonUtility serializes are
 * copied. The path getters return Unity's persistent-data and data folders.
 */
using UnityEngine;

namespace jaltalia.工具库
    {
    public class 序列化工具_U3D
        {

        public static string 序列化_U3D_Json(object 对象)
            {


            return 序列化工具.格式化_json(JsonUtility.ToJson(对象));

            }
        public static T 反序列化_U3D_Json<T>(string json) where T : class, new()
            {

            // A fresh T is filled by FromJsonOverwrite, so fields missing from the JSON keep the
            // values T's constructor gives them.
            var da = new T();
            JsonUtility.FromJsonOverwrite(json, da);
            return da;
            }
        public static T 克隆<T>(T 对象) where T : class, new()
            {

            return 反序列化_U3D_Json<T>(序列化_U3D_Json(对象));

            }
        }
    public class U3D文件操作
        {
        public static T 克隆<T>(T 对象) where T : class, new()
            {

            return 序列化工具_U3D.反序列化_U3D_Json<T>(序列化工具_U3D.序列化_U3D_Json(对象));

            }
        /// <summary>
        /// 获取保存路径:持久化路径
        /// </summary>
        /// <returns></returns>
        public static string 获取_保存地址()
            {

            return Application.persistentDataPath;

            }
        public static string 获取_工作路径()
            {
            return Application.dataPath;
            }

        }


    }
