/*
 * Camera follow: each FixedUpdate applies any active shake to this object, then lerps the camera
 * toward the player. The camera keeps the z it had at Start.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using jaltalia.工具库;

public class 镜头跟随 : MonoBehaviour
{
    public Transform 玩家;
    public Transform 相机;
    private float z;
    public  float 速度;

    void Start()
    {
        z = 相机.position.z;
    }
    /// <summary>
    /// 相机震动
    /// </summary>
    /// <param name="时长">时长</param>
    /// <param name="幅度">幅度</param>
    /// <param name="力量">力量</param>
    public void 抖动(float 时长, float 幅度, float 力量)
    {
        // Starts a shake. 时长 counts down by Time.deltaTime*力量, so 时长 1 with 力量 2 lasts about 0.5
        // s.
        this.时长 = 时长;
        this.幅度 = 幅度;
        this.力量 = 力量;
    }
    /// <summary>
    /// 震动幅度
    /// </summary>
    private float 幅度 = 0.7f;
    /// <summary>
    /// 震动力量
    /// </summary>
    private float 力量 = 1f;
    /// <summary>
    /// 震动时常
    /// </summary>
    private float 时长;
    private Vector3 记录上一次位置;
    /// <summary>
    /// 震动计算
    /// </summary>
    private void 震动计算()
    {
        记录上一次位置 = transform.position;
        if (时长 > 0)
        {
            // The random offset lies within a sphere of radius 幅度 and is added to the current
            // position, not to a fixed rest point.
            transform.position = 记录上一次位置 + UnityEngine.Random.insideUnitSphere * 幅度;
            时长 -= Time.deltaTime * 力量;
        }
        else
        {
            时长 = 0;
            transform.position = 记录上一次位置;
        }
    }
    private void FixedUpdate()
    {
        震动计算();
        // Covers Time.deltaTime*速度 of the remaining gap each step; for example, 0.02*5 closes 10%.
        Vector3 位置 = Vector3.Lerp(相机.position,玩家.position,Time.deltaTime*速度);
        位置.z = z;
        相机.position = 位置;
    }
}
