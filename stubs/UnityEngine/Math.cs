// Stand-in for Unity's math types (Vector2, Vector3, Quaternion about z only, Color, Mathf, Random).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2 (0, 0);
		public static Vector2 up => new Vector2 (0, 1);
		public float magnitude => (float)Math.Sqrt (x * x + y * y);
		public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		public static float Distance (Vector2 a, Vector2 b) => (a - b).magnitude;
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);
		public static Vector2 operator * (Vector2 a, float f) => new Vector2 (a.x * f, a.y * f);
		public static Vector2 operator / (Vector2 a, float f) => new Vector2 (a.x / f, a.y / f);
		public static bool operator == (Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;
		public static bool operator != (Vector2 a, Vector2 b) => !(a == b);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public override bool Equals (object o) => o is Vector2 v && this == v;
		public override int GetHashCode () => x.GetHashCode () ^ y.GetHashCode ();
		public override string ToString () => $"({x:0.00}, {y:0.00})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static float Distance (Vector3 a, Vector3 b) => (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01 (t);
		internal static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public static bool operator == (Vector3 a, Vector3 b) => Distance (a, b) < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object o) => o is Vector3 v && this == v;
		public override int GetHashCode () => x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode ();
		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	/// <summary>A rotation about z, the only axis the game turns things on.</summary>
	public struct Quaternion
	{
		internal float z;
		internal Quaternion (float z) { this.z = z; }
		public static Quaternion identity => new Quaternion (0);
		/// <summary>
		/// Euler keeps only the z angle and drops x and y, unlike Unity, which builds a full
		/// rotation from all three; AngleAxis likewise uses only the axis's z part.
		/// </summary>
		public static Quaternion Euler (Vector3 e) => new Quaternion (e.z);
		public static Quaternion AngleAxis (float angle, Vector3 axis) => new Quaternion (angle * axis.z);
		public Vector3 eulerAngles => new Vector3 (0, 0, ((z % 360) + 360) % 360);
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.z + b.z);
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			double r = q.z * Math.PI / 180, c = Math.Cos (r), s = Math.Sin (r);
			return new Vector3 ((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color (1, 1, 1, 1);
		public static Color gray => new Color (0.5f, 0.5f, 0.5f, 1);
		public static Color grey => gray;
		public static Color cyan => new Color (0, 1, 1, 1);
		public static Color red => new Color (1, 0, 0, 1);
		public static Color yellow => new Color (1, 0.92f, 0.016f, 1);
		/// <summary>
		/// Prints two decimals, where Unity's Color prints three, so colours compared by string
		/// here match whenever they round alike to two places.
		/// </summary>
		public override string ToString () => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public const float Rad2Deg = (float)(180 / Math.PI);
		public static int RoundToInt (float f) => (int)Math.Round (f, MidpointRounding.ToEven);
		public static float Max (float a, float b) => a > b ? a : b;
		public static float Min (float a, float b) => a < b ? a : b;
		public static float Atan2 (float y, float x) => (float)Math.Atan2 (y, x);
		public static float Clamp01 (float f) => f < 0 ? 0 : (f > 1 ? 1 : f);
		/// <summary>
		/// A negative t leaves a negative remainder here, so the result goes below zero, unlike
		/// Unity, which wraps t into the range zero to twice length first.
		/// </summary>
		public static float PingPong (float t, float length)
		{
			float m = t % (2 * length);
			return length - Math.Abs (m - length);
		}
	}

	/// <summary>Seeded pseudo-random numbers: setting seed makes the sequence repeat.</summary>
	public static class Random
	{
		static System.Random generador = new System.Random ();
		public static int seed { set { generador = new System.Random (value); } }
		/// <summary>The upper bound is excluded, as in Unity.</summary>
		public static int Range (int min, int max) => max <= min ? min : generador.Next (min, max);
		/// <summary>Both bounds are included, as in Unity.</summary>
		public static float Range (float min, float max) => min + (float)generador.NextDouble () * (max - min);
	}
}
