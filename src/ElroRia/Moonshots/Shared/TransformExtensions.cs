/*
 * Transform helpers for reparenting with unit scale and for resetting position and scale.
 */
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
    public static class TransformExtensions
    {
        public static void SetParentAndResetScale(this Transform transform, Transform parent)
        {
            // Passing false keeps local position and rotation as they were, now relative to the
            // new parent.
            transform.SetParent(parent, false);
            transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Moves the transform back to the origin with scale 1.
        /// </summary>
        public static void ResetTransform(this Transform transform)
        {
            // This sets world position and local scale; rotation is left alone.
            transform.position = Vector3.zero;
            transform.localScale = Vector3.one;
        }
    }
}
