using UnityEngine.UI;
using UnityEngine;
using System;
using Analytics;
using System.Diagnostics;

/// <summary>
/// The first instance survives scene loads and any later copy is destroyed, so one manager reports
/// for the game.
/// </summary>
public class GVAnalyticsManager : MonoBehaviour {
	public static GVAnalyticsManager instance = null;

	[SerializeField][Header("Flurry Settings")]
	private string FlurryiOSApiKey = string.Empty;
	[SerializeField]
	private string FlurryAndroidApiKey = string.Empty;

	void Awake(){
		if (!instance) {
			instance = this;
			DontDestroyOnLoad (this.gameObject);
		} else {
			Destroy (this.gameObject);
		}

		//FlurrySettings
		IAnalytics analytics = MonoSingleton<Flurry>.Instance;
		analytics.SetLogLevel (Analytics.LogLevel.All);
		//have to include iOS and Android API Keys
		analytics.StartSession (FlurryiOSApiKey, FlurryAndroidApiKey);
	}

	void Start () {
		// Start runs after Awake, so the session already exists when the launch event is sent.
		LogEvent ("GameLaunch");
	}

	/// <summary>
	/// Outside the editor, calls and their argument expressions are removed.
	/// </summary>
	[Conditional("UNITY_EDITOR")]	//this code only runs if in unity editor
	private void Assert (bool condition, string message, UnityEngine.Object context)
	{
		if (condition) {
			return;
		}
	}

	[Conditional("UNITY_EDITOR")]	//this code only runs if in unity editor
	private void AssertNotNull (object target, string message, UnityEngine.Object context)
	{
	}

	//logs a new event to the analytics manager
	public void LogEvent(string EventName) {
		IAnalytics analytics = MonoSingleton<Flurry>.Instance;
		analytics.LogEvent(EventName);
	}
}
