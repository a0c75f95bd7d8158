/*
 * Three gender values, with Unknown as the first and default member.
 */
using GoogleMobileAds.Common;
using GoogleMobileAds.iOS;

namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}
}
