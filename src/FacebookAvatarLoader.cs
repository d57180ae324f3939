/*
 * A UITexture that downloads a Facebook Graph profile picture of the given square size and assigns
 * it once the request finishes.
 */
using UnityEngine;
using System.Collections;

public class FacebookAvatarLoader : UITexture 
{	
	public void Load (string id, int size = 100)
	{
		WWW www = new WWW("https://graph.facebook.com/" + id + "/picture?width=" + size + "&height=" + size);
		
		// Each call starts its own download and none is cancelled, so the last one to finish sets
		// the texture.
		StartCoroutine(LoadAvatar(www));
	}
	
	private IEnumerator LoadAvatar(WWW www)
	{
		yield return www;
		
		this.mainTexture = www.texture;
	}
}
