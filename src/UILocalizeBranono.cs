/*
 * Localizes an NGUI widget by looking up its key in the localization service. The result goes to a
 * label's text, to the default text of the input that owns the label, or to a sprite's name. With
 * no key set, the label's current text becomes the key. Start runs the first lookup, and OnEnable
 * repeats it only after Start has run.
 */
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
			UILabel label = this.GetComponent<UILabel> ();
			if (label != null) {
				this.key = label.text;
			}
		}
		
		if (!string.IsNullOrEmpty (this.key)) {
			this.value = ServiceLocator.Instance.Localization.Get (key);
		}
	}
	
	public string value {
		set {
			
			// A null or empty result leaves the widget unchanged.
			if (!string.IsNullOrEmpty (value)) {
				UIWidget widget = this.GetComponent<UIWidget> ();
				UILabel label = widget as UILabel;
				UISprite sprite = widget as UISprite;
				
				if (label != null) {
					UIInput input = NGUITools.FindInParents<UIInput> (label.gameObject);
					if (input != null && input.label == label) {
						input.defaultText = value;
					} else {
						label.text = value;
					}
				} else if (sprite != null) {
					sprite.spriteName = value;
					sprite.MakePixelPerfect ();
				}
			}
		}
	}

}
