/*
 * Initializes ads with an app ID and sets app-wide audio and pause options.
 */
namespace GoogleMobileAds.Common
{
	public interface IMobileAdsClient
	{
		void Initialize(string appId);
		
		void SetApplicationVolume(float volume);
		
		void SetApplicationMuted(bool muted);
		
		void SetiOSAppPauseOnBackground(bool pause);
	}
}
