// Stands in for Unity's engine: the vector, rotation and colour values the scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;
		public static readonly Vector2 zero = new Vector2(0, 0);

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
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

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	/// <summary>
	/// Empty here, unlike Unity's four components, so a rotation set or copied carries no value.
	/// </summary>
	public struct Quaternion
	{
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
		public static readonly Color white = new Color(1, 1, 1, 1);

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
}
