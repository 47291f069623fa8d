// Stand-in for Unity 4's value types and maths: only the members the game's scripts call.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Plain value types and maths helpers: Matrix4x4 keeps only x and y scale and translation, so
	/// TRS ignores its rotation and z, and Quaternion holds no components, unlike Unity's.
	/// </summary>
	public struct Vector2
	{
		public float x, y;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	// Only translation and scale are kept: the scripts build their GUI matrices with no rotation.
	public struct Matrix4x4
	{
		internal float sx, sy, tx, ty;

		public static Matrix4x4 identity { get { return new Matrix4x4 { sx = 1, sy = 1 }; } }

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4 { sx = s.x, sy = s.y, tx = pos.x, ty = pos.y };
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();

		// Never returns max.
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}
}
