/*
 * Covers pausing: Pause and Escape freeze the game and hide the bar, a second Pause resumes at the
 * level's speed, the pause menu retries or leaves to the menu, Escape in the menus asks before
 * quitting, and suspending the app pauses the game and silences the music.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
	[Fact]
	public void PauseAndEscapeStopTheGameAndPauseResumesIt()
	{
		StartClassic();
		Do( "press Pause" );
		Assert.True( Game.m_PausePanel.IsShowing );
		// A time scale of 0 holds the game still while the pause panel shows.
		Assert.Equal( 0f, Time.timeScale );
		Assert.False( Game.m_Bar.active );
		Do( "press Pause" );
		Assert.False( Game.m_PausePanel.IsShowing );
		Assert.Equal( 1f, Time.timeScale );
		Do( "key Escape" );
		Assert.True( Game.m_PausePanel.IsShowing );
	}

	[Fact]
	public void ThePauseMenuRetriesOrGoesBackToTheMenu()
	{
		StartClassic();
		Game.m_score = 50;
		// Retry drops the preset score of 50 to 0 and returns to the tap-to-start panel, not to
		// the menu.
		Do( "press Pause", "press PauseMenuRetry" );
		Assert.False( Game.m_PausePanel.IsShowing );
		Assert.True( Game.m_TapToStartPanel.IsShowing );
		Assert.Equal( 0, Game.m_score );
		Do( "press TapToStart", "press SkipTutorial", "press Pause", "press FromPauseMenuTomainMenu" );
		Assert.False( Game.m_PausePanel.IsShowing || Game.m_HUDPanel.IsShowing );
		Assert.True( Game.m_titlePanel.IsShowing && Game.m_startPanel.IsShowing );
		// The time scale is back to 1 even though the game was left while paused at 0.
		Assert.Equal( 1f, Time.timeScale );
	}

	[Fact]
	public void UnpausingKeepsTheLevelsSpeed()
	{
		StartClassic();
		// Three combos mean Level 2 at a speed of 1.1, and unpausing must bring back that value
		// rather than a flat 1.
		Game.mNumberOfCombosSwiped = 3;
		Do( "wait 0.1", "press Pause", "press Pause" );
		Assert.Equal( 1.1f, Time.timeScale, 4 );
	}

	[Fact]
	public void ARetryLeavesNoClearedDiscOnTheBoard()
	{
		Do( "press SetGameModeTimeAttack", "press PlayATrial", "press TwoDiscCombo", "press TapToStart", "wait 2" );
		// Two blue discs are placed and swiped as one combo; a retry straight afterwards must
		// still leave both discs inactive.
		List<GameObject> cleared = Board( "Disk_blue", "Disk_blue" );
		SwipeRow( 0, 1 );
		Do( "press Pause", "press PauseMenuRetry" );
		Assert.All( cleared, disc => Assert.False( disc.active ) );
	}

	[Fact]
	public void EscapeInTheMenusAsksWhetherToQuit()
	{
		Do( "key Escape" );
		Assert.True( Game.mQuitPanel.IsShowing );
		Do( "press DontQuit" );
		Assert.False( Game.mQuitPanel.IsShowing );
		Do( "key Escape", "press Quit" );
		Assert.True( Application.quitRequested );
	}

	[Fact]
	public void SuspendingPausesTheGameAndStopsTheMusic()
	{
		StartClassic();
		Do( "suspend" );
		Assert.True( Game.mSuspendedPanel.IsShowing && Game.m_PausePanel.IsShowing );
		// Suspending sets the music volume to 0 and the music toggle to 1, as if music were turned
		// off.
		Assert.Equal( 0f, Game.m_backgroundMusic.volume );
		Assert.Equal( 1, Game.m_musicToggle.State );
		// Resuming the app is not enough on its own; ResumeGame closes the suspended panel and
		// leaves the pause panel showing.
		Do( "resume", "press ResumeGame" );
		Assert.False( Game.mSuspendedPanel.IsShowing );
		Assert.True( Game.m_PausePanel.IsShowing );
	}
}
