/// <summary>
/// The board is kMAX_ROW by kMAX_COL cells: 8 rows by 16 columns of tiles at rows 1-8 and columns
/// 1-16, inside a one-cell empty border that join lines may cross. The 8x8 board fills columns 5-12.
/// Positions are NGUI pixels with the board centred. Changing a storage key string loses whatever
/// was saved under the old name.
/// </summary>
internal static class GameConstants
{
	public const int kMAX_ROW = 10;
	public const int kMAX_COL = 18;

	// 8x16 mode: a tile's position is start + column * width, start - row * height.
	public const float kTILE_WIDTH = 56.0f;
	public const float kTILE_HEIGHT = 68.0f;
	public const float kMAP_START_X = -8.5f * kTILE_WIDTH;
	public const float kMAP_START_Y = 4.5f * kTILE_HEIGHT;

	// 8x8 mode
	public const float kTILE_WIDTH_8 = 84.0f;
	public const float kTILE_HEIGHT_8 = 68.0f;
	public const float kMAP_START_X_8_8 = -8.5f * kTILE_WIDTH_8;
	public const float kMAP_START_Y_8_8 = 4.5f * kTILE_HEIGHT_8;

	/// <summary>
	/// The Resources folder of the maps; a map is named by GameManager1's object and the grid mode.
	/// </summary>
	public const string kPATH_MAP = "Maps/";

	// PlayerPrefs keys
	public const string k_sCHECK_DATA_SAVE = "Rms_CheckDataSave";
	public const string k_sDATA_MAP_SAVE = "Rms_DataMapSave";
	public const string k_sCurrentTime = "Rms_CurrentTime";
	public const string k_sCurrentScore = "Rms_CurrentScore";
	public const string k_sLevelNumber = "Rms_LevelNumber";
	public const string k_sCurrentBlood = "Rms_CurrentBlood";
	public const string k_sCurrentHint = "Rms_CurrentHint";
	public const string k_sGameIsWin = "Rms_GameIsWin";
}
