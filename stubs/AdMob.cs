// Stand-in for the AdMob plug-in: there is no ad service here, so it keeps the one banner that
// it was asked to show, with its type and place.
public enum AdMobBanner
{
	Banner,
	SmartBanner
}

public enum AdMobLocation
{
	TopCenter,
	BottomCenter
}

public static class AdMob
{
	public static bool bannerShown;
	public static AdMobBanner bannerType;
	public static AdMobLocation bannerLocation;

	public static void createBanner (string androidBannerID, string iosBannerID, AdMobBanner type, AdMobLocation location)
	{
		bannerShown = true;
		bannerType = type;
		bannerLocation = location;
	}

	public static void destroyBanner ()
	{
		bannerShown = false;
	}
}
