/*
 * Boots the game for two frames and expects the ad set-up, the promotion dialog and the main-menu
 * page in the output, with the menu shown.
 */
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void BootShowsTheMainMenuWithItsAdsAndPromotion()
	{
		Do("frames 2");
		Assert.True(Printed("ad: banner eAdConfigBottomCenter"));
		Assert.True(Printed("ad: interstitials created"));
		Assert.True(Printed("dialog: Office Slacking: FREE for a limited time! Try it now?"));
		Assert.True(Printed("page: main menu"));
		Assert.True(Shown("mainMenu"));
		Assert.False(Shown("splashScreen"));
	}
}
