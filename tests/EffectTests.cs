/*
 * Checks the game's visual and sound effects by reading sprite alphas, renderer flags, scales,
 * rotations, volumes and console output after the moves that set each one off. Alpha gives a
 * sprite colour's alpha, which a running pulse raises above zero.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	static float Alpha( PackedSprite sprite ) { return sprite.Color.a; }

	[Fact]
	public void ACombosPulsesTheBackgroundAndALevelUpPulsesTheHud()
	{
		StartClassic();
		Board( "Disk_blue", "Disk_blue", "Disk_blue" );
		SwipeRow( 0, 2 );
		Do( "wait 0.2" );
		Assert.True( Alpha( Game.GetComponent<BackgroundPulse>().PulseSprite ) > 0f );
		// The combo count is set to 3 directly, the case the test treats as a level-up, and the
		// HUD pulse should then show.
		Game.mNumberOfCombosSwiped = 3;
		Do( "wait 0.2" );
		Assert.True( Alpha( Game.GetComponent<HudPulse>().PulseSprite ) > 0f );
	}

	[Fact]
	public void AMultiplierFlashesWithAPulseWave()
	{
		StartArcade();
		Do( "wait 6" );
		Board( "Disk_blue", "Disk_blue", "Disk_blue" );
		SwipeRow( 0, 2 );
		Board( "Disk_green", "Disk_green", "Disk_green" );
		SwipeRow( 0, 2 );
		Do( "wait 0.1" );
		Transform display = Game.mMultiplierDisplay.transform;
		Assert.True( display.Find( "Display" ).renderer.enabled );
		Assert.Equal( 0, display.Find( "Display" ).GetComponent<PackedSprite>().animation );
		Assert.True( display.Find( "PulseWave" ).localScale.x > 0f );
	}

	[Fact]
	public void AnOverloadedDiscFlashesWithGodRaysAndAConnectorShowsItsAtom()
	{
		StartArcade();
		Do( "wait 5" );
		// The connector at index 5 should show its atom and the yellow at index 6 should not;
		// index 5 also stays out of the later swipe over 0 to 4.
		var discs = Board( "Disk_blue", "Disk_blue", "Disk_connector", "Disk_green", "Disk_green", "Disk_connector", "Disk_yellow" );
		Do( "wait 0.1" );
		Assert.True( discs[ 5 ].transform.Find( "Atom" ).renderer.enabled );
		Assert.False( discs[ 6 ].transform.Find( "Atom" ).renderer.enabled );
		SwipeRow( 0, 4 );
		Do( "press StartCoreOverload", "wait 1.35" );
		Assert.Equal( "Disk_overloaded", discs[ 6 ].tag );
		Assert.True( discs[ 6 ].transform.Find( "GodRays" ).Find( "Ray1" ).renderer.enabled );
		Assert.NotEqual( Color.white, discs[ 6 ].GetComponent<PackedSprite>().Color );
		Assert.True( Alpha( Game.GetComponent<HudPulse>().PulseSprite ) > 0f );
	}

	[Fact]
	public void TheLoadingIconSpinsWhileTheStoreConnects()
	{
		Transform panel = Game.GetComponent<StoreProcessor>().mPurchasedPanel.transform;
		Do( "press BuyTierOneCredits" );
		Assert.False( panel.Find( "Icon" ).renderer.enabled );
		// The test turns the Connecting sprite on itself, and the icon is then expected to show
		// and turn.
		panel.Find( "Connecting" ).renderer.enabled = true;
		Do( "wait 0.1" );
		Assert.True( panel.Find( "Icon" ).renderer.enabled );
		Assert.NotEqual( Quaternion.identity, panel.Find( "Icon" ).rotation );
	}

	[Fact]
	public void LandingDiscsSoundAndTheirTrailsFade()
	{
		Do( "press SetGameModeClassic", "press TapToStart" );
		// Output catches the console while three seconds pass, and the expected line names the
		// cloned disc prefab whose landing played a sound.
		Assert.Contains( "sound m_diskPrefab(Clone)", Output( () => Do( "wait 3" ) ) );
		Assert.True( Active[ 0 ].GetComponent<TrailRenderer>().enabled );
		Do( "wait 3" );
		Assert.False( Active[ 0 ].GetComponent<TrailRenderer>().enabled );
	}

	[Fact]
	public void TheTutorialIndicatorPulsesAtTheDropStep()
	{
		PackedSprite indicator = Game.GetComponent<TutorialIndicatorPulse>().PulseSprite;
		// The tutorial is not skipped here: a straight swipe over x = -180, 0 and 180, then a
		// swipe that bends up to y = -280, bring it to the drop step.
		Do( "press SetGameModeClassic", "press TapToStart", "wait 4", "swipe -180 -360 0 -360 180 -360", "wait 4" );
		Assert.False( indicator.renderer.enabled );
		Do( "swipe -150 -360 0 -360 0 -280 150 -360", "wait 0.5" );
		Assert.True( indicator.renderer.enabled );
		Do( "press UserDiscDrop" );
		Assert.False( indicator.renderer.enabled );
	}

	[Fact]
	public void TheSoundToggleSetsTheClickVolume()
	{
		AudioSource click = Game.m_soundToggle.GetComponent<AudioSource>();
		Assert.Equal( 1f, click.volume );
		Do( "press ToggleSound" );
		Assert.Equal( 0f, click.volume );
	}
}
