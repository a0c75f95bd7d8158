/*
 * Names the screen spots where a banner or native view anchors.
 */
using GoogleMobileAds.Common;
using GoogleMobileAds.iOS;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		Center
	}
}
