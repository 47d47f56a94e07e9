/*
 * Android permission helpers: a private switch maps each 权限类型 value to its Android manifest
 * permission name. 检查权限 asks Unity's Permission API whether that permission is granted, and 获取权限
 * requests it when it is not yet granted.
 */
using UnityEngine.Android;

namespace jaltalia.安卓权限
    {
    public class 安卓权限
        {
        private static string 权限枚举转换(权限类型 权限)
            {
            // Six values are mapped. Any other value leaves the name empty, which both public
            // methods treat as not granted and never request.
            string 权限名称 = "";
            switch (权限)
                {
                case 权限类型.精准位置:
                    权限名称 = "android.permission.ACCESS_FINE_LOCATION";
                    break;
                case 权限类型.大致位置:
                    权限名称 = "android.permission.ACCESS_COARSE_LOCATION";
                    break;
                case 权限类型.外部储存读取:
                    权限名称 = "android.permission.READ_EXTERNAL_STORAGE";
                    break;
                case 权限类型.外部储存写入:
                    权限名称 = "android.permission.WRITE_EXTERNAL_STORAGE";
                    break;
                case 权限类型.相机:
                    权限名称 = "android.permission.CAMERA";
                    break;
                case 权限类型.麦克风:
                    权限名称 = "android.permission.RECORD_AUDIO";
                    break;
                }
            return 权限名称;
            }
        /// <summary>
        /// 检查安卓权限
        /// </summary>
        /// <param name="权限">填写权限类型</param>
        /// <returns>布尔类型</returns>
        public static bool 检查权限(权限类型 权限)
            {
            string 读取权限 = 权限枚举转换(权限);
            if (读取权限 == "")
                {
                return false;
                }
            return Permission.HasUserAuthorizedPermission(读取权限);
            }

        /// <summary>
        /// 获取安卓权限
        /// </summary>
        /// <param name="权限">填写权限类型</param>
        /// <returns>布尔类型</returns>
        public static bool 获取权限(权限类型 权限)
            {

            // If the permission is already granted, return without showing a request.
            if (检查权限(权限))
                {
                return true;
                }
            string 读取权限 = 权限枚举转换(权限);
            if (读取权限 == "")
                {
                return false;
                }
            // The grant state is read again right after the request returns; true means Permission
            // reported it granted at that moment.
            Permission.RequestUserPermission(读取权限);
            if (检查权限(权限))
                {
                return true;
                }
            return false;
            }

        }
    }
