/*
 * The engine scene's combo display: setCombo shows the combo on its object's label and shows it.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class Combo : MonoBehaviour
{
	public void setCombo(int combo)
	{
		GetComponent<UILabel>().text = "x" + combo;
		gameObject.SetActive(true);
	}
}
