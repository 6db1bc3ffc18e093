/// <summary>
/// Android native dialog themes, and the outcomes a dialog can return.
/// </summary>
public enum MNAndroidDialogTheme
{
	ThemeDeviceDefaultDark,
	ThemeDeviceDefaultLight,
	ThemeHoloDark,
	ThemeHoloLight,
	ThemeTraditional
}

public enum MNDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}
