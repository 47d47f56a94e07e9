using UnityEngine;
using UnityEngine.UI;
using jaltalia.工具库;

public class 剩余敌人刷新 : MonoBehaviour
{
    public  Text 文本;
    // Start is called before the first frame update
    void Start()
    {
        文本 = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame from the shared manager; zero or fewer shows the door-open message.
        int 数量 = GameManager.实例化.敌人集合.Count;
        if (数量 <= 0)
        {
            文本.text = "敌人清除,门已打开!";
        }
        else
        {
            文本.text = $"剩余敌人:{数量}人";
        }
    }

}
