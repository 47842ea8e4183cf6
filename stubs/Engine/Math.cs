// Stand-in for UnityEngine's value types and helpers: Vector3, Quaternion, Mathf, Random and Time,
// with the members the scripts call. Not Unity.
using System;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	}

	public record struct Quaternion(float x, float y, float z, float w)
	{
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Degrees; z, then x, then y, as Unity applies them.</summary>
		public static Quaternion Euler(Vector3 euler) => Axis(euler.y, 0, 1, 0) * Axis(euler.x, 1, 0, 0) * Axis(euler.z, 0, 0, 1);

		static Quaternion Axis(float degrees, float x, float y, float z)
		{
			float half = degrees * MathF.PI / 360, s = MathF.Sin(half);
			return new Quaternion(x * s, y * s, z * s, MathF.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public static int Abs(int value) => Math.Abs(value);
		public static int RoundToInt(float f) => (int)MathF.Round(f);
		public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float PingPong(float t, float length)
		{
			float r = t % (length * 2);
			return length - Math.Abs(r - length);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed) => random = new System.Random(seed);

		/// <summary>Excludes max; with min > max the result lies in (max, min].</summary>
		public static int Range(int min, int max) => min <= max ? (min == max ? min : random.Next(min, max)) : min - random.Next(min - max);

		/// <summary>Includes both ends; min > max is allowed.</summary>
		public static float Range(float min, float max) => min + (max - min) * (random.Next((1 << 24) + 1) / (float)(1 << 24));

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.magnitude > 1);
				return v;
			}
		}

		public static Quaternion rotation => Quaternion.Euler(new Vector3(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)));
	}

	/// <summary>time and deltaTime are scaled by timeScale; the frame loop advances them.</summary>
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}
}
