// Stand-in for the StartApp ad SDK: an ad service, not rebuilt. It shows no ads; each call prints what was asked.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType { AUTOMATIC, STANDARD }
		public enum BannerPosition { BOTTOM, TOP }

		public static void loadAd () => Debug.Log ("StartApp.loadAd");
		public static void showAd () => Debug.Log ("StartApp.showAd");
		public static void addBanner (BannerType type, BannerPosition position) => Debug.Log ("StartApp.addBanner " + type + " " + position);
		public static void removeBanner (BannerPosition position) => Debug.Log ("StartApp.removeBanner " + position);

		// No ad is showing, so none handles the back key.
		public static bool onBackPressed (string gameObjectName)
		{
			Debug.Log ("StartApp.onBackPressed " + gameObjectName);
			return false;
		}
	}
}
