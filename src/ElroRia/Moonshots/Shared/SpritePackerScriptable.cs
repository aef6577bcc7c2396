/*
 * An asset made from the ScriptableObjects menu that holds no data and always answers true when
 * OnPrepareAsset is called.
 */
using UnityEngine;
using UnityEngine.U2D;

namespace ElroRia.Moonshots.Shared
{
    [CreateAssetMenu(fileName = "_SpritePackerScriptable", menuName = "ScriptableObjects/SpritePackerScriptable")]
    public class SpritePackerScriptable : ScriptableObject, IPrepareAssetCallbackReceiver
    {
        public bool OnPrepareAsset()
        {
            return true;
        }
    }
}
