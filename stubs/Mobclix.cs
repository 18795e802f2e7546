// Stand-in for the ad plug-in (MobclixAndroid): no ad is fetched or shown; each call writes a line.
using System;

public enum MobclixAndroidAd
{
	MobclixAndroidAdAtTop
}

public enum MobclixAdPlacement
{
	BottomCentered
}

public static class MobclixAndroid
{
	public static void createBanner( MobclixAndroidAd ad, MobclixAdPlacement placement )
	{
		Console.WriteLine( "ad createBanner " + ad + " " + placement );
	}

	public static void getAd()
	{
		Console.WriteLine( "ad getAd" );
	}

	public static void destroyBanner()
	{
		Console.WriteLine( "ad destroyBanner" );
	}

	public static void hideBanner( bool hide )
	{
		Console.WriteLine( "ad hideBanner " + hide );
	}
}
