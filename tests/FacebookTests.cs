/*
 * Drives the game through the Play harness with the account file written, logging in from the
 * start view's bottom popup and checking the screen dump, the captured output and the injected
 * ranking service. Ranks turns the ranking labels on screen into one comma-separated string, so
 * whole orders compare in one assertion. LoggedIn and Round build the usual click-and-wait
 * sequences. Tests that edit the file named by FACEBOOK_ACCOUNT change what the next login or
 * round sees, so each edit must come before the step it is meant to affect. Printed is called just
 * before an action to drop older output, so the following Printed holds only that action's lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Facebook login, sharing and the ranking, on the example account (Alex 1001; friends Sam 1002 with
// 5 and Kim 1003 with 12 in the ranking seed, among 20 other players).
public class FacebookTests
{
	/// <summary>
	/// Expected global top 20, highest score first; Alex is absent, while Sam at 5 and Kim at 12
	/// appear among the others.
	/// </summary>
	const string Global = "Dan 77,Quinn 70,Gus 62,Milo 55,Ana 48,Uma 44,Jade 40,Omar 36,Cleo 31,Rosa 28,"
		+ "Ivo 25,Lea 19,Finn 15,Kim 12,Pia 11,Eva 9,Kai 7,Theo 6,Sam 5,Ben 3";

	// The ranking items' labels, in the order shown.
	static string Ranks(Play play)
	{
		// The dump writes a label's line break as the two characters backslash and n, which the
		// pattern matches between a word and digits; Label "Kim\n12" yields "Kim 12". Matches keep
		// screen order, and no matches give an empty string.
		return string.Join(",", Regex.Matches(play.Screen, "Label \"(\\w+)\\\\n(\\d+)\"").Select(m => m.Groups[1] + " " + m.Groups[2]));
	}

	/// <summary>
	/// Boot, open the start view, click the popup's login, then wait 2 seconds so the login and the
	/// ranking requests have answered before any assertion.
	/// </summary>
	static Play LoggedIn()
	{
		return new Play(facebook: true).Boot().Run("click BtnPlay", "click BtnFbLogin", "wait 2");
	}

	// A restart as a new process makes it: the SDK initialized afresh from what it kept.
	static Play Restart(Play play)
	{
		// The property is static, hence the null target; clearing it lets Boot run the SDK's
		// initialization again and read back the login it kept.
		typeof(FB).GetProperty("IsInitialized").SetValue(null, false);
		return play.Boot();
	}

	/// <summary>
	/// Starts a round, clicks BtnAdd once per point and ends it; the waits give the views time to
	/// switch, and points 0 gives a round with no score.
	/// </summary>
	static void Round(Play play, int points)
	{
		play.Run("click BtnPlay", "wait 1");
		for (int i = 0; i < points; i++)
			play.Run("click BtnAdd");
		play.Run("click BtnEnd", "wait 1");
	}

	[Fact]
	public void LoginTurnsTheBottomPopupIntoTheRankingAndNamesTheFriendToBeat()
	{
		using (Play play = LoggedIn())
		{
			Assert.DoesNotContain("BtnFbLogin", play.Screen);
			Assert.Equal(Global, Ranks(play));
			// The service holds exactly the 20 entries that Global lists.
			Assert.Equal(20, play.Get<IRanking>().GlobalRanking.Count);
			// With Alex at 0, Sam at 5 is the nearest friend above him, so he is the one named;
			// after a 6 the title moves on to Kim.
			Assert.Contains("    Title \"Beat Sam\"\n", play.Screen);
			Assert.Contains("    Friend [texture avatar.png]\n", play.Screen);
			Assert.Contains("    FriendScore \"5\"\n", play.Screen);
			play.Run("click BtnFriends", "wait 1");
			// The friends list includes Alex's own 0 alongside his friends, highest first.
			Assert.Equal("Kim 12,Sam 5,Alex 0", Ranks(play));
			// A global request dispatched directly leaves the shown list on friends; only
			// BtnGlobal switches it back.
			play.Dispatch(RankingEvent.GET_GLOBAL_TOP_20);
			Assert.Equal("Kim 12,Sam 5,Alex 0", Ranks(play));
			play.Run("click BtnGlobal");
			Assert.Equal(Global, Ranks(play));
		}
	}

	[Fact]
	public void PassingAFriendSharesTheWinOrPushesItToHim()
	{
		using (Play play = LoggedIn())
		{
			// 6 passes Sam's 5 but not Kim's 12, so the round ends on the view pairing Alex above
			// Sam.
			Round(play, 6);
			Assert.Contains("    LabelUp \"Alex\\n6\"\n", play.Screen);
			Assert.Contains("    LabelDown \"Sam\\n5\"\n", play.Screen);
			Assert.Contains("    MeAvatar [texture avatar.png]\n", play.Screen);
			Assert.Contains("    FriendAvatar [texture avatar.png]\n", play.Screen);
			play.Printed();
			play.Run("click BtnShare", "wait 1");
			string printed = play.Printed();
			// Sharing publishes a beat action tagged with the beaten friend's id 1002, and sends
			// no push.
			Assert.Contains("facebook: published /me/example-game:beat {\"friend\":", printed);
			Assert.Contains("\"fb:explicitly_shared\":\"true\",\"fb:profile_id\":\"1002\"}", printed);
			Assert.DoesNotContain("push to", printed);
			// A friend whose picture the account file no longer holds shows none.
			string account = Environment.GetEnvironmentVariable("FACEBOOK_ACCOUNT");
			// Kim's id is replaced in the account file before the next round, so his picture is no
			// longer found there, while the ranking still knows him as 1003.
			File.WriteAllText(account, File.ReadAllText(account).Replace("\"1003\"", "\"1004\""));
			// With a best of 6 already, 13 passes Kim's 12.
			Round(play, 13);
			Assert.Contains("    LabelDown \"Kim\\n12\"\n", play.Screen);
			Assert.Contains("    FriendAvatar [texture none]\n", play.Screen);
			// Skipping instead of sharing pushes a message to the beaten friend and publishes no
			// beat action.
			play.Run("click BtnSkip", "wait 1");
			printed = play.Printed();
			Assert.Contains("push to fbuid=1003: Alex has just beaten your score in Halfpipe! (beat_friend)\n", printed);
			Assert.DoesNotContain("example-game:beat", printed);
		}
	}

	// The ranking is asked again only once a new best has made it stale.
	[Fact]
	public void ANewBestIsPutRankedAndSharedAndAnEndedRoundSharesItsScore()
	{
		using (Play play = LoggedIn())
		{
			play.Printed();
			// Starting again without a new best sends no ranking request.
			play.Run("click BtnBack", "click BtnPlay", "wait 1");
			Assert.DoesNotContain("ranking/GET", play.Printed());
			// 4 beats the old best of 0 but not Sam's 5, so the best is put to the ranking under
			// uid 1001.
			Round(play, 4);
			Assert.Contains("    BestScoreLabel \"4\"\n", play.Screen);
			Assert.Contains("appcenter: POST /appcenter/ranking/PUT/1001 ", play.Output);
			// The picture URL is built from AppCenterUrl, which the harness points at its loopback
			// port.
			Assert.Contains("\"uid\":\"1001\",\"name\":\"Alex\",\"picture\":\"" + Config.Instance.AppCenterUrl + "/files/avatar.png\",\"score\":\"4\"}", play.Output);
			play.Printed();
			play.Run("click BtnShare", "wait 1");
			Assert.Contains("facebook: published /me/example-game:share {\"best_score\":", play.Output);
			Assert.Contains("\"fb:explicitly_shared\":\"true\"}", play.Printed());
			// After the put the ranking is asked again, so Alex now ends the list after Sam.
			Assert.EndsWith(",Sam 5,Alex 4", Ranks(play));
			// 1 is below the best of 4, so the round ends on EndView; continuing from there shares
			// the score without the explicit flag and puts nothing.
			Round(play, 1);
			play.Run("click BtnContinue", "wait 1");
			string printed = play.Printed();
			Assert.Contains("facebook: published /me/example-game:share {\"score\":", printed);
			Assert.DoesNotContain("explicitly_shared", printed);
			Assert.DoesNotContain("ranking/PUT", printed);
		}
	}

	[Fact]
	public void TheSettingsBoxLogsInAndOutAndTheLoginIsKeptAcrossARestart()
	{
		using (Play play = new Play(facebook: true).Boot())
		{
			// Ticking the settings box logs in, and its label turns ON.
			play.Run("click BtnParameters", "click CheckAUID/Background", "wait 2");
			Assert.Contains("      LabelON \"ON\"\n    BtnFacebook", play.Screen);
			// After the restart the SDK finds the kept login on its own.
			Restart(play).Run("wait 5");
			Assert.Contains("User is already logged in.", play.Printed());
			play.Run("click BtnParameters", "wait 1");
			Assert.Contains("      LabelON \"ON\"\n    BtnFacebook", play.Screen);
			// Unticking logs out, the popup offers login again, and the next restart finds no kept
			// login.
			play.Run("click CheckAUID/Background", "wait 1");
			Assert.Contains("      LabelOFF \"OFF\"\n    BtnFacebook", play.Screen);
			play.Run("click BtnBack", "click BtnPlay", "wait 1");
			Assert.Contains("    BtnFbLogin\n", play.Screen);
			Restart(play);
			Assert.DoesNotContain("already logged in", play.Printed());
		}
	}

	[Fact]
	public void ANewPlayerWithNoRankingEntryPutsHisBestScore()
	{
		using (Play play = new Play(facebook: true).Boot())
		{
			string account = Environment.GetEnvironmentVariable("FACEBOOK_ACCOUNT");
			// The user id is changed before the login, so the ranking has no entry for 1009 and
			// the login puts his best.
			File.WriteAllText(account, File.ReadAllText(account).Replace("\"1001\"", "\"1009\""));
			play.Run("click BtnPlay", "click BtnFbLogin", "wait 2");
			Assert.Contains("appcenter: POST /appcenter/ranking/PUT/1009 ", play.Output);
		}
	}

	// Not logged in: the login fails, and a new best is neither put nor shared.
	[Fact]
	public void WithoutAnAccountFileTheLoginFailsAndNothingIsPublished()
	{
		// Without facebook the account file is not written, though the variable still names its
		// path.
		using (Play play = new Play().Boot())
		{
			play.Run("click BtnParameters", "click CheckAUID/Background", "wait 1");
			Assert.Contains("facebook: login failed, no account file", play.Output);
			Assert.Contains("      LabelOFF \"OFF\"\n    BtnFacebook", play.Screen);
			play.Run("click BtnBack", "click BtnPlay", "click BtnFbLogin", "wait 1");
			Assert.Contains("    BtnFbLogin\n", play.Screen);
			Assert.DoesNotContain("BtnGlobal", play.Screen);
			Round(play, 2);
			play.Run("click BtnShare", "wait 1");
			Assert.DoesNotContain("facebook: published", play.Output);
			Assert.DoesNotContain("ranking/PUT", play.Output);
		}
	}

	[Fact]
	public void WithTheAppCenterDownTheRankingStaysEmpty()
	{
		// With no server on the port the ranking request fails; the buttons still show, but the
		// list is empty.
		using (Play play = new Play(server: false, facebook: true).Boot())
		{
			play.Run("click BtnPlay", "click BtnFbLogin", "wait 2");
			Assert.Contains("Get Ranking Error", play.Output);
			Assert.Contains("    BtnGlobal\n", play.Screen);
			Assert.Equal("", Ranks(play));
		}
	}
}
