/*
 * Checks the gate in front of the arcade: with trials saved, playing one spends a saved attempt
 * and opens the perk panel, and with none saved a locked-out screen shows instead and its purchase
 * path leaves the arcade locked.
 */
using Xunit;

public class ArcadeAccessTests : GameTest
{
	[Fact]
	public void ATrialIsOfferedAndUsedBeforeTheArcade()
	{
		Do( "press SetGameModeTimeAttack" );
		Assert.True( Game.mTrialPanel.IsShowing );
		Assert.Equal( "10", Game.m_TrialsLeft.Text );
		Do( "press TrialPanelBack" );
		Assert.False( Game.mTrialPanel.IsShowing );
		Do( "press SetGameModeTimeAttack", "press PlayATrial" );
		Assert.False( Game.mTrialPanel.IsShowing );
		Assert.Equal( 9, Saved( "TrialAttempts" ) );
		Assert.True( Game.mPerkPanel.IsShowing );
	}

	[Fact]
	public void WithNoTrialsLeftTheArcadeIsLockedOut()
	{
		// The zero is flushed to the save folder before Launch restarts the game, so the new
		// session reads that no trials are left.
		PreviewLabs.PlayerPrefs.SetInt( "TrialAttempts", 0 );
		PreviewLabs.PlayerPrefs.Flush();
		Launch();
		Do( "press SetGameModeTimeAttack" );
		Assert.True( Game.mLockedOutScreen.IsShowing );
		Assert.False( Game.mTrialPanel.IsShowing );
		Do( "press LockedOutBack" );
		Assert.False( Game.mLockedOutScreen.IsShowing );
		Do( "press SetGameModeTimeAttack", "press LockedOutPuchase" );
		Assert.False( Game.mLockedOutScreen.IsShowing );
		Assert.True( Game.GetComponent<StoreProcessor>().mPurchasedPanel.transform.Find( "Unsuccessful" ).renderer.enabled );
		Assert.False( Game.mArcadeUnlocked );
		Assert.False( Game.mPerkPanel.IsShowing );
	}
}
