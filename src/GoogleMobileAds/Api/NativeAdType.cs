/*
 * Native ad kinds; a custom template kind is the only one defined.
 */
using GoogleMobileAds.Common;
using GoogleMobileAds.iOS;

namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate,
	}
}
