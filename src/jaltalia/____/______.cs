/*
 * Enum of six Android permission categories, with no values or behaviour.
 */
using UnityEngine;

namespace jaltalia.安卓权限 {
    public enum 权限类型 {
        精准位置,
        大致位置,
        外部储存读取,
        外部储存写入,
        相机,
        麦克风
    }


}
