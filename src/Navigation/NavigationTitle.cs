/*
 * On Awake, colors this object's label with the configured title color.
 */
using UnityEngine;

namespace Navigation
{
	public class NavigationTitle : MonoBehaviour
	{		
		void Awake()
		{
			UILabel label = GetComponent<UILabel>();
			label.color = NavigationConfig.Instance.TitleColor;
		}
	}
}
