/*
 * Checks four special discs on a classic board: the detonator, the growth disc, the brick and the
 * spawn disc, each placed through Board and driven by simulated time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpecialDiscTests : GameTest
{
	public SpecialDiscTests() { StartClassic(); }

	[Fact]
	public void ADetonatorClearsEveryDiscOfTheComboColour()
	{
		// Six discs in a row; the swipe covers only the first four, which include the detonator,
		// and within a second it must clear the sixth blue disc but leave the green one.
		var discs = Board( "Disk_blue", "Disk_blue", "Disk_detonator", "Disk_blue", "Disk_green", "Disk_blue" );
		SwipeRow( 0, 3 );
		Assert.Equal( 80, Game.m_score );
		Assert.True( Game.m_detonatorSound.isPlaying );
		Do( "wait 1" );
		Assert.False( discs[ 5 ].active );
		Assert.True( discs[ 4 ].active );
	}

	[Fact]
	public void AGrowthDiscGrowsWhenItLands()
	{
		GameObject disc = Board( "Disk_growth" )[ 0 ];
		// Moved to y -200 before the wait, the disc must reach a scale above 0.9 within three
		// seconds and play the growth sound.
		disc.transform.position = new Vector3( 0f, -200f, 0f );
		Do( "wait 3" );
		Assert.True( disc.transform.localScale.x > 0.9f );
		Assert.True( Game.m_growthSound.isPlaying );
	}

	[Fact]
	public void ABrickBreaksOnTheFourthSwipe()
	{
		GameObject brick = Board( "Disk_brick" )[ 0 ];
		for ( int swipe = 1; swipe <= 4; swipe++ )
		{
			Do( "wait 5", "press UserDiscDrop", "wait 2" );
			// Each round refills the row and asserts that Board returns the same brick object; the
			// brick stays active after swipes 1 to 3 and is gone after the fourth.
			Assert.Same( brick, Board( "Disk_brick", "Disk_blue", "Disk_blue", "Disk_blue" )[ 0 ] );
			SwipeRow( 0, 3 );
			Do( "wait 0.1" );
			Assert.Equal( swipe < 4, brick.active );
		}
	}

	[Fact]
	public void ASpawnDiscTurnsIntoFourDiscsAfterItLands()
	{
		GameObject disc = Board( "Disk_spawn" )[ 0 ];
		disc.transform.position = new Vector3( 0f, -200f, 0f );
		Do( "wait 5" );
		Assert.False( disc.active );
		// Four discs must sit at x -180, -90, 0 and 90, above y -400, once the spawn disc is
		// inactive.
		Assert.Equal( 4, Active.Count( d => new[] { -180f, -90f, 0f, 90f }.Contains( d.transform.position.x ) && d.transform.position.y > -400f ) );
		Assert.True( Game.m_spawnDiskSoundMusic.isPlaying );
	}
}
