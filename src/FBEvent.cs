/// <summary>
/// Facebook event keys, explicitly int-backed, numbered in declaration order from zero.
/// </summary>
public enum FBEvent : int
{
	INIT = 0,
	LOGIN,
	LOGOUT,
	API,
	OG,
	APP_REQUEST,
	GET_ME,
	GET_GRANTED_PERMS,
	GET_FRIENDS,
	FRIENDS_LIST_READY,
	IS_LOGGED_IN,
	LOGGIN_ERROR,
	GET_FRIENDS_LIST_STATE,
	FRIENDS_LIST_STATE
}
