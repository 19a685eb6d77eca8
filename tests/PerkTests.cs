/*
 * Checks the arcade perk screen: buying a perk takes credits from the bank and records it as the
 * current perk, some perks are refused on balances that are larger than what they take, starting
 * without a perk costs nothing, and the screen leads to the credit store and back to the menu.
 */
using Xunit;

public class PerkTests : GameTest
{
	/// <summary>
	/// Saves a balance and the freeCredits flag and flushes them, then relaunches so the bank loads
	/// that balance before the perk screen opens.
	/// </summary>
	void Credits( int credits )
	{
		PreviewLabs.PlayerPrefs.SetInt( "Credits", credits );
		PreviewLabs.PlayerPrefs.SetBool( "freeCredits", true );
		PreviewLabs.PlayerPrefs.Flush();
		Launch();
		Do( "press SetGameModeTimeAttack", "press PlayATrial" );
	}

	/// <summary>
	/// The arcade's current perk is read through Get from its mCurrentPerk field.
	/// </summary>
	object Perk { get { return Get( Arcade, "mCurrentPerk" ); } }

	[Fact]
	public void APerkIsBoughtWithCredits()
	{
		Do( "press SetGameModeTimeAttack", "press PlayATrial" );
		Assert.True( Game.mPerkPrompt.IsShowing && Game.mPerkPanel.IsShowing && Game.mPerkTopPanel.IsShowing && Game.mPerkBottomPanel.IsShowing );
		Assert.Equal( "10000", Game.mPerkTopPanel.transform.Find( "Credits" ).GetComponent<SpriteText>().Text );
		Do( "press QuitPerkPrompt" );
		Assert.False( Game.mPerkPrompt.IsShowing );
		Do( "press FasterSpawn" );
		// FasterSpawn is paid from the default 10000 credits, leaving 9900.
		Assert.Equal( 9900, Game.mCreditBank.GetCredits() );
		Assert.Equal( global::Arcade.PERKS.FASTER_SPAWN, Perk );
		Assert.True( Game.m_clickSound.isPlaying );
		Assert.False( Game.mPerkPanel.IsShowing );
		Assert.True( Game.m_HUDPanel.IsShowing && Game.m_TapToStartPanel.IsShowing );
	}

	[Fact]
	public void EachPerkAsksForMoreCreditsThanItTakes()
	{
		// At 199 credits, MorePink and ExtraTenSeconds are refused with the no-access sound and no
		// perk set, but FasterSpawn is taken and leaves 99.
		Credits( 199 );
		Do( "press MorePink" );
		Do( "press ExtraTenSeconds" );
		Assert.True( Game.m_NoAccessSound.isPlaying );
		Assert.Equal( global::Arcade.PERKS.NONE, Perk );
		Do( "press FasterSpawn" );
		Assert.Equal( 99, Game.mCreditBank.GetCredits() );
		Credits( 149 );
		// At 149 credits the two presses take 50 in total, leaving 99.
		Do( "press FasterSpawn", "press DropThreeDiscs" );
		Assert.Equal( 99, Game.mCreditBank.GetCredits() );
		Credits( 100 );
		// LongConnection is accepted at 100 credits but takes only 50, leaving 50; at 99 credits
		// TwoDiscCombo is refused.
		Do( "press LongConnection" );
		Assert.Equal( global::Arcade.PERKS.INFINITE_CONNECTION, Perk );
		Assert.Equal( 50, Game.mCreditBank.GetCredits() );
		Credits( 99 );
		Do( "press TwoDiscCombo" );
		Assert.Equal( global::Arcade.PERKS.NONE, Perk );
	}

	[Fact]
	public void TheArcadeStartsWithoutAPerk()
	{
		// Starting without a perk leaves the perk as NONE and the balance at the full 10000.
		Do( "press SetGameModeTimeAttack", "press PlayATrial", "press AracadeStart" );
		Assert.Equal( global::Arcade.PERKS.NONE, Perk );
		Assert.Equal( 10000, Game.mCreditBank.GetCredits() );
		Assert.True( Game.m_TapToStartPanel.IsShowing );
	}

	[Fact]
	public void ThePerkScreenLeadsToTheCreditStoreAndBackToTheMenu()
	{
		Do( "press SetGameModeTimeAttack", "press PlayATrial", "press BringInCreditPurchase" );
		Assert.True( Game.mPerkCreditPurchaseScreen.IsShowing );
		Assert.False( Game.mPerkPanel.IsShowing );
		// The same button backs out one step at a time: first from the credit store to the perk
		// panel, then from the perk panels to the main menu.
		Do( "press FromPerkSelectionToMainMenu" );
		Assert.False( Game.mPerkCreditPurchaseScreen.IsShowing );
		Assert.True( Game.mPerkPanel.IsShowing );
		Do( "press FromPerkSelectionToMainMenu" );
		Assert.False( Game.mPerkPanel.IsShowing || Game.mPerkTopPanel.IsShowing );
		Assert.True( Game.m_titlePanel.IsShowing && Game.m_startPanel.IsShowing );
	}
}
