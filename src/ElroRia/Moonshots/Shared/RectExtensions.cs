/*
 * Rect geometry helpers: bounding union, overlap, union over an array, and a test of whether a
 * line segment touches a rect.
 */
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
    public static class RectExtensions
    {
        public static Rect Combine(this Rect rect, Rect otherRect)
        {
            Rect n = new Rect();
            n.x = Mathf.Min(rect.x, otherRect.x);
            n.y = Mathf.Min(rect.y, otherRect.y);
            // The union spans from the smaller min to the larger max: (0,0,2,2) with (1,1,3,3)
            // gives (0,0,4,4).
            n.width = Mathf.Max(rect.x + rect.width, otherRect.x + otherRect.width) - n.x;
            n.height = Mathf.Max(rect.y + rect.height, otherRect.y + otherRect.height) - n.y;
            return n;
        }

        public static Rect Intersect(this Rect rect, Rect otherRect)
        {
            Rect n = new Rect();
            n.x = Mathf.Max(rect.x, otherRect.x);
            n.y = Mathf.Max(rect.y, otherRect.y);
            // The overlap spans from the larger min to the smaller max: the same two rects give
            // (1,1,1,1), and rects that don't overlap give zero or negative width or height.
            n.width = Mathf.Min(rect.x + rect.width, otherRect.x + otherRect.width) - n.x;
            n.height = Mathf.Min(rect.y + rect.height, otherRect.y + otherRect.height) -n.y;
            return n;
        }

        public static Rect Combine(this Rect rect, Rect[] otherRect)
        {
            // An empty array returns rect unchanged.
            for (int i = 0; i < otherRect.Length; ++i)
            {
                rect = rect.Combine(otherRect[i]);
            }
            return rect;
        }

        //http://stackoverflow.com/questions/3752557/check-if-a-lines-intersects-a-cube
        public static bool Intersects(this Rect rect, float x0, float y0, float x1, float y1)
        {
            // Clips the segment's parameter range [t0,t1] against each edge; the segment reaches
            // the rect only while t0 stays at or below t1.
            float t0 = 0;    //time of entry point
            float t1 = 1;    //time of exit point
            float dx = x1 - x0;
            float dy = y1 - y0;
            float p = 0;
            float q = 0;
            for (int edge = 0; edge < 4; edge++)
            {   //Traverse through left, right, bottom, top edges.
                if (edge == 0)
                {
                    p = -dx;
                    q = -(rect.xMin - x0);
                }
                if (edge == 1)
                {
                    p = dx;
                    q = (rect.xMax - x0);
                }
                if (edge == 2)
                {
                    p = -dy;
                    q = -(rect.yMin - y0);
                }
                if (edge == 3)
                {
                    p = dy;
                    q = (rect.yMax - y0);
                }

                // p is zero when the segment runs parallel to this edge; then only q's sign
                // matters, and the division below gives an infinity or NaN that neither branch
                // uses.
                if (p == 0 && q < 0) return false; //Don't draw line at all. (parallel line outside)

                float r = q / p;

                if (p < 0)
                {
                    if (r > t1) return false;         //Don't draw line at all.
                    else if (r > t0) t0 = r;            //Line is clipped!
                }
                else if (p > 0)
                {
                    if (r < t0) return false;      //Don't draw line at all.
                    else if (r < t1) t1 = r;         //Line is clipped!
                }
            }
            // From (-1,0.5) to (2,0.5) against (0,0,1,1): the left edge sets t0 to 1/3, the right
            // edge sets t1 to 2/3, so the result is true.
            return true;
        }
    }    
}
