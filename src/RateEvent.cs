/*
 * Rating events: initialize, show the prompt, or show the rate view.
 */
using UnityEngine;

public enum RateEvent
{
	INITIALIZE = 0,
	SHOW_PROMPT,
	SHOW_RATE_VIEW
}
