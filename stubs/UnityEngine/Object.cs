// Stand-in for the Unity engine, which is not rebuilt here. It holds only the types and members that the
// shared library uses, under Unity's names; what the engine itself does for the scripts (frames, magic
// methods, coroutines, destroying objects) is the host part in Host/Host.cs (namespace EngineHost).
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EngineHost;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = string.Empty;

		/// <summary>
		/// A component shares the name of its GameObject.
		/// </summary>
		public string name
		{
			get
			{
				Component component = this as Component;
				return (object)component != null ? component.owner.name : objectName;
			}
			set
			{
				Component component = this as Component;
				if ((object)component != null) component.owner.name = value;
				else objectName = value;
			}
		}

		/// <summary>
		/// Host part: the engine destroys objects. Here it happens at once: OnDestroy runs, coroutines stop
		/// and the object then compares equal to null.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Host.Destroy(obj);
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = IsNull(x);
			bool yNull = IsNull(y);
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			Object otherObject = other as Object;
			if ((object)otherObject == null && other != null) return false;
			return this == otherObject;
		}

		public override int GetHashCode()
		{
			return RuntimeHelpers.GetHashCode(this);
		}

		static bool IsNull(Object obj)
		{
			return (object)obj == null || obj.destroyed;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public T GetComponent<T>()
		{
			return owner.FindComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awakened;
		internal bool started;

		/// <summary>
		/// Runs the routine at once up to its first yield; the host resumes it in later frames.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)Host.CreateScriptableObject(typeof(T), true);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Host.AddComponent(this, typeof(Transform));
		}

		public Transform transform { get; internal set; }

		public bool activeSelf
		{
			get { return active; }
		}

		/// <summary>
		/// Deactivating stops the coroutines of its behaviours and of those below it.
		/// </summary>
		public void SetActive(bool value)
		{
			Host.SetActive(this, value);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Host.AddComponent(this, typeof(T));
		}

		internal bool activeInHierarchy
		{
			get { return active && !destroyed && ((object)transform.parent == null || transform.parent.owner.activeInHierarchy); }
		}

		internal T FindComponent<T>()
		{
			for (int i = 0; i < components.Count; i++)
			{
				if (components[i] is T) return (T)(object)components[i];
			}
			return default(T);
		}
	}

	/// <summary>
	/// Position without rotation: the world position is the parent's position plus the local position
	/// scaled by the parent's lossy scale.
	/// </summary>
	public class Transform : Component
	{
		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPositionValue = Vector3.zero;

		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get
			{
				if ((object)parent == null) return localPositionValue;
				Vector3 parentPosition = parent.position;
				Vector3 parentScale = parent.lossyScale;
				return new Vector3(parentPosition.x + localPositionValue.x * parentScale.x, parentPosition.y + localPositionValue.y * parentScale.y, parentPosition.z + localPositionValue.z * parentScale.z);
			}
			set
			{
				if ((object)parent == null)
				{
					localPositionValue = value;
					return;
				}
				Vector3 parentPosition = parent.position;
				Vector3 parentScale = parent.lossyScale;
				localPositionValue = new Vector3((value.x - parentPosition.x) / parentScale.x, (value.y - parentPosition.y) / parentScale.y, (value.z - parentPosition.z) / parentScale.z);
			}
		}

		public Vector3 lossyScale
		{
			get
			{
				if ((object)parent == null) return localScale;
				Vector3 parentScale = parent.lossyScale;
				return new Vector3(localScale.x * parentScale.x, localScale.y * parentScale.y, localScale.z * parentScale.z);
			}
		}

		/// <summary>
		/// worldPositionStays keeps the world position and scale; false keeps the local ones.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 worldPosition = position;
			Vector3 worldScale = lossyScale;
			if ((object)this.parent != null) this.parent.children.Remove(this);
			this.parent = parent;
			if ((object)parent != null) parent.children.Add(this);
			if (worldPositionStays)
			{
				if ((object)parent != null)
				{
					Vector3 parentScale = parent.lossyScale;
					localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
				}
				else
				{
					localScale = worldScale;
				}
				position = worldPosition;
			}
		}
	}

	/// <summary>
	/// Its size is sizeDelta plus the anchors' share of a parent RectTransform's size; the pivot sits at
	/// the transform's position.
	/// </summary>
	public sealed class RectTransform : Transform
	{
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

		public Rect rect
		{
			get
			{
				float width = sizeDelta.x;
				float height = sizeDelta.y;
				RectTransform parentRect = parent as RectTransform;
				if ((object)parentRect != null)
				{
					Rect parentSize = parentRect.rect;
					width += (anchorMax.x - anchorMin.x) * parentSize.width;
					height += (anchorMax.y - anchorMin.y) * parentSize.height;
				}
				return new Rect(-pivot.x * width, -pivot.y * height, width, height);
			}
		}

		/// <summary>
		/// Fills bottom-left, top-left, top-right, bottom-right.
		/// </summary>
		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			Rect local = rect;
			Vector3 origin = position;
			Vector3 scale = lossyScale;
			fourCornersArray[0] = new Vector3(origin.x + local.xMin * scale.x, origin.y + local.yMin * scale.y, origin.z);
			fourCornersArray[1] = new Vector3(origin.x + local.xMin * scale.x, origin.y + local.yMax * scale.y, origin.z);
			fourCornersArray[2] = new Vector3(origin.x + local.xMax * scale.x, origin.y + local.yMax * scale.y, origin.z);
			fourCornersArray[3] = new Vector3(origin.x + local.xMax * scale.x, origin.y + local.yMin * scale.y, origin.z);
		}
	}

	public class TextAsset : Object
	{
		internal string content;

		public string text
		{
			get { return content; }
		}
	}

	public sealed class Sprite : Object
	{
	}

	/// <summary>
	/// Camera.main is the first enabled camera on an active object.
	/// </summary>
	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Host.FindMainCamera(); }
		}

		public float orthographicSize { get; set; } = 5f;

		public float aspect { get; set; } = 1024f / Screen.height;
	}
}
