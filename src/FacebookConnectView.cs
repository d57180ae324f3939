/*
 * A view holding only a login button, whose click dispatches FBEvent.LOGIN; Remove detaches the
 * handler and destroys the button.
 */
using UnityEngine;

public class FacebookConnectView : Navigation.BasicView 
{
	public GameObject BtnFbLogin;
	
	public override void Initialize ()
	{
		UIEventListener.Get(BtnFbLogin).onClick += onFbLogin;
	}
	
	public override void Remove()
	{
		UIEventListener.Get(BtnFbLogin).onClick -= onFbLogin;
		
		Destroy(BtnFbLogin);
	}
	
	private void onFbLogin (GameObject go)
    {
        dispatcher.Dispatch(FBEvent.LOGIN);
    }
}
