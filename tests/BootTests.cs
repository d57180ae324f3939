/*
 * Boots the game with the app center answering and with it down, and checks that the splash and
 * its buttons show, that the config, cross-selling and insights calls go out, and that the banner
 * is created.
 */
using Xunit;

public class BootTests
{
	[Fact]
	public void BootShowsTheSplashAndAppliesTheAppCenterConfig()
	{
		using (Play play = new Play().Boot())
		{
			Assert.Contains("  SplashView\n", play.Screen);
			Assert.Contains("    BtnPlay\n", play.Screen);
			Assert.Contains("    BtnParameters\n", play.Screen);
			string printed = play.Output;
			Assert.Contains("appcenter: GET /appcenter/config/GET", printed);
			Assert.Contains("appcenter: GET /appcenter/cross-selling-mobile/GET", printed);
			Assert.Contains("appcenter: POST /insights", printed);
			Assert.Contains("MoPub (dummy): create banner", printed);
			// The Facebook button is reached through the parameters screen, so both clicks are
			// needed before the page is opened.
			play.Run("click BtnParameters", "click BtnFacebook");
			Assert.Contains("open url: https://www.example.com/facebook-page", play.Output);
		}
	}

	[Fact]
	public void WithTheAppCenterDownTheSplashStillShowsAndTheBannerIsMade()
	{
		using (Play play = new Play(server: false).Boot())
		{
			Assert.Contains("  SplashView\n", play.Screen);
			Assert.Contains("MoPub (dummy): create banner", play.Output);
		}
	}
}
