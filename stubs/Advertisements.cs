// Stand-in for Unity Ads (UnityEngine.Advertisements.Advertisement). There is no ad service: an ad
// is ready once ads are initialized, and showing one writes a log line.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string appId)
		{
			initialized = true;
		}

		public static bool IsReady()
		{
			return initialized;
		}

		public static void Show()
		{
			Debug.Log("Ad shown");
		}
	}
}
