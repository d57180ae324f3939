/*
 * Calls the library's services straight from test code after the harness has booted the game,
 * advancing time with waits and standing in for native answers through
 * PlayerLoop.UnitySendMessage. Each test reads its result from callbacks collected into lists,
 * from the captured output, or from files in the run's data folder. Boot may be called again
 * mid-test to act as a new run, with the data folder kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Boomlagoon.JSON;
using Branono;
using Branono.Services;
using UnityEngine;
using Xunit;

// The SDK's public calls from code, on the services BranonoLibraryUnity.Init made.
public class SdkTests
{
	/// <summary>
	/// Records every store callback as a line in arrival order, so a whole purchase flow compares
	/// against one list; the delegates are set before Setup and Initialize.
	/// </summary>
	class Store : List<string>, IInAppPurchaseGetProductsDelegate, IInAppPurchaseBuyProductDelegate, IInAppPurchaseConsumeProductDelegate
	{
		public IInAppPurchaseService Shop = ServiceLocator.Instance.InAppPurchase;
		public Store()
		{
			Shop.GetProductsDelegate = this;
			Shop.BuyProductDelegate = this;
			Shop.ConsumeProductDelegate = this;
			Shop.Setup(new[] { "coins", "no_ads" });
			Shop.Initialize();
		}
		public void ProductsLoadSucceeded(List<InAppPurchaseProduct> l) { Add(string.Join(",", l.ConvertAll(p => p.ProductIdentifier))); }
		public void ProductsLoadFailed() { }
		public void PurchaseSucceeded(InAppPurchaseTransaction t) { Add("bought " + t.Id); }
		public void PurchaseValidationSucceeded(InAppPurchaseTransaction t) { Add("valid " + t.Id); }
		public void PurchaseValidationFailed(InAppPurchaseTransaction t) { }
		public void PurchaseFailed() { Add("failed"); }
		public void ConsumeSucceeded(InAppPurchaseTransaction t) { Add("consumed " + t.Id); }
		public void ConsumeFailed(InAppPurchaseTransaction t) { Add("not consumed " + t.Id); }
	}

	/// <summary>
	/// Delivers an answer to the library's purchase object by name, as the native store would.
	/// </summary>
	static void Answer(string method, string arg) { PlayerLoop.UnitySendMessage("BranonoLibrary_InAppPurchase", method, arg); }

	// Answered unpaid; then made paid here, the purchase stays pending across runs.
	[Fact]
	public void PurchaseIsUnpaidAndAPaidOneStaysPendingTillConsumed()
	{
		using (Play play = new Play().Boot())
		{
			Store store = new Store();
			IInAppPurchaseService shop = store.Shop;
			shop.GetProductsInformations();
			// This purchase is answered unpaid, giving "failed"; the Answer below then reports t1
			// bought with receipt r1.
			shop.Purchase("coins");
			play.Run("wait 0.1");
			Answer("OnPurchaseSucceeded", "{\"id\":\"t1\",\"receipt\":\"r1\"}");
			// A second Boot acts as a new run; the pending purchase is read back from disk and
			// validated.
			play.Run("wait 0.1").Boot();
			shop.LoadPendingTransactions();
			shop.ValidatePendingTransactions();
			// The first consume gets "not consumed"; the answer afterwards, carrying the receipt
			// r1 rather than the id, completes it, leaving nothing pending.
			shop.Consume(shop.PendingTransactions.Get("t1"));
			play.Run("wait 0.1");
			Answer("OnConsumeSucceeded", "r1");
			play.Run("wait 0.1");
			Assert.Equal(new[] { "coins,no_ads", "failed", "bought t1", "valid t1", "not consumed t1", "consumed t1" }, store);
			shop.LoadPendingTransactions();
			Assert.Empty(shop.PendingTransactions.Transactions);
		}
	}

	[Fact]
	public void CloudPushAndPullAnswer()
	{
		using (Play play = new Play().Boot())
		{
			ICloudService cloud = CloudFactory.createCloudService();
			List<string> heard = new List<string>();
			cloud.UserData = new CloudUserData { UserData = StorageFactory.createPersistentData("save") };
			cloud.AddRequestBack(CloudFactory.createPushRequest(cloud, e => heard.Add("push " + e)), true);
			cloud.AddRequestBack(CloudFactory.createPullRequest(cloud, e => heard.Add("pull " + e)), true);
			// Push reports an empty message, and pull reports that the response held no userData
			// member.
			Assert.Equal(new[] { "push ", "pull Response did not contain userData member." }, heard);
		}
	}

	static string Sign(object text)
	{
		// Rebuilds the expected signature: HMAC-SHA256 of the text, the variables' string or an
		// empty one for GET, keyed with AppCenterService.privateKey, in lowercase hex, followed by
		// the public key.
		return " authorization=" + Convert.ToHexStringLower(HMACSHA256.HashData(Encoding.UTF8.GetBytes(AppCenterService.privateKey),
			Encoding.UTF8.GetBytes(text.ToString()))) + " x-public=halfpipe-public-key";
	}

	[Fact]
	public void AppCenterCallsArriveSignedWithTheirVariables()
	{
		using (Play play = new Play().Boot())
		{
			AppCenterService center = ServiceLocator.Instance.AppCenter;
			List<string> heard = new List<string>();
			// Each component tags its answers with its own name, so "missing 404 Not Found" shows
			// which call failed.
			Func<string, HttpServiceComponent> to = n => HttpServiceComponent.Create(n, r => heard.Add(n + " " + r), e => heard.Add(n + " " + e));
			AppCenterVariables post = new AppCenterVariables { { "name", "Zoe" } }, put = new AppCenterVariables { { "name", "Ugo" } };
			center.Post(to("post"), "players", post);
			center.Put(to("put"), "players", "p7", put);
			play.Run("wait 0.1");
			center.Get(to("get"), "players", "name", "Ugo");
			play.Run("wait 0.1");
			center.Delete(to("delete"), "players", "p7");
			play.Run("wait 0.1");
			// p7 was already deleted, so this second delete answers 404.
			center.Delete(to("missing"), "players", "p7");
			play.Run("wait 0.1");
			string printed = play.Output;
			Assert.Contains("POST /appcenter/players/POST" + Sign(post) + " " + post + "\n", printed);
			Assert.Contains("GET /appcenter/players/GET?search=Ugo&in=name" + Sign("") + "\n", printed);
			// The expected ts is read from put after the call, because Put writes it into that
			// variables object.
			Assert.Contains("get [{\"ts\":\"" + put.GetString("ts") + "\",\"name\":\"Ugo\",\"_id\":{\"$id\":\"p7\"}}]", heard);
			Assert.Contains("missing 404 Not Found", heard);
			// A component is gone once its call has answered.
			Assert.Null(GameObject.Find("post"));
		}
	}

	[Fact]
	public void StorageKeepsJsonAndReadsABadFileAsEmpty()
	{
		using (Play play = new Play().Boot())
		{
			IStorage save = StorageFactory.createPersistentData("save");
			save.JsonData.Add("coins", 5);
			save.Save();
			// A fresh storage with the same name reads back the saved value.
			Assert.Equal(5, StorageFactory.createPersistentData("save").JsonData.GetNumber("coins"));
			File.WriteAllText(Path.Combine(play.Data, "bad.json"), "not json");
			IStorage bad = StorageFactory.createPersistentData("bad", true);
			// A file that is not JSON fails to load and leaves an empty object.
			Assert.False(bad.Load());
			Assert.Equal("{}", bad.JsonData.ToString());
		}
	}

	[Fact]
	public void InsightsArePostedAndKeptWhenAPostFails()
	{
		using (Play play = new Play().Boot())
		{
			string url = Config.Instance.InsightsUrl;
			InsightsTracker insights = ServiceLocator.Instance.Insights;
			insights.TrackEvent(777, new JSONObject { { "k", "v" } }, 5);
			play.Run("wait 2.5");
			// Backslashes are stripped because the events arrive escaped inside the posted body;
			// uid is empty with no login.
			Assert.Contains("{\"id\":777,\"ts\":5,\"uid\":\"\",\"data\":{\"k\":\"v\"}}]", play.Printed().Replace("\\", ""));
			// Nothing listens on port 1, so this post fails and 778 is kept, to go out later with
			// 779.
			Config.Instance.InsightsUrl = "http://127.0.0.1:1";
			insights.TrackEvent(778);
			insights.SendEvent();
			play.Run("wait 0.1");
			Config.Instance.InsightsUrl = url;
			insights.TrackEvent(779);
			insights.SendEvent();
			// the library outlives a test, so its send loop may post again at any frame: wait for its next round
			play.Run("wait 2.5");
			string printed = play.Printed().Replace("\\", "");
			Assert.Contains("{\"id\":778,", printed);
			Assert.Contains("{\"id\":779,", printed);
		}
	}

	// A WAV header of that many seconds (Resources.Load takes an absolute path).
	static string Clip(Play play, string name, int seconds)
	{
		// A 44-byte header of spaces with the chunk names in place; offset 16 holds the fmt size
		// 16, 28 the byte rate 8000, and 40 the data size, so the length is data size over byte
		// rate, e.g. 40000 over 8000 is 5 seconds.
		byte[] wav = Encoding.ASCII.GetBytes("RIFF    WAVEfmt                     data    ");
		BitConverter.GetBytes(16).CopyTo(wav, 16);
		BitConverter.GetBytes(8000).CopyTo(wav, 28);
		BitConverter.GetBytes(8000 * seconds).CopyTo(wav, 40);
		File.WriteAllBytes(Path.Combine(play.Data, name + ".wav"), wav);
		return Path.Combine(play.Data, name);
	}

	[Fact]
	public void AudioPlaysStopsAndMutesEffectsAndMusic()
	{
		using (Play play = new Play().Boot())
		{
			AudioEngine audio = AudioEngine.Instance;
			string beep = Clip(play, "a", 1), boom = Clip(play, "b", 5), song = Clip(play, "c", 1);
			audio.PlaySound(beep);
			audio.PlaySound(boom);
			// Muting mutes every channel already playing as well as ones started while muted.
			audio.MuteSound = true;
			audio.PlaySound(boom);
			Assert.True(audio.fxChannel.TrueForAll(s => s.mute && s.isPlaying));
			audio.MuteSound = false;
			// Stopping by name stops every channel playing boom, while the 1-second beep runs on
			// until its end.
			audio.StopSound(boom);
			audio.Play(song, true, "music");
			play.Run("wait 0.1");
			Assert.False(audio.GetSound(boom));
			Assert.True(audio.GetSound(beep));
			play.Run("wait 1");
			// After the beep ends no effect channel remains, while the looping music still plays.
			Assert.Empty(audio.fxChannel);
			Assert.True(audio.music.isPlaying);
		}
	}

	// Its own account file (the harness's is shared by concurrent runs).
	[Fact]
	public void AppRequestGoesToAtMostFiftyFriends()
	{
		using (Play play = new Play(facebook: true))
		{
			play.Boot().Run("click BtnPlay", "click BtnFbLogin", "wait 2");
			bool? hasFriends = null;
			// The listener is added before the dispatch so the answer is not missed.
			play.Context.dispatcher.AddListener(FBEvent.FRIENDS_LIST_STATE, e => hasFriends = (bool)e.data);
			play.Dispatch(FBEvent.GET_FRIENDS_LIST_STATE);
			string me = null;
			play.Dispatch(FBEvent.API, new FacebookApiData("me", Facebook.HttpMethod.GET, r => me = r.Text));
			play.Run("wait 0.1");
			Assert.True(hasFriends);
			Assert.Contains("Alex", me);
			Func<string, int, string> ids = (f, n) => string.Join(",", Enumerable.Range(0, n).Select(k => string.Format(f, k)));
			string account = Environment.GetEnvironmentVariable("FACEBOOK_ACCOUNT");
			foreach (int friends in new[] { 30, 50 })
			{
				// A request goes to all friends, then invitable friends up to 50 in all: 30
				// friends add i0 to i19, 50 friends add none.
				File.WriteAllText(account, "{\"friends\":[" + ids("{{\"id\":\"f{0}\"}}", friends) + "],\"invitable_friends\":[" + ids("{{\"id\":\"i{0}\"}}", 30) + "]}");
				play.Dispatch(FBEvent.APP_REQUEST, new FacebookAppRequestData("Ride!", Facebook.OGActionType.Send, "", null));
				play.Run("wait 0.5");
				Assert.Contains("facebook: app request \"Ride!\" to " + ids("f{0}", friends) + (friends < 50 ? "," + ids("i{0}", 50 - friends) : "") + "\n", play.Printed());
			}
			// Without the friends permission, the request asks for it first.
			play.Dispatch(FBEvent.LOGOUT);
			// The login asks only for public_profile, so the request must ask for user_friends,
			// which the permissions then list.
			play.Dispatch(FBEvent.LOGIN, new FacebookLoginData("public_profile", null));
			play.Run("wait 0.1");
			play.Dispatch(FBEvent.APP_REQUEST, new FacebookAppRequestData("Ride!", Facebook.OGActionType.Send, "", null));
			play.Run("wait 0.5");
			play.Dispatch(FBEvent.API, new FacebookApiData("me/permissions", Facebook.HttpMethod.GET, r => me = r.Text));
			play.Run("wait 0.1");
			Assert.Contains("\"user_friends\"", me);
		}
	}

	// The tutorial on hand-built parts of the engine scene: the swipe, then the turn, whose click
	// scores once though a second click follows within the second.
	[Fact]
	public void TheTutorialTurnScoresOnce()
	{
		using (Play play = new Play().Boot())
		{
			GameObject engine = new GameObject("Engine"), rider = new GameObject("Rider"), combo = new GameObject("Combo");
			foreach (string path in new[] { "halfPipe/back", "background/EndSky" })
			{
				string[] names = path.Split('/');
				GameObject parent = new GameObject(names[0]), part = new GameObject(names[1]);
				parent.transform.parent = engine.transform;
				part.transform.parent = parent.transform;
				// Each path becomes a parent and child under Engine, the child carrying a
				// Renderer.
				part.AddComponent<Renderer>();
			}
			rider.AddComponent<Rigidbody2D>();
			PurplzScript purplz = rider.AddComponent<PurplzScript>();
			// The rider's script is disabled so only the engine acts on it.
			purplz.enabled = false;
			purplz.purplz = rider;
			combo.AddComponent<UILabel>();
			combo.AddComponent<Combo>();
			// Set before the engine component is added, so the tutorial is on when it starts.
			Engine.isFtu = true;
			Engine game = engine.AddComponent<Engine>();
			game.purplz = purplz;
			game.comboSprite = combo;
			game.scoreTxt = engine.AddComponent<UILabel>();
			game.FtuSwipe = new GameObject("FtuSwipe");
			game.FtuTurn = new GameObject("FtuTurn");
			// A swipe, then after 1.5 seconds two taps in quick succession; the score, padded to
			// three digits, shows a single point.
			play.Run("wait 1", "tap 10 10", "wait 1.5", "tap 10 10", "tap 10 10");
			Assert.Equal("001", game.scoreTxt.text);
		}
	}

	// The camera on a 1136 x 640 screen (half-height 5, half-width 8.875), with no dead zone: it holds
	// the rider at its anchor's edge of the view, so top left ends 8.875 to his right and 5 below him.
	[Fact]
	public void CameraFollowsFromItsAnchorPoint()
	{
		using (Play play = new Play().Boot())
		{
			CameraScript camera = Camera.main.gameObject.AddComponent<CameraScript>();
			camera.followObject = new GameObject("Rider");
			// Bounds of ±100 keep clamping out of these moves.
			camera.minPositionX = camera.minPositionY = -100;
			camera.maxPositionX = camera.maxPositionY = 100;
			var ends = new[] { (CameraScript.CameraAnchorPointType.TOP_LEFT, 8.875, -5.0), (CameraScript.CameraAnchorPointType.RIGHT, -8.875, 0.0),
				(CameraScript.CameraAnchorPointType.LEFT, 8.875, 0.0), (CameraScript.CameraAnchorPointType.BOTTOM, 0.0, 5.0),
				(CameraScript.CameraAnchorPointType.BOTTOM_RIGHT, -8.875, 5.0) };
			foreach (var (anchor, x, y) in ends)
			{
				camera.anchorPoint = anchor;
				// The camera restarts at the rider's position for each anchor, and 0.05 seconds is
				// enough for it to settle.
				camera.transform.position = new Vector3(0, 0, 0);
				play.Run("wait 0.05");
				Assert.Equal(x, camera.transform.position.x, 3);
				Assert.Equal(y, camera.transform.position.y, 3);
			}
		}
	}

	// The engine scene's parts, disabled: only the messages sent run.
	[Fact]
	public void EngineShowsComboShakesAndEndsTheRound()
	{
		// The engine is disabled and the combo hidden, so only the sent messages change them.
		using (Play play = new Play().Boot().Run("click BtnPlay"))
		{
			GameObject engine = new GameObject("Engine"), combo = new GameObject("Combo");
			UILabel label = combo.AddComponent<UILabel>();
			combo.AddComponent<Combo>();
			combo.SetActive(false);
			Engine game = engine.AddComponent<Engine>();
			game.enabled = false;
			game.comboSprite = combo;
			game.scoreTxt = engine.AddComponent<UILabel>();
			engine.SendMessage("onTurn");
			engine.SendMessage("onTurn");
			Assert.True(combo.activeSelf);
			Assert.Equal("x2", label.text);
			// Two turns show the combo at x2 and the score at 004.
			Assert.Equal("004", game.scoreTxt.text);

			Transform camera = Camera.main.transform;
			// CameraShake starts disabled; shake enables it, moves the camera, then after about
			// half a second puts it back and disables itself.
			camera.gameObject.AddComponent<CameraShake>().enabled = false;
			Vector3 origin = camera.localPosition;
			engine.AddComponent<PurplzScript>().enabled = false;
			engine.SendMessage("shake");
			play.Run("wait 0.1");
			Assert.NotEqual(origin, camera.localPosition);
			play.Run("wait 0.5");
			Assert.Equal(origin, camera.localPosition);
			Assert.False(camera.GetComponent<CameraShake>().enabled);

			GameObject view = new GameObject("GameView");
			// A GameView under Navigation gives endGame a view to end; the best-score view then
			// shows the engine's 4 and the engine object is destroyed.
			view.transform.parent = GameObject.Find("Navigation").transform;
			view.AddComponent<GameView>();
			engine.SendMessage("endGame");
			play.Run("wait 1");
			Assert.Contains("    BestScoreLabel \"4\"\n", play.Screen);
			Assert.True(engine == null);
		}
	}
}
