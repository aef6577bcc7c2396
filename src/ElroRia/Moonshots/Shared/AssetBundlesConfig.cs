using UnityEngine;
#if UNITY_EDITOR
using UnityEngine.SceneManagement;
#endif

namespace ElroRia.Moonshots.Shared
{
    public class AssetBundlesConfig : ScriptableObject, IPrebuildCallbackReceiver
    {
        [Header("StreamingAssets")]
        [Tooltip("Whether to use Streaming Assets not.")] 
        public bool UseStreamingAssetsOnly = false;

        [Header("Development")]
        [Tooltip("Whether to use your local ip address or not.")]
        public bool UsingLocalServer = true;

        [Header("Release")]
        [Tooltip("Used on release builds.")]
        public string AssetBundlesServerUrl = string.Empty;

        /// <summary>
        /// Called before new sub-scenes are generated.
        /// </summary>
        public bool OnPrebuild()
        {
            return true;
        }
    }
}
