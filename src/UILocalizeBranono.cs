using System;
using UnityEngine;
using Branono;

[ExecuteInEditMode]
[RequireComponent(typeof(UIWidget))]
[AddComponentMenu("Branono/NGUI/UI/Localize")]
public class UILocalizeBranono : MonoBehaviour
{
	public String key;
	private bool mStarted;

	void OnEnable ()
	{
		if (this.mStarted) {
			this.OnLocalize ();
		}
	}
	
	void Start ()
	{
		this.mStarted = true;
		this.OnLocalize ();
	}
	
	void OnLocalize ()
	{
		if (string.IsNullOrEmpty (this.key)) {
			UILabel component = this.GetComponent<UILabel> ();
			if (component != null) {
				this.key = component.text;
			}
		}
		
		if (!string.IsNullOrEmpty (this.key)) {
			this.value = ServiceLocator.Instance.Localization.Get (key);
		}
	}
	
	public string value {
		set {
			
			if (!string.IsNullOrEmpty (value)) {
				UIWidget component = this.GetComponent<UIWidget> ();
				UILabel uILabel = component as UILabel;
				UISprite uISprite = component as UISprite;
				
				if (uILabel != null) {
					UIInput component2 = NGUITools.FindInParents<UIInput> (uILabel.gameObject);
					if (component2 != null && component2.label == uILabel) {
						component2.defaultText = value;
					} else {
						uILabel.text = value;
					}
				} else if (uISprite != null) {
					uISprite.spriteName = value;
					uISprite.MakePixelPerfect ();
				}
			}
		}
	}

}
