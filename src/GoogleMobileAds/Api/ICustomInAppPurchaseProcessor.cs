/*
 * Contract for a handler that is given a custom in-app purchase to process.
 */
using GoogleMobileAds.Common;
using GoogleMobileAds.iOS;

namespace GoogleMobileAds.Api
{
	public interface ICustomInAppPurchaseProcessor
	{
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}
}
