// Stand-in for the Unity engine's math types (UnityEngine): vectors, rotations, colours, Mathf,
// Random and LayerMask, with real arithmetic and only the members the game and its host use.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }
		public Vector3( float x, float y ) : this( x, y, 0f ) { }

		public static Vector3 zero { get { return new Vector3( 0f, 0f, 0f ); } }
		public float magnitude { get { return ( float )Math.Sqrt( x * x + y * y + z * z ); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this / m : zero; } }

		public static float Distance( Vector3 a, Vector3 b ) { return ( a - b ).magnitude; }
		public static float Dot( Vector3 a, Vector3 b ) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator -( Vector3 a ) { return new Vector3( -a.x, -a.y, -a.z ); }
		public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
		public static Vector3 operator *( float d, Vector3 a ) { return a * d; }
		public static Vector3 operator /( Vector3 a, float d ) { return new Vector3( a.x / d, a.y / d, a.z / d ); }
		/// <summary>
		/// Exact comparison here, whereas Unity's == on Vector3 also treats two vectors as equal
		/// when they differ only by a tiny amount.
		/// </summary>
		public static bool operator ==( Vector3 a, Vector3 b ) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=( Vector3 a, Vector3 b ) { return !( a == b ); }
		public override bool Equals( object o ) { return o is Vector3 && this == ( Vector3 )o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2( float x, float y ) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2( 0f, 0f ); } }
		public static float Distance( Vector2 a, Vector2 b ) { return ( float )Math.Sqrt( ( a.x - b.x ) * ( a.x - b.x ) + ( a.y - b.y ) * ( a.y - b.y ) ); }

		public static implicit operator Vector2( Vector3 v ) { return new Vector2( v.x, v.y ); }
		public static implicit operator Vector3( Vector2 v ) { return new Vector3( v.x, v.y, 0f ); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion( 0f, 0f, 0f, 1f ); } }

		public static Quaternion AngleAxis( float angle, Vector3 axis )
		{
			Vector3 n = axis.normalized;
			float half = angle * Mathf.Deg2Rad / 2f, s = ( float )Math.Sin( half );
			return new Quaternion( n.x * s, n.y * s, n.z * s, ( float )Math.Cos( half ) );
		}

		public static Quaternion operator *( Quaternion a, Quaternion b )
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color( float r, float g, float b, float a ) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color( 1f, 1f, 1f, 1f ); } }
		public static Color clear { get { return new Color( 0f, 0f, 0f, 0f ); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32( byte r, byte g, byte b, byte a ) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color32 Lerp( Color32 from, Color32 to, float t )
		{
			t = Mathf.Clamp01( t );
			return new Color32( ( byte )( from.r + ( to.r - from.r ) * t ), ( byte )( from.g + ( to.g - from.g ) * t ),
				( byte )( from.b + ( to.b - from.b ) * t ), ( byte )( from.a + ( to.a - from.a ) * t ) );
		}

		public static implicit operator Color32( Color c )
		{
			return new Color32( ( byte )( Mathf.Clamp01( c.r ) * 255 ), ( byte )( Mathf.Clamp01( c.g ) * 255 ), ( byte )( Mathf.Clamp01( c.b ) * 255 ), ( byte )( Mathf.Clamp01( c.a ) * 255 ) );
		}

		public static implicit operator Color( Color32 c ) { return new Color( c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f ); }
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public const float Deg2Rad = 0.01745329f;

		public static float Atan2( float y, float x ) { return ( float )Math.Atan2( y, x ); }
		public static float Pow( float f, float p ) { return ( float )Math.Pow( f, p ); }
		public static float Clamp01( float t ) { return t < 0f ? 0f : t > 1f ? 1f : t; }
		public static float Lerp( float from, float to, float t ) { return from + ( to - from ) * Clamp01( t ); }
	}

	/// <summary>Deterministic: the same seed gives the same numbers.</summary>
	public static class Random
	{
		static int sSeed;
		/// <summary>
		/// Numbers come from System.Random, so a given seed yields a different sequence than it
		/// does in Unity.
		/// </summary>
		static System.Random sRandom = new System.Random( 0 );

		public static int seed
		{
			get { return sSeed; }
			set { sSeed = value; sRandom = new System.Random( value ); }
		}

		/// <summary>The maximum is excluded.</summary>
		public static int Range( int min, int max ) { return max <= min ? min : sRandom.Next( min, max ); }

		/// <summary>The maximum is included.</summary>
		public static float Range( float min, float max ) { return min + ( max - min ) * ( sRandom.Next( 0, ( 1 << 24 ) + 1 ) / ( float )( 1 << 24 ) ); }
	}

	public struct LayerMask
	{
		public int value;

		/// <summary>
		/// Only three built-in layers are known here. Any other name, including Unity's built-in
		/// TransparentFX and Water and every layer named in a project, gives -1, where Unity gives
		/// that layer's number.
		/// </summary>
		public static int NameToLayer( string layerName )
		{
			switch ( layerName )
			{
				case "Default": return 0;
				case "Ignore Raycast": return 2;
				case "UI": return 5;
				default: return -1;
			}
		}

		public static implicit operator int( LayerMask mask ) { return mask.value; }
		public static implicit operator LayerMask( int value ) { return new LayerMask { value = value }; }
	}
}
