using UnityEngine;

/// <summary>
/// The board that TileManager builds tiles from. Maps and the saved board share one format: row
/// by row, each cell type * 1000 + number followed by a comma, 0 for an empty cell.
/// </summary>
public class GameData
{
	static GameData s_Instance;

	public Tile[,] m_MapArray;

	string m_sMapName;

	public static GameData GetInstance ()
	{
		if (s_Instance == null)
			s_Instance = new GameData ();
		return s_Instance;
	}

	/// <summary>
	/// Converts the saved board where PlayerPrefs hold one, else the map that _name names for the
	/// current grid_mode. "forceUpdate" converts again the map last named. Every tile is removable,
	/// since the save keeps no other flag.
	/// </summary>
	public void ConvertMapData (string _name)
	{
		if (_name != "forceUpdate")
			m_sMapName = _name;

		string sData = PlayerPrefs.GetString (GameConstants.k_sDATA_MAP_SAVE);
		if (PlayerPrefs.GetInt (GameConstants.k_sCHECK_DATA_SAVE) != 1 || sData == string.Empty)
			sData = Resources.Load<TextAsset> (m_sMapName + "_" + PlayerPrefs.GetInt ("grid_mode")).text;

		m_MapArray = new Tile[GameConstants.kMAX_ROW, GameConstants.kMAX_COL];
		string[] arrCell = sData.Split (',');
		for (int a = 0; a < GameConstants.kMAX_ROW * GameConstants.kMAX_COL; ++a) {
			int nValue = int.Parse (arrCell [a]);
			if (nValue == 0)
				continue;

			Tile tile = new Tile ();
			tile.m_nRow = a / GameConstants.kMAX_COL;
			tile.m_nCol = a % GameConstants.kMAX_COL;
			tile.m_nType = nValue / 1000;
			tile.m_nNo = nValue % 1000;
			tile.m_bRemovable = true;
			m_MapArray [tile.m_nRow, tile.m_nCol] = tile;
		}
	}
}
