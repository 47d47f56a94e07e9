/*
 * Static spatial helpers for Unity transforms: mapping the mouse onto a canvas, a signed
 * side-and-behind measure between two transforms, distances, rotations that aim an axis at a
 * target in 3D or in the XY plane, per-frame move and turn steps scaled by Time.deltaTime, and
 * small conversions between 2D and 3D vectors plus a grid neighbour list. The 前进 methods build on
 * the aim methods: each first sets the rotation through 角度计算 or 角度计算_2d and then translates along
 * the aimed local axis. Nothing is stored between calls; results come from the arguments, the
 * transforms and Unity's input and time.
 */
using UnityEngine;

namespace jaltalia.工具库.U3D空间计算 {
    public class 空间计算 {

        //获取局部鼠标坐标
        public static Vector2 获取局部鼠标坐标(Canvas 画布) {
            Vector2 p;
            // Same conversion as the matching helpers in 触控: a null camera maps the mouse into the
            // canvas rectangle's local space.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(画布.transform as RectTransform, Input.mousePosition, null, out p);
            return p;
        }

        public static Vector2 获取局部鼠标坐标(Transform 画布) {
            Vector2 p;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(画布 as RectTransform, Input.mousePosition, null, out p);
            return p;
        }

        public static Vector2 获取局部鼠标坐标(RectTransform 画布) {
            Vector2 p;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(画布, Input.mousePosition, null, out p);
            return p;
        }

        //获得方向
        public static float 获得方向(Transform 目标, Transform 自身) {
            //自身坐标 朝向 目标的方向
            Vector3 目标方向坐标 = 目标.position - 自身.position;

            //求点积，判断目标是否在自身的正面
            float 前后 = Vector3.Dot(自身.up, 目标.position - 自身.position);

            //求叉积，判断目标在自身的哪一边
            float 左右 = Vector3.Cross(自身.up, 目标方向坐标.normalized).z;

            // When the target is level with or behind self (dot product ≤ 0), the side value is
            // folded so results run from ±1 at the sides to ±2 straight behind, while targets
            // ahead stay within -1..1.
            if (前后 <= 0) {
                if (左右 < 0) {
                    // Reduces to -2 - 左右: with up along +y, a target at (0.6,-0.8,0) gives 左右 =
                    // -0.6 and a result of -1.4.
                    左右 = (1 + 左右) - (1 + 左右) * 2 - 1;
                }
                else {
                    // Reduces to 2 - 左右: a target straight behind has 左右 = 0 and returns 2, so
                    // exactly behind reads as +2, never -2.
                    左右 = 1 - 左右 + 1;
                }
            }

            // Only the z of the cross product is used, so the side is read in the XY plane; with
            // up along +y, a target at (1,0,0) yields -1 and one at (-1,0,0) yields 1.
            return 左右 ;
        }
        //获得距离
        public static float 相距(Transform 目标, Transform 自身) {
            return (目标.position - 自身.position).magnitude;
        }
        public static float 相距(Vector3 目标, Vector3 自身) {
            return (目标 - 自身).magnitude;
        }
        //移动方向计算
        public static void 角度计算(Transform 目标, Transform 自身, Vector3 轴向) {
            Vector3 朝向 = 目标.position - 自身.position;
            // Sets an absolute rotation that turns the given local axis onto the line to the
            // target, discarding any earlier rotation.
            自身.rotation = Quaternion.FromToRotation(轴向, 朝向);
        }
        public static void 角度计算(Transform 自身, Vector3 目标, Vector3 轴向) {
            Vector3 朝向 = 目标 - 自身.position;
            自身.rotation = Quaternion.FromToRotation(轴向, 朝向);
        }
        public static Quaternion 角度计算(Vector3 自身, Vector3 目标, Vector3 轴向) {
            Vector3 朝向 = 目标 - 自身;
            return Quaternion.FromToRotation(轴向, 朝向);
        }
        public static Vector3 角度计算_2d(Vector3 自身, Vector3 目标) {
            Vector3 方向 = (目标 - 自身).normalized;
            // Angle about z in degrees from atan2; a target at (0,1,0) from the origin gives 90,
            // one at (-1,0,0) gives 180.
            return new Vector3(0, 0, Mathf.Atan2(方向.y, 方向.x) * Mathf.Rad2Deg);
        }
        public static void 角度计算_2d(Transform 自身, Vector3 目标) {
            Vector3 方向 = (目标 - 自身.position).normalized;
            自身.eulerAngles = new Vector3(0, 0, Mathf.Atan2(方向.y, 方向.x) * Mathf.Rad2Deg);
        }


        //瞄准_三维前进
        public static void 瞄准_三维前进(Transform 自身, Vector3 目标坐标, Vector3 轴向, float 速度) {

            // Rotation must happen first because Translate moves in local space, so the same axis
            // now points at the target; each frame moves 速度 × deltaTime units.
            角度计算(自身, 目标坐标, 轴向);
            自身.Translate(轴向 * Time.deltaTime * 速度);
        }
        public static void 瞄准_二维前进(Transform 自身, Vector3 目标坐标, float 速度) {

            自身.eulerAngles = 角度计算_2d(自身.position, 目标坐标);
            // 角度计算_2d aligns local +x with the target, so moving along local right heads toward
            // it.
            自身.Translate(Vector3.right * Time.deltaTime * 速度);
        }

        //插值转向
        public static void 插值转向(Transform 自身, Transform 目标, float 角速度, out float 距离) {

            Debug.DrawLine(目标.position, 自身.position, Color.yellow);
            // Slerp clamps t to 0..1, so each frame covers the fraction 角速度 × deltaTime of the
            // remaining angle, easing in as the gap shrinks rather than turning at a fixed rate.
            自身.rotation = Quaternion.Slerp(自身.rotation, Quaternion.LookRotation(目标.position - 自身.position), 角速度 * Time.deltaTime);
            // Only rotation changed above, so this is the unchanged distance between the two
            // positions.
            距离 = (目标.position - 自身.position).magnitude;
            // The red line shows the current facing at the target's distance, so it meets the
            // yellow line once aligned.
            Debug.DrawLine(自身.position, 自身.position + 自身.forward * 距离, Color.red);

        }

        public static void 插值转向(Transform 自身, Transform 目标, float 角速度) {

            Debug.DrawLine(目标.position, 自身.position, Color.yellow);
            自身.rotation = Quaternion.Slerp(自身.rotation, Quaternion.LookRotation(目标.position - 自身.position), 角速度 * Time.deltaTime);
            Debug.DrawLine(自身.position, 自身.position + 自身.forward * (目标.position - 自身.position).magnitude, Color.red);

        }
        public static void 插值转向(Transform 自身, Vector3 目标, float 角速度) {

            Debug.DrawLine(目标, 自身.position, Color.yellow);
            自身.rotation = Quaternion.Slerp(自身.rotation, Quaternion.LookRotation(目标 - 自身.position), 角速度 * Time.deltaTime);
            Debug.DrawLine(自身.position, 自身.position + 自身.forward * (目标 - 自身.position).magnitude, Color.red);
            
        }

        public static void 插值转向_2d(Transform 自身, Vector3 目标, float 角速度) {

            //插值转向计算
            float 方向 = Vector3.SignedAngle(自身.right, 目标 - 自身.position, Vector3.forward);
            // Turns at a fixed 角速度 degrees per second about z, toward the side whose sign
            // SignedAngle reports between local right and the target.
            自身.Rotate(new Vector3(0, 0, Mathf.Sign(方向) * 角速度 * Time.deltaTime));
        }
        
        //独立计算
        public static Quaternion 插值转向(Quaternion 自身角度, Vector3 方向, float 进度) {

            // Stateless form: 进度 is the Slerp fraction, clamped to 0..1, from the given rotation
            // toward facing along 方向.
            return Quaternion.Slerp(自身角度, Quaternion.LookRotation(方向), 进度) ;
        }

        //消除差距获得方向
        public static Vector3 获得方向(Vector3 自身, Vector3 目标) {
            return 目标 - 自身;
        }

        //坐标转换
        public static Vector3Int 坐标转换(Vector2Int 值) {
            // The 2D-to-3D conversions set z to 0; the reverse ones drop z.
            return new Vector3Int(值.x, 值.y, 0);
        }
        public static Vector3 坐标转换(Vector2 值) {
            return new Vector3(值.x, 值.y, 0);
        }

        public static Vector2 坐标转换(Vector3 值) {
            return new Vector2(值.x, 值.y);
        }
        public static Vector2Int 坐标转换(Vector3Int 值) {
            return new Vector2Int(值.x, 值.y);
        }
        public static Vector2Int 坐标偏移(Vector2Int 坐标, int x, int y) {
            return new Vector2Int(坐标.x + x, 坐标.y + y);
        }
        public static Vector2 坐标偏移(Vector2 坐标, float x, float y) {
            return new Vector2(坐标.x + x, 坐标.y + y);
        }
        public static Vector2 坐标偏移(Vector2Int 坐标, float x, float y) {
            return new Vector2(坐标.x + x, 坐标.y + y);
        }

        //坐标偏移
        public static Vector2Int[] 获取_周围2维坐标(Vector2Int 坐标) {
            // Returns the eight cells around the coordinate, excluding the cell itself: the four
            // orthogonal neighbours first, then the four diagonals.
            return new Vector2Int[] {
                坐标 + new Vector2Int(0, 1),
                坐标 + new Vector2Int(0, -1),
                坐标 + new Vector2Int(1, 0),
                坐标 + new Vector2Int(-1, 0),
                坐标 + new Vector2Int(1, 1),
                坐标 + new Vector2Int(-1, -1),
                坐标 + new Vector2Int(-1, 1),
                坐标 + new Vector2Int(1, -1)
            };
        }
    }
}
