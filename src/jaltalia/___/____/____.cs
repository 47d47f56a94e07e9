using UnityEngine;

namespace jaltalia.工具库.物理检测
    { 
    public class 物理检测
        {
        /// <summary>
        /// 圆形碰撞检测
        /// </summary>
        /// <param name="位置">球的中心</param>
        /// <param name="半径">球的半径</param>
        /// <returns>返回被检测到的对象数组</returns>
        public static Collider[] 圆形碰撞检测(Vector3 位置, float 半径)
            {
            return Physics.OverlapSphere(位置, 半径);
            }

        /// <summary>
        /// 圆形碰撞检测
        /// </summary>
        /// <param name="位置">球的中心</param>
        /// <param name="半径">球的半径</param>
        /// <param name="图层">设定只检测哪层</param>
        /// <returns>返回被检测到的对象数组</returns>
        public static Collider[] 圆形碰撞检测(Vector3 位置,float 半径,LayerMask 图层)
            {
            return Physics.OverlapSphere(位置, 半径, 图层);
            }


        /// <summary>
        /// 盒状碰撞检测
        /// </summary>
        /// <param name="中心点">盒子的中心</param>
        /// <param name="长宽">盒子的长宽</param>
         /// <param name="角度">盒子的角度</param>
        /// <returns>返回被检测到的对象数组</returns>
        public static Collider[] 盒状碰撞检测(Vector3 中心点, Vector3 长宽,Quaternion 角度)
            {
            return Physics.OverlapBox(中心点, 长宽 / 2, 角度);
            }
        /// <summary>
        /// 盒状碰撞检测
        /// </summary>
        /// <param name="中心点">盒子的中心</param>
        /// <param name="长宽">盒子的长宽</param>
        /// <param name="角度">盒子的角度</param>
        /// <param name="图层">检测的图层</param>
        /// <returns>返回被检测到的对象数组</returns>
        public static Collider[] 盒状碰撞检测(Vector3 中心点, Vector3 长宽, Quaternion 角度,LayerMask 图层)
            {
            return Physics.OverlapBox(中心点, 长宽 / 2,角度,图层);
            }

        /// <summary>
        /// 物理射线
        /// </summary>
        /// <param name="原点">起始绘制的位置</param>
        /// <param name="方向">绘制方向</param>
        /// <param name="长度">绘制长度</param>
        /// <returns>返回到的对象</returns>
        public static RaycastHit 物理射线(Vector3 原点, Vector3 方向,float 长度)
            { 
            RaycastHit hit;
            Physics.Raycast(原点, 方向,out hit,长度);
            return hit;
            }

        /// <summary>
        /// 物理射线
        /// </summary>
        /// <param name="原点">起始绘制的位置</param>
        /// <param name="方向">绘制方向</param>
        /// <param name="长度">绘制长度</param>
        /// <param name="图层">检测的图层</param>
        /// <returns>返回到的对象</returns>
        public static RaycastHit 物理射线(Vector3 原点, Vector3 方向, float 长度,LayerMask 图层)
            {
            RaycastHit hit;
            Physics.Raycast(原点, 方向, out hit, 长度, 图层);
            return hit;
            }


        }
    }
