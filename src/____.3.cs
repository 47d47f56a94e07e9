/*
 * Registration and account-recovery screen. Start subscribes two handlers to 服务器.实例化. 玩家名输入完成
 * validates the name and toggles the submit button, 提交注册信息按钮 sends the name, and 注册反馈解析 handles
 * the reply. A taken name switches the page to a ten-character recovery code, sent by 提交找回申请 and
 * answered in 找回账号解析. On success, either path stores the name in PlayerPrefs under 玩家名称.
 */
using UnityEngine;
using UnityEngine.UI;
public class 注册页面 : MonoBehaviour
{
    public InputField 玩家名称;
    public InputField md5输入;
    public GameObject 找回申请;
    public GameObject 通过按钮;
    public GameObject 返回按钮;
    public Text 未通过显示;
    public Text MD5显示;
    public Text 玩家名称显示;
    private void Start()
    {
        服务器.实例化.添加解析(注册反馈解析);
        服务器.实例化.添加解析(找回账号解析);
    }
    public void 玩家名输入完成()
    {
        string 玩家名 = 玩家名称.text;
        string[] 判断内容 = { "/", "\\", ":", "?", "\"", "<", ">", "|", "*", "索引" };
        bool 通过 = true;
        // Every listed substring is checked, and one match is enough to reject the name.
        foreach (string i in 判断内容)
        {
            if (玩家名.Contains(i))
            {
               通过=false;
            }
        }
        // Length counts UTF-16 chars: two to six characters pass, while one or seven fail.
        if (玩家名.Length<2|| 玩家名.Length > 6)
        {
            通过 = false;
        }
        if (通过)
        {
            通过校验();
        }
        else
        {
            未通过();
        }
       
    }
    public void 显示玩家名称()
    {
        玩家名称显示.gameObject.SetActive(true);
        玩家名称显示.text = PlayerPrefs.GetString("玩家名称");
    }
    public void 未通过()
    {
        未通过显示.gameObject.SetActive(true);
        未通过显示.text = "名称不符合规范不能包含<> ?/|\\\":*";
        通过按钮.SetActive(false);
    }
    public void 通过校验()
    {
        未通过显示.gameObject.SetActive(false);
        通过按钮.SetActive(true);
    }
    public void 提交注册信息按钮()
    {
        服务器.实例化.发送注册请求(玩家名称.text);
        通过按钮.SetActive(false);
    }
    public void 注册反馈解析(信息格式 信息)
    {
        if (信息.类型 == "注册反馈")
        {
            // Any body other than 1 counts as success and is shown as the account's code in MD5显示.
            if (信息.主体 != "1")
            {
                玩家名称.gameObject.SetActive(false);
                未通过显示.text = "注册成功!";
                未通过显示.gameObject.SetActive(true);
                MD5显示.text = 信息.主体;
                MD5显示.transform.parent.gameObject.SetActive(true);
                // Saves the text in the input field at reply time, so that field must not change
                // before the reply arrives.
                PlayerPrefs.SetString("玩家名称", 玩家名称.text);
                返回按钮.SetActive(true);
            }
            else 
            {
                未通过显示.text = "注册失败:原因,该名称已存在";
                未通过显示.gameObject.SetActive(true);
                玩家名称.gameObject.SetActive(false);
                md5输入.gameObject.SetActive(true);
            }
        }
    }
    public void md5校验()
    {
        // Only the length is checked, which must be exactly 10; the content is not inspected here.
        if (md5输入.text.Length==10)
        {
            找回申请.SetActive(true);
        }
        else
        {
            未通过显示.text = "救援代码格式不正确!";
            找回申请.SetActive(false);
            未通过显示.gameObject.SetActive(true);
        }
    }
    public void 提交找回申请()
    {
        if (md5输入.text.Length==10)
        {
            服务器.实例化.发送找回账号申请(玩家名称.text, md5输入.text);
        }
        else
        {
            未通过显示.text = "验证失败";
            未通过显示.gameObject.SetActive(true);
            md5输入.gameObject.SetActive(false);
            找回申请.SetActive(false);
            返回按钮.SetActive(false);
            通过按钮.SetActive(false);
            玩家名称.text = "";
            玩家名称.gameObject.SetActive(true);
            MD5显示.gameObject.SetActive(false);
        }
    }
    public void 找回账号解析(信息格式 信息)
    {
        if (信息.类型=="找回反馈")
        {
            // Here 0 means success, unlike 注册反馈, where 1 means failure.
            if (信息.主体 == "0")
            {
                未通过显示.text = "找回成功!";
                PlayerPrefs.SetString("玩家名称", 玩家名称.text);
                返回按钮.SetActive(true);
                通过按钮.SetActive(false);
                找回申请.SetActive(false);
                未通过显示.gameObject.SetActive(true);
            }
            else
            {
                // Failure resets the page to a blank name entry and hides the recovery and return
                // controls.
                未通过显示.text = "验证失败";
                未通过显示.gameObject.SetActive(true);
                md5输入.gameObject.SetActive(false);
                找回申请.SetActive(false);
                返回按钮.SetActive(false);
                通过按钮.SetActive(false);
                玩家名称.text = "";
                玩家名称.gameObject.SetActive(true);
                MD5显示.gameObject.SetActive(false);
            }
        }
    }
    
}
