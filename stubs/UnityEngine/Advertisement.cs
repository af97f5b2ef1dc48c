// Stand-in for the ad service (not the service itself): no ad is ever served here. Only a test's own
// call to Arrange makes one ad ready, ending with the result it names.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed, Skipped, Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static ShowResult? arranged;

		public static void Arrange(ShowResult result)
		{
			arranged = result;
		}

		public static bool IsReady(string zone)
		{
			return arranged.HasValue;
		}

		public static void Show(string zone)
		{
			Show(zone, null);
		}

		public static void Show(string zone, ShowOptions options)
		{
			if (!arranged.HasValue)
				return;
			ShowResult result = arranged.Value;
			arranged = null;
			if (options != null && options.resultCallback != null)
				options.resultCallback(result);
		}
	}
}
