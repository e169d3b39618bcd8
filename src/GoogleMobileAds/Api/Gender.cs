namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Gender specification for a banner ad request.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Gender is not set in the ad request.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// Specify male gender in the ad request.
		/// </summary>
		Male = 1,

		/// <summary>
		/// Specify female gender in the ad request.
		/// </summary>
		Female = 2
	}
}
