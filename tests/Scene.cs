using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scene as a player would, through the example's commands.
/// </summary>
public static class Scene
{
	// The static fields of the game, the stand-ins and the example as the first launch found them.
	static Dictionary<FieldInfo, object> s_InitialStatics;

	/// <summary>
	/// A new launch of the program: the static state of the game and the engine as a new process
	/// has it, then scene 0 and its first frame. Without keepSave it starts with no saved game.
	/// </summary>
	public static void Launch (bool keepSave = false)
	{
		if (!keepSave)
			Environment.SetEnvironmentVariable ("PLAYERPREFS", Path.Combine (Path.GetTempPath (), "PlayerPrefs-" + Guid.NewGuid () + ".txt"));
		if (s_InitialStatics == null) {
			s_InitialStatics = new Dictionary<FieldInfo, object> ();
			foreach (Type type in new[] { typeof(Engine), typeof(GameManager1), typeof(Host) }.SelectMany (t => t.Assembly.GetTypes ()))
				if (!type.IsGenericTypeDefinition)
					foreach (FieldInfo f in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly)
							s_InitialStatics [f] = f.GetValue (null);
		}
		foreach (KeyValuePair<FieldInfo, object> pair in s_InitialStatics)
			pair.Key.SetValue (null, pair.Value);
		Engine.RegisterScene (0, SceneBuilder.Build);
		Engine.LoadScene (0);
		Engine.Frame (Host.kSTEP);
	}

	public static void Run (params string[] commands)
	{
		foreach (string command in commands)
			Assert.Equal ("", Host.Run (command));
	}

	public static void Wait (float seconds)
	{
		Run ("wait " + seconds.ToString (System.Globalization.CultureInfo.InvariantCulture));
	}

	public static void Tap (TileInfo tile)
	{
		Run ("tap " + tile.m_nRow + " " + tile.m_nCol);
	}

	public static string Panels ()
	{
		return Host.Screen ().Split ('\n') [0];
	}

	public static List<TileInfo> Tiles ()
	{
		Transform root = TileManager.instance.m_RootMap.transform;
		return Enumerable.Range (0, root.childCount).Select (i => root.GetChild (i).GetComponent<TileInfo> ()).ToList ();
	}

	/// <summary>
	/// The board in the save's format: row by row, type * 1000 + number, 0 for an empty cell.
	/// </summary>
	public static string Board ()
	{
		string board = "";
		for (int r = 0; r < GameConstants.kMAX_ROW; ++r)
			for (int c = 0; c < GameConstants.kMAX_COL; ++c) {
				TileInfo tile = Host.FindTile (r, c);
				board += ((tile == null) ? 0 : tile.m_nType * 1000 + tile.m_nNo) + ",";
			}
		return board;
	}

	/// <summary>
	/// A board of the given cells (row, column, type * 1000 + number) in the save's format.
	/// </summary>
	public static string MakeBoard (params int[][] cells)
	{
		int[] values = new int[GameConstants.kMAX_ROW * GameConstants.kMAX_COL];
		foreach (int[] cell in cells)
			values [cell [0] * GameConstants.kMAX_COL + cell [1]] = cell [2];
		return string.Concat (values.Select (v => v + ","));
	}

	/// <summary>
	/// Launches again with a saved game of that board at that level, continued from the main menu.
	/// </summary>
	public static void ContinueSavedGame (string board, int level)
	{
		Launch ();
		PlayerPrefs.SetInt (GameConstants.k_sCHECK_DATA_SAVE, 1);
		PlayerPrefs.SetString (GameConstants.k_sDATA_MAP_SAVE, board);
		PlayerPrefs.SetInt (GameConstants.k_sLevelNumber, level);
		PlayerPrefs.SetInt (GameConstants.k_sCurrentBlood, 10);
		PlayerPrefs.SetInt (GameConstants.k_sCurrentHint, 10);
		PlayerPrefs.Save ();
		Launch (true);
		Run ("PlayButton", "Reset_Button_No");
	}

	/// <summary>
	/// The first two plain tiles of one number that a line joins (or that none joins), with more
	/// than one cell between them where wanted.
	/// </summary>
	public static TileInfo[] FindPair (bool joinable, bool apart = false)
	{
		List<TileInfo> plain = Tiles ().Where (t => t.m_nType == 0).ToList ();
		foreach (TileInfo a in plain)
			foreach (TileInfo b in plain)
				if (a != b && a.m_nNo == b.m_nNo && (!apart || a.m_nCol != b.m_nCol)) {
					List<Coord> path = SachunsungAI.GetInstance ().FindPath (a.m_nRow, a.m_nCol, b.m_nRow, b.m_nCol);
					if ((path != null) == joinable && (!apart || path.Count > 2))
						return new[] { a, b };
				}
		return null;
	}
}
