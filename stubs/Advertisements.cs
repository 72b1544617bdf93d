// Stand-in for the Unity Ads package (UnityEngine.Advertisements), not the ads service: no ad is
// fetched or played. Show only prints that an ad was shown and reports it watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool initialized;

		public static bool isSupported { get { return true; } }
		public static void Initialize(string gameId, bool testMode) { initialized = true; }
		public static bool IsReady(string placementId) { return initialized; }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Console.WriteLine("ad shown");
			showOptions?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
