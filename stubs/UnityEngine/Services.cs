// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): a test ad, watched to the end once the service is
// initialised, and for the Android device's permission dialog (UnityEngine.Android), where the user allows.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsDidError(string message);
        void OnUnityAdsDidStart(string placementId);
        void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
    }

    public static class Advertisement
    {
        static readonly List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();
        static bool initialized;
        /// <summary>Host side: whether the game asked for test ads.</summary>
        public static bool testMode { get; private set; }

        /// <summary>
        /// The game ID is ignored and initialisation completes at once, whereas the real SDK
        /// initialises asynchronously, so IsReady is true right after this call.
        /// </summary>
        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Advertisement.testMode = testMode;
        }
        public static void AddListener(IUnityAdsListener listener) => listeners.Add(listener);
        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId)
        {
            foreach (IUnityAdsListener listener in listeners.ToArray())
            {
                if (!initialized)
                {
                    listener.OnUnityAdsDidError("Advertisement not initialized");
                    listener.OnUnityAdsDidFinish(placementId, ShowResult.Failed);
                    continue;
                }
                listener.OnUnityAdsDidStart(placementId);
                listener.OnUnityAdsDidFinish(placementId, ShowResult.Finished);
            }
        }

        internal static void Reset()
        {
            listeners.Clear();
            initialized = testMode = false;
        }
    }
}

namespace UnityEngine.Android
{
    public struct Permission
    {
        static readonly HashSet<string> granted = new HashSet<string>();
        public static bool HasUserAuthorizedPermission(string permission) => granted.Contains(permission);
        /// <summary>
        /// Granted at once with no dialog, while Unity shows the request and the answer arrives
        /// later.
        /// </summary>
        public static void RequestUserPermission(string permission) => granted.Add(permission);
        internal static void Reset() => granted.Clear();
    }
}
