// Stand-in for the Facebook SDK for Unity (FB, FBResult, FBSettings, namespace Facebook): a sign-in service that answers
// from the account file the user writes (env FACEBOOK_ACCOUNT, else facebook-account.json) and keeps its login in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using Boomlagoon.JSON;
using Facebook;
using UnityEngine;

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void FacebookDelegate(FBResult result);
	public enum HttpMethod { GET, POST, DELETE }
	public enum OGActionType { Send, AskFor }
}

public class FBResult
{
	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }
	public string Error { get; private set; }
}

public static class FBSettings
{
	/// <summary>
	/// A fixed id here; the SDK reads the app id chosen in the project's Facebook settings.
	/// </summary>
	public static string AppId { get { return "100000000000001"; } }
}

// Answers come at the next frame, as the native SDK's callbacks do.
public static class FB
{
	public const string GraphUrl = "https://graph.facebook.com/";
	private static List<string> scopes = new List<string>();
	private static int lastId;

	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; }
	public static string AccessToken { get; private set; }

	// The account file read afresh, null when there is none.
	private static JSONObject Account()
	{
		string path = Environment.GetEnvironmentVariable("FACEBOOK_ACCOUNT") ?? "facebook-account.json";
		return File.Exists(path) ? JSONObject.Parse(File.ReadAllText(path)) : null;
	}

	// The Graph's picture endpoint (https://graph.facebook.com/{id}/picture): the address the account file
	// gives as the picture of that id, the player's or a friend's; "" when it holds none, so the request fails.
	public static string PictureAddress(string graphUrl)
	{
		string id = graphUrl.Substring(GraphUrl.Length).Split('/')[0];
		JSONObject account = Account();
		if (account == null)
			return "";
		if (account.GetString("id") == id)
			return account.GetString("picture");
		foreach (string list in new[] { "friends", "invitable_friends" })
		{
			foreach (JSONValue friend in account.GetArray(list) ?? new JSONArray())
			{
				if (friend.Obj.GetString("id") == id)
					return friend.Obj.GetString("picture");
			}
		}
		return "";
	}

	private static void Answer(FacebookDelegate callback, string text, string error = null)
	{
		if (callback != null)
			PlayerLoop.Post(() => callback(new FBResult(text, error)));
	}

	// Logs the account in with these scopes added to those granted, and keeps the login.
	private static void Grant(JSONObject account, string token, string scope)
	{
		IsLoggedIn = true;
		UserId = account.GetString("id");
		AccessToken = token;
		foreach (string s in scope.Split(','))
		{
			if (s.Trim() != "" && !scopes.Contains(s.Trim()))
				scopes.Add(s.Trim());
		}
		PlayerPrefs.SetString("fb_token", token);
		PlayerPrefs.SetString("fb_scopes", string.Join(",", scopes));
	}

	public static void Init(InitDelegate onInitComplete)
	{
		IsInitialized = true;
		IsLoggedIn = false;
		UserId = AccessToken = "";
		scopes.Clear();
		JSONObject account = Account();
		string token = PlayerPrefs.GetString("fb_token");
		if (token != "" && account != null)
			Grant(account, token, PlayerPrefs.GetString("fb_scopes"));
		if (onInitComplete != null)
			PlayerLoop.Post(() => onInitComplete());
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		JSONObject account = Account();
		if (account == null)
		{
			Console.WriteLine("facebook: login failed, no account file");
			Answer(callback, "{\"is_logged_in\":false}", "no Facebook account");
			return;
		}
		// No login dialog is shown and nothing can be declined: an account file logs in at once,
		// and a second login keeps the current token.
		Grant(account, IsLoggedIn ? AccessToken : Guid.NewGuid().ToString("N"), scope);
		Answer(callback, new JSONObject { {"is_logged_in", true}, {"user_id", UserId}, {"access_token", AccessToken} }.ToString());
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		UserId = AccessToken = "";
		scopes.Clear();
		PlayerPrefs.SetString("fb_token", "");
		PlayerPrefs.SetString("fb_scopes", "");
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
	{
		JSONObject account = IsLoggedIn ? Account() : null;
		string path = query.TrimStart('/').Split('?')[0];
		JSONObject answer = null;
		if (account == null)
		{
		}
		else if (method == HttpMethod.POST && path.StartsWith("me/") && path.Contains(":"))
		{
			// An open graph action.
			JSONObject form = new JSONObject();
			if (formData != null)
			{
				foreach (KeyValuePair<string, string> pair in formData)
					form.Add(pair.Key, pair.Value);
			}
			Console.WriteLine("facebook: published " + query + " " + form);
			answer = new JSONObject { {"id", (++lastId).ToString()} };
		}
		else if (path == "me")
		{
			// The SDK asks the Graph server; here the account file itself is the answer, with its
			// friend lists removed.
			answer = account;
			answer.Remove("friends");
			answer.Remove("invitable_friends");
		}
		else if (path == "me/friends" || path == "me/invitable_friends")
		{
			answer = new JSONObject { {"data", account.GetArray(path.Substring(3)) ?? new JSONArray()} };
		}
		else if (path == "me/permissions")
		{
			JSONArray data = new JSONArray();
			foreach (string s in scopes)
				data.Add(new JSONObject { {"permission", s}, {"status", "granted"} });
			answer = new JSONObject { {"data", data} };
		}
		if (answer != null)
			Answer(callback, answer.ToString());
		else
			Answer(callback, "", account == null ? "not logged in" : "unknown graph path " + query);
	}

	/// <summary>
	/// The SDK opens a feed dialog; here only the link is printed and the other arguments are
	/// ignored.
	/// </summary>
	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		Console.WriteLine("facebook: feed " + link);
		Answer(callback, "");
	}

	/// <summary>
	/// The SDK opens a request dialog; here the request is answered at once for every given id, and
	/// the other arguments but message are ignored.
	/// </summary>
	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
	{
		Console.WriteLine("facebook: app request \"" + message + "\" to " + string.Join(",", to));
		JSONArray ids = new JSONArray();
		foreach (string id in to)
			ids.Add(id);
		Answer(callback, new JSONObject { {"request", (++lastId).ToString()}, {"to", ids} }.ToString());
	}

	public static void GetDeepLink(FacebookDelegate callback)
	{
		Answer(callback, "");
	}
}
