/*
 * Lets the player reposition the on-screen joystick, jump and attack buttons and set the subtitle
 * speed. These settings are saved as JSON under the PlayerPrefs key UI坐标数据. Start writes defaults
 * on first run and otherwise loads saved values. 设置UI enters edit mode, and the per-button methods
 * then move a control to the current touch or mouse position. The finish methods either save or
 * reload to discard changes, and the speed is pushed to the narration system's 字速度.
 */
using System;
using UnityEngine;
using jaltalia.工具库;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Android;

public class 设置UI位置 : MonoBehaviour
{
    public RectTransform 摇杆;
    public RectTransform 跳跃;
    public RectTransform 攻击;
    public Slider 字幕速度;
    public Text 字幕速度显示;

    public GameObject 背景图;

    public bool 设置中;


    private void Start()
    {
        if (!PlayerPrefs.HasKey("UI坐标数据"))
        {
            //本地数据创建
            保存UI数据();
        }
        else
        {
            加载UI数据();
        }
    }

    private void 保存UI数据()
    {
        // The slider holds speed as a fraction of 30 characters per second, so a value of 0.4
        // saves 12.
        UI坐标数据类 信息 = new UI坐标数据类(摇杆.anchoredPosition, 跳跃.anchoredPosition, 攻击.anchoredPosition,字幕速度.value*30 );
        PlayerPrefs.SetString("UI坐标数据", jaltalia.工具库.序列化工具_U3D.序列化_U3D_Json(信息));
        旁白系统.实例化.字速度 = 信息.字幕速度;
    }
    private void 加载UI数据()
    {
        UI坐标数据类 数据 = jaltalia.工具库.序列化工具_U3D.反序列化_U3D_Json<UI坐标数据类>(PlayerPrefs.GetString("UI坐标数据"));
        // A saved speed of 0 is replaced by 12 and written back.
        if (数据.字幕速度 == 0)
        {
            数据.字幕速度 = 12;
            PlayerPrefs.SetString("UI坐标数据", jaltalia.工具库.序列化工具_U3D.序列化_U3D_Json(数据));
        }
        摇杆.anchoredPosition = 数据.摇杆记录;
        跳跃.anchoredPosition = 数据.跳跃记录;
        攻击.anchoredPosition = 数据.攻击记录;
        // For example, a stored 12 sets the slider to 0.4.
        字幕速度.value = 数据.字幕速度/30;
        旁白系统.实例化.字速度 = 数据.字幕速度;
    }

    /// <summary>
    /// 设置UI坐标
    /// </summary>
    /// <param name="目标">设置的目标</param>
    public void 设置坐标(RectTransform 目标)
    {
        // The default offset moves the pointer position left by the x value from the screen-size
        // helper.
        设置坐标(目标, new Vector2(-jaltalia.工具库.U3D空间计算.触控.获取_屏幕长宽().x, 0));
    }
    /// <summary>
    /// 设置UI坐标
    /// </summary>
    /// <param name="目标">设置的目标</param>
    /// <param name="偏移">鼠标的位置偏移</param>
    public void 设置坐标(RectTransform 目标, Vector2 偏移)
    {
        Vector2 坐标;
        // With no fingers touching, the mouse position is used; otherwise the first finger's
        // position is used.
        if (jaltalia.工具库.U3D空间计算.触控.获取_屏幕手指数量() == 0)
        {
            坐标 = jaltalia.工具库.U3D空间计算.触控.获取_鼠标位置();
        }
        else
        {
            坐标 = jaltalia.工具库.U3D空间计算.触控.获取_手指位置(0);
        }
        坐标 += 偏移;
        目标.anchoredPosition = 坐标;
    }


    public void 跳跃位置()
    {
        if (设置中)
        {
            设置坐标(跳跃);
        }
    }

    public void 攻击位置()
    {
        if (设置中)
        {
            设置坐标(攻击);
        }
    }

    public void 摇杆位置()
    {
        if (设置中)
        {
            //摇杆较为特殊，摇杆的坐标是相对于内部物体而已，触发器才是真正的主人
            设置坐标(摇杆, Vector2.zero);
        }
    }

    public void 设置UI()
    {
        设置中 = true;
        背景图.SetActive(true);
        摇杆.transform.Find("触发器").gameObject.SetActive(true);

    }

    public void 设置完成_取消()
    {
        // Reloading saved data first undoes any moves made in edit mode.
        加载UI数据();
        设置完成();
    }
    
    public void 设置完成()
    {
        设置中 = false;
        背景图.SetActive(false);
        摇杆.transform.Find("触发器").gameObject.SetActive(false);

    }
    public void 设置完成_保存()
    {
        设置完成();
        保存UI数据();

    }

    private void Update()
    {
        // The label shows the slider value times 30, so 0.5 shows 15字/s.
        字幕速度显示.text = $"{字幕速度.value*30}字/s";
    }


   

    





    
}
    /// <summary>
    /// Serialisable record of the saved layout: three anchored positions and the speed in
    /// characters per second.
    /// </summary>
    [Serializable]
    public class UI坐标数据类
    {
        public Vector2 摇杆记录;
        public Vector2 跳跃记录;
        public Vector2 攻击记录;
        public float 字幕速度;

        public UI坐标数据类()
        {
    
        }

        public UI坐标数据类(Vector2 摇杆, Vector2 跳跃, Vector2 攻击, float 字幕速度)
        {
            摇杆记录 = 摇杆;
            跳跃记录 = 跳跃;
            this.攻击记录 = 攻击;
            this.字幕速度 = 字幕速度;
        }



    }
