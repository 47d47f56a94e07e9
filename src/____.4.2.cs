/*
 * Steps 3D physics by 物理步骤 seconds, then waits that long in scaled time before the next step, for
 * as long as the object is active.
 */
using System.Collections;
using UnityEngine;

public class 模拟物理 : MonoBehaviour
{
    public float 物理步骤 = 0.1f;
    public float 帧时间 = 0.1f;

    private void Start()
    {
        StartCoroutine(携程());
    }

    private IEnumerator 携程()
    {
        while (true)
        {
            Physics.Simulate(物理步骤);
            yield return new WaitForSeconds(物理步骤);
        }
    }
}
