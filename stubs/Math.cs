// Stand-in for the Unity engine's math types, which is not on these machines and is not rebuilt:
// only the members that the project's code calls.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward {
			get { return new Vector3 (0, 0, 1); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		/// <summary>
		/// Turns z degrees about the z axis, then x about the x axis, then y about the y axis.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			float cx = MathF.Cos (x * MathF.PI / 360), sx = MathF.Sin (x * MathF.PI / 360);
			float cy = MathF.Cos (y * MathF.PI / 360), sy = MathF.Sin (y * MathF.PI / 360);
			float cz = MathF.Cos (z * MathF.PI / 360), sz = MathF.Sin (z * MathF.PI / 360);
			return new Quaternion {
				w = cy * cx * cz + sy * sx * sz,
				x = cy * sx * cz + sy * cx * sz,
				y = sy * cx * cz - cy * sx * sz,
				z = cy * cx * sz - sy * sx * cz
			};
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}

		public static float LerpAngle (float a, float b, float t)
		{
			float delta = Repeat (b - a, 360);
			return Lerp (a, a + (delta > 180 ? delta - 360 : delta), t);
		}

		public static float Repeat (float t, float length)
		{
			return t - MathF.Floor (t / length) * length;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color blue {
			get { return new Color (0, 0, 1, 1); }
		}
	}
}
