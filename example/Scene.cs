// The game's scene, built in code as Unity would load it: the _GameManager object and its
// scripts, the camera, an object for each public field of the manager and the store, the board
// and the prefabs. Art is blank. The inspector numbers are chosen so that the game plays here.
using System;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// The radius of the disc prefab's SphereCollider, which every copy of the prefab takes with
	/// it.
	/// </summary>
	public const float DiscRadius = 50f;

	/// <summary>
	/// Fill must run before the lines that use the manager's or store's fields (panels, dots,
	/// prefabs), because those fields stay null until then.
	/// </summary>
	public static _GameManager Build()
	{
		// Built first, so it is the first Camera created and becomes the main camera. At x 0, y 0,
		// a screen point (x, y) lands on world (x, y). For example, a tap at 0 300 reaches the
		// spawn point.
		GameObject camera = new GameObject( "Main Camera" ) { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3( 0f, 0f, -100f );

		GameObject managerObject = new GameObject( "_GameManager" );
		// All these scripts share one object, the one that "press" sends its message to and that
		// GameObject.Find("_GameManager") returns.
		_GameManager manager = managerObject.AddComponent<_GameManager>();
		StoreProcessor store = managerObject.AddComponent<StoreProcessor>();
		managerObject.AddComponent<TiltController>();
		BackgroundPulse background = managerObject.AddComponent<BackgroundPulse>();
		HudPulse hud = managerObject.AddComponent<HudPulse>();
		TutorialIndicatorPulse indicator = managerObject.AddComponent<TutorialIndicatorPulse>();
		background.PulseSprite = Add<PackedSprite>( "BackgroundPulse", null );
		hud.PulseSprite = Add<PackedSprite>( "HudPulse", null );
		indicator.PulseSprite = Add<PackedSprite>( "TutorialIndicator", null );
		background.PulseTime = hud.PulseTime = indicator.PulseTime = 0.5f;
		background.BLUE = background.GREEN = background.YELLOW = background.ORANGE = background.PURPLE = background.WHITE = background.RED = hud.mColor = indicator.mColor = Color.white;
		Fill( manager );
		Fill( store );

		// Number fields, which Fill leaves alone, so they are set here after it.
		manager.mDifficutlyLevelSuggestedPointCap = 500;
		manager.mDifficultyLevelPointCap = 1500;
		manager.BallLaunchVelocity = 15000f;
		manager.DiscDropTime = 5f;
		manager.ConnectionDistance = 250f;
		manager.LevelProgression = 1f;
		manager.ArcadeMultiplierTime = 3f;
		manager.mCoreOverloadTranstionIntervals = 0.3f;
		manager.m_spawnTime = 6f;

		// Children named and parented under objects that Fill created, so these lines must follow
		// Fill.
		Add<Renderer>( "FuryModeButton", manager.m_HUDPanel.transform );
		// The extra Dummy object makes NextColorIndicator a grandchild of the HUD panel rather
		// than a direct child.
		Add<Renderer>( "NextColorIndicator", Add<Transform>( "Dummy", manager.m_HUDPanel.transform ) );
		Add<Transform>( "Classic", manager.m_endGamePanel.transform );
		Add<Transform>( "Arcade", manager.m_endGamePanel.transform );
		Add<Transform>( "ArcadeMode", manager.m_TapToStartPanel.transform );
		Add<Transform>( "NormalMode", manager.m_TapToStartPanel.transform );
		manager.m_TapToStartPanel.gameObject.AddComponent<TutorialAnimationScript>().TuteAnimation = Add<PackedSprite>( "TuteAnimation", null );
		Add<SpriteText>( "Credits", manager.mPerkTopPanel.transform );
		foreach ( string part in new[] { "Icon", "Unsuccessful", "Successful", "Purchase", "Connecting" } )
		{
			Add<Renderer>( part, store.mPurchasedPanel.transform );
		}
		store.mPurchasedPanel.gameObject.AddComponent<LoadingIcon>();
		foreach ( GameObject dot in new[] { manager.m_removalDot1, manager.m_removalDot2, manager.m_removalDot3 } )
		{
			dot.AddComponent<PackedSprite>();
			dot.AddComponent<RemovalDots>();
		}
		// The multiplier display gets a flash script, a Display sprite child and a pulse wave
		// child.
		manager.mMultiplierDisplay.AddComponent<MultiplierFlash>().mTime = 1.5f;
		Add<PackedSprite>( "Display", manager.mMultiplierDisplay.transform );
		AddPulseWave( manager.mMultiplierDisplay.transform );
		// The toggle's GameObject field points at the manager's object, and its click sound is a
		// source on the toggle itself.
		SoundToggle soundToggle = manager.m_soundToggle.gameObject.AddComponent<SoundToggle>();
		soundToggle.gameManager = managerObject;
		soundToggle.m_clickSound = manager.m_soundToggle.gameObject.AddComponent<AudioSource>();
		manager.m_tiltRightInstructions.Hide( true );
		manager.mOpenFeintManager.AddComponent<OFManager>();
		manager.m_ColorInidcator.AddComponent<PackedSprite>();

		// The board: spawn point at the top, floor, walls, the bar and the overload triggers.
		manager.m_spawnPos.position = new Vector3( 0f, 300f, 0f );
		manager.m_Floor.name = "Floor";
		// The floor is centred at -420 and 40 high, so its top is at -400. The walls at ±350, 40
		// wide, leave an inner gap from -330 to 330, which is exactly the 660 width of the bar and
		// triggers.
		Box( manager.m_Floor, new Vector3( 0f, -420f, 0f ), new Vector3( 800f, 40f, 400f ), false );
		Box( new GameObject( "LeftWall" ), new Vector3( -350f, 0f, 0f ), new Vector3( 40f, 1200f, 400f ), false );
		Box( new GameObject( "RightWall" ), new Vector3( 350f, 0f, 0f ), new Vector3( 40f, 1200f, 400f ), false );
		// The bar is a trigger, so discs pass through it instead of resting on it.
		Box( manager.m_Bar, new Vector3( 0f, 0f, 0f ), new Vector3( 660f, 20f, 400f ), true );
		manager.m_Bar.AddComponent<_WinLoseBar>().m_GameManager = managerObject;
		// Fields mOverloadTrigger1 to mOverloadTrigger9 are found by name. Each is 40 high with
		// centres 44 apart, so 4-unit gaps lie between them: trigger 1 is centred at -356, just
		// above the floor, and trigger 9 at -4.
		for ( int i = 1; i <= 9; i++ )
		{
			GameObject trigger = ( GameObject )typeof( _GameManager ).GetField( "mOverloadTrigger" + i ).GetValue( manager );
			trigger.tag = "OverloadTrigger";
			// Triggers start inactive.
			trigger.active = false;
			Box( trigger, new Vector3( 0f, -400f + 44f * i, 0f ), new Vector3( 660f, 40f, 400f ), true );
		}

		// The prefabs, inactive as prefab assets are.
		GameObject disc = manager.m_diskPrefab;
		// The prefab stays inactive, so the engine runs none of its scripts and Find skips it.
		// Copies keep the active flag, so each copy also starts inactive.
		disc.active = false;
		// Show lists discs by the "Disk_" prefix of their tag.
		disc.tag = "Disk_blue";
		disc.layer = 9;
		disc.transform.localScale = new Vector3( 0.8f, 0.8f, 0.8f );
		disc.AddComponent<SphereCollider>().radius = DiscRadius;
		disc.AddComponent<Rigidbody>();
		disc.AddComponent<PackedSprite>();
		disc.AddComponent<TrailRenderer>();
		disc.AddComponent<AudioSource>();
		disc.AddComponent<SpawnDisk>();
		disc.AddComponent<Brick>().maxSwipes = 3;
		disc.AddComponent<Growth>().GrowthSize = 1.2f;
		disc.AddComponent<Disc_Trail>();
		disc.AddComponent<Disc_Sounds>();
		// Overload flash settings for every copy of the disc.
		CoreOverload overload = disc.AddComponent<CoreOverload>();
		overload.mFlashColor = new Color( 1f, 0f, 0f, 1f );
		overload.PulseTime = 0.3f;
		// A GodRays child holding two ray renderers.
		Transform rays = Add<GodRays>( "GodRays", disc.transform ).transform;
		Add<Renderer>( "Ray1", rays );
		Add<Renderer>( "Ray2", rays );
		AddPulseWave( disc.transform );
		Add<Renderer>( "Atom", disc.transform ).gameObject.AddComponent<Atom>();
		// The connector prefabs are inactive as well, so only their copies can take part.
		manager.m_connectorSprite.active = false;
		manager.m_connectorSprite.AddComponent<PackedSprite>();
		manager.m_connectorBall.active = false;
		manager.m_connectorBall.AddComponent<PackedSprite>();
		return manager;
	}

	/// <summary>An object for each public field of a script that the inspector fills, named after the field.</summary>
	static void Fill( MonoBehaviour script )
	{
		foreach ( FieldInfo field in script.GetType().GetFields() )
		{
			Type type = field.FieldType;
			if ( type == typeof( Texture ) )
			{
				field.SetValue( script, new Texture { name = field.Name } );
			}
			else if ( type == typeof( GameObject ) && !field.Name.StartsWith( "m_last" ) )
			{
				field.SetValue( script, new GameObject( field.Name ) );
			}
			else if ( typeof( Component ).IsAssignableFrom( type ) )
			{
				GameObject o = new GameObject( field.Name );
				// AddComponent is called through reflection, so RequireComponent still adds a
				// PackedSprite's Renderer. A Transform field takes the object's own transform,
				// since every object already has one.
				field.SetValue( script, type == typeof( Transform ) ? o.transform : ( object )typeof( GameObject ).GetMethod( "AddComponent" ).MakeGenericMethod( type ).Invoke( o, null ) );
			}
		}
	}

	/// <summary>
	/// A new object at world origin. Because setting a parent keeps the world position, a child of
	/// a parent at (0, 300) ends up with local position (0, -300), not at the parent.
	/// </summary>
	static T Add<T>( string name, Transform parent ) where T : Component
	{
		GameObject o = new GameObject( name );
		o.transform.parent = parent;
		return typeof( T ) == typeof( Transform ) ? o.GetComponent<T>() : o.AddComponent<T>();
	}

	/// <summary>
	/// A PulseWave child of the given object, with its time and energy set.
	/// </summary>
	static void AddPulseWave( Transform parent )
	{
		PulseWave wave = Add<PackedSprite>( "PulseWave", parent ).gameObject.AddComponent<PulseWave>();
		wave.mTime = 1f;
		wave.mEnergy = 0.05f;
	}

	/// <summary>
	/// Sets the world position first, then adds a box collider of that size, solid or a trigger.
	/// </summary>
	static void Box( GameObject o, Vector3 position, Vector3 size, bool trigger )
	{
		o.transform.position = position;
		BoxCollider box = o.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
	}
}
