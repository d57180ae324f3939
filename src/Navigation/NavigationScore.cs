/*
 * On Awake, colors this object's label with the configured score color.
 */
using UnityEngine;

namespace Navigation
{
	public class NavigationScore : MonoBehaviour
	{		
		void Awake()
		{
			UILabel label = GetComponent<UILabel>();
			label.color = NavigationConfig.Instance.ScoreColor;
		}
	}
}
