/*
 * Reports through FRIENDS_LIST_STATE whether a friend list has been loaded, that is, whether
 * user.Friends is not null.
 */
using UnityEngine;
using Facebook;
using strange.extensions.command.impl;


public class FBGetFriendsListStateCommand : EventCommand 
{
	[Inject]
	public IUser user { get; set; }


	public FBGetFriendsListStateCommand()
	{
	}
	
	public override void Execute()
	{
		dispatcher.Dispatch(FBEvent.FRIENDS_LIST_STATE, user.Friends != null);
	}
}
