// Engine stand-in (the engine itself is not on these machines): vectors, rotations, colours and rectangles
// with the engine's maths; Euler angles apply z, then x, then y, in degrees.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2( float x, float y ) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3( 0, 0, 0 ); } }
		public static Vector3 up { get { return new Vector3( 0, 1, 0 ); } }
		/// <summary>
		/// Any index other than 0 or 1 gives z here, so 3 or -1 return z instead of throwing an
		/// out-of-range error as the engine's indexer does.
		/// </summary>
		internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt( x * x + y * y + z * z ); } }
		public Vector3 normalized { get { var m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator -( Vector3 a ) { return new Vector3( -a.x, -a.y, -a.z ); }
		public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
		public static Vector3 operator *( float d, Vector3 a ) { return a * d; }
		public static Vector3 operator /( Vector3 a, float d ) { return new Vector3( a.x / d, a.y / d, a.z / d ); }
		public static bool operator ==( Vector3 a, Vector3 b ) { return ( a - b ).magnitude < 1e-5f; }
		public static bool operator !=( Vector3 a, Vector3 b ) { return !( a == b ); }
		public override bool Equals( object o ) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return "(" + x.ToString( "0.##" ) + ", " + y.ToString( "0.##" ) + ", " + z.ToString( "0.##" ) + ")"; }

		public static float Dot( Vector3 a, Vector3 b ) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross( Vector3 a, Vector3 b ) { return new Vector3( a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x ); }
		public static float Distance( Vector3 a, Vector3 b ) { return ( a - b ).magnitude; }
		public static Vector3 Lerp( Vector3 a, Vector3 b, float t ) { return a + ( b - a ) * Mathf.Clamp01( t ); }

		public static Vector3 MoveTowards( Vector3 current, Vector3 target, float maxDistanceDelta )
		{
			var d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d.normalized * maxDistanceDelta;
		}
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Vector4 zero { get { return new Vector4(); } }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion( 0, 0, 0, 1 ); } }
		public override string ToString() { return "(" + x.ToString( "0.###" ) + ", " + y.ToString( "0.###" ) + ", " + z.ToString( "0.###" ) + ", " + w.ToString( "0.###" ) + ")"; }

		public static Quaternion operator *( Quaternion a, Quaternion b )
		{
			return new Quaternion( a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
		}

		public static Vector3 operator *( Quaternion q, Vector3 v )
		{
			var u = new Vector3( q.x, q.y, q.z );
			var t = 2 * Vector3.Cross( u, v );
			return v + q.w * t + Vector3.Cross( u, t );
		}

		static Quaternion Axis( float ax, float ay, float az, float degrees )
		{
			var h = degrees * Mathf.Deg2Rad / 2;
			var s = (float)Math.Sin( h );
			return new Quaternion( ax * s, ay * s, az * s, (float)Math.Cos( h ) );
		}

		public static Quaternion Euler( float x, float y, float z ) { return Axis( 0, 1, 0, y ) * Axis( 1, 0, 0, x ) * Axis( 0, 0, 1, z ); }
		public static Quaternion Euler( Vector3 euler ) { return Euler( euler.x, euler.y, euler.z ); }
		public static Quaternion Inverse( Quaternion q ) { return new Quaternion( -q.x, -q.y, -q.z, q.w ); }

		public Vector3 eulerAngles
		{
			get
			{
				var sx = Mathf.Clamp( 2 * ( w * x - y * z ), -1, 1 );
				return new Vector3( Degrees( Math.Asin( sx ) ), Degrees( Math.Atan2( 2 * ( x * z + w * y ), 1 - 2 * ( x * x + y * y ) ) ),
					Degrees( Math.Atan2( 2 * ( x * y + w * z ), 1 - 2 * ( x * x + z * z ) ) ) );
			}
		}

		static float Degrees( double radians ) { return Mathf.Repeat( (float)( radians * Mathf.Rad2Deg ), 360 ); }

		/// <summary>The rotation whose forward (z) is the direction and whose up leans to the world's up.</summary>
		public static Quaternion LookRotation( Vector3 forward )
		{
			var f = forward.normalized;
			// A zero direction gives the identity rotation silently here, while the engine also
			// logs that the look rotation viewing vector is zero.
			if ( f == Vector3.zero ) return identity;
			var r = Vector3.Cross( Vector3.up, f ).normalized;
			if ( r == Vector3.zero ) r = new Vector3( 1, 0, 0 );
			var u = Vector3.Cross( f, r );
			float tr = r.x + u.y + f.z, s;
			if ( tr > 0 )
			{
				s = (float)Math.Sqrt( tr + 1 ) * 2;
				return new Quaternion( ( u.z - f.y ) / s, ( f.x - r.z ) / s, ( r.y - u.x ) / s, s / 4 );
			}
			if ( r.x > u.y && r.x > f.z )
			{
				s = (float)Math.Sqrt( 1 + r.x - u.y - f.z ) * 2;
				return new Quaternion( s / 4, ( u.x + r.y ) / s, ( f.x + r.z ) / s, ( u.z - f.y ) / s );
			}
			if ( u.y > f.z )
			{
				s = (float)Math.Sqrt( 1 + u.y - r.x - f.z ) * 2;
				return new Quaternion( ( u.x + r.y ) / s, s / 4, ( f.y + u.z ) / s, ( f.x - r.z ) / s );
			}
			s = (float)Math.Sqrt( 1 + f.z - r.x - u.y ) * 2;
			return new Quaternion( ( f.x + r.z ) / s, ( f.y + u.z ) / s, s / 4, ( r.y - u.x ) / s );
		}

		public static Quaternion Slerp( Quaternion a, Quaternion b, float t )
		{
			t = Mathf.Clamp01( t );
			var dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if ( dot < 0 )
			{
				b = new Quaternion( -b.x, -b.y, -b.z, -b.w );
				dot = -dot;
			}
			double wa = 1 - t, wb = t;
			if ( dot < 0.9995f )
			{
				var theta = Math.Acos( dot );
				wa = Math.Sin( ( 1 - t ) * theta ) / Math.Sin( theta );
				wb = Math.Sin( t * theta ) / Math.Sin( theta );
			}
			var q = new Quaternion( (float)( wa * a.x + wb * b.x ), (float)( wa * a.y + wb * b.y ), (float)( wa * a.z + wb * b.z ), (float)( wa * a.w + wb * b.w ) );
			var n = (float)Math.Sqrt( q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w );
			return new Quaternion( q.x / n, q.y / n, q.z / n, q.w / n );
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)( Math.PI / 180 );
		public const float Rad2Deg = (float)( 180 / Math.PI );
		public static float Clamp( float value, float min, float max ) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01( float value ) { return Clamp( value, 0, 1 ); }
		public static float Repeat( float t, float length ) { return t - (float)Math.Floor( t / length ) * length; }
		public static float Abs( float f ) { return Math.Abs( f ); }
		public static float Max( float a, float b ) { return Math.Max( a, b ); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color( float r, float g, float b, float a ) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() { return "RGBA(" + r.ToString( "0.##" ) + ", " + g.ToString( "0.##" ) + ", " + b.ToString( "0.##" ) + ", " + a.ToString( "0.##" ) + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect( float x, float y, float width, float height ) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() { return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")"; }
		public bool Contains( Vector2 point ) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}
}
