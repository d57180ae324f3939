/*
 * Fetches the Facebook profile, stores it in user.Me, then asks the ranking service for that
 * user's score. The ranking reply comes through a new HttpServiceDelegateComponent game object,
 * which forwards it to this command's OnSuccessH and OnErrorH. If the server score is at least the
 * local best, it replaces the local best; otherwise the local best is uploaded.
 */
using Branono;
using UnityEngine;
using Facebook;
using strange.extensions.command.impl;
using Boomlagoon.JSON;
using Branono.Services;

public class FBGetMeCommand : EventCommand, IHttpServiceDelegateComponent
{
	[Inject]
	public IUser user { get; set; }

	public FBGetMeCommand()
	{
	}
	
	public override void Execute()
	{
		FacebookApiData apiData = new FacebookApiData("me?fields=id,first_name,picture", 
		                                              HttpMethod.GET, this.onMeCallback);
		
		dispatcher.Dispatch(FBEvent.API, apiData);
	}
	
	private void onMeCallback(FBResult result)
	{
		if((result.Text != string.Empty) && (result.Text != null))
		{
			user.Me = JSONObject.Parse(result.Text);
			var delete_responsibility = new GameObject("FBGetMeCommandDelegateComponent");
			HttpServiceDelegateComponent httpDelegateComponent = delete_responsibility.AddComponent<HttpServiceDelegateComponent>();
			httpDelegateComponent.Command = this;
			ServiceLocator.Instance.AppCenter.Get(httpDelegateComponent, "ranking", "uid", user.Me.GetString("id"));
		}
		else
		{
			Debug.Log("Me Error !!");
			Debug.Log(result.Error);
		}
	}

	public void OnSuccessH (System.Object result)
	{
		string str = (string)result;		
		Debug.Log(str);
		
		JSONArray array = JSONArray.Parse(str);
		// Example: a server score of 120 against a local best of 100 sets the best to 120. A
		// server score of 80 triggers SEND_BEST_SCORE, and so does an empty array.
		if (array.Length > 0 && double.Parse(array[0].Obj.GetString("score")) >= user.BestScore)
		{
			user.BestScore = int.Parse(array[0].Obj.GetString("score"));
		}
		else
		{
			dispatcher.Dispatch(RankingEvent.SEND_BEST_SCORE);
		}
	}
	
	public void OnErrorH (string error)
	{
		Debug.Log("Get My Score Error");
		Debug.Log(error);
	}
	
	/// <summary>
	/// Fixed name for this delegate; the setter ignores any value.
	/// </summary>
	public new string Name{
		get {
			return "FBGetMeCommand";
		}
		set {
			
		}
	}
}
