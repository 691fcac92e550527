// Stand-in for the Tapjoy plug-in, which cannot be had here, and there is no Tapjoy server: a
// connect succeeds when an app id and a secret key are given; the rest prints what it asks for
// once logging is enabled.
using System;

public static class TapjoyPlugin
{
	static bool logging;

	public static event Action connectCallSucceeded, connectCallFailed;

	public static void EnableLogging(bool enable) => logging = enable;

	static void Log(string line)
	{
		if (logging) Console.WriteLine("Tapjoy: " + line);
	}

	public static void RequestTapjoyConnect(string appId, string secretKey)
	{
		Log("connect " + appId);
		if (string.IsNullOrEmpty(appId) || string.IsNullOrEmpty(secretKey)) connectCallFailed?.Invoke();
		else connectCallSucceeded?.Invoke();
	}

	public static void GetTapPoints() => Log("asks for tap points");

	public static void GetDisplayAd() => Log("asks for a display ad");
}
