// Stand-in for the game engine's ad module (UnityEngine.Advertisements). No ad service is here:
// it is never supported nor ready, and Initialize and Show do nothing.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported => false;

		public static bool isReady()
		{
			return false;
		}

		public static void Initialize(string gameId, bool testMode)
		{
		}

		public static void Show()
		{
		}
	}
}
