/*
 * Holds a one-shot HTTP callback. The first success or error is forwarded to Command if one is
 * set, then Command is cleared and the component's GameObject destroyed, so each instance answers
 * one request.
 */
using UnityEngine;

public class HttpServiceDelegateComponent : MonoBehaviour, Branono.IHttpServiceDelegate {

	public HttpServiceDelegateComponent ()
	{
	}
	
	public IHttpServiceDelegateComponent Command 
	{
		get;
		set;
	}
	
	public void OnSuccessH(object result)
	{
		if(Command != null)
		{
			Command.OnSuccessH(result);
		}
		
		Command = null;
		
		Destroy(gameObject);
	}
	
	public void OnErrorH(string error)
	{
		if(Command != null)
		{
			Command.OnErrorH(error);
		}
		
		Command = null;
		
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Reads and writes the owning GameObject's name.
	/// </summary>
	public string Name
	{
		get{ return gameObject.name; }
		set { gameObject.name = value; }
	}
}
