// Stand-in for the Unity Ads service: a supported platform whose videos are ready once initialized; a shown
// video reports nextResult (Finished unless the host or a test set another) and then falls back to Finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static ShowResult nextResult = ShowResult.Finished;

		public static bool isSupported
		{
			get { return true; }
		}

		public static bool isInitialized;

		public static void Initialize(string appId, bool testMode)
		{
			Advertisement.isInitialized = true;
		}

		public static bool IsReady()
		{
			return Advertisement.isInitialized;
		}

		public static bool IsReady(string zoneId)
		{
			return Advertisement.isInitialized;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			ShowResult result = Advertisement.nextResult;
			Advertisement.nextResult = ShowResult.Finished;
			Debug.Log("[Unity Ads] video " + zoneId + " shown: " + result);
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(result);
			}
		}
	}
}
