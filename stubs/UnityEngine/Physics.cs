// Stand-in for the Unity engine's physics (UnityEngine): rigidbodies, sphere and box colliders,
// raycasts, and a plain step in the board's plane with gravity, forces, contacts, triggers and
// a little bounce.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only the local x scale sizes the sphere here, while Unity scales a sphere collider's radius
	/// by the largest absolute axis of its world scale.
	/// </summary>
	public class Rigidbody : Component
	{
		internal Vector3 force;

		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1f;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		/// <summary>As Unity's default force mode: velocity += force x step / mass at the next step.</summary>
		public void AddForce( Vector3 f ) { force = force + f; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal float worldRadius { get { return radius * Math.Abs( transform.localScale.x ); } }
	}

	/// <summary>Axis-aligned.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3( 1f, 1f, 1f );
		/// <summary>
		/// The box stays on the world axes whatever the rotation and has no centre offset, while
		/// Unity's box collider turns with its transform and has a center.
		/// </summary>
		internal Vector3 half { get { Vector3 s = transform.localScale; return new Vector3( Math.Abs( size.x * s.x ), Math.Abs( size.y * s.y ), Math.Abs( size.z * s.z ) ) / 2f; } }
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray( Vector3 origin, Vector3 direction ) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>
		/// Closing contacts bounce back with a restitution of 0.3 here, while Unity's default
		/// physic material has a bounciness of 0.
		/// </summary>
		const float Restitution = 0.3f;
		const float ContactSlop = 1f;
		const int Iterations = 4;
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static Vector3 gravity = new Vector3( 0f, -9.81f, 0f );

		public static bool Raycast( Ray ray, out RaycastHit hitInfo ) { return Raycast( ray, out hitInfo, float.PositiveInfinity ); }

		/// <summary>The nearest enabled, solid collider of an active object that the ray enters.</summary>
		public static bool Raycast( Ray ray, out RaycastHit hitInfo, float maxDistance )
		{
			RaycastHit[] hits = RaycastAll( ray, maxDistance, ~0 );
			hitInfo = new RaycastHit();
			foreach ( RaycastHit hit in hits )
			{
				if ( hitInfo.collider == null || hit.distance < hitInfo.distance )
				{
					hitInfo = hit;
				}
			}
			return hitInfo.collider != null;
		}

		public static RaycastHit[] RaycastAll( Ray ray, float distance, int layerMask )
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach ( Collider collider in Colliders() )
			{
				float enter;
				// Triggers are never hit here, while Unity's raycasts hit triggers by default.
				if ( !collider.isTrigger && ( layerMask & ( 1 << collider.gameObject.layer ) ) != 0 && Enters( collider, ray, out enter ) && enter <= distance )
				{
					hits.Add( new RaycastHit { collider = collider, distance = enter, point = ray.origin + ray.direction * enter } );
				}
			}
			return hits.ToArray();
		}

		static List<Collider> Colliders()
		{
			List<Collider> colliders = new List<Collider>();
			foreach ( GameObject o in Engine.objects )
			{
				Collider collider = o.active ? o.collider : null;
				if ( collider != null && collider.enabled )
				{
					colliders.Add( collider );
				}
			}
			return colliders;
		}

		/// <summary>Where the ray enters the shape; a shape that holds the ray's start is not entered.</summary>
		static bool Enters( Collider collider, Ray ray, out float enter )
		{
			enter = 0f;
			Vector3 o = ray.origin - collider.transform.position, d = ray.direction;
			SphereCollider sphere = collider as SphereCollider;
			if ( sphere != null )
			{
				float r = sphere.worldRadius, b = Vector3.Dot( o, d ), c = Vector3.Dot( o, o ) - r * r;
				if ( c <= 0f || b > 0f || b * b - c < 0f )
				{
					return false;
				}
				enter = -b - ( float )Math.Sqrt( b * b - c );
				return true;
			}
			Vector3 h = ( ( BoxCollider )collider ).half;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
			for ( int i = 0; i < 3; i++ )
			{
				if ( Math.Abs( ds[ i ] ) < 1e-9f )
				{
					if ( Math.Abs( os[ i ] ) > hs[ i ] ) { return false; }
					continue;
				}
				float t1 = ( -hs[ i ] - os[ i ] ) / ds[ i ], t2 = ( hs[ i ] - os[ i ] ) / ds[ i ];
				near = Math.Max( near, Math.Min( t1, t2 ) );
				far = Math.Min( far, Math.Max( t1, t2 ) );
			}
			enter = near;
			return near > 0f && near <= far;
		}

		/// <summary>
		/// The gap between a sphere and another shape (negative when they overlap), and the normal
		/// that points from the other shape to the sphere.
		/// </summary>
		static float Gap( SphereCollider a, Collider b, out Vector3 normal )
		{
			Vector3 c = a.transform.position;
			SphereCollider sphere = b as SphereCollider;
			if ( sphere != null )
			{
				Vector3 between = c - sphere.transform.position;
				float d = between.magnitude;
				normal = d > 1e-4f ? between / d : new Vector3( 0f, 1f, 0f );
				return d - a.worldRadius - sphere.worldRadius;
			}
			Vector3 h = ( ( BoxCollider )b ).half, p = c - b.transform.position;
			Vector3 closest = new Vector3( Math.Clamp( p.x, -h.x, h.x ), Math.Clamp( p.y, -h.y, h.y ), Math.Clamp( p.z, -h.z, h.z ) );
			if ( closest != p )
			{
				float d = ( p - closest ).magnitude;
				normal = ( p - closest ) / d;
				return d - a.worldRadius;
			}
			// The centre is inside the box: leave by the nearest face.
			float[] depth = { h.x - Math.Abs( p.x ), h.y - Math.Abs( p.y ), h.z - Math.Abs( p.z ) };
			int axis = depth[ 0 ] <= depth[ 1 ] && depth[ 0 ] <= depth[ 2 ] ? 0 : depth[ 1 ] <= depth[ 2 ] ? 1 : 2;
			normal = new Vector3( axis == 0 ? Math.Sign( p.x + 1e-6f ) : 0f, axis == 1 ? Math.Sign( p.y + 1e-6f ) : 0f, axis == 2 ? Math.Sign( p.z + 1e-6f ) : 0f );
			return -depth[ axis ] - a.worldRadius;
		}

		/// <summary>One fixed step: forces and gravity, movement, contacts, then the messages.</summary>
		internal static void Step( float dt )
		{
			List<Collider> colliders = Colliders();
			foreach ( Collider collider in colliders )
			{
				Rigidbody body = collider.rigidbody;
				if ( body != null )
				{
					body.velocity = body.velocity + ( body.useGravity ? gravity * dt : Vector3.zero ) + body.force * ( dt / body.mass );
					body.force = Vector3.zero;
					body.position = body.position + body.velocity * dt;
				}
			}
			List<(Collider, Collider)> pairs = new List<(Collider, Collider)>();
			for ( int i = 0; i < colliders.Count; i++ )
			{
				for ( int j = i + 1; j < colliders.Count; j++ )
				{
					Collider a = colliders[ i ], b = colliders[ j ];
					if ( !( a is SphereCollider && a.rigidbody != null ) ) { Collider t = a; a = b; b = t; }
					// Only a sphere with a rigidbody is tested against other shapes, so a box with
					// a rigidbody collides with nothing here, unlike in Unity.
					if ( a is SphereCollider && a.rigidbody != null )
					{
						pairs.Add( ( a, b ) );
					}
				}
			}
			for ( int pass = 0; pass < Iterations; pass++ )
			{
				foreach ( (Collider a, Collider b) in pairs )
				{
					Vector3 n;
					float gap;
					if ( !a.isTrigger && !b.isTrigger && ( gap = Gap( ( SphereCollider )a, b, out n ) ) < 0f )
					{
						Separate( a.rigidbody, b.rigidbody, n, -gap );
					}
				}
			}
			// Unity also sends OnCollisionStay, OnCollisionExit and OnTriggerExit, and this step
			// sends none of them.
			HashSet<(Collider, Collider)> previous = new HashSet<(Collider, Collider)>( touching );
			touching.Clear();
			foreach ( (Collider a, Collider b) in pairs )
			{
				Vector3 n;
				float gap = Gap( ( SphereCollider )a, b, out n );
				bool trigger = a.isTrigger || b.isTrigger;
				if ( gap < ( trigger ? 0f : ContactSlop ) )
				{
					touching.Add( ( a, b ) );
					bool begins = !previous.Contains( ( a, b ) );
					if ( trigger )
					{
						if ( begins ) { Tell( a, b, "OnTriggerEnter", b, a ); }
						Tell( a, b, "OnTriggerStay", b, a );
					}
					else if ( begins )
					{
						Tell( a, b, "OnCollisionEnter", new Collision { gameObject = b.gameObject }, new Collision { gameObject = a.gameObject } );
					}
				}
			}
		}

		static void Separate( Rigidbody a, Rigidbody b, Vector3 n, float depth )
		{
			float inverseA = 1f / a.mass, inverseB = b == null ? 0f : 1f / b.mass, sum = inverseA + inverseB;
			a.position = a.position + n * ( depth * inverseA / sum );
			float closing = Vector3.Dot( a.velocity - ( b == null ? Vector3.zero : b.velocity ), n );
			float impulse = closing < 0f ? -( 1f + Restitution ) * closing / sum : 0f;
			a.velocity = a.velocity + n * ( impulse * inverseA );
			if ( b != null )
			{
				b.position = b.position - n * ( depth * inverseB / sum );
				b.velocity = b.velocity - n * ( impulse * inverseB );
			}
		}

		static void Tell( Collider a, Collider b, string message, object toA, object toB )
		{
			Engine.SendAll( a.gameObject, message, toA );
			Engine.SendAll( b.gameObject, message, toB );
		}
	}
}
