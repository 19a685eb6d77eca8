/*
 * Checks the level thresholds by setting the swiped-combo count directly.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void LevelsRiseWithTheCombosSwipedAndSpeedTheGameUp()
	{
		StartClassic();
		// 2 combos stay at Level 1, 3 to 8 give Level 2, and 9 gives Level 3, with each level
		// multiplying the time scale by 1.1: 1, 1.1, then 1.21.
		foreach ( var step in new[] { ( 2, "Level 1", 1f ), ( 3, "Level 2", 1.1f ), ( 8, "Level 2", 1.1f ), ( 9, "Level 3", 1.21f ) } )
		{
			Game.mNumberOfCombosSwiped = step.Item1;
			Do( "wait 0.1" );
			Assert.Equal( step.Item2, Game.m_levelOrTimer.Text );
			Assert.Equal( step.Item3, Time.timeScale, 4 );
		}
	}
}
