// Stand-in for the game engine's value types (UnityEngine: Vector3, Vector2, Quaternion, Color, Mathf): the members
// the game calls, with plain arithmetic.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3( float x, float y, float z )
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3( 0, 0, 0 ); }
		}

		public static Vector3 forward
		{
			get { return new Vector3( 0, 0, 1 ); }
		}

		public float sqrMagnitude
		{
			get { return x * x + y * y + z * z; }
		}

		public void Normalize()
		{
			float length = (float)Math.Sqrt( sqrMagnitude );
			// A vector with a tiny nonzero length is still divided through here, whereas Unity
			// sets a vector too small to normalize to zero.
			if ( length > 0 )
			{
				x /= length;
				y /= length;
				z /= length;
			}
		}

		public static Vector3 Lerp( Vector3 from, Vector3 to, float t )
		{
			return from + ( to - from ) * Mathf.Clamp( t, 0, 1 );
		}

		public static Vector3 operator +( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z );
		}

		public static Vector3 operator -( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z );
		}

		public static Vector3 operator *( Vector3 a, float d )
		{
			return new Vector3( a.x * d, a.y * d, a.z * d );
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2( float x, float y )
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color( float r, float g, float b, float a )
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Sin( float f )
		{
			return (float)Math.Sin( f );
		}

		public static float Clamp( float value, float min, float max )
		{
			return Math.Min( Math.Max( value, min ), max );
		}
	}
}
