/*
 * Plays timed arcade rounds through the shared helpers and checks the round clock, the perks, the
 * combo multiplier, connector bridges and the core overload. Clock reads the private GameModeTimer
 * field off the game's mArcade object by reflection, so it follows the live countdown rather than
 * the HUD text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ArcadeTests : GameTest
{
	float Clock { get { return ( float )Get( Arcade, "GameModeTimer" ); } }

	[Fact]
	public void ARoundRunsItsClockToTheEndPanel()
	{
		StartArcade();
		Assert.Equal( "Time: 87", Game.m_timer.Text );
		Do( "wait 5" );
		Assert.Equal( 0, Active.Count % 2 );
		Do( "wait 84" );
		Assert.True( Game.mTimesUpPanel.IsShowing );
		Do( "wait 2" );
		Assert.False( Game.mTimesUpPanel.IsShowing );
		Assert.True( Game.m_endGamePanel.IsShowing );
		Assert.Equal( 0, Saved( "ArcadeHighScore" ) );
		Assert.Equal( "000000", Game.m_HighScore.Text );
		Assert.Equal( "10000", Game.m_HighLevel.Text );
		Assert.Equal( 8, Saved( "TrialAttempts" ) );
	}

	[Fact]
	public void PerksAddTenSecondsAndAThirdDisc()
	{
		Do( "press SetGameModeTimeAttack", "press PlayATrial", "press ExtraTenSeconds", "press TapToStart" );
		Assert.True( Clock > 99f );
		Do( "press FromPauseMenuTomainMenu", "press SetGameModeTimeAttack", "press PlayATrial", "press DropThreeDiscs", "press TapToStart" );
		int prefill = Active.Count;
		Do( "wait 6.1" );
		Assert.Equal( prefill + 3, Active.Count );
	}

	[Fact]
	public void QuickCombosDoubleTheMultiplierUpToTwelve()
	{
		StartArcade();
		Do( "wait 45" );
		int score = 0;
		// Each row of three blues scores 3 discs x 10 x 2 x the multiplier, so the third quick
		// swipe adds 240, and the last two stay at the cap of 12 and add 720 each.
		foreach ( int multiplier in new[] { 1, 2, 4, 8, 12, 12 } )
		{
			Board( "Disk_blue", "Disk_blue", "Disk_blue" );
			SwipeRow( 0, 2 );
			score += 3 * 10 * 2 * multiplier;
			Assert.Equal( score, Game.m_score );
		}
		Assert.True( Game.m_Multiplier.isPlaying );
		// Waiting 3.5 s lets the combo lapse, so the next three greens score 3 x 10 x 2 at a
		// multiplier of 1, which is 60.
		Do( "wait 3.5" );
		Board( "Disk_green", "Disk_green", "Disk_green" );
		SwipeRow( 0, 2 );
		Assert.Equal( score + 60, Game.m_score );
	}

	[Fact]
	public void AConnectorBridgesColoursEarnsCreditsAndChargesTheCore()
	{
		StartArcade();
		Board( "Disk_blue", "Disk_blue", "Disk_connector", "Disk_green", "Disk_green" );
		SwipeRow( 0, 4 );
		Assert.Equal( 200, Game.m_score );
		Assert.Equal( 10005, Saved( "Credits" ) );
		Assert.True( Game.m_BridgeSound.isPlaying );
		Do( "wait 0.1" );
		Assert.Equal( 0.25f, Game.CoreBar1.Value );
	}

	[Fact]
	public void ACoreOverloadOverloadsTheDiscsItReachesAndFreezesTheClock()
	{
		StartArcade();
		// The first press comes before any bridge has charged the core, so no overload starts; the
		// second press follows a bridge.
		Do( "wait 5", "press StartCoreOverload" );
		Assert.False( Game.m_EnterFusion.isPlaying );
		Board( "Disk_blue", "Disk_blue", "Disk_connector", "Disk_green", "Disk_green" );
		SwipeRow( 0, 4 );
		var discs = Board( "Disk_yellow", "Disk_purple" );
		Do( "press StartCoreOverload" );
		Assert.True( Game.m_EnterFusion.isPlaying );
		float clock = Clock;
		Do( "wait 1.5" );
		Assert.Equal( clock, Clock );
		Assert.True( Game.mOverloadTrigger1.active );
		Assert.All( discs, d => Assert.Equal( "Disk_overloaded", d.tag ) );
		Assert.Equal( 16, discs[ 0 ].GetComponent<PackedSprite>().animation );
		Do( "wait 1" );
		Assert.False( Game.mOverloadTrigger1.active );
		Assert.Equal( new[] { "Disk_yellow", "Disk_purple" }, discs.Select( d => d.tag ) );
		Assert.True( Clock < clock );
	}
}
