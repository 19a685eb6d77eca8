/*
 * Checks double-tap removal: each double tap on a disc uses one of three removal dots, starting
 * with dot 3, a double tap with no dots left removes nothing, and reaching a new level frees a
 * used dot.
 */
using Xunit;

public class RemovalTests : GameTest
{
	public RemovalTests() { StartClassic(); }

	/// <summary>
	/// The dots are separate fields named m_removalDot1 to m_removalDot3, found by building the
	/// field name.
	/// </summary>
	RemovalDots Dot( int n ) { return ( ( UnityEngine.GameObject )Get( Game, "m_removalDot" + n ) ).GetComponent<RemovalDots>(); }

	[Fact]
	public void ADoubleTapRemovesOneDiscUsingTheDotsThreeTwoOneThenNone()
	{
		for ( int n = 3; n >= 0; n-- )
		{
			var disc = Board( "Disk_blue" )[ 0 ];
			Do( "tap -270 -360", "tap -270 -360", "wait 0.5" );
			Assert.Equal( n > 0, !disc.active );
			for ( int dot = 1; dot <= 3; dot++ )
			{
				// Trace: n=3 removes the disc and uses dot 3, n=2 uses dots 2 and 3, n=1 uses all
				// three, and at n=0 the disc stays while all three stay used, hence the Max(n, 1).
				Assert.Equal( dot >= System.Math.Max( n, 1 ), Dot( dot ).isUsed() );
			}
		}
	}

	[Fact]
	public void ALevelUpGivesADotBack()
	{
		Board( "Disk_blue" );
		Do( "tap -270 -360", "tap -270 -360", "wait 0.5" );
		Assert.True( Dot( 3 ).isUsed() );
		// Three three-disc green combos after one removal raise the level to Level 2, which must
		// free dot 3.
		for ( int combo = 0; combo < 3; combo++ )
		{
			Do( "wait 5", "press UserDiscDrop", "wait 2" );
			Board( "Disk_green", "Disk_green", "Disk_green" );
			SwipeRow( 0, 2 );
		}
		Assert.Equal( "Level 2", Game.m_levelOrTimer.Text );
		Assert.False( Dot( 3 ).isUsed() );
	}
}
