// Stand-in for the ad service: no ad network; an ad shows for a few seconds of game time.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;
		static float closes;

		public static bool isShowing => Time.time < closes;

		public static void Initialize(string gameId) => initialized = !string.IsNullOrEmpty(gameId);

		public static bool IsReady() => initialized;

		public static void Show(string placementId)
		{
			Console.WriteLine("ad: " + placementId);
			closes = Time.time + 3;
		}
	}
}
