/*
 * Shows the local version, asks the game server for the latest one, and updates the labels. Start
 * registers 信息解析 as a message handler and starts a coroutine that polls each frame until the
 * client reports connected. It then sends one version request, or shows a failure message if
 * 等待服务器时间 passes first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;


public class 版本信息 : MonoBehaviour
{
    public string 当前版本;
    public Text 版本号显示;
    public Text 更新内容显示;
    public Text 最新版展示;

    public GameObject 花式催更;

    public float 等待服务器时间;
    private float t;
    void Start()
    {
        t = Time.time + 等待服务器时间;
        StartCoroutine(检测连接服务器());
        版本号显示.text = "版本号:" + 当前版本;
        服务器.实例化.添加解析(信息解析);
    }

    private IEnumerator 检测连接服务器()
    {
        while (true)
        {
            // Exceptions while the server or its client is not ready are ignored, and polling
            // continues next frame.
            try
            {
                if (服务器.实例化.客户端.状态)
                {
                    服务器.实例化.发送版本检测请求();
                    break;
                }

            }
            catch
            {
                
            }
            if (Time.time > t)
            {
                Debug.Log("连接失败");
                连接失败();
                break;

            }
            yield return null;
        }
        
        
    }

    /// <summary>
    /// 如果连接服务器失败
    /// </summary>
    public void 连接失败()
    {
        最新版展示.text = "无法连接到服务器";
        最新版展示.color = Color.red;
        更新内容显示.text = "可能的原因:\n服务器正在维护\n开发者没钱买服务器了\n你没打开网络";
    }


    public void 信息解析(信息格式 信息)
    {
        if (信息.类型 == "版本信息")
        {
            // The reply body is "latest version,notes". For example, "1.2,Fixed doors" compares
            // 1.2 with 当前版本 and shows Fixed doors; text after a second comma is dropped.
            string[] 消息 = 信息.主体.Split(',');
            if (当前版本 == 消息[0])
            {
                最新版展示.text = "已是最新版!";
                最新版展示.color = new Color(0, 1, 0);
            }
            else
            {
                最新版展示.text = "强烈建议更新至:" + 消息[0];
                花式催更.SetActive(true);
                最新版展示.color = new Color(1, 0.8f, 0);
            }
            更新内容显示.text = 消息[1];
        }
    }



}
