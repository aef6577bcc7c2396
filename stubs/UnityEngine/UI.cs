// Stand-in for the Unity engine, which is not rebuilt here (see Object.cs): the UI types the library uses.
// Nothing is drawn or laid out.
namespace UnityEngine
{
	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}
}

namespace UnityEngine.UI
{
	public interface ICanvasElement
	{
	}

	public interface ILayoutElement
	{
		float minWidth { get; }
		float preferredWidth { get; }
		float flexibleWidth { get; }
		float minHeight { get; }
		float preferredHeight { get; }
		float flexibleHeight { get; }
		int layoutPriority { get; }
		void CalculateLayoutInputHorizontal();
		void CalculateLayoutInputVertical();
	}

	public abstract class Graphic : MonoBehaviour, ICanvasElement
	{
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	}

	public class Image : Graphic
	{
	}

	public class Text : Graphic
	{
		public string text { get; set; } = string.Empty;
	}
}
