/*
 * Follows the cross-selling flow across boots that share one data folder: the chosen campaign's
 * picture is downloaded into it and its state stored in cross-selling.json. A later resume, or the
 * next boot once the picture is ready, shows the picture over the screen until its display time
 * runs out, a tap on it or a tap on its close button.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using Xunit;

// Cross-selling on the seeded campaigns: rocket (capping 2, shown 5 s) and puzzle (no capping, 4 s).
public class CrossSellingTests
{
	/// <summary>
	/// Reads the whole stored state, so tests can look for JSON fragments such as the ready flag or
	/// the stored campaign's id.
	/// </summary>
	static string Stored(Play play) { return File.ReadAllText(Path.Combine(play.Data, "cross-selling.json")); }

	[Fact]
	public void FirstBootDownloadsThePictureAndAResumeShowsItForItsDisplayTime()
	{
		using (Play play = new Play().Boot())
		{
			Assert.Contains("appcenter: GET /files/rocket-tablet.png", play.Output);
			Assert.True(File.Exists(Path.Combine(play.Data, "cross-selling", "cross-selling-campaign-rocket.png")));
			Assert.Contains("\"ready\":true", Stored(play));
			Assert.DoesNotContain("  CrossSelling\n", play.Screen);
			// The first boot only downloads; a pause and resume plus a second of frames brings the
			// picture up with BtnPlay disabled under it.
			play.Run("pause", "resume", "wait 1");
			string screen = play.Screen;
			Assert.Contains("  CrossSelling\n", screen);
			Assert.Contains("    BtnPlay [disabled]\n", screen);
			// The picture is centred: (1136 − 863) / 2 = 136.5 and (640 − 576) / 2 = 32; the 30x30
			// close button is centred on its top-right corner, at 136.5 + 863 − 15 = 984.5 and 32
			// − 15 = 17.
			Assert.Contains("gui: box 0,0 1136x640 texture 2x2\n", screen);
			Assert.Contains("gui: box 136.5,32 863x576 texture (Clone) 863x576\n", screen);
			Assert.Contains("gui: button 984.5,17 30x30 \"\"\n", screen);
			// Rocket shows for 5 s: 4 s after the resume it is still up, and at 6 s it is gone and
			// BtnPlay is enabled again.
			play.Run("wait 3");
			Assert.Contains("  CrossSelling\n", play.Screen);
			play.Run("wait 2");
			Assert.DoesNotContain("  CrossSelling\n", play.Screen);
			Assert.Contains("    BtnPlay\n", play.Screen);
		}
	}

	[Fact]
	public void ATapOnThePictureOpensTheRedirectAndTheCloseButtonOnlyCloses()
	{
		using (Play play = new Play().Boot().Boot())
		{
			Assert.Contains("  CrossSelling\n", play.Screen);
			play.Printed();
			// 500,300 lies inside the picture but outside the close button, while 999,32 lies
			// inside the button, which spans 984.5 to 1014.5 across and 17 to 47 down.
			play.Run("tap 500 300");
			Assert.Contains("open url: market://details?id=com.example.rocket\n", play.Printed());
			Assert.DoesNotContain("  CrossSelling\n", play.Screen);
			Assert.Contains("    BtnPlay\n", play.Screen);
			play.Run("pause", "resume", "wait 1");
			Assert.Contains("  CrossSelling\n", play.Screen);
			play.Run("tap 999 32");
			Assert.DoesNotContain("open url", play.Printed());
			Assert.DoesNotContain("  CrossSelling\n", play.Screen);
			Assert.Contains("    BtnPlay\n", play.Screen);
		}
	}

	// Two displays of rocket, then puzzle is chosen and downloaded (rocket's file pruned); puzzle,
	// uncapped, does not ask again when it closes.
	[Fact]
	public void AfterTwoDisplaysOfTheCappedCampaignTheOtherIsChosen()
	{
		using (Play play = new Play().Boot())
		{
			// The first boot downloads rocket and the next two boots each show it for its 5 s;
			// after that second display its capping of 2 is reached, so puzzle is fetched and
			// rocket's file is removed.
			play.Run("wait 5").Boot().Run("wait 5").Boot().Run("wait 5");
			Assert.Contains("appcenter: GET /files/puzzle-tablet.png", play.Output);
			Assert.Equal(new[] { "cross-selling-campaign-puzzle.png" },
				Directory.GetFiles(Path.Combine(play.Data, "cross-selling")).Select(Path.GetFileName).ToArray());
			Assert.Contains("\"storedCampaign\":{\"id\":\"campaign-puzzle\"", Stored(play));
			play.Boot().Printed();
			play.Run("tap 500 300", "wait 1");
			Assert.Contains("open url: market://details?id=com.example.puzzle\n", play.Printed());
			Assert.DoesNotContain("  CrossSelling\n", play.Screen);
		}
	}

	// Missing, though the picture of a campaign whose id starts with this one's is there.
	[Fact]
	public void APictureOnDiskIsKeptAndAMissingOneIsDownloadedAgain()
	{
		using (Play play = new Play().Boot())
		{
			string picture = Path.Combine(play.Data, "cross-selling", "cross-selling-campaign-rocket.png");
			play.Printed();
			play.Dispatch(CrossSellingRequestEvent.DOWNLOAD_IMAGE);
			play.Run("wait 1");
			Assert.DoesNotContain("GET /files/", play.Printed());
			string other = picture.Replace("rocket", "rocket2");
			File.Move(picture, other);
			play.Dispatch(CrossSellingRequestEvent.DOWNLOAD_IMAGE);
			play.Run("wait 1");
			Assert.Contains("appcenter: GET /files/rocket-tablet.png", play.Printed());
			Assert.True(File.Exists(picture));
			// The renamed file is gone afterwards, pruned along with the fresh download.
			Assert.False(File.Exists(other));
		}
	}

	[Fact]
	public void WithNoCampaignTheNextResumeAsksAgain()
	{
		using (Play play = new Play())
		{
			// Both seeded campaigns are deleted on the app center before the first Boot, so that
			// boot finds none; EnsureSuccessStatusCode throws and fails the test if a delete is
			// refused.
			using (HttpClient client = new HttpClient())
			{
				foreach (string id in new[] { "campaign-rocket", "campaign-puzzle" })
					client.GetAsync(Config.Instance.AppCenterUrl + "/appcenter/cross-selling-mobile/DELETE/" + id).Result.EnsureSuccessStatusCode();
			}
			play.Boot().Printed();
			play.Run("pause", "resume", "wait 1");
			Assert.Contains("appcenter: GET /appcenter/cross-selling-mobile/GET", play.Printed());
		}
	}

	[Fact]
	public void WithTheAppCenterDownTheCampaignsComeFromTheFallbackFile()
	{
		using (Play play = new Play(server: false).Boot())
		{
			// With no server, the cross-selling fetch reports its error, yet a rocket campaign is
			// still stored, with its picture address taken from the fallback file.
			Assert.Contains("GetCrossSellingData Command :: OnError", play.Output);
			Assert.Contains("\"storedCampaign\":{\"id\":\"campaign-rocket\"", Stored(play));
			Assert.Contains("\"picture_tablet\":\"http://127.0.0.1:8765/files/rocket-tablet.png\"", Stored(play));
		}
	}
}
