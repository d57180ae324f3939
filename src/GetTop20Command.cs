/*
 * Base of GetGlobalTop20Command and GetFriendsTop20Command: gives the ranking kept in IRanking
 * unless it needs reloading or is empty, else asks the AppCenter for "ranking" and has it parsed.
 */
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;
using strange.extensions.command.impl;
using Branono;

public class GetTop20Command : EventCommand, IHttpServiceDelegateComponent
{
	[Inject]
	public IRanking Ranking { get; set; }

	private RankingEvent refreshEvent;

	protected void Get(Dictionary<string, RankingVO> kept, bool needReload, RankingEvent refresh)
	{
		if (!needReload && kept != null && kept.Count > 0)
		{
			dispatcher.Dispatch(refresh, kept);
			return;
		}

		GameObject go = new GameObject(GetType().Name + "DelegateComponent");
		HttpServiceDelegateComponent component = go.AddComponent<HttpServiceDelegateComponent>();
		component.Command = this;
		refreshEvent = refresh;

		ServiceLocator.Instance.AppCenter.Get(component, "ranking");
	}

	public void OnSuccessH(object result)
	{
		dispatcher.Dispatch(RankingEvent.PARSE_RANKING_RESULT, new ParseRankingVO(JSONArray.Parse((string)result), refreshEvent));
	}

	public void OnErrorH(string error)
	{
		Debug.Log("Get Ranking Error");
		Debug.Log(error);
	}
}
