/*
 * The rate prompt on Android: calls go on to the studio's Java RatePopup, made with this object's
 * name; its Did... methods are the device's answers and go on to the delegate.
 */
using UnityEngine;

namespace Branono.Views
{
	/// <summary>
	/// The Did... methods take no arguments and do nothing when Delegate is null, so an answer that
	/// arrives with no delegate set is dropped.
	/// </summary>
	public class RatePopupAndroid : MonoBehaviour, IRatePopup
	{
		private AndroidJavaObject ratePopup;

		public IRatePopupDelegate Delegate { get; set; }

		void Awake()
		{
			// The object's name is read once, here. A later rename is not passed on to the Java
			// side.
			ratePopup = new AndroidJavaObject("com.branono.services.rate.RatePopup", gameObject.name);
		}

		public void SetAppId(string appId)
		{
			ratePopup.Call("setAppId", appId);
		}

		public void SetCustomAlertTitle(string title)
		{
			ratePopup.Call("setCustomAlertTitle", title);
		}

		public void SetCustomAlertMessage(string message)
		{
			ratePopup.Call("setCustomAlertMessage", message);
		}

		public void SetCustomAlertTexts(string title, string message, string cancelTitle, string rateTitle, string rateLaterTitle)
		{
			// All five texts go to Java together, in this order.
			ratePopup.Call("setCustomAlertTexts", title, message, cancelTitle, rateTitle, rateLaterTitle);
		}

		public void ForceShowPrompt(bool displayRateLaterButton)
		{
			// The flag tells the prompt whether to include the rate later button.
			ratePopup.Call("forceShowPrompt", displayRateLaterButton);
		}

		public void SetDebug(bool debug)
		{
			ratePopup.Call("setDebug", debug);
		}

		public void RateApp()
		{
			ratePopup.Call("rateApp");
		}

		public void CloseRateView()
		{
			ratePopup.Call("closeRateView");
		}

		public void UseInAppRateView(bool value)
		{
			ratePopup.Call("useInAppRateView", value);
		}

		public void DidDisplayAlert()
		{
			// Each Did... method forwards to the delegate method of the same name.
			Delegate?.DidDisplayAlert();
		}

		public void DidDeclineToRate()
		{
			Delegate?.DidDeclineToRate();
		}

		public void DidOptToRate()
		{
			Delegate?.DidOptToRate();
		}

		public void DidOptToRemindLater()
		{
			Delegate?.DidOptToRemindLater();
		}
	}
}
