/*
 * Narration panel singleton: the first instance becomes 实例化, and any later instance destroys its
 * GameObject. 显示文本(string) sizes and shows the child panel, then a coroutine hides it after a
 * reading time. 显示文本(List) queues lines, showing each one only after the panel is hidden. Other
 * scripts share state through the public 触发条件 list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class 旁白系统 : MonoBehaviour
    {

    public List<string> 触发条件 = new List<string>();
    public Text 文本显示;
    public float 字速度;

    private RectTransform 组件;
    private Coroutine 计时;

    public static 旁白系统 实例化;
    private void Awake()
        {

        if (实例化== null)
            {
            实例化 = this;
            文本显示 = transform.Find("旁白系统/Text").GetComponent<Text>();
            组件 = transform.Find("旁白系统").GetComponent<RectTransform>();

            }
        else
            {
            Destroy(gameObject);
            }
        }
    private IEnumerator 显示文本_协程(float 时间)
        {
        yield return new WaitForSeconds(时间);
        组件.gameObject.SetActive(false);
        }
    public void 显示文本(string 文本)
        {
        // Reading time is length / 字速度, minus 9 characters' worth for each '<', with a floor of
        // 2*(1 - 字速度/30). Example: at 字速度 10, 30 plain characters give 3 s against a floor of
        // about 1.33 s. At 字速度 30 or more the floor is zero or negative. 字速度 must be nonzero.
        float 时间 = 文本.Length / 字速度;

        //计算富文本
        foreach (var item in 文本)
            {
            if (item=='<')
                {
                时间 -= 9/ 字速度;
                }
            }

        if (时间<2*(1- 字速度/30))
            {
            时间 = 2*(1-字速度 / 30);
            }
        组件.gameObject.SetActive(true);



        // Row count is ceil(length / 24) plus one for each '\n'. Example: 50 characters including
        // one newline give 3 + 1 = 4 rows, so the panel height below is 200.
        float 行数 = 文本.Length / 24f;
        //取余数
        int n = (int)行数;
        if ((行数 % 1)!=0)
            {
            n += 1;
            }

        string 换行文本 = "";
        int n2 = 0;
        foreach (var item in 文本)
            {
            if (item=='\n')
                {
                n2 = 0;
                换行文本 += item;
                n += 1;
                continue;
                }
            n2 += 1;
            if (n2>=24)
                {
                换行文本 += item.ToString() +"\n";
                }
            else
                {
                换行文本 += item.ToString();

                }
            }


        组件.sizeDelta = new Vector2(870f, n*50);


        文本显示.text = 文本;
        // The panel hides itself when this delay ends. Showing a new line cancels the earlier delay.
        if (计时 != null)
            {
            StopCoroutine(计时);
            }
        计时 = StartCoroutine(显示文本_协程(时间));
        }
    private IEnumerator 显示文本列表_协程(List<string> 文本)
        {
        foreach (var item in 文本)
            {

            // Polls once per frame until the previous line's hide coroutine has deactivated the
            // panel.
            while (true)
                {
                //旁白显示中则等待文本消失
                if (组件.gameObject.activeSelf==true)
                    {
                    yield return null;
                    continue;
                    }
                break;
                }
            显示文本(item);
            }

        }
    public void 显示文本(List<string> 文本)
        {
        StartCoroutine(显示文本列表_协程(文本));
        }


    }
