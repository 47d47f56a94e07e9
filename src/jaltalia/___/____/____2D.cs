using UnityEngine;

namespace jaltalia.工具库.物理检测
    {
    public class 物理检测2D
        {
        /// <summary>
        /// 圆形碰撞检测
        /// </summary>
        /// <param name="位置">球的中心</param>
        /// <param name="半径">球的半径</param>
        /// <returns>返回被检测到的对象</returns>
        public static Collider2D 圆形碰撞检测(Vector2 位置, float 半径)
            {
            return Physics2D.OverlapCircle(位置, 半径);
            }
        /// <summary>
        /// 圆形碰撞检测
        /// </summary>
        /// <param name="位置">球的中心</param>
        /// <param name="半径">球的半径</param>
        /// <returns>返回被检测到的对象数组</returns>
        public static Collider2D[] 圆形碰撞检测All(Vector2 位置, float 半径)
            {
            return Physics2D.OverlapCircleAll(位置, 半径);
            }
        /// <summary>
        /// 圆形碰撞检测
        /// </summary>
        /// <param name="位置">球的中心</param>
        /// <param name="半径">球的半径</param>
        /// <param name="图层">设定只检测哪层</param>
        /// <returns>返回被检测到的对象</returns>
        public static Collider2D 圆形碰撞检测(Vector2 位置, float 半径, LayerMask 图层)
            {
            return Physics2D.OverlapCircle(位置, 半径,图层);
            }
        /// <summary>
        /// 圆形碰撞检测
        /// </summary>
        /// <param name="位置">球的中心</param>
        /// <param name="半径">球的半径</param>
        /// <param name="图层">设定只检测哪层</param>
        /// <returns>返回被检测到的对象数组</returns>
        public static Collider2D[] 圆形碰撞检测All(Vector2 位置, float 半径, LayerMask 图层)
            {
            return Physics2D.OverlapCircleAll(位置, 半径,图层);
            }
        /// <summary>
        /// 矩形碰撞检测
        /// </summary>
        /// <param name="a坐标">起始点</param>
        /// <param name="b坐标">结束点</param>
        /// <returns>返回被检测到的对象</returns>
        public static Collider2D 矩形碰撞检测(Vector2 a坐标, Vector2 b坐标)
            {
            return Physics2D.OverlapArea(a坐标, b坐标);
            }
        /// <summary>
        /// 矩形碰撞检测
        /// </summary>
        /// <param name="a坐标">起始点</param>
        /// <param name="b坐标">结束点</param>
        /// <returns>返回被检测到的对象数组</returns>
        public static Collider2D[] 矩形碰撞检测All(Vector2 a坐标,Vector2 b坐标)
            {
            return Physics2D.OverlapAreaAll(a坐标, b坐标);
            }
        /// <summary>
        /// 矩形碰撞检测
        /// </summary>
        /// <param name="a坐标">起始点</param>
        /// <param name="b坐标">结束点</param>
        /// <param name="图层">检测的图层</param>
        /// <returns>返回被检测到的对象</returns>
        public static Collider2D 矩形碰撞检测(Vector2 a坐标, Vector2 b坐标,LayerMask 图层)
            {
            return Physics2D.OverlapArea(a坐标, b坐标,图层);
            }
        /// <summary>
        /// 矩形碰撞检测
        /// </summary>
        /// <param name="a坐标">起始点</param>
        /// <param name="b坐标">结束点</param>
        /// <param name="图层">检测的图层</param>
        /// <returns>返回被检测到的对象数组</returns>
        public static Collider2D[] 矩形碰撞检测All(Vector2 a坐标, Vector2 b坐标, LayerMask 图层)
            {
            return Physics2D.OverlapAreaAll(a坐标, b坐标,图层);
            }
        /// <summary>
        /// 盒状碰撞检测
        /// </summary>
        /// <param name="中心点">盒子的中心</param>
        /// <param name="长宽">盒子的长宽</param>
        /// <param name="角度">盒子的角度</param>
        /// <returns>返回被检测到的对象</returns>
        public static Collider2D 盒状碰撞检测(Vector2 中心点,Vector2 长宽,float 角度)
            {
            return Physics2D.OverlapBox(中心点, 长宽,角度);
            }
        /// <summary>
        /// 盒状碰撞检测
        /// </summary>
        /// <param name="中心点">盒子的中心</param>
        /// <param name="长宽">盒子的长宽</param>
        /// <param name="角度">盒子的角度</param>
        /// <returns>返回被检测到的对象数组</returns>
        public static Collider2D[] 盒状碰撞检测All(Vector2 中心点, Vector2 长宽, float 角度)
            {
            return Physics2D.OverlapBoxAll(中心点,长宽,角度);
            }

        /// <summary>
        /// 盒状碰撞检测
        /// </summary>
        /// <param name="中心点">盒子的中心</param>
        /// <param name="长宽">盒子的长宽</param>
        /// <param name="角度">盒子的角度</param>
        /// <param name="图层">检测的图层</param>
        /// <returns>返回被检测到的对象</returns>
        public static Collider2D 盒状碰撞检测(Vector2 中心点, Vector2 长宽, float 角度,LayerMask 图层)
            {
            return Physics2D.OverlapBox(中心点, 长宽, 角度,图层);
            }
        /// <summary>
        /// 盒状碰撞检测
        /// </summary>
        /// <param name="中心点">盒子的中心</param>
        /// <param name="长宽">盒子的长宽</param>
        /// <param name="角度">盒子的角度</param>
        /// <param name="图层">检测的图层</param>
        /// <returns>返回被检测到的对象数组</returns>
        public static Collider2D[] 盒状碰撞检测All(Vector2 中心点, Vector2 长宽, float 角度, LayerMask 图层)
            {
            return Physics2D.OverlapBoxAll(中心点, 长宽, 角度,图层);
            }
        /// <summary>
        /// 物理射线
        /// </summary>
        /// <param name="原点">起始绘制的位置</param>
        /// <param name="方向">绘制方向</param>
        /// <param name="长度">绘制长度</param>
        /// <returns>返回到的对象</returns>
        public static RaycastHit2D 物理射线(Vector2 原点,Vector2 方向,float 长度)
            {
            return Physics2D.Raycast(原点, 方向, 长度);
            }

        /// <summary>
        /// 物理射线
        /// </summary>
        /// <param name="原点">起始绘制的位置</param>
        /// <param name="方向">绘制方向</param>
        /// <param name="长度">绘制长度</param>
        /// <param name="图层">检测的图层</param>
        /// <returns>返回到的对象</returns>
        public static RaycastHit2D 物理射线(Vector2 原点, Vector2 方向, float 长度,LayerMask 图层)
            {
            return Physics2D.Raycast(原点, 方向, 长度,图层);
            }


        }
    }
