/*
 * Adds extension helpers over XNA math types. Vector setters take the vector by ref, so they
 * change the caller's variable in place. Matrix helpers compare all sixteen elements exactly, with
 * no tolerance, and build a rotation matrix from three angles in radians. A Viewport can be
 * formatted into a string through a string-table format.
 */
namespace App.Toolkit
{
	public static class Vector3Extensions
	{
		public static void Set(this ref Microsoft.Xna.Framework.Vector3 vector3, float x, float y, float z)
		{
			vector3.X = x;
			vector3.Y = y;
			vector3.Z = z;
		}

		/// <summary>
		/// Z is left unchanged, as it is in SetFromVector2.
		/// </summary>
		public static void SetXY(this ref Microsoft.Xna.Framework.Vector3 vector3, float x, float y)
		{
			vector3.X = x;
			vector3.Y = y;
		}

		public static void SetFromVector2(this ref Microsoft.Xna.Framework.Vector3 vector3, Microsoft.Xna.Framework.Vector2 source)
		{
			vector3.X = source.X;
			vector3.Y = source.Y;
		}
	}
	public static class MatrixExtensions
	{
		public static bool IsEqualTo(this ref Microsoft.Xna.Framework.Matrix m1, ref Microsoft.Xna.Framework.Matrix m2)
		{
			// Uses plain float equality, so matrices that differ only by rounding compare unequal.
			// 0f and -0f still count as equal.
			return m1.M11 == m2.M11 && m1.M22 == m2.M22 && m1.M33 == m2.M33 && m1.M44 == m2.M44 && m1.M12 == m2.M12 && m1.M13 == m2.M13 && m1.M14 == m2.M14 && m1.M21 == m2.M21 && m1.M23 == m2.M23 && m1.M24 == m2.M24 && m1.M31 == m2.M31 && m1.M32 == m2.M32 && m1.M34 == m2.M34 && m1.M41 == m2.M41 && m1.M42 == m2.M42 && m1.M43 == m2.M43;
		}

		public static bool IsIdentity(this ref Microsoft.Xna.Framework.Matrix m)
		{
			return m.M11 == 1f && m.M22 == 1f && m.M33 == 1f && m.M44 == 1f && m.M12 == 0f && m.M13 == 0f && m.M14 == 0f && m.M21 == 0f && m.M23 == 0f && m.M24 == 0f && m.M31 == 0f && m.M32 == 0f && m.M34 == 0f && m.M41 == 0f && m.M42 == 0f && m.M43 == 0f;
		}

		public static Microsoft.Xna.Framework.Matrix FromEulerAngles(in Microsoft.Xna.Framework.Vector3 rot)
		{
			return CreateRotation(rot.X, rot.Y, rot.Z);
		}

		/// <summary>
		/// The element layout equals the product Rx·Ry·Rz in column-vector form, stored row by row
		/// into M11 to M44. Example: x = y = 0 and z = π/2 give a first row of (0, -1, 0) and a
		/// second row of (1, 0, 0). All-zero angles give exactly the identity, so IsIdentity
		/// returns true for that result.
		/// </summary>
		public static Microsoft.Xna.Framework.Matrix CreateRotation(float x, float y, float z)
		{
			float cosX = (float)System.Math.Cos(x);
			float sinX = (float)System.Math.Sin(x);
			float cosY = (float)System.Math.Cos(y);
			float sinY = (float)System.Math.Sin(y);
			float cosZ = (float)System.Math.Cos(z);
			float sinZ = (float)System.Math.Sin(z);
			float cosXsinY = cosX * sinY;
			float sinXsinY = sinX * sinY;
			return new Microsoft.Xna.Framework.Matrix(
				cosY * cosZ, -cosY * sinZ, sinY, 0f,
				sinXsinY * cosZ + cosX * sinZ, -sinXsinY * sinZ + cosX * cosZ, -sinX * cosY, 0f,
				-cosXsinY * cosZ + sinX * sinZ, cosXsinY * sinZ + sinX * cosZ, cosX * cosY, 0f,
				0f, 0f, 0f, 1f);
		}
	}
	public static class ViewportExtensions
	{
		public static string Describe(this ref Microsoft.Xna.Framework.Graphics.Viewport v)
		{
			return string.Format(Resources.StringTable.yI(), v.X, v.Y, v.Width, v.Height);
		}
	}
	public static class Vector2Extensions
	{
		public static void Set(this ref Microsoft.Xna.Framework.Vector2 vector2, float x, float y)
		{
			vector2.X = x;
			vector2.Y = y;
		}
	}
}
