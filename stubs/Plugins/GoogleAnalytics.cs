// Stand-in for the Google Analytics plugin (an analytics service, not rebuilt): it prints the screens it is given.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {

	public static GoogleAnalytics instance;

	void Awake () {
		instance = this;
	}

	public void LogScreen (string title) {
		Debug.Log("GoogleAnalytics.LogScreen " + title);
	}
}
