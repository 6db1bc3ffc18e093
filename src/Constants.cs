/*
 * String keys and integer codes shared across the game. They cover field names read from JSON
 * config data, ad and social link keys, storage keys for settings, and numeric screen states. Each
 * is a compile-time const, so the value is built into every place that reads it.
 */
using UnityEngine;

internal static class Constants
{
	// JSON Load
	public const string JS_IOS = "GamesIOS";
	/// <summary>
	/// Keys looked up in JSON config data: per-platform game lists, promotion links and images,
	/// achievements, in-app purchase items, ad ids and social pages.
	/// </summary>
	public const string JS_AND = "GamesAndroid";
	public const string JS_IGP_LINK_STORE = "link";
	public const string JS_IGP_LINK_IMG = "image";
	public const string JS_ACHIVEMENT_NAME = "AchivementName";
	public const string JS_ACHIVEMENT_DESC = "Description";
	public const string JS_ACHIVEMENT_TASK_ICON = "IconAchivement";
	public const string JS_ACHIVEMENT_REWARD_ICON = "IconReward";
	public const string JS_ACHIVEMENT_REWARD_POINT = "RewardPoints";
	public const string JS_ACHIVEMENT_TARGET_PROGRESS = "TargetProgress";
	public const string JS_ACHIVEMENT_SECRET = "Secret";
	public const string JS_IAP_ID = "IAPID";
	public const string JS_IAP_COIN_AMOUNT = "IAPCoinAmount";
	public const string JS_IAP_SPRITE_NAME = "IAPSpriteName";
	public const string JS_IAP_DESC = "IAPDesc";
	public const string JS_IAP_PRICE = "IAPPrice";
	public const string ADMOD_KEY_BANNER = "googleAdsBanner";
	public const string ADMOD_KEY_INTERESTIAL = "googleAdsInterestial";
	public const string VUNGLE_KEY_APPID = "vungle_app_id";
	public const string VUNGLE_KEY_SCRET = "vungle_app_scret";
	public const string APP_LINK = "AppLink";
	public const string FB_FANPAGE = "FB_fan_page";
	public const string TW_FANPAGE = "TW_fan_page";

	//GameSetting
	public const string SOUND_ENABLE ="Rms_SoundEnable";
	/// <summary>
	/// Storage keys for the on/off settings, all sharing the Rms_ prefix.
	/// </summary>
	public const string MUSIC_ENABLE ="Rms_MusicEnable";
	public const string PUSH_ENABLE ="Rms_PushEnable";
	public const string ADS_ENABLE ="Rms_AdsEnable";
	// Game status
	public const int SPLASH_STATE = 0;
	/// <summary>
	/// Screen state codes; GAME_PLAY_AP_STATE has the same value 0 as SPLASH_STATE, so an int
	/// comparison matches both.
	/// </summary>
	public const int LOADING_STATE = 1;
	public const int MAIN_MENU_STATE = 2;
	public const int LEVEL_SELECT_STATE = 3;
	public const int GAME_PLAY_STATE = 4;
	public const int GAME_PLAY_AP_STATE = 0;


    public const int MAX_BUTTON = 52;	

}
