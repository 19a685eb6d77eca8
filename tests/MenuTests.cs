/*
 * Walks the credits and info pages away from the menu and back, and checks that each of two
 * other-games buttons writes an open command for its store page.
 */
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// True only when all four main-menu panels show at once, which is the state each back button
	/// has to restore.
	/// </summary>
	bool Menu { get { return Game.m_titlePanel.IsShowing && Game.m_startPanel.IsShowing && Game.m_RightMenuPanel.IsShowing && Game.m_optionsPanel.IsShowing; } }

	[Fact]
	public void TheCreditsAndInfoPagesLeadBackToTheMenu()
	{
		Do( "press BringInCredits" );
		Assert.True( Game.m_credits.IsShowing && !Game.m_titlePanel.IsShowing );
		Do( "press FromCreditsToMainMenu" );
		Assert.True( Menu && !Game.m_credits.IsShowing );
		Do( "press FromMenuToInfoPages" );
		Assert.True( Game.m_infoPages.IsShowing && !Game.m_startPanel.IsShowing );
		Do( "press FromInfoPagesToMenu" );
		Assert.True( Menu && !Game.m_infoPages.IsShowing );
	}

	[Fact]
	public void TheOtherGamesOpenTheirStorePages()
	{
		// Output captures what the press writes, and the test only needs the open command to
		// appear somewhere in it.
		Assert.Contains( "open http://itunes.apple.com/au/app/id446278865", Output( () => Do( "press OpenZombieJuiceURL" ) ) );
		Assert.Contains( "open http://itunes.apple.com/au/app/hot-tail/id435044599?mt=8", Output( () => Do( "press OpenHotTailURL" ) ) );
	}
}
