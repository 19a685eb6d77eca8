// Stand-in for the Unity engine's object model (UnityEngine): game objects and their components,
// transforms, renderers, sounds, the camera, input, time and the application. Plain behaviour,
// no rendering: just what the game's scripts and the host read and write.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// A deep copy of a game object with all its components and children, keeping its active
		/// flag. References inside the copied hierarchy point at the copies; others stay.
		/// </summary>
		public static Object Instantiate( Object original, Vector3 position, Quaternion rotation )
		{
			Dictionary<object, object> copies = new Dictionary<object, object>();
			GameObject copy = ( ( GameObject )original ).Copy( null, copies );
			foreach ( object component in copies.Values )
			{
				for ( Type type = component.GetType(); type != typeof( Object ); type = type.BaseType )
				{
					foreach ( FieldInfo field in type.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
					{
						object value = field.GetValue( component );
						if ( value != null && !field.FieldType.IsValueType && copies.ContainsKey( value ) )
						{
							field.SetValue( component, copies[ value ] );
						}
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	[AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent( Type type ) { this.type = type; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public int layer;
		/// <summary>Unity 3's per-object flag: children keep their own.</summary>
		public bool active = true;

		public GameObject( string name )
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add( this );
		}

		public GameObject() : this( "New Game Object" ) { }

		public Transform transform { get { return ( Transform )components[ 0 ]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T AddComponent<T>() where T : Component
		{
			foreach ( RequireComponent required in typeof( T ).GetCustomAttributes( typeof( RequireComponent ), true ) )
			{
				if ( GetComponent( required.type ) == null )
				{
					Add( ( Component )Activator.CreateInstance( required.type ) );
				}
			}
			return ( T )Add( Activator.CreateInstance<T>() );
		}

		Component Add( Component component )
		{
			component.mGameObject = this;
			components.Add( component );
			return component;
		}

		public T GetComponent<T>() where T : Component { return ( T )GetComponent( typeof( T ) ); }

		public Component GetComponent( Type type )
		{
			foreach ( Component component in components )
			{
				if ( type.IsInstanceOfType( component ) )
				{
					return component;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			foreach ( Transform child in transform.children )
			{
				found = found ?? child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public void SetActiveRecursively( bool state )
		{
			active = state;
			foreach ( Transform child in transform.children )
			{
				child.gameObject.SetActiveRecursively( state );
			}
		}

		/// <summary>Calls the method of that name, public or not, on every script of the object.</summary>
		public void SendMessage( string methodName )
		{
			if ( !Engine.SendAll( this, methodName, null ) )
			{
				Debug.LogWarning( "SendMessage " + methodName + " has no receiver!" );
			}
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find( string name )
		{
			// Compares the whole name. Unity also accepts a path with slashes to reach a child.
			return Engine.objects.Find( o => o.active && o.name == name );
		}

		internal GameObject Copy( Transform parent, Dictionary<object, object> copies )
		{
			GameObject copy = new GameObject( name ) { tag = tag, layer = layer, active = active };
			copies[ this ] = copy;
			copies[ transform ] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			foreach ( Component component in components )
			{
				if ( !( component is Transform ) )
				{
					copies[ component ] = copy.Add( component.Copy() );
				}
			}
			foreach ( Transform child in transform.children )
			{
				child.gameObject.Copy( copy.transform, copies );
			}
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public Renderer renderer { get { return mGameObject.renderer; } }
		public Rigidbody rigidbody { get { return mGameObject.rigidbody; } }
		public Collider collider { get { return mGameObject.collider; } }

		public T GetComponent<T>() where T : Component { return mGameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return mGameObject.GetComponentInChildren<T>(); }

		internal virtual Component Copy() { return ( Component )MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Copy()
		{
			MonoBehaviour copy = ( MonoBehaviour )base.Copy();
			copy.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3( 1f, 1f, 1f );
		/// <summary>
		/// Kept per object and never combined with the parent's, unlike Unity, where this is the
		/// world rotation built from the parents' rotations.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// The parent's position is only added. Its rotation and scale, which Unity applies to
			// a child's position, are ignored here.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 world = position;
				if ( mParent != null ) { mParent.children.Remove( this ); }
				mParent = value;
				if ( mParent != null ) { mParent.children.Add( this ); }
				position = world;
			}
		}

		/// <summary>A direct child of that name, or null.</summary>
		public Transform Find( string name ) { return children.Find( c => c.name == name ); }
		public Transform FindChild( string name ) { return Find( name ); }

		public void Rotate( Vector3 eulerAngles )
		{
			rotation = rotation * Quaternion.AngleAxis( eulerAngles.z, new Vector3( 0f, 0f, 1f ) )
				* Quaternion.AngleAxis( eulerAngles.x, new Vector3( 1f, 0f, 0f ) ) * Quaternion.AngleAxis( eulerAngles.y, new Vector3( 0f, 1f, 0f ) );
		}

		/// <summary>Unity 3: the angle is in radians.</summary>
		public void RotateAroundLocal( Vector3 axis, float angle )
		{
			rotation = rotation * Quaternion.AngleAxis( angle * Mathf.Rad2Deg, axis );
		}
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture( string propertyName, Texture texture ) { textures[ propertyName ] = texture; }
	}

	public class Renderer : Component
	{
		Material mMaterial;

		public bool enabled = true;
		/// <summary>Each renderer has a material of its own.</summary>
		public Material material { get { return mMaterial = mMaterial ?? new Material(); } }

		internal override Component Copy()
		{
			Renderer copy = ( Renderer )base.Copy();
			copy.mMaterial = null;
			return copy;
		}
	}

	public class TrailRenderer : Renderer { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }
		internal static readonly Dictionary<AudioSource, float> starting = new Dictionary<AudioSource, float>();
		static float sClock;

		public void Play() { Play( 0 ); }

		/// <summary>Starts after that many samples at 44,100 a second.</summary>
		public void Play( ulong delay )
		{
			isPlaying = true;
			starting[ this ] = sClock + delay / 44100f;
		}

		public void Stop()
		{
			isPlaying = false;
			starting.Remove( this );
		}

		/// <summary>
		/// For the engine, once a script call has returned: the clock moves on, and each sound that
		/// starts by then is printed as "sound NAME" if it is heard, its volume above 0 and the
		/// listener not paused.
		/// </summary>
		internal static void Hear( float seconds )
		{
			sClock += seconds;
			foreach ( KeyValuePair<AudioSource, float> sound in new List<KeyValuePair<AudioSource, float>>( starting ) )
			{
				if ( sound.Value <= sClock + 1e-4f )
				{
					starting.Remove( sound.Key );
					if ( sound.Key.volume > 0f && !AudioListener.pause )
					{
						Console.WriteLine( "sound " + sound.Key.name );
					}
				}
			}
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first Camera built becomes the main camera, whatever its tag. Unity's main camera is
		/// the first enabled one tagged MainCamera.
		/// </summary>
		public Camera() { mainCamera = mainCamera ?? this; }

		public static Camera mainCamera { get; internal set; }

		/// <summary>Orthographic, one screen pixel a world unit, looking along +z.</summary>
		public Ray ScreenPointToRay( Vector3 position )
		{
			Vector3 origin = transform.position;
			return new Ray( new Vector3( origin.x + position.x, origin.y + position.y, origin.z ), new Vector3( 0f, 0f, 1f ) );
		}

		public Vector3 ScreenToWorldPoint( Vector3 position ) { return transform.position + position; }
	}

	public static class Debug
	{
		public static void LogWarning( object message ) { Console.Error.WriteLine( message ); }
	}

	public static class Application
	{
		/// <summary>Set by Quit; the host obeys it.</summary>
		public static bool quitRequested { get; internal set; }

		public static string persistentDataPath
		{
			get { return Environment.GetEnvironmentVariable( "PERSISTENT_DATA_PATH" ) ?? Directory.GetCurrentDirectory(); }
		}

		/// <summary>
		/// Prints the address instead of opening it.
		/// </summary>
		public static void OpenURL( string url ) { Console.WriteLine( "open " + url ); }
		public static void Quit() { quitRequested = true; }
	}

	public enum KeyCode { Escape = 27 }

	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	/// <summary>The setters are the host's.</summary>
	public static class Time
	{
		public static float deltaTime { get; set; }
		public static float timeScale { get; set; } = 1f;
		public static float time { get; set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The host sets the frame's touches, keys and accelerometer; they are cleared after the frame.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Touch[] touches { get; set; } = new Touch[ 0 ];
		public static int touchCount { get { return touches.Length; } }
		public static Vector3 acceleration { get; set; }
		public static bool multiTouchEnabled { get; set; }
		/// <summary>
		/// The first touch, or zero when there is none, whereas Unity reports the mouse here.
		/// </summary>
		public static Vector3 mousePosition { get { return touchCount > 0 ? ( Vector3 )touches[ 0 ].position : Vector3.zero; } }

		public static bool GetKeyDown( KeyCode key ) { return keysDown.Contains( key ); }
		public static void PressKey( KeyCode key ) { keysDown.Add( key ); }
	}
}
