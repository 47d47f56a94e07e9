using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using jaltalia.工具库;
/// <summary>
/// Spike trap: a trigger entry launches every child spike, either in a fixed direction or homing on
/// the entering collider. They keep moving until 尖刺触发器 has counted them all in 阵亡数量. Start records
/// each spike's position. Update and the running coroutines watch GameManager's 复活次数, and when it
/// changes the spikes are moved back, reactivated and the count is reset.
/// </summary>
public class 尖刺陷阱 : MonoBehaviour
{
    /// <summary>
    /// 陷阱飞行轨迹
    /// </summary>
    public enum 行动轨迹
    {
        /// <summary>
        /// 正x—>负x
        /// </summary>
        正x,
        /// <summary>
        /// 负x—>正x
        /// </summary>
        负x,
        /// <summary>
        /// 正y—>负y
        /// </summary>
        正y,
        /// <summary>
        /// 负y—>正y
        /// </summary>
        负y,
        制导,
    };

    //行动轨迹
    public 行动轨迹 行动;
    
    //初始坐标,为了复活的时候使用
    public List<Vector3> 初始坐标;

    //所有的尖刺
    public List<Transform> 尖刺; 
    //阵亡的尖刺数量
    public int 阵亡数量;


    public float 尖刺速度;

    private int 复活次数;
    //开始时候的一些行为
    void Start()
    {

        foreach (Transform 尖刺 in 尖刺)
        {
            // This list stays index-aligned with 尖刺, which 重置 relies on.
            初始坐标.Add(尖刺.position);
        }

        复活次数 = GameManager.实例化.复活次数;

    }



    private void Update()
    {
        // A change in the revive counter means the player respawned.
        if (复活次数!= GameManager.实例化.复活次数)
        {
            复活次数 = GameManager.实例化.复活次数;
            重置();
        }
    }

    /// <summary>
    /// 重置所有物体
    /// </summary>
    public void 重置()
    {
        for (int i = 0; i < 初始坐标.Count; i++)
        {
            尖刺[i].position = 初始坐标[i];
            尖刺[i].gameObject.SetActive(true);
        }
        // Clearing the count lets the next launch run until every spike is destroyed again.
        阵亡数量 = 0;
    }
    private IEnumerator 移动(Vector2 方向)
    {
        // Captures the revive count at launch so this run can detect a respawn during it.
        int 复活次数 = GameManager.实例化.复活次数;
        while (阵亡数量 < 尖刺.Count)
        {

            //如果复活中断携程并重置
            if (复活次数 != GameManager.实例化.复活次数)
            {
                // Spikes are hidden and then immediately restored by 重置, so they end up active at
                // their start positions.
                foreach (Transform 尖刺 in 尖刺)
                {
                    尖刺.gameObject.SetActive(false);
                }
                重置();
                break;
            }

            foreach (Transform 尖刺 in 尖刺)
            {
                // For example, direction (1,0) with 尖刺速度 5 moves each spike 5 units per second on
                // x.
                尖刺.position += new Vector3(方向.x, 方向.y) * Time.deltaTime * 尖刺速度;
            }
                
            yield return null;
        }
        
    }

    private IEnumerator 制导(Transform 目标)
    {
        int 复活次数 = GameManager.实例化.复活次数;
        // 复活后停止追踪,由 Update 重置
        while (阵亡数量 < 尖刺.Count && 复活次数 == GameManager.实例化.复活次数)
        {
            foreach (Transform 尖刺 in 尖刺)
            {
                Vector3 方向 = jaltalia.工具库.U3D空间计算.空间计算.角度计算_2d(尖刺.position, 目标.position);
                尖刺.rotation = Quaternion.Euler(方向.x, 方向.y, 方向.z + 90);
                // Translate defaults to self space, so -目标.up is applied in the spike's rotated
                // frame.
                尖刺.Translate(-目标.up * Time.deltaTime * 尖刺速度);
            }
            yield return null;
        }
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Each entry by any collider starts a new coroutine, and overlapping runs each move the
        // spikes.
        switch (行动)
        {
            case 行动轨迹.正x:
                StartCoroutine(移动(new Vector2(1, 0)));
                break;
            case 行动轨迹.负x:
                StartCoroutine(移动(new Vector2(-1, 0)));
                break;
            case 行动轨迹.正y:
                StartCoroutine(移动(new Vector2(0, 1)));
                break;
            case 行动轨迹.负y:
                StartCoroutine(移动(new Vector2(0, -1)));
                break;
                case 行动轨迹.制导:
                // Homing targets whichever collider triggered the trap.
                StartCoroutine(制导(collision.transform));
                break;
        }
    }

}
