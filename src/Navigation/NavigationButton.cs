/*
 * Applies the configured button colors to a navigation button and swaps the background between
 * pressed and normal on press or hover. Awake caches the optional "Label" child and the required
 * "Background" child; Start applies the colors and subscribes, and OnDestroy unsubscribes.
 */
using UnityEngine;

namespace Navigation
{
	public class NavigationButton : MonoBehaviour
	{
		protected UILabel label;
		protected UISprite background;
		
		protected UIButton button;
		
		void Awake()
		{
			// The label child is optional, so later steps test label before using it.
			if(transform.FindChild("Label"))
			{	
				label = transform.FindChild("Label").GetComponent<UILabel>();
			}
						
			background = transform.FindChild("Background").GetComponent<UISprite>();
			button = GetComponent<UIButton>();
		}
		
		void Start()
		{
			if(label)
			{	
				label.color = NavigationConfig.Instance.ButtonsLabelColor;
			}
			
			background.color = NavigationConfig.Instance.ButtonsNormalColor;
			
			// The handlers go on the Background child's GameObject, not on this object.
			UIEventListener.Get(background.gameObject).onPress += changeButtonState;
			UIEventListener.Get(background.gameObject).onHover += changeButtonState;
		}
		
		void OnDestroy()
		{
			UIEventListener.Get(background.gameObject).onPress -= changeButtonState;
			UIEventListener.Get(background.gameObject).onHover -= changeButtonState;
		}
		
		/// <summary>
		/// Hover and press share this handler, so hovering also shows the pressed color; the label
		/// color is reapplied each time.
		/// </summary>
		protected void changeButtonState (GameObject go, bool state)
		{
			if(label)
			{	
				label.color = NavigationConfig.Instance.ButtonsLabelColor;
			}
			
			background.color = state ? 	NavigationConfig.Instance.ButtonsPressedColor : 
										NavigationConfig.Instance.ButtonsNormalColor;
		}
	}
}
