/*
 * Checks the first launch: the splash panel shows alone, then after one second the four menu
 * panels replace it, and a second boot reseeds the random generator and saves the default
 * settings.
 */
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void LaunchShowsTheMenuAndSavesTheDefaults()
	{
		Boot();
		// The first boot's seed is kept so the second boot can be checked for a different one.
		int seed = UnityEngine.Random.seed;
		Assert.True( Game.m_splashPanel.IsShowing && !Game.m_titlePanel.IsShowing );
		Do( "wait 1" );
		Assert.False( Game.m_splashPanel.IsShowing );
		Assert.True( Game.m_titlePanel.IsShowing && Game.m_startPanel.IsShowing && Game.m_RightMenuPanel.IsShowing && Game.m_optionsPanel.IsShowing );
		Boot();
		Assert.NotEqual( seed, UnityEngine.Random.seed );
		Do( "wait 1" );
		// Defaults expected once the menu is up: 10 trial attempts, 10000 credits, easy
		// difficulty, colour-blind and tilt off, sound and music on with the music playing.
		Assert.Equal( 10, Saved( "TrialAttempts" ) );
		Assert.Equal( 10000, Saved( "Credits" ) );
		Assert.Equal( ( int )_GameManager.DIFFICULTY.EASY, Saved( "Difficulty" ) );
		Assert.False( PreviewLabs.PlayerPrefs.GetBool( "colourBlindOn" ) );
		Assert.False( PreviewLabs.PlayerPrefs.GetBool( "tiltOn" ) );
		Assert.True( Game.m_isSoundOn && ( bool )Get( Game, "m_isMusicOn" ) );
		Assert.True( Game.m_backgroundMusic.isPlaying );
	}
}
