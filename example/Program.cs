// The host: builds the scene, then runs 0.02 s frames and takes the player's input from standard
// input, one command a line, until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives the game from text commands. Every command except show runs at least one frame, so its
/// effects are in place before the next line is read.
/// </summary>
public static class Host
{
	/// <summary>
	/// Game seconds per frame. With timeScale 1 and the engine's default fixed step of 0.02, each
	/// frame runs exactly one FixedUpdate and one physics step.
	/// </summary>
	public const float FrameTime = 0.02f;
	/// <summary>
	/// Longest distance covered by one Moved touch. Each leg of a swipe is cut into pieces no
	/// longer than this.
	/// </summary>
	const float SwipeStep = 10f;

	public static void Main()
	{
		Scene.Build();
		// One frame right after building runs every active script's Start before the first command
		// is read.
		Engine.Frame( FrameTime );
		Console.WriteLine( "commands: press NAME, tap X Y, swipe X1 Y1 X2 Y2 ..., wait SECONDS, key Escape, tilt X Y Z, suspend, resume, show" );
		string line;
		// Stops at the end of input, where ReadLine gives null, or once a script has called
		// Application.Quit.
		while ( !Application.quitRequested && ( line = Console.ReadLine() ) != null )
		{
			Do( line );
		}
	}

	/// <summary>Runs one command and the frames it needs.</summary>
	public static void Do( string line )
	{
		string[] words = line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
		// Every word after the command, in order. A word that does not parse as a number counts as
		// 0.
		float[] numbers = words.Skip( 1 ).Select( w => float.TryParse( w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n ) ? n : 0f ).ToArray();
		switch ( words.Length == 0 ? "" : words[ 0 ] )
		{
			case "press":
				// The button's message goes to the _GameManager object's scripts, and only the
				// first script that has the method receives it. False means none had it.
				if ( !Engine.Click( GameObject.Find( "_GameManager" ), words[ 1 ] ) )
				{
					Debug.LogWarning( "no button calls " + words[ 1 ] );
				}
				Engine.Frame( FrameTime );
				break;
			case "tap":
				Touch( numbers[ 0 ], numbers[ 1 ], TouchPhase.Began );
				Touch( numbers[ 0 ], numbers[ 1 ], TouchPhase.Ended );
				break;
			case "swipe":
				Touch( numbers[ 0 ], numbers[ 1 ], TouchPhase.Began );
				// Each leg runs from the previous pair to the next. For example, "swipe 0 0 25 0"
				// has distance 25, and 25 / 10 rounded up gives 3 Moved touches at x 8.33, 16.67
				// and 25. Counting Began and Ended, that is 5 frames.
				for ( int i = 2; i + 1 < numbers.Length; i += 2 )
				{
					Vector2 from = new Vector2( numbers[ i - 2 ], numbers[ i - 1 ] ), to = new Vector2( numbers[ i ], numbers[ i + 1 ] );
					// Math.Max keeps a leg of length 0 at one Moved touch.
					int steps = Math.Max( 1, ( int )Math.Ceiling( Vector2.Distance( from, to ) / SwipeStep ) );
					for ( int step = 1; step <= steps; step++ )
					{
						Touch( from.x + ( to.x - from.x ) * step / steps, from.y + ( to.y - from.y ) * step / steps, TouchPhase.Moved );
					}
				}
				// With a single pair there are no Moved touches, so this ends where the swipe
				// began.
				Touch( numbers[ numbers.Length - 2 ], numbers[ numbers.Length - 1 ], TouchPhase.Ended );
				break;
			case "wait":
				// Rounded to whole frames, so "wait 1" is 50 frames. It stops early if the game
				// quits.
				for ( int frame = 0; frame < Math.Round( numbers[ 0 ] / FrameTime ) && !Application.quitRequested; frame++ )
				{
					Engine.Frame( FrameTime );
				}
				break;
			case "key":
				// The key counts as down for this one frame only, because the engine clears
				// pressed keys after each frame.
				Input.PressKey( ( KeyCode )Enum.Parse( typeof( KeyCode ), words[ 1 ] ) );
				Engine.Frame( FrameTime );
				break;
			case "tilt":
				// The engine clears touches and keys after each frame but not the acceleration, so
				// a tilt lasts until the next tilt command.
				Input.acceleration = new Vector3( numbers[ 0 ], numbers[ 1 ], numbers[ 2 ] );
				Engine.Frame( FrameTime );
				break;
			case "suspend":
			case "resume":
				Engine.ApplicationPause( words[ 0 ] == "suspend" );
				Engine.Frame( FrameTime );
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine( "unknown command: " + line );
				break;
		}
	}

	/// <summary>
	/// One frame with exactly this touch. The engine clears it afterwards, so the next frame has no
	/// touch unless another is set.
	/// </summary>
	static void Touch( float x, float y, TouchPhase phase )
	{
		Input.touches = new[] { new Touch { position = new Vector2( x, y ), phase = phase } };
		Engine.Frame( FrameTime );
	}

	/// <summary>The panels showing, the active texts and every active disc.</summary>
	static void Show()
	{
		// Inactive objects are left out, so the inactive disc prefab is never listed among the
		// discs.
		List<GameObject> active = Engine.Objects.Where( o => o.active ).ToList();
		Console.WriteLine( "panels: " + string.Join( ", ", active.Where( o => o.GetComponent<UIPanel>() != null && o.GetComponent<UIPanel>().IsShowing ).Select( o => o.name ) ) );
		foreach ( GameObject o in active.Where( o => o.GetComponent<SpriteText>() != null && o.GetComponent<SpriteText>().Text != "" ) )
		{
			Console.WriteLine( "text " + o.name + ": " + o.GetComponent<SpriteText>().Text );
		}
		foreach ( GameObject o in active.Where( o => o.tag.StartsWith( "Disk_" ) ) )
		{
			Vector3 p = o.transform.position;
			// Positions are printed as whole numbers. An animation of -1 means no animation has
			// been played on that sprite yet.
			Console.WriteLine( string.Format( CultureInfo.InvariantCulture, "disc {0} {1:0} {2:0} anim {3}", o.tag, p.x, p.y, o.GetComponent<PackedSprite>().animation ) );
		}
	}
}
