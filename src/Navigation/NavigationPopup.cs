/*
 * On Awake, tints this object's own sprite with the configured popup color.
 */
using UnityEngine;

namespace Navigation
{
	public class NavigationPopup : MonoBehaviour
	{
		protected UISprite background;
		
		void Awake()
		{
			background = GetComponent<UISprite>();
			background.color = NavigationConfig.Instance.PopupColor;
		}
	}
}
