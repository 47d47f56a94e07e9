/*
 * Static wrappers over Unity's Input, Screen and main Camera that read mouse and touch positions
 * and convert them into world space or a canvas's local space. The world-space overloads take
 * depth from a reference position, so the returned point lies the same distance from the camera as
 * that position. Every call reads live input, so results reflect the current frame only.
 */
using UnityEngine;


namespace jaltalia.工具库.U3D空间计算 {
    public class 触控 {

        public static Vector3 获取_鼠标世界坐标(Transform 当前位置) {
            return 获取_鼠标世界坐标(当前位置.position);
        }
        public static Vector3 获取_鼠标世界坐标(Vector3 当前位置) {
            // Projecting the reference point gives its distance from the camera in z, which is
            // copied into the mouse position below so ScreenToWorldPoint lands on that depth.
            Vector3 screenPosition = Camera.main.WorldToScreenPoint(当前位置);
            Vector3 mousePosition = Input.mousePosition;
            mousePosition.z = screenPosition.z;
            return Camera.main.ScreenToWorldPoint(mousePosition);

        }
        public static Vector3 获取_鼠标世界坐标() {

            // No depth is supplied here, so the mouse position's own z becomes the distance from
            // the camera.
            return Camera.main.ScreenToWorldPoint( Input.mousePosition);

        }
        public static void 射线(Transform 自身, float 射线长度) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            // Casts only against colliders on the layer named "地面" and no farther than 射线长度.
            if (Physics.Raycast(ray, out hit, 射线长度, LayerMask.GetMask("地面"))) {
                GameObject hitObject = hit.collider.gameObject;
                Vector3 hitPoint = hit.point;

                Debug.DrawLine(自身.position, hitPoint, Color.green);
            }
            else {
                // With no hit, the line runs to the ray's point at full length, so the debug line
                // always appears.
                Debug.DrawLine(自身.position, ray.GetPoint(射线长度), Color.green);
            }

        }
        public static Vector3 获取_手指世界坐标(Transform 当前位置, int 手指序号) {

            Vector3 screenPosition = Camera.main.WorldToScreenPoint(当前位置.position);
            // Input.touches is indexed directly, so 手指序号 must be below Input.touchCount or the
            // access throws.
            Vector3 screenTouch = Input.touches[手指序号].position;
            screenTouch.z = screenPosition.z;
            return Camera.main.ScreenToWorldPoint(screenTouch);

        }

        public static Vector3 获取_鼠标位置() {
            
                return Input.mousePosition;
            
        }
        public static Vector2 获取_手指位置(int 序号) {
            
                return Input.touches[序号].position;
            
        }
        public static int 获取_屏幕手指数量() {
            
                return Input.touchCount;
            
        }
        public static Vector2 获取_屏幕长宽() {
             
                return new Vector2(Screen.width, Screen.height);
           
        }

         public static bool 获取_鼠标点击事件(int 编号) {
            // True only on the frame the button goes down, not while it is held.
            return Input.GetMouseButtonDown(编号);
        }

        //获取局部鼠标坐标
        public static Vector2 获取局部鼠标坐标(Canvas 画布) {
            Vector2 p;
            // A null camera maps the mouse as screen-overlay coordinates into the canvas's local
            // space; the bool result is not checked, so p is returned as the call leaves it.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(画布.transform as RectTransform, Input.mousePosition, null, out p);
            return p;
        }

        public static Vector2 获取局部鼠标坐标(Transform 画布) {
            Vector2 p;
            // The as cast yields null when the Transform is not a RectTransform.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(画布 as RectTransform, Input.mousePosition, null, out p);
            return p;
        }

        public static Vector2 获取局部鼠标坐标(RectTransform 画布) {
            Vector2 p;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(画布, Input.mousePosition, null, out p);
            return p;
        }

    }
}
