// Stands in for the Flurry analytics plug-in (FlurryAndroid): each call is written to the log; nothing is sent anywhere.
using UnityEngine;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey) { Debug.Log("[flurry] onStartSession " + apiKey); }
	public static void onEndSession() { Debug.Log("[flurry] onEndSession"); }
	public static void logEvent(string eventName) { Debug.Log("[flurry] logEvent " + eventName); }
	public static void logEvent(string eventName, bool timed) { Debug.Log("[flurry] logEvent " + eventName + (timed ? " (timed)" : string.Empty)); }
}
