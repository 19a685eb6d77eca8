/*
 * Checks the classic tutorial's three stages (a swipe, a bent swipe and a disc drop) before normal
 * play, and that only the first three classic starts show it.
 */
using System.Linq;
using Xunit;

public class TutorialTests : GameTest
{
	[Fact]
	public void TheTutorialTeachesTheSwipeTheDetonatorAndTheDrop()
	{
		Do( "press SetGameModeClassic", "press TapToStart", "wait 4" );
		Assert.True( Game.mTutorialOne.IsShowing );
		// Stage one lays out three discs using animation 2, which the straight swipe along y -360
		// clears.
		Assert.Equal( new[] { 2, 2, 2 }, Active.Select( d => d.GetComponent<PackedSprite>().animation ) );
		Do( "swipe -180 -360 0 -360 180 -360", "wait 4" );
		Assert.True( Game.mTutorialTwo.IsShowing );
		Assert.Equal( 4, Active.Count );
		// The four-point swipe must clear all four discs of stage two, leaving the board empty for
		// the drop stage.
		Do( "swipe -150 -360 0 -360 0 -280 150 -360", "wait 1" );
		Assert.True( Game.mTutorialThree.IsShowing );
		Assert.Empty( Active );
		Do( "press UserDiscDrop", "wait 1" );
		Assert.False( Game.mTutorialThree.IsShowing );
		// The drop brings in six discs and starts the game, and PlayTutorial is saved as 1.
		Assert.Equal( 6, Active.Count );
		Assert.True( ( bool )Get( Game, "m_runGame" ) );
		Assert.Equal( 1, Saved( "PlayTutorial" ) );
	}

	[Fact]
	public void SkipTutorialStartsTheGame()
	{
		Do( "press SetGameModeClassic", "press TapToStart", "press SkipTutorial", "wait 1" );
		Assert.False( Game.mTutorialOne.IsShowing );
		// Skipping the tutorial gives nine discs.
		Assert.Equal( 9, Active.Count );
		Assert.True( ( bool )Get( Game, "m_runGame" ) );
	}

	[Fact]
	public void OnlyTheFirstThreeClassicStartsPlayTheTutorial()
	{
		Do( "press SetGameModeClassic" );
		// Each retry counts as a new classic start, and the fourth start goes straight to a
		// six-disc board.
		for ( int start = 0; start < 3; start++ )
		{
			Do( "press TapToStart" );
			Assert.True( Game.mTutorialOne.IsShowing );
			Do( "press SkipTutorial", "press Pause", "press PauseMenuRetry" );
		}
		Do( "press TapToStart" );
		Assert.False( Game.mTutorialOne.IsShowing );
		Assert.Equal( 6, Active.Count );
	}
}
