// Stand-in for the device behind AndroidJavaObject: answers the studio's Java classes from this machine, prints what the device would show and answers back through UnitySendMessage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		const string Store = "BranonoLibrary_InAppPurchase";
		readonly string className, answerTo;
		readonly Dictionary<string, string> texts = new Dictionary<string, string>();
		JsonObject kept;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			// The arguments would go to the Java constructor; here only the first, as a string, is
			// kept as the object that replies are sent to.
			answerTo = args.Length > 0 ? args[0] as string : null;
		}

		public void Call(string methodName, params object[] args) { Answer(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return (T)Answer(methodName, args); }

		static void Print(string line) { Console.Out.WriteLine(line); }

		/// <summary>
		/// Calls are answered from this fixed table rather than run on a Java object.
		/// </summary>
		object Answer(string method, object[] a)
		{
			switch (className.Replace("com.branono.services.", "") + "." + method)
			{
				case "deviceinfos.DeviceInfos.getLocale":
					string locale = CultureInfo.CurrentCulture.Name.Replace('-', '_');
					return locale == "" ? "en_US" : locale;
				case "deviceinfos.DeviceInfos.getUserAgent":
					return "Dalvik/2.1.0 (Linux; U; Android 14; " + SystemInfo.deviceModel + ")";
				case "deviceinfos.DeviceInfos.getConnectionType": return 3;
				case "deviceinfos.DeviceInfos.isAppInstalled": return false;
				case "deviceinfos.DeviceInfos.checkInstallReferrer": return 0;
				case "deviceinfos.DeviceInfos.isBranonoReachable":
				case "deviceinfos.DeviceInfos.isFacebookReachable":
				case "deviceinfos.DeviceInfos.isGoogleReachable": return true;
				case "deviceinfos.DeviceInfos.getDeviceDefaultOrientation": return 1;

				case "inapp.UnityBindings.initialize":
					PlayerLoop.UnitySendMessage(Store, "OnInitializationSucceeded", "");
					return null;
				case "inapp.UnityBindings.getProductsInformations":
					// The stand-in store has no catalogue: each product comes back with its id only.
					var products = ((string[])a[0]).Select(sku => new { productId = sku, title = sku, description = "", price = "", price_amount_micros = 0, price_currency_code = "" });
					PlayerLoop.UnitySendMessage(Store, "OnProductsInformations", JsonSerializer.Serialize(products, PlayerPrefs.Readable));
					return null;
				case "inapp.UnityBindings.purchase":
					Print("store: purchase " + a[0] + " (answered unpaid)");
					PlayerLoop.UnitySendMessage(Store, "OnPurchaseFailed", (string)a[0]);
					return null;
				case "inapp.UnityBindings.consume":
					PlayerLoop.UnitySendMessage(Store, "OnConsumeFailed", (string)a[0]);
					return null;

				case "notification.UnityBindings.setString":
				case "notification.UnityBindings.setInteger":
				case "notification.UnityBindings.setDate":
					Kept()["params"][(string)a[0]] = JsonValue.Create(a[1]);
					Keep();
					return null;
				case "notification.UnityBindings.subscribeChannel":
					var channels = Kept()["channels"].AsArray();
					if (!channels.Any(c => (string)c == (string)a[0])) channels.Add((string)a[0]);
					Keep();
					return null;
				case "notification.UnityBindings.save":
					Print("notifications saved: " + Kept().ToJsonString(PlayerPrefs.Readable));
					return null;
				case "notification.UnityBindings.sendNotificationWhereStringParamEqualsTo":
					Print("push to " + a[0] + "=" + a[1] + ": " + a[2] + " (" + a[3] + ")");
					return null;
				case "notification.UnityBindings.scheduleLocalNotification":
					Print(FormattableString.Invariant($"local notification {a[0]} at {a[4]} every {a[5]}: {a[1]}: {a[2]} ({a[3]})"));
					return null;
				case "notification.UnityBindings.scheduleBadgeNumberUpdate":
					Print(FormattableString.Invariant($"badge {a[0]} set to {a[1]} at {a[2]} every {a[3]}"));
					return null;
				case "notification.UnityBindings.cancelLocalNotification":
					Print("local notification " + a[0] + " cancelled");
					return null;

				case "rate.RatePopup.setAppId": texts["appId"] = (string)a[0]; return null;
				case "rate.RatePopup.setCustomAlertTitle": texts["title"] = (string)a[0]; return null;
				case "rate.RatePopup.setCustomAlertMessage": texts["message"] = (string)a[0]; return null;
				case "rate.RatePopup.setCustomAlertTexts":
					string[] keys = { "title", "message", "cancel", "rate", "later" };
					for (int i = 0; i < keys.Length; i++) texts[keys[i]] = (string)a[i];
					return null;
				case "rate.RatePopup.setDebug":
				case "rate.RatePopup.useInAppRateView":
					texts[method] = a[0].ToString();
					return null;
				case "rate.RatePopup.forceShowPrompt":
					bool later = (bool)a[0];
					Print("rate dialog: " + Text("title") + " / " + Text("message") + " [" + Text("cancel") + "] [" + Text("rate") + "]" + (later ? " [" + Text("later") + "]" : ""));
					Print("answer: message " + answerTo + " DidOptToRate|DidDeclineToRate" + (later ? "|DidOptToRemindLater" : ""));
					PlayerLoop.UnitySendMessage(answerTo, "DidDisplayAlert", "");
					return null;
				case "rate.RatePopup.rateApp":
					Print("open url: market://details?id=" + Text("appId"));
					return null;
				case "rate.RatePopup.closeRateView":
					Print("rate view closed");
					return null;

				case "nativeui.AlertViewUtils.showAlertView":
					Print("alert: " + a[0] + " / " + a[1] + " [" + a[2] + "]");
					Print("answer: message " + answerTo + " AlertViewDidDismiss");
					return null;
				case "nativeui.AlertViewUtils.showConfirmView":
					Print("confirm: " + a[0] + " / " + a[1] + " [" + a[2] + "] [" + a[3] + "]");
					Print("answer: message " + answerTo + " ConfirmViewDidConfirm|ConfirmViewDidCancel");
					return null;
				case "nativeui.AlertViewUtils.showSpinner":
					Print("spinner " + a[0] + " shown");
					return null;
				case "nativeui.AlertViewUtils.hideSpinner":
					Print("spinner " + a[0] + " hidden");
					return null;
			}
			// Unity would throw an AndroidJavaException for a missing method; here it is a plain
			// Exception carrying the Java error's name.
			throw new Exception("java.lang.NoSuchMethodError: " + className + "." + method);
		}

		string Text(string key)
		{
			string text;
			return texts.TryGetValue(key, out text) ? text : "";
		}

		// The notification parameters and channels, which the device keeps across runs (read at each
		// call: a restart may move the data folder while the SDK's objects live on).
		static string KeptFile { get { return Path.Combine(Application.persistentDataPath, "device-notifications.json"); } }

		JsonObject Kept()
		{
			return kept = File.Exists(KeptFile) ? JsonNode.Parse(File.ReadAllText(KeptFile)).AsObject() : new JsonObject { ["params"] = new JsonObject(), ["channels"] = new JsonArray() };
		}

		void Keep() { File.WriteAllText(KeptFile, kept.ToJsonString(PlayerPrefs.Readable)); }
	}
}
