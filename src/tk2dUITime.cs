using UnityEngine;

// Time during a game pause still updates at full-rate (for UI touch, etc)
public static class tk2dUITime
{
	static double lastRealTime = 0.0;
	static float _deltaTime = 1.0f / 60.0f;

	public static float deltaTime { get { return _deltaTime; } }

	public static void Init() {
		lastRealTime = Time.realtimeSinceStartup;
		_deltaTime = Time.maximumDeltaTime;
	}

	public static void Update() {
		float curTime = Time.realtimeSinceStartup;
		// A timeScale under 0.001 counts as paused. Wall-clock time is used then, capped at 1/15 s
		// so a long stall gives one bounded step.
		if (Time.timeScale < 0.001f) { // game is paused
			// Limit to no less than 15fps
			_deltaTime = Mathf.Min(1.0f / 15.0f, (float)(curTime - lastRealTime));
		}
		else {
			// Dividing out timeScale gives unscaled time; at timeScale 0.5 a 0.01 s step becomes
			// 0.02 s.
			_deltaTime = Time.deltaTime / Time.timeScale; // use deltaTime as calculated by the underlying engine
		}
		lastRealTime = curTime;
	}
}
