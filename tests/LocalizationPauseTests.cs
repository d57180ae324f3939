/*
 * Runs the game under a chosen culture to check localized screens and the locale carried by a
 * share, and checks what pause and resume do on the splash and start views. InCulture swaps both
 * the current and the UI culture of the test thread and restores them in a finally block, so a
 * failing assertion cannot leave later tests running in another language.
 */
using System;
using System.Globalization;
using System.Text;
using Branono;
using Xunit;

public class LocalizationPauseTests
{
	// The device's language is the machine's culture; the test thread plays the machine.
	static void InCulture(string name, Action test)
	{
		CultureInfo culture = CultureInfo.CurrentCulture, ui = CultureInfo.CurrentUICulture;
		// Both cultures are set, so whichever one the game reads gives the named language.
		CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(name);
		try { test(); }
		finally
		{
			CultureInfo.CurrentCulture = culture;
			CultureInfo.CurrentUICulture = ui;
		}
	}

	[Fact]
	public void InFrenchTheScreensAndTheBestScoreShareAreFrench()
	{
		InCulture("fr-FR", () =>
		{
			using (Play play = new Play(facebook: true).Boot())
			{
				Assert.Contains("Label \"Jouer\"", play.Screen);
				Assert.Contains("Label \"Paramètres\"", play.Screen);
				play.Run("click BtnParameters");
				Assert.Contains("Title \"Paramètres\"", play.Screen);
				Assert.Contains("Label \"Son\"", play.Screen);
				play.Run("click BtnBack", "click BtnPlay");
				Assert.Contains("Title \"Établis un nouveau score\"", play.Screen);
				// Login, then a one-point round: 1 beats the best of 0, so the best-score view
				// shows the share text.
				play.Run("click BtnFbLogin", "wait 2", "click BtnPlay", "wait 1", "click BtnAdd", "click BtnEnd", "wait 1");
				const string text = "Je viens d'établir un nouveau record dans Halfpipe";
				Assert.Contains("OgLabel \"" + text + "\"", play.Screen);
				play.Run("click BtnShare", "wait 2");
				string published = play.Output;
				Assert.Contains("facebook: published /me/example-game:share", published);
				// The description travels in the URL as Base64 of its UTF-8 bytes, so the accented
				// text is rebuilt here the same way for comparison.
				Assert.Contains("/desc/" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "/", published);
				Assert.Contains("/locale/fr_FR", published);
				// An unknown key comes back unchanged.
				Assert.Equal("No such key", ServiceLocator.Instance.Localization.Get("No such key"));
			}
		});
	}

	[Fact]
	public void InEnglishTheScreensShowTheKeys()
	{
		InCulture("en-US", () =>
		{
			using (Play play = new Play().Boot())
			{
				Assert.Contains("Label \"Play\"", play.Screen);
				play.Run("click BtnParameters");
				Assert.Contains("Title \"Settings\"", play.Screen);
				Assert.Contains("LabelON \"ON\"", play.Screen);
			}
		});
	}

	[Fact]
	public void PauseSavesTheNotificationsAndResumeOnTheSplashAsksForCrossSelling()
	{
		using (Play play = new Play(facebook: true).Boot())
		{
			play.Printed();
			play.Run("pause");
			string paused = play.Printed();
			// Before login the saved notification params are empty, and pausing asks for no
			// cross-selling.
			Assert.Contains("notifications saved: {\"params\":{},\"channels\":[]}", paused);
			Assert.DoesNotContain("cross-selling-mobile", paused);
			// Resuming on the splash sends the cross-selling request.
			play.Run("resume", "wait 1");
			Assert.Contains("appcenter: GET /appcenter/cross-selling-mobile/GET", play.Printed());
			play.Run("wait 6", "click BtnPlay", "click BtnFbLogin", "wait 2", "pause", "resume", "wait 1");
			string later = play.Printed();
			// After login the params carry fbuid 1001, and a resume away from the splash asks for
			// no cross-selling.
			Assert.Contains("notifications saved: {\"params\":{\"fbuid\":\"1001\"},\"channels\":[]}", later);
			Assert.DoesNotContain("cross-selling-mobile", later);
		}
	}
}
