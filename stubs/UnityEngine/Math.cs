// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Color, Mathf, Random):
// only the members that the game and its host call. Turns are about z only, so a Quaternion
// keeps its Euler angles.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x_, float y_)
		{
			x = x_;
			y = y_;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }

		public void Normalize ()
		{
			float length = magnitude;
			this = length > 1e-5f ? new Vector2 (x / length, y / length) : zero;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }

		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x_, float y_, float z_)
		{
			x = x_;
			y = y_;
			z = z_;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		readonly Vector3 euler;

		internal Quaternion (Vector3 euler_)
		{
			euler = euler_;
		}

		public static Quaternion identity { get { return new Quaternion (Vector3.zero); } }

		/// <summary>Each angle in [0, 360), as Unity gives them.</summary>
		public Vector3 eulerAngles {
			get { return new Vector3 (Wrap (euler.x), Wrap (euler.y), Wrap (euler.z)); }
		}

		static float Wrap (float degrees)
		{
			degrees %= 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r_, float g_, float b_, float a_)
		{
			r = r_;
			g = g_;
			b = b_;
			a = a_;
		}

		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180;
		public const float Rad2Deg = 1 / Deg2Rad;

		public static float Abs (float f) { return Math.Abs (f); }

		public static float Cos (float f) { return (float)Math.Cos (f); }

		public static float Sin (float f) { return (float)Math.Sin (f); }

		public static float Atan (float f) { return (float)Math.Atan (f); }

		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }

		public static float Pow (float f, float p) { return (float)Math.Pow (f, p); }

		public static float Min (float a, float b) { return Math.Min (a, b); }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		/// <summary>
		/// Seeds a System.Random, so a given seed yields other numbers than the same seed does in
		/// Unity.
		/// </summary>
		public static void InitState (int seed)
		{
			random = new System.Random (seed);
		}

		/// <summary>The max is left out.</summary>
		public static int Range (int min, int max)
		{
			return max > min ? random.Next (min, max) : min;
		}

		/// <summary>
		/// NextDouble stays below 1, so max is never returned here, while Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}
	}
}
