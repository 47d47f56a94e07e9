/*
 * On start it waits up to 3 s for a server connection. If connected, it opens the registration
 * page when no "玩家名称" is saved, or otherwise shows the saved name; on timeout it shows neither.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 首次注册名称 : MonoBehaviour
{
    public GameObject 注册页面;
    public Text 玩家名;


    IEnumerator 等待服务器连接()
    {

        float 时间 = Time.time + 3;
        bool 跳过 = false;
        while (服务器.实例化.客户端 == null || !服务器.实例化.客户端.状态)
        {
            if (Time.time > 时间)
            {
                跳过 = true;
                break;
            }
            yield return null;
        }

        if (!跳过)
        {
            if (!PlayerPrefs.HasKey("玩家名称"))
            {
                注册页面.gameObject.SetActive(true);
                玩家名.gameObject.SetActive(false);
            }
            else
            {
                玩家名.text = PlayerPrefs.GetString("玩家名称");
                玩家名.gameObject.SetActive(true);
            }
        }

    }


    void Start()
    {
        StartCoroutine(等待服务器连接());
    }

    
}
