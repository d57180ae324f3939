/*
 * Recolors a Facebook button on hover and press using the configured normal and hover colors. The
 * handlers are attached in Awake and detached in OnDestroy, which also destroys the button.
 */
using UnityEngine;

namespace Navigation
{
	public class FacebookConnect : MonoBehaviour 
	{
		private UISprite facebookBackground;
		public GameObject FacebookButton;
		
		void Awake() 
		{
			facebookBackground = FacebookButton.GetComponent<UISprite>();
			
			UIEventListener.Get(FacebookButton).onHover += changeFacebookButtonState;
			UIEventListener.Get(FacebookButton).onPress += changeFacebookButtonState;
		}
		
		void OnDestroy()
		{	
			UIEventListener.Get(FacebookButton).onHover -= changeFacebookButtonState;
			UIEventListener.Get(FacebookButton).onPress -= changeFacebookButtonState;
			
			Destroy(FacebookButton);
		}
		
		/// <summary>
		/// state is true on hover-enter or press-down and false on leave or release.
		/// </summary>
		private void changeFacebookButtonState (GameObject go, bool state)
		{
			facebookBackground.color = state ? 	NavigationConfig.Instance.FacebookHoverColor : 
												NavigationConfig.Instance.FacebookNormalColor;
		}
	}
}
