/*
 * A completed purchase result with its product id and a finish call.
 */
using GoogleMobileAds.Common;
using GoogleMobileAds.iOS;

namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseResult
	{
		string ProductId { get; }
		void FinishPurchase();
	}
}
