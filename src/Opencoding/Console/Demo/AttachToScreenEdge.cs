/*
 * On Start, moves and scales this object into a 15-unit bar lying just outside one edge of the
 * main camera's orthographic view, centred on the world origin along that edge.
 */
using UnityEngine;

namespace Opencoding.Console.Demo
{
    internal class AttachToScreenEdge : MonoBehaviour {
    
        private enum Edge {
            LEFT,
            RIGHT,
            BOTTOM
        }
        [SerializeField]
        private Edge _edge;

        void Start ()
        {
            float thickness = 15f;
            float offset = thickness/2;
            Camera cam = Camera.main;
            // orthographicSize is half the view height, and multiplying by aspect gives half the
            // width. This assumes the camera is centred on the origin.
            float y = cam.orthographicSize;
            float x = y * cam.aspect;
        
            switch (_edge)
            {
                case Edge.LEFT:
                    // Size 5 with aspect 1.6 gives x = 8, so the bar's centre is at -15.5. With a
                    // one-unit mesh it spans -23 to -8, and its inner face meets the left edge.
                    transform.position = new Vector3(-x - offset, 0, 0);
                    transform.localScale = new Vector3(thickness, y*2, 1);
                    break;
                case Edge.RIGHT:
                    transform.position = new Vector3(x + offset, 0, 0);
                    transform.localScale = new Vector3(thickness, y*2, 1);
                    break;
                case Edge.BOTTOM:
                    transform.position = new Vector3(0, -y - offset, 0);
                    transform.localScale = new Vector3(x*2, thickness, 1);
                    break;
            }
        }
    }
}
