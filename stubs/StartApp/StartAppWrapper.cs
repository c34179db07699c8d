// Stand-in for the StartApp ad SDK (not the SDK itself), written from the calls the scripts make.
// There is no ad network: it records that it was initialised and which ad is loaded; showAd shows
// the loaded ad, if any, and uses it up; the back key closes an ad that is showing. Each call is
// logged, so the host can read the order of calls.
using UnityEngine;

namespace StartApp
{
	public class StartAppWrapper
	{
		public enum AdMode { INTERSTITIAL, REWARDED_VIDEO }

		public static bool initialised;
		public static AdMode? loaded;
		public static AdMode? showing;

		public static void init()
		{
			initialised = true;
			Debug.Log("StartApp init");
		}

		public static void loadAd()
		{
			loadAd(AdMode.INTERSTITIAL);
		}

		public static void loadAd(AdMode mode)
		{
			loaded = mode;
			Debug.Log("StartApp load " + mode);
		}

		public static void showAd()
		{
			if (loaded.HasValue)
			{
				showing = loaded;
				loaded = null;
				Debug.Log("StartApp show " + showing);
			}
		}

		/// <summary>True, closing the ad, while one is showing; else false.</summary>
		public static bool onBackPressed(string gameObjectName)
		{
			if (!showing.HasValue)
			{
				return false;
			}
			Debug.Log("StartApp close " + showing);
			showing = null;
			return true;
		}
	}
}
