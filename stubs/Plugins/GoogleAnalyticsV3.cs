// Stand-in for the Google Analytics V3 plug-in (Google's analytics service is not reachable
// here): each hit is printed.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession() { Debug.Log("[Analytics] session start"); }
	public void LogScreen(string title) { Debug.Log("[Analytics] screen: " + title); }

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("[Analytics] event: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}
