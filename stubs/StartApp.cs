// Stand-in for the StartApp ad SDK (banners and interstitials): a plain replacement that prints what
// a player would see. One interstitial is loaded at a time; showing it uses it up.
using System;

namespace StartApp {
	public static class StartAppWrapper {
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { BOTTOM, TOP }

		private static bool loaded;
		private static BannerPosition? banner;

		internal static void Reset() {
			loaded = false;
			banner = null;
		}
		public static void loadAd() { loaded = true; }
		public static void showAd() {
			if (loaded) {
				Console.WriteLine("ads: interstitial shown");
				loaded = false;
			}
		}
		public static void addBanner(BannerType type, BannerPosition position) {
			if (banner != position) Console.WriteLine("ads: banner shown at the " + position.ToString().ToLower());
			banner = position;
		}
		public static void removeBanner(BannerPosition position) {
			if (banner != null) Console.WriteLine("ads: banner removed");
			banner = null;
		}
		// Shows the loaded ad on the back key; false when none is loaded.
		public static bool onBackPressed(string gameObjectName) {
			if (!loaded) return false;
			showAd();
			return true;
		}
	}
}
