/*
 * Gets a RectTransform's screen rect with y measured from the top of the screen, from its world
 * corners.
 */
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
    public static class RectTransformExtensions
    {
        public static Rect ScreenRect(this RectTransform rectTransform)
        {
            Vector3[] v = new Vector3[4];
            rectTransform.GetWorldCorners(v);
            // Corners run bottom-left, top-left, top-right, bottom-right.
            return new Rect(v[0].x, Screen.height - v[1].y, v[2].x - v[0].x, v[2].y - v[0].y);
        }
    }
}
