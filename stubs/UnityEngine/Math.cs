// Stand-in for the Unity engine, which is not rebuilt here (see Object.cs): vectors, rects, colours and
// the maths helpers the library uses.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Equal when the squared distance is below 1e-10, as in the engine.
		/// </summary>
		public static bool operator ==(Vector2 lhs, Vector2 rhs)
		{
			float dx = lhs.x - rhs.x;
			float dy = lhs.y - rhs.y;
			return dx * dx + dy * dy < 9.99999944E-11f;
		}

		public static bool operator !=(Vector2 lhs, Vector2 rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object other)
		{
			return other is Vector2 && x.Equals(((Vector2)other).x) && y.Equals(((Vector2)other).y);
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ (y.GetHashCode() << 2);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1f, 1f, 1f); }
		}

		/// <summary>
		/// Equal when the squared distance is below 1e-10, as in the engine.
		/// </summary>
		public static bool operator ==(Vector3 lhs, Vector3 rhs)
		{
			float dx = lhs.x - rhs.x;
			float dy = lhs.y - rhs.y;
			float dz = lhs.z - rhs.z;
			return dx * dx + dy * dy + dz * dz < 9.99999944E-11f;
		}

		public static bool operator !=(Vector3 lhs, Vector3 rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object other)
		{
			return other is Vector3 && x.Equals(((Vector3)other).x) && y.Equals(((Vector3)other).y) && z.Equals(((Vector3)other).z);
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float x { get; set; }
		public float y { get; set; }
		public float width { get; set; }
		public float height { get; set; }

		public float xMin
		{
			get { return Math.Min(x, x + width); }
		}

		public float xMax
		{
			get { return Math.Max(x, x + width); }
		}

		public float yMin
		{
			get { return Math.Min(y, y + height); }
		}

		public float yMax
		{
			get { return Math.Max(y, y + height); }
		}
	}

	public struct Color
	{
		internal float r;
		internal float g;
		internal float b;
		internal float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		/// <summary>
		/// H, S and V in 0..1; alpha is 1.
		/// </summary>
		public static Color HSVToRGB(float H, float S, float V)
		{
			if (S == 0f) return new Color(V, V, V);
			if (V == 0f) return new Color(0f, 0f, 0f);
			float sector = H * 6f;
			int index = (int)Math.Floor(sector);
			float fraction = sector - index;
			float p = V * (1f - S);
			float q = V * (1f - S * fraction);
			float t = V * (1f - S * (1f - fraction));
			switch (index)
			{
				case -1: return new Color(V, p, q);
				case 0: return new Color(V, t, p);
				case 1: return new Color(q, V, p);
				case 2: return new Color(p, V, t);
				case 3: return new Color(p, q, V);
				case 4: return new Color(t, p, V);
				case 5: return new Color(V, p, q);
				default: return new Color(V, t, p);
			}
		}

		/// <summary>
		/// r, g and b are each clamped to 0..1, then scaled to 0..255 and rounded.
		/// </summary>
		public static implicit operator Color32(Color c)
		{
			Color32 result;
			result.r = ToByte(c.r);
			result.g = ToByte(c.g);
			result.b = ToByte(c.b);
			return result;
		}

		static byte ToByte(float channel)
		{
			return (byte)Math.Round(Math.Clamp(channel, 0f, 1f) * 255f);
		}
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
	}

	public static class Mathf
	{
		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		public static float Cos(float f)
		{
			return (float)Math.Cos(f);
		}

		public static float Tan(float f)
		{
			return (float)Math.Tan(f);
		}

		/// <summary>
		/// t is clamped to 0..1.
		/// </summary>
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static float Min(float a, float b)
		{
			return a < b ? a : b;
		}

		public static float Max(float a, float b)
		{
			return a > b ? a : b;
		}

		public static float Clamp(float value, float min, float max)
		{
			if (value < min) return min;
			if (value > max) return max;
			return value;
		}

		public static int Abs(int value)
		{
			return Math.Abs(value);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// max is excluded; when max is not above min, min is returned for equal bounds and a value in
		/// (max, min] otherwise.
		/// </summary>
		public static int Range(int min, int max)
		{
			if (min < max) return min + generator.Next(max - min);
			if (min > max) return min - generator.Next(min - max);
			return min;
		}

		/// <summary>
		/// A value between min and max.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	/// <summary>
	/// Linear between its keys and held flat before the first and after the last; an empty curve gives 0.
	/// </summary>
	public class AnimationCurve
	{
		readonly List<float> times = new List<float>();
		readonly List<float> values = new List<float>();

		/// <summary>
		/// Host part: how the host makes a curve (Unity's own factory).
		/// </summary>
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			AnimationCurve curve = new AnimationCurve();
			curve.times.Add(timeStart);
			curve.values.Add(valueStart);
			curve.times.Add(timeEnd);
			curve.values.Add(valueEnd);
			return curve;
		}

		public float Evaluate(float time)
		{
			if (times.Count == 0) return 0f;
			if (time <= times[0]) return values[0];
			for (int i = 1; i < times.Count; i++)
			{
				if (time <= times[i])
				{
					float span = times[i] - times[i - 1];
					return values[i - 1] + (values[i] - values[i - 1]) * (time - times[i - 1]) / span;
				}
			}
			return values[values.Count - 1];
		}
	}
}
