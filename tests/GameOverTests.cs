/*
 * Ends classic games through the bar with chosen scores to check which panel follows, how the
 * hard-mode offer is saved, which discs the bar ignores, and where the end panel's buttons lead.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
	/// <summary>Ends a classic game with this score through the bar, as a pile would.</summary>
	string EndWith( int score )
	{
		Launch();
		StartClassic();
		Game.m_score = score;
		IntoBar( Active[ 0 ], 50f );
		UIPanel[] panels = { Game.m_endGamePanel, Game.m_suggestDifficultyPanel, Game.m_forceDifficultyPanel };
		// Array.Find gives null when none of the three panels shows, and reading its name then
		// throws, which fails the test.
		return System.Array.Find( panels, p => p.IsShowing ).name;
	}

	[Fact]
	public void EasyPlayersAreOfferedThenForcedIntoHardModeByScore()
	{
		// On easy, a score of 499 ends plainly, 500 up to 1500 suggests hard mode, and 1501 forces
		// it; once hard mode is forced, the saved difficulty is hard and 1501 ends plainly.
		Assert.Equal( "m_endGamePanel", EndWith( 499 ) );
		Assert.Equal( "m_suggestDifficultyPanel", EndWith( 500 ) );
		Assert.Equal( "m_suggestDifficultyPanel", EndWith( 1500 ) );
		Do( "press HardModeDenied" );
		Assert.True( Game.m_endGamePanel.IsShowing );
		Assert.Equal( "m_forceDifficultyPanel", EndWith( 1501 ) );
		Do( "press ForceHardMode" );
		Assert.True( Game.m_endGamePanel.IsShowing );
		Assert.Equal( ( int )_GameManager.DIFFICULTY.HARD, Saved( "Difficulty" ) );
		Assert.Equal( "m_endGamePanel", EndWith( 1501 ) );
	}

	[Fact]
	public void AcceptingHardModeKeepsIt()
	{
		EndWith( 600 );
		Do( "press HardModeAccepted" );
		Assert.True( Game.m_endGamePanel.IsShowing );
		Launch();
		Assert.Equal( ( int )_GameManager.DIFFICULTY.HARD, Saved( "Difficulty" ) );
	}

	[Fact]
	public void ADeclinedHardModeIsStillEasyAfterARestart()
	{
		EndWith( 600 );
		Do( "press HardModeDenied" );
		Assert.Equal( "m_suggestDifficultyPanel", EndWith( 600 ) );
		Assert.Equal( ( int )_GameManager.DIFFICULTY.EASY, Saved( "Difficulty" ) );
	}

	[Fact]
	public void TheBarIgnoresTheLastSpawnedDiscAndDiscsMovingDown()
	{
		StartClassic();
		// m_lastSpawned is read by reflection. That disc, and a disc moving down at 50, both enter
		// the bar without ending the game, and only an upward disc ends it.
		IntoBar( ( GameObject )Get( Game, "m_lastSpawned" ), 50f );
		IntoBar( Active[ 0 ], -50f );
		Assert.False( Game.m_endGamePanel.IsShowing );
		IntoBar( Active[ 0 ], 50f );
		Assert.True( Game.m_endGamePanel.IsShowing );
	}

	[Fact]
	public void TheEndPanelRetriesOrGoesBackToTheMenu()
	{
		EndWith( 30 );
		Do( "press FromEndMenuToRetry" );
		Assert.False( Game.m_endGamePanel.IsShowing );
		Assert.True( Game.m_TapToStartPanel.IsShowing );
		Assert.Equal( 0, Game.m_score );
		EndWith( 30 );
		Do( "press FromEndMenuToMainMenu" );
		Assert.False( Game.m_endGamePanel.IsShowing );
		Assert.True( Game.m_titlePanel.IsShowing && Game.m_startPanel.IsShowing );
	}
}
