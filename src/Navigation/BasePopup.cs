/*
 * On Awake, tints the child sprite named "Background" with the configured popup color; that child
 * must exist.
 */
using UnityEngine;

namespace Navigation
{
	public class BasePopup : MonoBehaviour
	{
		void Awake()
		{
			UISprite bgPopup = transform.FindChild("Background").GetComponent<UISprite>();
			bgPopup.color = NavigationConfig.Instance.PopupColor;
		}
	}
}
