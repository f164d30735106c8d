// Stand-in for the Unity engine: its math types, with Unity's conventions, on System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { return sqrMagnitude < 1e-10f ? zero : this / (float)Math.Sqrt (sqrMagnitude); } }

		public void Normalize ()
		{
			this = normalized;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return N.Vector3.Lerp (a, b, Mathf.Clamp (t, 0, 1));
		}

		public static float Dot (Vector3 a, Vector3 b) { return N.Vector3.Dot (a, b); }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return N.Vector3.Cross (a, b); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public static implicit operator Vector4 (Vector3 v) { return new Vector4 (v.x, v.y, v.z, 0); }
		public static implicit operator N.Vector3 (Vector3 v) { return new N.Vector3 (v.x, v.y, v.z); }
		public static implicit operator Vector3 (N.Vector3 v) { return new Vector3 (v.X, v.Y, v.Z); }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4 (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static float Dot (Vector4 a, Vector4 b) { return N.Vector4.Dot (a, b); }
		public static Vector4 operator * (Vector4 a, float d) { return new Vector4 (a.x * d, a.y * d, a.z * d, a.w * d); }
		public static implicit operator N.Vector4 (Vector4 v) { return new N.Vector4 (v.x, v.y, v.z, v.w); }
		public static implicit operator Vector4 (N.Vector4 v) { return new Vector4 (v.X, v.Y, v.Z, v.W); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return N.Quaternion.Identity; } }

		/// <summary>Degrees; turns about z, then x, then y.</summary>
		public static Quaternion Euler (Vector3 euler)
		{
			return N.Quaternion.CreateFromYawPitchRoll (euler.y * Mathf.Deg2Rad, euler.x * Mathf.Deg2Rad, euler.z * Mathf.Deg2Rad);
		}

		/// <summary>
		/// A zero forward, or one along Vector3.up, gives zero axes and so no valid rotation here;
		/// Unity still returns a usable rotation in these cases.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			var f = forward.normalized;
			var right = Vector3.Cross (Vector3.up, f).normalized;
			var up = Vector3.Cross (f, right);
			return N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (right.x, right.y, right.z, 0, up.x, up.y, up.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) { return N.Quaternion.Slerp (a, b, Mathf.Clamp (t, 0, 1)); }
		public static Quaternion operator * (Quaternion a, Quaternion b) { return N.Quaternion.Multiply (a, b); }
		public static Vector3 operator * (Quaternion q, Vector3 v) { return N.Vector3.Transform (v, q); }
		public static implicit operator N.Quaternion (Quaternion q) { return new N.Quaternion (q.x, q.y, q.z, q.w); }
		public static implicit operator Quaternion (N.Quaternion q) { return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W }; }
		public override string ToString () { return string.Format ("({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w); }
	}

	/// <summary>Index i is row i % 4, column i / 4; kept transposed as a System.Numerics matrix.</summary>
	public struct Matrix4x4
	{
		internal N.Matrix4x4 n;

		public float this [int index] {
			get { return n [index / 4, index % 4]; }
			set { n [index / 4, index % 4] = value; }
		}

		public Matrix4x4 inverse {
			get {
				N.Matrix4x4 result;
				N.Matrix4x4.Invert (n, out result);
				return new Matrix4x4 { n = result };
			}
		}

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4 { n = N.Matrix4x4.CreateScale (s) * N.Matrix4x4.CreateFromQuaternion (q) * N.Matrix4x4.CreateTranslation (pos) };
		}

		/// <summary>OpenGL clip space: the near plane at z = -w, the far plane at z = w.</summary>
		public static Matrix4x4 Perspective (float fov, float aspect, float zNear, float zFar)
		{
			var f = 1 / (float)Math.Tan (fov * Mathf.Deg2Rad / 2);
			var depth = zNear - zFar;
			return new Matrix4x4 { n = new N.Matrix4x4 (f / aspect, 0, 0, 0, 0, f, 0, 0, 0, 0, (zFar + zNear) / depth, -1, 0, 0, 2 * zFar * zNear / depth, 0) };
		}

		public static Vector4 operator * (Matrix4x4 m, Vector4 v) { return N.Vector4.Transform ((N.Vector4)v, m.n); }

		public Vector3 MultiplyPoint (Vector3 point)
		{
			var v = this * new Vector4 (point.x, point.y, point.z, 1);
			return new Vector3 (v.x, v.y, v.z) / v.w;
		}

		public Vector3 MultiplyVector (Vector3 vector) { return N.Vector3.TransformNormal (vector, n); }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = (float)Math.PI / 180;
		public static float Pow (float f, float p) { return (float)Math.Pow (f, p); }
		public static float Round (float f) { return (float)Math.Round (f); }
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
		public static float Log (float f) { return (float)Math.Log (f); }
		public static float Clamp (float value, float min, float max) { return Math.Max (min, Math.Min (max, value)); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>
		/// NextDouble never gives 1, while Unity's Random.value can return 1.0 as well as 0.0.
		/// </summary>
		public static float value { get { return (float)random.NextDouble (); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		/// <summary>
		/// Plain numbers in parentheses; Unity's Rect prints labelled fields such as x: and width:
		/// with two decimals.
		/// </summary>
		public override string ToString () { return string.Format ("({0}, {1}, {2}, {3})", x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Rigidbody rigidbody;
	}
}
