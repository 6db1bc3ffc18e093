/// <summary>
/// Three rewarded ad kinds, distinguished only by number.
/// </summary>
public enum RewardedAdsType
{
	Type1,
	Type2,
	Type3
}
