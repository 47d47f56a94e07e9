/*
 * Singleton around Unity Ads rewarded video. Start registers it as the listener and initialises
 * the SDK, with test mode in debug builds. 播放广告 shows the rewardedVideo placement, and callbacks
 * added through 添加完成事件 run only when a show finishes unskipped.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class 广告 : MonoBehaviour,IUnityAdsListener
{
    public delegate void 播放完成事件();

    /// <summary>
    /// 完成观看广告后执行的事件
    /// </summary>
    private List<播放完成事件> 完成事件 = new List<播放完成事件>();
    public static 广告 实例化;

    string gameID = "YOUR_GAME_ID";
    string 广告ID = "rewardedVideo";
    
    private void Awake()
    {
        if (实例化 == null)
        {
            实例化 = this;
        }
        else
        {
            // A second instance destroys its whole GameObject, so the first stays as 实例化.
            Destroy(gameObject);
        }

    }

    /// <summary>
    /// 添加完成时执行的事件
    /// </summary>
    /// <param name="事件">播放触发事件</param>
    public void 添加完成事件(播放完成事件 事件)
    {
        完成事件.Add(事件);
    }

    /// <summary>
    /// 重置完成时执行的事件
    /// </summary>
    public void 重置完成事件()
    {
        // Replaces the list instead of clearing it, so callbacks must be added again before the
        // next show.
        完成事件= new List<播放完成事件>();
    }


    void Start()
    {
        Advertisement.AddListener(this);
        Advertisement.Initialize(gameID, Debug.isDebugBuild);
    }

    public void 播放广告()
    {
        Advertisement.Show(广告ID);
    }


    public void OnUnityAdsDidError(string message)
    {
        Debug.Log("广告出错");
    }

    public void OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        switch (showResult)
        {
            case ShowResult.Finished:
                // Runs every registered callback for any placement. The list is kept, so the same
                // callbacks fire after later ads unless 重置完成事件 is called.
                foreach (播放完成事件 事件 in 完成事件)
                {
                    事件();
                }
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    public void OnUnityAdsDidStart(string placementId)
    {
        
    }

    public void OnUnityAdsReady(string placementId)
    {
        Advertisement.IsReady(广告ID);
    }
}
