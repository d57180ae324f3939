/*
 * Makes the native dialogs: the Android ones, on their own object named NativeUI kept across
 * scenes (the one already there when there is one).
 */
using UnityEngine;

namespace Branono.Views
{
	public class NativeUIFactory
	{
		public static INativeUI createAlertViewUtils()
		{
			GameObject go = GameObject.Find("NativeUI");
			if (go == null)
			{
				go = new GameObject("NativeUI");
				Object.DontDestroyOnLoad(go);
				return go.AddComponent<NativeUIAndroid>();
			}
			return go.GetComponent<NativeUIAndroid>();
		}
	}
}
