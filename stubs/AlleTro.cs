// Stand-in for the AlleTro bridge to the HeyZap ad network: there is no ad network here, so no ad is ever available.
namespace AlleTro
{
	public static class Bridge
	{
		public static bool isAvailableHZIncentivizedAd(string tag)
		{
			return false;
		}

		public static void showHZIncentivizedAd(string tag) { }
	}
}
