// Stand-in for the AppLovin ad SDK: no ad service is reached; it prints the ads it would show.
using System;

public static class AppLovin
{
	internal static string sdkKey;
	internal static bool initialized;

	public static void SetSdkKey(string key)
	{
		sdkKey = key;
	}

	public static void InitializeSdk()
	{
		initialized = sdkKey != null;
	}

	public static void ShowInterstitial()
	{
		Console.WriteLine(initialized ? "AppLovin: shows an interstitial ad" : "AppLovin: the SDK is not initialized");
	}
}
