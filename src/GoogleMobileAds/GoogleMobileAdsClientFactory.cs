using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Android;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;



namespace GoogleMobileAds
{
	/// <summary>
	/// This internal class is used to get an instance of your respective client based on the platform
	/// </summary>
	internal class GoogleMobileAdsClientFactory
	{
	
		/// <summary>
		/// Always builds the Android banner client, whatever the platform.
		/// </summary>
		internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener)
		{
	        return new AndroidBannerClient(listener);
		}

		/// <summary>
		/// Always builds the Android interstitial client, whatever the platform.
		/// </summary>
		internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(IAdListener listener)
		{
	        return new AndroidInterstitialClient(listener);
		}


	}
	

}
