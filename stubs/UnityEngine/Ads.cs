// Stand-ins for the Unity Ads service and the StartApp ad SDK, not the SDKs: no ad is fetched or shown,
// each call prints what it would do.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static readonly bool isSupported = true;
		public static bool isInitialized;

		public static void Initialize(string gameId) { isInitialized = true; }
		public static bool IsReady(string placementId = null) { return isInitialized; }

		public static void Show(string placementId = "defaultVideo", ShowOptions options = null) {
			Debug.Log("Unity Ads shows " + placementId);
			if (options != null && options.resultCallback != null)
				options.resultCallback(ShowResult.Finished);
		}
	}
}

namespace StartApp {

	public static class StartAppWrapper {
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { BOTTOM }

		public static void loadAd() { Debug.Log("StartApp loads an ad"); }
		public static void showSplash() { Debug.Log("StartApp shows a splash ad"); }
		public static void addBanner(BannerType type, BannerPosition position) { Debug.Log("StartApp adds a " + type + " banner at the " + position); }
		public static void removeBanner() { Debug.Log("StartApp removes the banner"); }

		/// <summary>No ad is open here, so the back press is never handled by the SDK.</summary>
		public static bool onBackPressed(string gameObjectName) { return false; }
	}
}
