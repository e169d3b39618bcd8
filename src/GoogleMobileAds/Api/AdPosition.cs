using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Represents positions on the screen that an ad can be aligned with.
	/// </summary>
    
	public enum AdPosition
	{
        /// <summary>
        /// Top center of the screen.
        /// </summary>
		Top = 0,
        /// <summary>
        /// Bottom center of the screen.
        /// </summary>
		Bottom = 1,
        /// <summary>
        /// Top left of the screen.
        /// </summary>
		TopLeft = 2,
        /// <summary>
        /// Top right of the screen.
        /// </summary>
		TopRight = 3,
        /// <summary>
        /// Bottom left of the screen.
        /// </summary>
		BottomLeft = 4,
		/// <summary>
		/// Bottom right of the screen.
		/// </summary>
		BottomRight = 5,
		/// <summary>
		/// Center of the screen.
		/// </summary>
		Center = 6,
	}
}
