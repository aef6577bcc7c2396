using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
    /// <summary>
    /// Runs the library's coroutines: promise delays, bundle loads, MoveTo and UpdateHandlers.
    /// They stop if this object is disabled or destroyed.
    /// </summary>
    public class UpdatesSystem : MonoBehaviour, ISystem
    {
        public void AwakeSystem()
        {
        }

        public void PostAwakeSystem()
        {
        }
    }
}
