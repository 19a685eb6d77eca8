/*
 * Plays classic games through the shared helpers. A swipe over three blues scores 10 each and
 * clears only them. Mixed colours or a gap too wide sound a bad connection. The pool spawns discs
 * over time, and a game left alone ends with its score kept as the high score.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ClassicTests : GameTest
{
	[Fact]
	public void ASwipeOverThreeOfAColourClearsThemAndScores()
	{
		StartClassic();
		var discs = Board( "Disk_blue", "Disk_blue", "Disk_blue", "Disk_green" );
		SwipeRow( 0, 2 );
		Assert.Equal( 30, Game.m_score );
		Assert.Equal( "0000030", Game.m_hudScore.Text );
		Do( "wait 1" );
		Assert.All( discs.Take( 3 ), d => Assert.False( d.active ) );
		Assert.True( discs[ 3 ].active );
	}

	[Fact]
	public void AnotherColourOrADiscOutOfReachIsABadConnection()
	{
		StartClassic();
		Board( "Disk_blue", "Disk_blue", "Disk_green", "Disk_blue" );
		SwipeRow( 1, 2 );
		Assert.True( Game.m_badConnectionSound.isPlaying );
		Game.m_badConnectionSound.Stop();
		var far = Board( "Disk_blue", "Disk_blue" );
		// Moving the second blue to x = 200 leaves a gap of 470 from the first, far more than the
		// 90 between neighbours, so the swipe tries to join discs that are out of reach.
		far[ 1 ].transform.position = new Vector3( 200f, -360f, 0f );
		Do( "swipe -270 -360 200 -360" );
		Assert.True( Game.m_badConnectionSound.isPlaying );
		Assert.Equal( 0, Game.m_score );
	}

	[Fact]
	public void DiscsSpawnFromThePool()
	{
		StartClassic();
		int before = Active.Count;
		Do( "wait 6" );
		Assert.True( Active.Count > before );
	}

	[Fact]
	public void AClassicGameLeftAloneEndsAtTheBarAndKeepsTheHighScore()
	{
		StartClassic();
		Board( "Disk_blue", "Disk_blue", "Disk_blue" );
		SwipeRow( 0, 2 );
		for ( int i = 0; i < 200 && !Game.m_endGamePanel.IsShowing; i++ )
		{
			Do( "wait 2" );
		}
		Assert.True( Game.m_endGamePanel.IsShowing );
		Assert.False( Game.m_HUDPanel.IsShowing );
		Assert.True( Active.Count < 64 );
		Assert.Equal( "000030", Game.m_finalScore.Text );
		Assert.Equal( "01", Game.m_finalLevel.Text );
		Assert.Equal( 30, Saved( "HighScore" ) );
		Assert.Equal( 1, Saved( "HighLevel" ) );
		Assert.Equal( "000030", Game.m_HighScore.Text );
	}
}
