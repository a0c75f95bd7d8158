/*
 * A purchase that exposes its product id and takes a final resolution.
 */
using GoogleMobileAds.Common;
using GoogleMobileAds.iOS;

namespace GoogleMobileAds.Api
{
	public interface ICustomInAppPurchase
	{
		string ProductId { get; }
		void RecordResolution(PurchaseResolutionType resolution);
	}
}
