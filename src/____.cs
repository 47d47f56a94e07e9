/*
 * Shows 打开的对象 only while 服务器.实例化.客户端 exists and its 状态 is true.
 */
using UnityEngine;

public class 判断连接 : MonoBehaviour
{
    public GameObject 打开的对象;

    public void 打开页面()
    {
        if (服务器.实例化.客户端 != null && 服务器.实例化.客户端.状态)
        {
            打开的对象.SetActive(true);
        }
    }
}
