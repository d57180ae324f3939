/*
 * Walks the navigation by reading the screen dump, where each view sits on a line indented two
 * spaces and its children four. Round starts a round, waits briefly so the game view hands over to
 * FakeGameView before the adds, and returns the screen right after BtnEnd. These tests boot
 * without an account file, so the bottom popup keeps its login button except in the last one.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class NavigationTests
{
	// Play → GameView → FakeGameView, Add `points` times, End.
	static string Round(Play play, int points)
	{
		// The 0.2-second wait lets GameView give way to FakeGameView, where BtnAdd and BtnEnd
		// live.
		play.Run("click BtnPlay", "wait 0.2");
		for (int i = 0; i < points; i++)
			play.Run("click BtnAdd");
		return play.Run("click BtnEnd").Screen;
	}

	[Fact]
	public void PlayShowsTheStartWithTheConnectPopupAndSettingsGoesBack()
	{
		using (Play play = new Play().Boot())
		{
			string screen = play.Run("click BtnPlay").Screen;
			Assert.Contains("  StartView\n", screen);
			Assert.Contains("Title \"Set a new score\"", screen);
			Assert.Contains("BestScoreLabel \"0\"", screen);
			Assert.Contains("  BottomPopup\n", screen);
			Assert.Contains("    BtnFbLogin\n", screen);
			Assert.DoesNotContain("SplashView", screen);
			screen = play.Run("click BtnBack").Screen;
			Assert.Contains("  SplashView\n", screen);
			Assert.DoesNotContain("StartView", screen);
			Assert.DoesNotContain("BottomPopup", screen);
			Assert.Contains("  ParametersView\n", play.Run("click BtnParameters").Screen);
			Assert.Contains("  SplashView\n", play.Run("click BtnBack").Screen);
		}
	}

	[Fact]
	public void RoundsEndOnTheEndOrBestScoreViewAndTheBestIsKept()
	{
		using (Play play = new Play().Boot())
		{
			play.Run("click BtnPlay");
			// A zero-point round does not beat a best of 0, so it ends on EndView rather than
			// BestScoreView.
			string screen = Round(play, 0);
			Assert.Contains("  EndView\n", screen);
			Assert.Contains("ScoreLabel \"0\"", screen);
			Assert.Contains("Title \"Set a new score\"", play.Run("click BtnContinue").Screen);

			// Three adds beat the best of 0; the popup stays hidden during play.
			screen = play.Run("click BtnPlay", "wait 0.2", "click BtnAdd", "click BtnAdd", "click BtnAdd").Screen;
			Assert.Contains("  FakeGameView\n", screen);
			Assert.Contains("Label \"Score: 3\"", screen);
			Assert.DoesNotContain("  GameView\n", screen);
			Assert.DoesNotContain("BottomPopup", screen);
			screen = play.Run("click BtnEnd").Screen;
			Assert.Contains("  BestScoreView\n", screen);
			Assert.Contains("BestScoreLabel \"3\"", screen);
			screen = play.Run("click BtnSkip").Screen;
			Assert.Contains("Title \"Beat your Bestscore:\"", screen);
			Assert.Contains("BestScoreLabel \"3\"", screen);

			// 1 is below the kept best of 3, so this round ends on EndView.
			screen = Round(play, 1);
			Assert.Contains("  EndView\n", screen);
			Assert.Contains("ScoreLabel \"1\"", screen);
			Assert.Contains("  StartView\n", play.Run("click BtnContinue").Screen);

			// a restart: the cross-selling popup shows first, close it
			play.Boot().Run("tap 999 32", "click BtnPlay");
			Assert.Contains("BestScoreLabel \"3\"", play.Screen);
		}
	}

	[Fact]
	public void TheSoundBoxTurnsSoundOffAndOnAndIsKept()
	{
		using (Play play = new Play().Boot())
		{
			// Unticking sound stores FX as 0, silences the listener and mutes the audio engine.
			string screen = play.Run("click BtnParameters", "click Navigation/ParametersView/CheckFX/Background").Screen;
			Assert.Contains("    CheckFX\n      Label \"Sound\"\n      Background\n      BackgroundBtnOFF\n", screen);
			Assert.Equal(0f, PlayerPrefs.GetFloat("FX"));
			Assert.Equal(0f, AudioListener.volume);
			Assert.True(AudioEngine.Instance.MuteSound);
			play.Run("click BtnFacebook", "click BtnTwitter");
			// Each social button opens its page URL, printed in click order.
			Assert.Contains("open url: https://www.example.com/facebook-page\nopen url: https://www.example.org/twitter-page\n", play.Printed());

			AudioListener.volume = 1; // as a new process starts
			// After the restart the saved FX of 0 is applied again, so the box shows OFF and the
			// volume stays 0.
			screen = play.Boot().Run("tap 999 32", "click BtnParameters").Screen;
			Assert.Contains("BackgroundBtnOFF\n      LabelOFF \"OFF\"\n    CheckAUID", screen);
			Assert.Equal(0f, AudioListener.volume);
			// Ticking again stores 1 and restores the volume and the sound.
			screen = play.Run("click Navigation/ParametersView/CheckFX/Background").Screen;
			Assert.Contains("BackgroundBtnON\n      LabelON \"ON\"\n    CheckAUID", screen);
			Assert.Equal(1f, PlayerPrefs.GetFloat("FX"));
			Assert.Equal(1f, AudioListener.volume);
			Assert.False(AudioEngine.Instance.MuteSound);
			Assert.Contains("  SplashView\n", play.Run("click BtnBack").Screen);
		}
	}

	[Fact]
	public void EachScreensButtonsReachTheirScreens()
	{
		using (Play play = new Play().Boot())
		{
			// BtnRate on the start view opens NotationView, and Back steps back one view at a
			// time.
			Assert.Contains("  NotationView\n", play.Run("click BtnPlay", "click BtnRate").Screen);
			Assert.Contains("  StartView\n", play.Run("click BtnBack").Screen);
			Assert.Contains("  SplashView\n", play.Run("click BtnBack").Screen);
			play.Run("click BtnPlay");
			// A one-point round beats the best of 0 and a zero-point round doesn't; Home from
			// either result view returns to the splash.
			Assert.Contains("  BestScoreView\n", Round(play, 1));
			Assert.Contains("  SplashView\n", play.Run("click BtnHome").Screen);
			play.Run("click BtnPlay");
			Assert.Contains("  EndView\n", Round(play, 0));
			Assert.Contains("  SplashView\n", play.Run("click BtnHome").Screen);
		}
	}

	[Fact]
	public void LoggedInTheBottomPopupIsTheRankingAndABeatenFriendSkipsToStart()
	{
		using (Play play = new Play(facebook: true).Boot())
		{
			string screen = play.Run("click BtnPlay", "click BtnFbLogin", "wait 2").Screen;
			// Logging in turns the existing popup into the ranking rather than adding a second
			// one.
			Assert.Single(Regex.Matches(screen, "  BottomPopup\n"));
			Assert.Contains("    BtnGlobal\n", screen);
			Assert.DoesNotContain("BtnFbLogin", screen);
			screen = Round(play, 6);
			Assert.Contains("  FriendBeatenView\n", screen);
			Assert.Contains("LabelUp \"Alex\\n6\"", screen);
			Assert.Contains("LabelDown \"Sam\\n5\"", screen);
			screen = play.Run("click BtnSkip").Screen;
			Assert.Contains("  StartView\n", screen);
			// With Sam passed, the next friend to beat is Kim.
			Assert.Contains("Title \"Beat Kim\"", screen);
			Assert.Contains("  BottomPopup\n", screen);
		}
	}
}
