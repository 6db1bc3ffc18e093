/// <summary>
/// Names three ad kinds: two interstitial formats and one video format.
/// </summary>
public enum AdType
{
	AdmobInterstitial,
	ChartboostInterstitial,
	UnityAdsVideo
}
