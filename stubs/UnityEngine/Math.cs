// Stand-in for the Unity engine, not the engine: vectors and numbers, with only the members that
// the game's scripts call.
namespace UnityEngine
{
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
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>
		/// Compares components exactly here, whereas Unity's == treats vectors within a tiny
		/// distance of each other as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Vector3 && this == (Vector3)other;
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2;
		}

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}

		static Vector3 Scale(Vector3 value, float factor)
		{
			return new Vector3(value.x * factor, value.y * factor, value.z * factor);
		}

		static float Magnitude(Vector3 value)
		{
			return (float)System.Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return Magnitude(a - b);
		}

		/// <summary>
		/// t is clamped to [0, 1].
		/// </summary>
		public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
		{
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			return from + Scale(to - from, t);
		}

		/// <summary>
		/// Stops exactly on target.
		/// </summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float t_distance = Magnitude(target - current);
			if (t_distance <= maxDistanceDelta || t_distance == 0)
				return target;
			return current + Scale(target - current, maxDistanceDelta / t_distance);
		}

		/// <summary>
		/// Zero for a zero vector.
		/// </summary>
		public static Vector3 Normalize(Vector3 value)
		{
			float t_magnitude = Magnitude(value);
			return t_magnitude > 1e-5f ? Scale(value, 1 / t_magnitude) : zero;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return System.Math.Abs(f);
		}
	}

	/// <summary>
	/// Seeded the same at each start, so a run repeats.
	/// </summary>
	public static class Random
	{
		internal static System.Random m_random = new System.Random(0);

		/// <summary>
		/// The upper bound is left out.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : m_random.Next(min, max);
		}

		/// <summary>
		/// NextDouble stays below 1, so max is never returned, unlike Unity's float Range, which
		/// includes max.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)m_random.NextDouble();
		}

		public static float value
		{
			get { return (float)m_random.NextDouble(); }
		}
	}

	public enum KeyCode { JoystickButton0 = 330 }
}
