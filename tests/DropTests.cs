/*
 * Tests the player's disc drop in a classic game that the constructor starts for each test. The
 * button waits out a cooldown, then adds six discs and scores by its count, with a cap of 200. A
 * drop still lands after the pool has been reused.
 */
using Xunit;

public class DropTests : GameTest
{
	public DropTests() { StartClassic(); }

	[Fact]
	public void TheDropButtonWaitsForItsCooldownThenDropsSixDiscsForPoints()
	{
		int before = Active.Count;
		Do( "press UserDiscDrop" );
		Assert.Equal( before, Active.Count );
		Do( "wait 3" );
		before = Active.Count;
		Do( "press UserDiscDrop" );
		Assert.Equal( before + 6, Active.Count );
		Assert.Equal( 20, Game.m_score );
		Do( "wait 5", "press UserDiscDrop" );
		Assert.Equal( 60, Game.m_score );
	}

	[Fact]
	public void ADropScoresAtMost200()
	{
		Set( Game, "numberOfDiscDropPrompts", 10 );
		Do( "wait 3", "press UserDiscDrop" );
		Assert.Equal( 200, Game.m_score );
		Assert.Equal( "+200", Game.m_pointsDisplay.Text );
	}

	[Fact]
	public void AfterTheDiscPoolHasCycledADropStillLandsOnTheBoard()
	{
		for ( int round = 0; round < 12; round++ )
		{
			Do( "wait 5", "press UserDiscDrop", "wait 2" );
			Board( "Disk_blue", "Disk_blue", "Disk_blue", "Disk_green", "Disk_green", "Disk_green" );
			SwipeRow( 0, 2 );
			SwipeRow( 3, 5 );
		}
		Do( "wait 5" );
		int before = Active.Count;
		Do( "press UserDiscDrop", "wait 3" );
		// Takes the six discs that the last drop added at the end of the active list.
		var dropped = Active.GetRange( before, 6 );
		Assert.All( dropped, d => Assert.True( d.collider.enabled && d.transform.position.y > -400f ) );
	}
}
