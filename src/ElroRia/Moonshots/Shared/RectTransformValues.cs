/*
 * Records a RectTransform's anchors, pivot, world position and sizeDelta when built, and can later
 * write them to any RectTransform, setting only the values that differ.
 */
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
	public class RectTransformValues
	{
		Vector2 AnchorMin { get; set; }
		Vector2 AnchorMax { get; set; }
		Vector2 Pivot { get; set; }
		Vector3 Positon { get; set; }
		Vector2 Size { get; set; }

		public RectTransformValues(RectTransform rectTransform)
		{
			AnchorMin = rectTransform.anchorMin;
			AnchorMax = rectTransform.anchorMax;
			Pivot = rectTransform.pivot;
			// This is world-space position, not anchoredPosition, so it restores the spot on
			// screen rather than the offset from the anchors.
			Positon = rectTransform.position;
			Size = rectTransform.sizeDelta;
		}

		public void ApplyTo(RectTransform rectTransform)
		{
			// Unity's vector equality is approximate, so very small differences are not written
			// back.
			if (rectTransform.anchorMin != AnchorMin)
				rectTransform.anchorMin = AnchorMin;

			if (rectTransform.anchorMax != AnchorMax)
				rectTransform.anchorMax = AnchorMax;

			if (rectTransform.pivot != Pivot)
				rectTransform.pivot = Pivot;

			if (rectTransform.position != Positon)
				rectTransform.position = Positon;

			if (rectTransform.sizeDelta != Size)
				rectTransform.sizeDelta = Size;
		}

		public override string ToString()
		{
			return string.Format("AnchorMin: {0}, AnchorMax: {1}, Pivot: {2}, Positon: {3}, Size: {4}", AnchorMin, AnchorMax, Pivot, Positon, Size);
		}
	}
}
