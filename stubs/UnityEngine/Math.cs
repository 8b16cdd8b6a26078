// Plain stand-in for Unity's Vector3, Quaternion and Mathf: real math, done by System.Numerics.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return ((N.Vector3)this).Length(); } }

		public static float Dot(Vector3 a, Vector3 b) { return N.Vector3.Dot(a, b); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return (N.Vector3)a + (N.Vector3)b; }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return (N.Vector3)a - (N.Vector3)b; }
		public static Vector3 operator -(Vector3 a) { return -(N.Vector3)a; }
		public static Vector3 operator *(Vector3 a, float d) { return (N.Vector3)a * d; }
		public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		// Unity's order: z first, then x, then y; angles in degrees.
		public static Quaternion Euler(float x, float y, float z)
		{
			const float rad = System.MathF.PI / 180;
			return N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return N.Quaternion.Slerp(a, b, Mathf.Clamp01(t));
		}

		public static Quaternion Inverse(Quaternion q) { return N.Quaternion.Inverse(q); }

		public static Quaternion LookRotation(Vector3 forward)
		{
			float yaw = System.MathF.Atan2(forward.x, forward.z);
			float pitch = -System.MathF.Atan2(forward.y, System.MathF.Sqrt(forward.x * forward.x + forward.z * forward.z));
			return N.Quaternion.CreateFromYawPitchRoll(yaw, pitch, 0);
		}

		// In 0..360, as Unity gives them.
		public Vector3 eulerAngles
		{
			get
			{
				float ex = System.MathF.Asin(System.Math.Clamp(-2 * (y * z - w * x), -1, 1));
				float ey = System.MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = System.MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees(float radians)
		{
			return Mathf.Repeat(radians * 180 / System.MathF.PI, 360);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return (N.Quaternion)a * (N.Quaternion)b; }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return N.Vector3.Transform(v, q); }
		public static implicit operator N.Quaternion(Quaternion q) { return new N.Quaternion(q.x, q.y, q.z, q.w); }
		public static implicit operator Quaternion(N.Quaternion q) { return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W }; }
	}

	public static class Mathf
	{
		public static float Clamp01(float t) { return System.Math.Clamp(t, 0, 1); }
		public static float Repeat(float t, float length) { return ((t % length) + length) % length; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		// Takes the short way round.
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360);
			if (delta > 180)
				delta -= 360;
			return a + delta * Clamp01(t);
		}
	}
}
