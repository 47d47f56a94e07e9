/*
 * Hides its own GameObject whenever 落地烟雾 is called.
 */
using UnityEngine;

public class 跳跃烟雾 : MonoBehaviour
{
    public void 落地烟雾()
    {
        gameObject.SetActive(false);
    }
}
