/*
 * A two-state toggle built from four named children: an ON sprite and label and an OFF sprite and
 * label, and State shows exactly one pair. Clicking the child "Background" flips State; Awake
 * subscribes and OnDestroy unsubscribes.
 */
using UnityEngine;
using Branono;

namespace Navigation
{
	public class CheckBox : MonoBehaviour
	{
		protected UISprite background;
		
		protected UISprite btnON;
		protected UILabel  labelON;
		
		protected UISprite btnOFF;
		protected UILabel  labelOFF;
		
		protected bool state;
		
		/// <summary>
		/// Every looked-up child name must exist, or GetComponent is called on null and throws.
		/// </summary>
		void Awake()
		{
			background = transform.FindChild("Background").GetComponent<UISprite>();
			
			btnON = transform.FindChild("BackgroundBtnON").GetComponent<UISprite>();
			labelON = transform.FindChild("LabelON").GetComponent<UILabel>();
			
			btnOFF = transform.FindChild("BackgroundBtnOFF").GetComponent<UISprite>();
			labelOFF = transform.FindChild("LabelOFF").GetComponent<UILabel>();
			
			UIEventListener.Get(background.gameObject).onClick += onClick;
		}
		
		void OnDestroy()
		{
			UIEventListener.Get(background.gameObject).onClick -= onClick;
		}
		
		private void onClick (GameObject go)
		{
			State = !state;
		}
		
		/// <summary>
		/// Until State is first assigned, the children keep the activation the scene gave them,
		/// even though state starts false.
		/// </summary>
		public bool State
		{
			get { return state; }
			set 
			{ 
				state = value;
				
				NGUITools.SetActive(btnON.gameObject, state);
				NGUITools.SetActive(labelON.gameObject, state);
				
				NGUITools.SetActive(btnOFF.gameObject, !state);
				NGUITools.SetActive(labelOFF.gameObject, !state);
			}
		}
	}
}
