/*
 * Checks SachunsungAI.FindPath on boards built by hand, and GameData.ConvertMapData's choice
 * between the saved board and the map. Board resets the shared SachunsungAI instance to a kMAX_ROW
 * by kMAX_COL grid and blocks exactly the given cells, so each path test starts from its own
 * layout. Turns counts the changes of direction along a returned path. The last test runs
 * Scene.Launch first, then sets the PlayerPrefs keys that decide which source is read.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The join rule and the saved board, which the jobs rest on.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// An empty board with a tile on each of the given cells.
	/// </summary>
	static SachunsungAI Board (params int[][] tiles)
	{
		// The instance is shared, so every cell is set below, clearing the previous test's board.
		SachunsungAI ai = SachunsungAI.GetInstance ();
		ai.InitMapSize (GameConstants.kMAX_ROW, GameConstants.kMAX_COL);
		for (int r = 0; r < GameConstants.kMAX_ROW; ++r)
			for (int c = 0; c < GameConstants.kMAX_COL; ++c)
				ai.SetMoveAble (r, c, !tiles.Any (t => t [0] == r && t [1] == c));
		return ai;
	}

	/// <summary>
	/// The changes of direction between the steps of the line.
	/// </summary>
	static int Turns (List<Coord> path)
	{
		int turns = 0;
		// Compares each step with the one before it: (3,3),(3,4),(4,4) steps by (0,1) then (1,0),
		// one turn.
		for (int a = 2; a < path.Count; ++a)
			if (path [a].row - path [a - 1].row != path [a - 1].row - path [a - 2].row || path [a].col - path [a - 1].col != path [a - 1].col - path [a - 2].col)
				++turns;
		return turns;
	}

	[Fact]
	public void FindPath_JoinsWithAtMostTwoTurnsThroughEmptyCells ()
	{
		List<Coord> straight = Board (new[] { 3, 3 }, new[] { 3, 7 }).FindPath (3, 3, 3, 7);
		// The path lists both end cells as well as the three between.
		Assert.Equal (new[] { -1, 1, 1, 1, -1 }, straight.Select (n => n.dir));
		Assert.Equal (new[] { 3, 4, 5, 6, 7 }, straight.Select (n => n.col));

		List<Coord> oneTurn = Board (new[] { 3, 3 }, new[] { 6, 7 }).FindPath (3, 3, 6, 7);
		Assert.Equal (1, Turns (oneTurn));
		// 3 row steps and 4 column steps make 7 steps, 8 coords with both ends.
		Assert.Equal (8, oneTurn.Count);

		SachunsungAI ai = Board (new[] { 3, 3 }, new[] { 3, 7 }, new[] { 3, 5 });
		List<Coord> twoTurns = ai.FindPath (3, 3, 3, 7);
		Assert.Equal (2, Turns (twoTurns));
		Assert.All (twoTurns.Skip (1).Take (twoTurns.Count - 2), n => Assert.True (ai.GetMovable (n.row, n.col)));
		Assert.Equal (new[] { 3, 3, 3, 7 }, new[] { twoTurns [0].row, twoTurns [0].col, twoTurns.Last ().row, twoTurns.Last ().col });
	}

	[Fact]
	public void FindPath_RefusesThreeTurnsAndBlockedLines ()
	{
		// The pair stands crosswise in a square with two other tiles: three turns would join it.
		Assert.Null (Board (new[] { 4, 4 }, new[] { 4, 5 }, new[] { 5, 4 }, new[] { 5, 5 }).FindPath (4, 4, 5, 5));
		// The target is closed in by four tiles.
		Assert.Null (Board (new[] { 4, 4 }, new[] { 3, 4 }, new[] { 5, 4 }, new[] { 4, 3 }, new[] { 4, 5 }, new[] { 1, 1 }).FindPath (4, 4, 1, 1));
	}

	[Fact]
	public void FindPath_GoesRoundTheBorder ()
	{
		List<int[]> full = new List<int[]> ();
		for (int r = 1; r <= 8; ++r)
			for (int c = 1; c <= 16; ++c)
				full.Add (new[] { r, c });
		// Rows 1 to 8 and columns 1 to 16 are full, so the only way is along the empty row 0
		// outside them.
		List<Coord> path = Board (full.ToArray ()).FindPath (1, 1, 1, 16);
		Assert.Equal (2, Turns (path));
		Assert.All (path.Skip (1).Take (path.Count - 2), n => Assert.Equal (0, n.row));
		// The board is still full from the call above, so two inner tiles cannot join.
		Assert.Null (SachunsungAI.GetInstance ().FindPath (2, 2, 3, 3));
	}

	[Fact]
	public void ConvertMapData_RestoresTheSavedBoardElseTheMap ()
	{
		Scene.Launch ();
		GameData data = GameData.GetInstance ();
		PlayerPrefs.SetInt (GameConstants.k_sCHECK_DATA_SAVE, 1);
		PlayerPrefs.SetString (GameConstants.k_sDATA_MAP_SAVE, Scene.MakeBoard (new[] { 1, 1, 7 }, new[] { 2, 3, 200005 }, new[] { 8, 16, 300012 }));
		// With the flag at 1 the saved string is read rather than the map; 200005 splits into type
		// 200 and number 5, and 7 into type 0 and number 7.
		data.ConvertMapData (GameConstants.kPATH_MAP + SceneBuilder.kMAP_NAME);

		Assert.Equal (3, data.m_MapArray.Cast<Tile> ().Count (t => t != null));
		Tile ice = data.m_MapArray [2, 3];
		Assert.Equal (new[] { 2, 3, 200, 5 }, new[] { ice.m_nRow, ice.m_nCol, ice.m_nType, ice.m_nNo });
		Assert.True (ice.m_bRemovable);
		Assert.Equal (new[] { 300, 12 }, new[] { data.m_MapArray [8, 16].m_nType, data.m_MapArray [8, 16].m_nNo });
		Assert.Equal (new[] { 0, 7 }, new[] { data.m_MapArray [1, 1].m_nType, data.m_MapArray [1, 1].m_nNo });

		PlayerPrefs.SetInt (GameConstants.k_sCHECK_DATA_SAVE, 0);
		PlayerPrefs.SetInt ("grid_mode", 1);
		// Flag 0 reads the map instead, and grid_mode 1 gives the 8x8 count of 64.
		data.ConvertMapData ("forceUpdate");
		Assert.Equal (64, data.m_MapArray.Cast<Tile> ().Count (t => t != null));
	}
}
