using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
    public static class TransformExtensions
    {
        /// <summary>
        /// false keeps the local position and rotation instead of the world ones. The scale is then
        /// forced to 1.
        /// </summary>
        public static void SetParentAndResetScale(this Transform transform, Transform parent)
        {
            transform.SetParent(parent, false);
            transform.localScale = Vector3.one;
        }
    }
}
