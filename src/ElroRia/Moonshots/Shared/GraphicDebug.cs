using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Moonshots.Shared
{
    /// <summary>
    /// This class is only for debugging if a Graphics object has a valid raycastTarget
    /// </summary>
    public class GraphicDebug : Graphic, ICanvasElement, ILayoutElement
    {
        /// <summary>
        /// Plain stored layout values that report whatever was set.
        /// </summary>
        public float flexibleHeight { get; set; }
        public float flexibleWidth { get; set; }
        public int layoutPriority { get; set; }
        public float minHeight { get; set; }
        public float minWidth { get; set; }
        public float preferredHeight { get; set; }
        public float preferredWidth { get; set; }

        /// <summary>
        /// Logs each time the layout system asks this element for horizontal input.
        /// </summary>
        public void CalculateLayoutInputHorizontal()
		{
			Debug.Log(name + " CalculateLayoutInputHorizontal");
		}

		public void CalculateLayoutInputVertical()
		{
			Debug.Log(name + " CalculateLayoutInputVertical");
        }
    }
}
