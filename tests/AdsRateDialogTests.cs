/*
 * Drives a booted game through Play's scripted steps (clicks, waits, taps, host messages) and
 * through direct dispatches on the context dispatcher, then checks what was printed, what the
 * screen lists and what the IUser model holds. A Printed() call whose result is thrown away sets
 * aside the output so far, so the next Printed() check covers only the steps after it.
 */
using System.Collections.Generic;
using Branono;
using strange.extensions.dispatcher.eventdispatcher.api;
using Xunit;

public class AdsRateDialogTests
{
	// From the splash: a round of one point, then home (the best score view and the end view both have BtnHome).
	static readonly string[] Round = { "click BtnPlay", "click BtnPlay", "wait 1", "click BtnAdd", "click BtnEnd", "wait 1", "click BtnHome", "wait 1" };

	// The context events heard, in order.
	static List<object> Heard(Play play, params object[] keys)
	{
		// Each key gets its own EmptyCallback that captures that key, so a dispatch of any of them
		// appends the key in dispatch order; the list comes back empty and fills during the
		// caller's later steps.
		List<object> heard = new List<object>();
		foreach (object key in keys)
			play.Context.dispatcher.AddListener(key, (EmptyCallback)(() => heard.Add(key)));
		return heard;
	}

	[Fact]
	public void InterstitialIsRequestedAfterTheSecondRoundAndShownAtTheStartOfTheFourth()
	{
		using (Play play = new Play().Boot())
		{
			// One round brings no request; the second round ends with the interstitial requested
			// and ready.
			play.Run(Round);
			Assert.DoesNotContain("request interstitial", play.Printed());
			play.Run(Round);
			Assert.Contains("MoPub (dummy): request interstitial", play.Printed());
			Assert.True(ServiceLocator.Instance.MoPub.InterstitialReady);
			// The third round plus the two clicks that start a fourth bring the show, after which
			// InterParts is back to 0 and no interstitial is ready.
			play.Run(Round);
			play.Run("click BtnPlay", "click BtnPlay");
			Assert.Contains("MoPub (dummy): show interstitial", play.Printed());
			Assert.Equal(0, play.Get<IUser>().InterParts);
			Assert.False(ServiceLocator.Instance.MoPub.InterstitialReady);
		}
	}

	[Fact]
	public void RateButtonOpensTheNotationViewWhoseRateOpensTheStoreAndIsRemembered()
	{
		using (Play play = new Play().Boot())
		{
			// From the splash, BtnPlay then BtnRate, with 2.5 s for the notation view to come up;
			// the id is matched with its quotes escaped, as it appears in the output.
			play.Run("click BtnPlay", "click BtnRate", "wait 2.5");
			Assert.Contains("  NotationView\n", play.Screen);
			Assert.Contains("\\\"id\\\":60002", play.Output);
			play.Run("click BtnRate");
			Assert.Contains("open url: market://details?id=com.branono.halfpipe", play.Output);
			// A second Boot starts the game again on the same data, so AlreadyRate still being
			// true shows the choice was stored, and from then on the prompt stays away.
			play.Boot();
			Assert.True(play.Get<IUser>().AlreadyRate);
			play.Printed();
			play.Dispatch(RateEvent.SHOW_PROMPT);
			Assert.DoesNotContain("rate dialog", play.Printed());
		}
	}

	[Fact]
	public void BannerShowAndHideReachTheManagerOnlyOnceCreated()
	{
		using (Play play = new Play(server: false).Boot())
		{
			ServiceLocator.Instance.MoPub.DestroyBanner(); // the SDK outlives a test: undo an earlier test's banner
			// Boot made a banner and it was destroyed just above, so after setting that output
			// aside, show and hide print nothing until CREATE_BANNER makes one again.
			play.Printed();
			play.Dispatch(MoPubEvent.SHOW_BANNER);
			play.Dispatch(MoPubEvent.HIDE_BANNER);
			Assert.DoesNotContain("banner", play.Printed());
			play.Dispatch(MoPubEvent.CREATE_BANNER);
			play.Dispatch(MoPubEvent.SHOW_BANNER);
			play.Dispatch(MoPubEvent.HIDE_BANNER);
			string printed = play.Printed();
			Assert.Contains("MoPub (dummy): show banner", printed);
			Assert.Contains("MoPub (dummy): hide banner", printed);
		}
	}

	[Fact]
	public void PanelsGoUnderTheContextViewAndAreRemoved()
	{
		using (Play play = new Play(server: false).Boot())
		{
			play.Dispatch(MoPubEvent.SHOW_PANEL);
			play.Dispatch(UtilsEvent.SHOW_PANEL);
			// The short waits let frames run so the panels are added and removed; the two leading
			// spaces put them at the same depth as the splash view.
			play.Run("wait 0.05");
			Assert.Contains("\n  MoPubPanel\n", play.Screen);
			Assert.Contains("\n  UtilsPanel\n", play.Screen);
			play.Dispatch(MoPubEvent.HIDE_PANEL);
			play.Run("wait 0.05");
			Assert.DoesNotContain("MoPubPanel", play.Screen);
			Assert.Contains("\n  UtilsPanel\n", play.Screen);
			play.Dispatch(UtilsEvent.HIDE_PANEL);
			play.Run("wait 0.05");
			Assert.DoesNotContain("UtilsPanel", play.Screen);
		}
	}

	[Fact]
	public void NativeDialogsDispatchTheDevicesAnswerOnceAndSpinnersShowByTheirId()
	{
		using (Play play = new Play(server: false).Boot())
		{
			List<object> heard = Heard(play, UtilsEvent.ALERT_VIEW_DID_DISMISS, UtilsEvent.CONFIRM_VIEW_DID_CONFIRM, UtilsEvent.CONFIRM_VIEW_DID_CANCEL);
			play.Dispatch(UtilsEvent.SHOW_ALERT_VIEW, new[] { "Oops", "No network", "OK" });
			Assert.Contains("alert: Oops / No network [OK]", play.Printed());
			Assert.Empty(heard);
			// Sending the same dismiss message twice yields one ALERT_VIEW_DID_DISMISS, so an
			// alert answers only once.
			play.Run("message NativeUI AlertViewDidDismiss", "message NativeUI AlertViewDidDismiss");
			Assert.Equal(new object[] { UtilsEvent.ALERT_VIEW_DID_DISMISS }, heard);
			heard.Clear();
			play.Dispatch(UtilsEvent.SHOW_CONFIRM_VIEW, new[] { "Quit", "Sure?", "Yes", "No" });
			Assert.Contains("confirm: Quit / Sure? [Yes] [No]", play.Printed());
			play.Run("message NativeUI ConfirmViewDidConfirm");
			// Each confirm view is shown anew before its answer, and heard keeps confirm then
			// cancel in the order the answers came.
			play.Dispatch(UtilsEvent.SHOW_CONFIRM_VIEW, new[] { "Quit", "Sure?", "Yes", "No" });
			play.Run("message NativeUI ConfirmViewDidCancel");
			Assert.Equal(new object[] { UtilsEvent.CONFIRM_VIEW_DID_CONFIRM, UtilsEvent.CONFIRM_VIEW_DID_CANCEL }, heard);
			play.Printed();
			play.Dispatch(UtilsEvent.SHOW_SPINNER, "load");
			play.Dispatch(UtilsEvent.HIDE_SPINNER, "load");
			Assert.Contains("spinner load shown\nspinner load hidden\n", play.Printed());
		}
	}

	[Fact]
	public void PromptShowsUntilThePlayerOptsToRateThere()
	{
		using (Play play = new Play().Boot())
		{
			// Declining leaves the prompt free to come back on the next SHOW_PROMPT; only opting
			// to rate sets AlreadyRate and stops it.
			play.Dispatch(RateEvent.SHOW_PROMPT);
			string printed = play.Printed();
			Assert.Contains("rate dialog: Rate Halfpipe / If you enjoy playing Halfpipe", printed);
			Assert.Contains("answer: message RatePopup DidOptToRate|DidDeclineToRate|DidOptToRemindLater", printed);
			play.Run("message RatePopup DidDeclineToRate");
			play.Dispatch(RateEvent.SHOW_PROMPT);
			Assert.Contains("rate dialog", play.Printed());
			play.Run("message RatePopup DidOptToRate");
			Assert.True(play.Get<IUser>().AlreadyRate);
			play.Dispatch(RateEvent.SHOW_PROMPT);
			Assert.DoesNotContain("rate dialog", play.Printed());
		}
	}
}
