// A stand-in for Unity's ad service: it shows no video, says so, and answers that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished,
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Show(string placementId, ShowOptions showOptions)
		{
			Console.WriteLine("Showing video " + placementId);
			showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
