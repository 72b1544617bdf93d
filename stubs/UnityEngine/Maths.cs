// Stand-in for the Unity engine's maths types, not the engine: only the members the game's scripts
// call, computed for real (System.Numerics does the rotations) in the engine's conventions.
using System;
using System.Globalization;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }

		/// <summary>Unsigned angle in degrees, 0 to 180.</summary>
		public static float Angle(Vector2 from, Vector2 to)
		{
			double lengths = Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
			if (lengths < 1e-15)
				return 0;
			return Mathf.Degrees(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1, 1)));
		}

		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Prints at most two decimals with trailing zeros dropped and -0 as 0, where Unity's
		/// Vector3 prints a fixed number of decimals.
		/// </summary>
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x + 0f, y + 0f, z + 0f); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		Quaternion(Numerics.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }

		/// <summary>Degrees, turned in the engine's order: z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion(Turn(Numerics.Vector3.UnitY, y) * Turn(Numerics.Vector3.UnitX, x) * Turn(Numerics.Vector3.UnitZ, z));
		}

		static Numerics.Quaternion Turn(Numerics.Vector3 axis, float degrees)
		{
			return Numerics.Quaternion.CreateFromAxisAngle(axis, (float)(degrees * Math.PI / 180));
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			Numerics.Vector3 v = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), new Numerics.Quaternion(rotation.x, rotation.y, rotation.z, rotation.w));
			return new Vector3(v.X, v.Y, v.Z);
		}

		/// <summary>Read back as the engine reads it: x within ±90, each angle in 0..360.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				double pitch = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				double yaw = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double roll = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Angle(pitch), Angle(yaw), Angle(roll));
			}
		}

		static float Angle(double radians)
		{
			// Rounds to four decimals here, where Unity returns its Euler angles unrounded, so a
			// near-zero angle reads as exactly 0 or 360 in this stub.
			double degrees = Math.Round(radians * 180 / Math.PI, 4) % 360;
			return (float)(degrees < 0 ? degrees + 360 : degrees == 0 ? 0 : degrees);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

		/// <summary>Lerp along the shorter way round.</summary>
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180)
				delta -= 360;
			return a + delta * Math.Clamp(t, 0, 1);
		}

		public static bool Approximately(float a, float b)
		{
			return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
		}

		internal static float Degrees(double radians) { return (float)(radians * 180 / Math.PI); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}x{3:0.##})", x, y, width, height); }
	}

	public struct Matrix4x4
	{
		internal Numerics.Matrix4x4 m;
		internal static Matrix4x4 identity { get { return new Matrix4x4 { m = Numerics.Matrix4x4.Identity }; } }
		/// <summary>The turn about the screen's z axis, in degrees, clockwise on screen.</summary>
		internal float rotation { get { return Mathf.Degrees(Math.Atan2(m.M12, m.M11)); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		/// <summary>
		/// Prints each component in full, where Unity's Color prints each with three decimals.
		/// </summary>
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}
}
