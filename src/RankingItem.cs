/*
 * Shows one ranking row. Build writes a shortened name and the score into the label and downloads
 * the avatar if a picture URL is given; Reset stops that download and clears the row, and Show and
 * Hide toggle the GameObject. Awake needs children named "Avatar" and "Label".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankingItem : MonoBehaviour
{
	private WWW www;
	
	private UITexture avatar;
	private UILabel label;
	
	void Awake()
	{
		avatar = transform.FindChild("Avatar").GetComponent<UITexture>();
		label = transform.FindChild("Label").GetComponent<UILabel>();
	}
	
	public void Build(RankingVO vo)
	{
		// Names over nine characters keep the first nine plus "...", e.g. "ABCDEFGHIJK" becomes
		// "ABCDEFGHI...".
		string name = vo.Name.Length > 9 ? vo.Name.Substring(0,9) + "..." : vo.Name;
		label.text = name + "\n" + vo.Score;
		
		if(vo.Picture != string.Empty)
		{
			www = new WWW (vo.Picture);
			// Started by name so Reset can stop it with StopCoroutine(string), which only matches
			// coroutines started that way.
			StartCoroutine("LoadAvatar", www);
		}
	}
	
	public void Reset()
	{
		// www stays set after a download, so this runs for any row that has ever started loading
		// an avatar.
		if(www != null)
			StopCoroutine("LoadAvatar");
			
		label.text = string.Empty;
		avatar.mainTexture = null;
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	private IEnumerator LoadAvatar(WWW www)
	{
		yield return www;
		
		avatar.mainTexture = www.texture;
	}
}
