/*
 * Checks that the sound, music and colour-blind toggles survive a relaunch, that the perk click
 * sound follows the sound option, and that colour-blind mode changes the sprites of the tutorial
 * discs.
 */
using Xunit;

public class OptionTests : GameTest
{
	[Fact]
	public void TheOptionsAreKeptForTheNextLaunch()
	{
		// Sound and music are silenced by setting their volume to 0, and after the relaunch both
		// toggles read state 1.
		Do( "press ToggleSound", "press ToggleMusic", "press ToggleColourBlindMode" );
		Assert.Equal( 0f, Game.m_connectionSound.volume );
		Assert.Equal( 0f, Game.m_backgroundMusic.volume );
		Launch();
		Assert.False( Game.m_isSoundOn );
		Assert.Equal( 0f, Game.m_connectionSound.volume );
		Assert.Equal( 1, Game.m_soundToggle.State );
		Assert.Equal( 0f, Game.m_backgroundMusic.volume );
		Assert.Equal( 1, Game.m_musicToggle.State );
		Assert.True( Game.m_isColourBlindOn );
		// Pressing the same three toggles again restores the defaults, which the second relaunch
		// reads back.
		Do( "press ToggleSound", "press ToggleMusic", "press ToggleColourBlindMode" );
		Launch();
		Assert.True( Game.m_isSoundOn && !Game.m_isColourBlindOn );
		Assert.Equal( 1f, Game.m_backgroundMusic.volume );
		Assert.Equal( 1, Game.m_colourBlindToggle.State );
	}

	[Fact]
	public void ThePerkClickFollowsTheSoundOption()
	{
		Do( "press SetGameModeTimeAttack", "press PlayATrial" );
		// The click is detected by the "sound m_clickSound" line in the captured output; once
		// sound is off, the same press must not write it.
		Assert.Contains( "sound m_clickSound", Output( () => Do( "press FasterSpawn" ) ) );
		Launch();
		Do( "press ToggleSound", "press SetGameModeTimeAttack", "press PlayATrial" );
		Assert.DoesNotContain( "sound m_clickSound", Output( () => Do( "press FasterSpawn" ) ) );
	}

	[Fact]
	public void ColourBlindModeDrawsTheTutorialGreensAsEveryGreen()
	{
		Do( "press ToggleColourBlindMode", "press SetGameModeClassic", "press TapToStart" );
		// With colour-blind mode on, all three tutorial discs use animation 19 instead of the 2
		// expected in TutorialTests, and the disc that arrives after the swipe uses 19 as well.
		Assert.Equal( new[] { 19, 19, 19 }, Active.ConvertAll( d => d.GetComponent<PackedSprite>().animation ) );
		Do( "wait 4", "swipe -180 -360 0 -360 180 -360", "wait 0.1" );
		Assert.Equal( 19, Active[ 0 ].GetComponent<PackedSprite>().animation );
	}
}
