// Stand-in for the Unity engine's own frame loop (not Unity API): the host calls Frame once a
// frame. It starts scripts, runs the fixed steps and the physics, updates, resumes coroutines,
// clears the frame's input and starts the sounds due. Messages are found by name, public or not,
// as Unity finds them. An exception thrown by a script's message or coroutine is logged on
// standard error and ends only that call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> sCoroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static readonly Dictionary<(Type, string), MethodInfo> sMessages = new Dictionary<(Type, string), MethodInfo>();
		static float sFixedTime;

		/// <summary>Every object of the scene, active or not.</summary>
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		/// <summary>Forgets every object and restores all static state.</summary>
		public static void Reset()
		{
			objects.Clear();
			sCoroutines.Clear();
			Physics.touching.Clear();
			Physics.gravity = new Vector3( 0f, -9.81f, 0f );
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Time.time = 0f;
			Time.fixedDeltaTime = 0.02f;
			sFixedTime = 0f;
			Input.touches = new Touch[ 0 ];
			Input.acceleration = Vector3.zero;
			Input.multiTouchEnabled = false;
			Input.keysDown.Clear();
			AudioListener.pause = false;
			AudioSource.starting.Clear();
			Application.quitRequested = false;
			Camera.mainCamera = null;
			Random.seed = 0;
			PreviewLabs.PlayerPrefs.Forget();
			IABAndroidManager.Forget();
		}

		public static void Frame( float seconds )
		{
			foreach ( MonoBehaviour script in Scripts() )
			{
				if ( !script.started )
				{
					script.started = true;
					IEnumerator routine = Invoke( script, "Start", null, out _ ) as IEnumerator;
					if ( routine != null && Resume( routine ) )
					{
						sCoroutines.Add( new KeyValuePair<MonoBehaviour, IEnumerator>( script, routine ) );
					}
				}
			}
			// The frame's game time is cut into fixed steps; the rest carries to the next frame.
			sFixedTime += seconds * Time.timeScale;
			while ( sFixedTime >= Time.fixedDeltaTime - 1e-5f )
			{
				sFixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Call( "FixedUpdate" );
				Physics.Step( Time.fixedDeltaTime );
			}
			sFixedTime = Math.Max( sFixedTime, 0f );
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Call( "Update" );
			foreach ( KeyValuePair<MonoBehaviour, IEnumerator> routine in sCoroutines.ToArray() )
			{
				if ( !Resume( routine.Value ) )
				{
					sCoroutines.Remove( routine );
				}
			}
			Input.touches = new Touch[ 0 ];
			Input.keysDown.Clear();
			AudioSource.Hear( seconds );
		}

		/// <summary>Sends OnApplicationPause to every script.</summary>
		public static void ApplicationPause( bool paused )
		{
			foreach ( GameObject o in objects.ToArray() )
			{
				SendAll( o, "OnApplicationPause", paused );
			}
		}

		/// <summary>The enabled scripts of the active objects.</summary>
		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach ( GameObject o in objects.ToArray() )
			{
				foreach ( Component component in o.active ? o.components.ToArray() : new Component[ 0 ] )
				{
					MonoBehaviour script = component as MonoBehaviour;
					if ( script != null && script.enabled )
					{
						scripts.Add( script );
					}
				}
			}
			return scripts;
		}

		static void Call( string message )
		{
			foreach ( MonoBehaviour script in Scripts() )
			{
				if ( script.started && script.enabled && script.gameObject.active )
				{
					Invoke( script, message, null, out _ );
				}
			}
		}

		/// <summary>A button's click, for the host: calls the method of that name once, on the first script of the object that has one.</summary>
		public static bool Click( GameObject target, string message )
		{
			bool received = SendAll( target, message, null, true );
			AudioSource.Hear( 0f );
			return received;
		}

		/// <summary>Calls the method of that name on every script of the object that has one, or on the first alone; says whether any had.</summary>
		internal static bool SendAll( GameObject target, string message, object argument, bool once = false )
		{
			bool received = false;
			foreach ( Component component in target.components.ToArray() )
			{
				bool found = false;
				if ( component is MonoBehaviour && !( once && received ) )
				{
					Invoke( component, message, argument, out found );
				}
				received |= found;
			}
			return received;
		}

		static object Invoke( Component script, string message, object argument, out bool found )
		{
			MethodInfo method = Method( script.GetType(), message );
			found = method != null;
			try
			{
				return found ? method.Invoke( script, method.GetParameters().Length == 0 ? null : new object[] { argument } ) : null;
			}
			catch ( TargetInvocationException e )
			{
				Console.Error.WriteLine( e.InnerException );
				return null;
			}
		}

		/// <summary>Runs a coroutine to its next yield; says whether it goes on.</summary>
		static bool Resume( IEnumerator routine )
		{
			try
			{
				return routine.MoveNext();
			}
			catch ( Exception e )
			{
				Console.Error.WriteLine( e );
				return false;
			}
		}

		static MethodInfo Method( Type type, string name )
		{
			MethodInfo method;
			if ( !sMessages.TryGetValue( ( type, name ), out method ) )
			{
				for ( Type t = type; t != null && method == null; t = t.BaseType )
				{
					method = Array.Find( t.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ), m => m.Name == name );
				}
				sMessages[ ( type, name ) ] = method;
			}
			return method;
		}
	}
}
