namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Represents the different Native Ad Types.
	/// </summary>
	public enum NativeAdType
	{
		/// <summary>
		/// Represents a custom template ad type.
		/// </summary>
		CustomTemplate,
	}
}
