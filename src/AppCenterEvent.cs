using UnityEngine;

using Branono;
using Boomlagoon.JSON;

using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;

public class AppCenterEvent : MonoBehaviour {
	public AppCenterEvent() {}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
