// Stand-in for Unity Ads (UnityEngine.Advertisements), a service that is not rebuilt: it plays no
// video and reports the result that is set, the video watched to the end unless a test sets another.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>What the next video reports.</summary>
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady(string placementId) => true;

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("Advertisement: " + placementId + " (no video played): " + result);
			options.resultCallback(result);
		}
	}
}
