using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Each test starts the game from the start's own scene, with an empty save store in a folder of
/// its own, and plays it through the start's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string Folder = Directory.CreateTempSubdirectory( "disc-game-" ).FullName;
	protected _GameManager Game;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable( "PERSISTENT_DATA_PATH", Folder );
		Launch();
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable( "PERSISTENT_DATA_PATH", null );
		Directory.Delete( Folder, true );
	}

	/// <summary>
	/// Starts the game, or starts it again, and waits for the menu: what was saved stays. The
	/// game's seed is set back to 0, so a test's discs are the same on every run.
	/// </summary>
	protected void Launch()
	{
		Boot();
		UnityEngine.Random.seed = 0;
		Do( "wait 1" );
	}

	/// <summary>The launch's first frame: the splash.</summary>
	protected void Boot()
	{
		Engine.Reset();
		Game = Scene.Build();
		Engine.Frame( Host.FrameTime );
	}

	protected void Do( params string[] commands )
	{
		foreach ( string command in commands )
		{
			Host.Do( command );
		}
	}

	protected static object Get( object o, string name )
	{
		return o.GetType().GetField( name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic ).GetValue( o );
	}

	protected static void Set( object o, string name, object value )
	{
		o.GetType().GetField( name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic ).SetValue( o, value );
	}

	protected object Arcade { get { return Get( Game, "mArcade" ); } }
	protected List<GameObject> Active { get { return ( ( IList<GameObject> )Get( Game, "m_ActiveDisks" ) ).ToList(); } }
	protected int Saved( string key ) { return PreviewLabs.PlayerPrefs.GetInt( key ); }

	/// <summary>Classic mode with the tutorial skipped: the game runs.</summary>
	protected void StartClassic() { Do( "press SetGameModeClassic", "press TapToStart", "press SkipTutorial", "wait 2" ); }

	/// <summary>An arcade trial, with no perk, running.</summary>
	protected void StartArcade() { Do( "press SetGameModeTimeAttack", "press PlayATrial", "press AracadeStart", "press TapToStart", "wait 2" ); }

	/// <summary>
	/// Lays the board out as a scene would: the first active discs get these tags and rest on the
	/// floor 90 apart from x = -270; the other active discs are moved off the board.
	/// </summary>
	protected List<GameObject> Board( params string[] tags )
	{
		List<GameObject> discs = Active;
		for ( int i = 0; i < discs.Count; i++ )
		{
			discs[ i ].transform.position = i < tags.Length ? new Vector3( -270f + 90f * i, -360f, 0f ) : new Vector3( -3000f - 200f * i, -360f, 0f );
			discs[ i ].rigidbody.velocity = Vector3.zero;
			discs[ i ].tag = i < tags.Length ? tags[ i ] : discs[ i ].tag;
		}
		return discs.Take( tags.Length ).ToList();
	}

	/// <summary>A swipe along the floor row over the board's discs from index first to last.</summary>
	protected void SwipeRow( int first, int last ) { Do( "swipe " + ( -270 + 90 * first ) + " -360 " + ( -270 + 90 * last ) + " -360" ); }

	/// <summary>Puts a disc in the bar, moving up or down, as the pile would.</summary>
	protected void IntoBar( GameObject disc, float upward )
	{
		disc.transform.position = new Vector3( 0f, 0f, 0f );
		disc.rigidbody.velocity = new Vector3( 0f, upward, 0f );
		disc.rigidbody.useGravity = false;
		Do( "wait 0.02" );
	}

	protected static string Output( Action action )
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut( output );
		try { action(); } finally { Console.SetOut( console ); }
		return output.ToString();
	}
}
