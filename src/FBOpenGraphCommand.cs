/*
 * Publishes an Open Graph action from the event's FacebookOpenGraphData. It checks the permission
 * list first, requests a login for publish_actions when that permission is missing, and records
 * the outcome in user.GrantPublishActions before posting the action. On an error it registers
 * itself as the native confirm view's delegate. Confirming reruns Execute, and cancelling only
 * unregisters.
 */
using UnityEngine;

using strange.extensions.command.impl;

using Branono.Services;
using Branono.Utils;
using Branono.Views;

using Facebook;

public class FBOpenGraphCommand : EventCommand, IConfirmViewDelegate 
{
	[Inject]
	public IFacebookAdapter facebook { get; set; }

	[Inject]
	public INativeUI nativeUI { get; set; }

	[Inject]
	public IUser user { get; set; }

	private FacebookOpenGraphData openGraphData;
	
	public FBOpenGraphCommand()
	{
	}
	
	public override void Execute()
	{
		this.openGraphData = this.evt.data as FacebookOpenGraphData;
		this.RequestPermissions();
	}
	
	private void RequestPermissions()
	{
		this.facebook.Api(new FacebookApiData("/me/permissions", Facebook.HttpMethod.GET,
		                                              this.OnRequestPermissionsDone));
	}
	
	private void OnRequestPermissionsDone(FBResult result)
	{
		Debug.Log(result.Text);
		
		if (!FacebookUtils.CheckForGrantedPermission(result, "publish_actions"))
		{
			this.user.GrantPublishActions = false;
			dispatcher.Dispatch(FBEvent.LOGIN, new FacebookLoginData("publish_actions", 
			        (loginResult) => {
				this.SendOpenGraph();
			}));
		}
		else
		{
			this.user.GrantPublishActions = true;
			this.SendOpenGraph();
		}
	}

	private void SendOpenGraph()
	{
		this.openGraphData.Callback = OpenGraphComplete;
		this.facebook.Api(this.openGraphData);
	}

	protected void OpenGraphComplete (FBResult result)
	{
		if(result.Error != null){
			this.nativeUI.ConfirmViewDelegate = this;
		}else if(result.Text != null){
			
		}
	}

	public void ConfirmViewDidConfirm()
	{
		this.nativeUI.ConfirmViewDelegate = null;
		// Execute reads evt.data again, so the retry relies on the event data still being set.
		this.Execute();
	}

	public void ConfirmViewDidCancel()
	{
		this.nativeUI.ConfirmViewDelegate = null;	
	}
}
