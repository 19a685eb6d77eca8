/*
 * Checks in-app purchases: pressing a buy button opens the purchase panel, but credits and the
 * arcade unlock change only when the billing manager's success or restore callback runs, and both
 * survive a relaunch.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	Transform Purchase { get { return Game.GetComponent<StoreProcessor>().mPurchasedPanel.transform; } }

	[Fact]
	public void CreditsAreAddedOnlyWhenTheStoreAnswersPaid()
	{
		Do( "press BuyTierOneCredits" );
		Assert.True( Purchase.GetComponent<UIPanel>().IsShowing );
		// Straight after the press the panel shows Unsuccessful rather than Connecting, and the
		// balance stays at 10000 until PurchaseSucceeded is called.
		Assert.True( Purchase.Find( "Unsuccessful" ).renderer.enabled );
		Assert.False( Purchase.Find( "Connecting" ).renderer.enabled );
		Assert.Equal( 10000, Game.mCreditBank.GetCredits() );
		IABAndroidManager.PurchaseSucceeded( "photon_atom_pack_one" );
		Assert.True( Purchase.Find( "Successful" ).renderer.enabled );
		// The tier-one pack adds 1000 credits, from 10000 to 11000, read back from the saved
		// preferences.
		Assert.Equal( 11000, Saved( "Credits" ) );
		Do( "press ConnectingPanelClick" );
		Assert.False( Purchase.GetComponent<UIPanel>().IsShowing );
	}

	[Fact]
	public void ArcadeIsUnlockedOnlyByAPaidPurchaseOrRestore()
	{
		// Pressing restore without the restored callback unlocks nothing, even after a relaunch.
		Do( "press LockedOutPuchase", "press RestorePurchases" );
		Assert.True( Purchase.Find( "Unsuccessful" ).renderer.enabled );
		Launch();
		Assert.False( Game.mArcadeUnlocked );
		Do( "press LockedOutPuchase" );
		IABAndroidManager.PurchaseSucceeded( "photon_arcade_mode" );
		Assert.True( Game.mArcadeUnlocked );
		Assert.True( Game.mPerkPanel.IsShowing );
		// The arcade purchase also adds 1000 credits, giving 11000, and goes straight to the perk
		// panel.
		Assert.Equal( 11000, Saved( "Credits" ) );
		Launch();
		Do( "press SetGameModeTimeAttack" );
		// After a relaunch the unlock skips the trial panel and opens the perks directly.
		Assert.False( Game.mTrialPanel.IsShowing );
		Assert.True( Game.mPerkPanel.IsShowing );
	}

	[Fact]
	public void ARestoreAnsweredPaidUnlocksArcade()
	{
		Do( "press RestorePurchases" );
		IABAndroidManager.TransactionsRestored();
		Assert.True( Game.mArcadeUnlocked );
		Launch();
		Assert.True( Game.mArcadeUnlocked );
	}
}
