// Stand-in for the StartApp ad SDK's Unity wrapper: no ad service is reached; it prints the ads it
// would show.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { TOP }

		internal static bool loaded;

		public static void loadAd()
		{
			loaded = true;
		}

		// Shows the loaded ad, if there is one.
		public static bool showAd()
		{
			if (loaded)
			{
				Console.WriteLine("StartApp: shows an interstitial ad");
			}
			bool shown = loaded;
			loaded = false;
			return shown;
		}

		public static void addBanner(BannerType type, BannerPosition position)
		{
			Console.WriteLine("StartApp: shows an " + type + " banner at the " + position);
		}

		// True when an ad shows on the back key, so the app stays.
		public static bool onBackPressed(string gameObjectName)
		{
			return showAd();
		}
	}
}
