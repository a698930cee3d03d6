// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: a plain replacement. Show prints
// a line and hands the result to the callback on the next frame, as a real video ends later.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		// What the next video reports; a test may set another result or "not ready".
		public static bool ready;
		public static ShowResult result;

		internal static void Reset() {
			ready = true;
			result = ShowResult.Finished;
		}
		public static bool IsReady(string placementId) { return ready; }
		public static void Show(string placementId, ShowOptions options) {
			Console.WriteLine("ads: video " + placementId + " shown");
			ShowResult shown = result;
			Engine.Defer(() => options.resultCallback(shown));
		}
	}
}
