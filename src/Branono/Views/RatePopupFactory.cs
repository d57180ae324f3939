/*
 * Makes the rate popup: the Android one, on its own object named RatePopup kept across scenes
 * (the one already there when there is one).
 */
using UnityEngine;

namespace Branono.Views
{
	public class RatePopupFactory
	{
		public static IRatePopup createRatePopup()
		{
			GameObject go = GameObject.Find("RatePopup");
			if (go == null)
			{
				go = new GameObject("RatePopup");
				Object.DontDestroyOnLoad(go);
				return go.AddComponent<RatePopupAndroid>();
			}
			return go.GetComponent<RatePopupAndroid>();
		}
	}
}
