// Stand-in for the Unity engine's value types and math helpers the scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float p_x, float p_y) { x = p_x; y = p_y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		/// <summary>
		/// Prints each coordinate with the float's default formatting, such as (1, 2.5), unlike
		/// Unity, which prints a fixed number of decimals.
		/// </summary>
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float p_x, float p_y, float p_z) { x = p_x; y = p_y; z = p_z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float p_x, float p_y, float p_z, float p_w) { x = p_x; y = p_y; z = p_z; w = p_w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static Quaternion Euler(float p_x, float p_y, float p_z)
		{
			double cx = Math.Cos(p_x * Math.PI / 360), sx = Math.Sin(p_x * Math.PI / 360);
			double cy = Math.Cos(p_y * Math.PI / 360), sy = Math.Sin(p_y * Math.PI / 360);
			double cz = Math.Cos(p_z * Math.PI / 360), sz = Math.Sin(p_z * Math.PI / 360);
			return new Quaternion((float)(sx * cy * cz + cx * sy * sz), (float)(cx * sy * cz - sx * cy * sz),
				(float)(cx * cy * sz - sx * sy * cz), (float)(cx * cy * cz + sx * sy * sz));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float p_x, float p_y, float p_width, float p_height) { x = p_x; y = p_y; width = p_width; height = p_height; }
		public static Rect MinMaxRect(float p_left, float p_top, float p_right, float p_bottom) { return new Rect(p_left, p_top, p_right - p_left, p_bottom - p_top); }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		/// <summary>
		/// Gives a short form such as (0,0 10x20), unlike Unity's Rect, which labels each field as
		/// x:, y:, width: and height:.
		/// </summary>
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.#},{1:0.#} {2:0.#}x{3:0.#})", x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float p_r, float p_g, float p_b, float p_a) { r = p_r; g = p_g; b = p_b; a = p_a; }
		public Color(float p_r, float p_g, float p_b) : this(p_r, p_g, p_b, 1f) { }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
	}

	public static class Mathf
	{
		public static float Round(float p_value) { return (float)Math.Round(p_value, MidpointRounding.ToEven); }
	}

	public static class Random
	{
		/// <summary>Host: the generator behind Range; a test may seed it.</summary>
		public static System.Random generator = new System.Random();
		public static int Range(int p_min, int p_max) { return p_max <= p_min ? p_min : generator.Next(p_min, p_max); }
	}
}
