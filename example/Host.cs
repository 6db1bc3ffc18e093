using System;
using System.Globalization;
using System.Text;
using I2.Loc;
using UnityEngine;

/// <summary>
/// Does the engine's part: runs frames of a fixed step, delivers the player's commands and prints
/// the screen.
/// </summary>
public static class Host
{
	public const float kSTEP = 0.1f;

	const string kHELP = "commands: a GameManager1 method (PlayButton, Hint_Button, ...), Level_Sucess_Restart, tap ROW COL, click NAME, wait SECONDS, pause, resume, quit";

	/// <summary>
	/// Carries out one command; gives a one-line answer where the command is not understood.
	/// </summary>
	public static string Run (string line)
	{
		string[] arg = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		int row = 0, col = 0;
		float seconds = 0.0f;
		GameObject target = null;
		if (arg.Length == 3 && arg [0] == "tap" && int.TryParse (arg [1], out row) && int.TryParse (arg [2], out col)) {
			TileInfo tile = FindTile (row, col);
			if (tile == null)
				return "no tile at " + row + " " + col;
			target = tile.gameObject;
		} else if (arg.Length == 2 && arg [0] == "click" && Engine.Find (arg [1]) != null)
			target = Engine.Find (arg [1]);
		else if (arg.Length == 2 && arg [0] == "wait" && float.TryParse (arg [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			for (int i = 0; i < Math.Round (seconds / kSTEP); ++i)
				Engine.Frame (kSTEP);
			return "";
		} else if (arg.Length == 1 && (arg [0] == "pause" || arg [0] == "resume"))
			Engine.SendApplicationPause (arg [0] == "pause");
		else if (arg.Length == 1 && arg [0] == "quit") {
			Application.Quit ();
			return "";
		} else if (arg.Length == 1 && IsButton (Engine.Find (arg [0])))
			target = Engine.Find (arg [0]);
		else
			return kHELP;
		// The click reaches the scene within the next frame, after Start of new scripts, as in Unity.
		Engine.Frame (kSTEP, () => UICamera.Notify (target, "OnClick", null));
		return "";
	}

	static bool IsButton (GameObject go)
	{
		return go != null && go.transform.parent != null && go.transform.parent.gameObject.name == "Buttons";
	}

	/// <summary>
	/// The tile that stands on that cell of the board, or null.
	/// </summary>
	public static TileInfo FindTile (int row, int col)
	{
		Transform root = TileManager.instance.m_RootMap.transform;
		for (int i = 0; i < root.childCount; ++i) {
			TileInfo tile = root.GetChild (i).GetComponent<TileInfo> ();
			if (tile.m_nRow == row && tile.m_nCol == col)
				return tile;
		}
		return null;
	}

	public static string Screen ()
	{
		GameManager1 gm = GameManager1.instance;
		StringBuilder sb = new StringBuilder ("panels:");
		Transform panels = Engine.Find ("Panels").transform;
		for (int i = 0; i < panels.childCount; ++i)
			if (panels.GetChild (i).gameObject.activeSelf)
				sb.Append (" " + panels.GetChild (i).name);
		ScoreManager sm = ScoreManager.instance;
		sb.Append ("\nscore " + sm.scoreText.text + " | time " + sm.timeCountDownText.text + " | blood " + sm.bloodText.text
			+ " | hint " + sm.hintText.text + " | level " + sm.levelText.text + " | pairs " + TileManager.instance.m_LabelRemovableCount.text
			+ " | progress " + sm.progressBar.value.ToString ("0.00", CultureInfo.InvariantCulture)
			+ " | game over: level " + gm.GameOver_Lavel.text + " score " + gm.GameOver_Score.text);
		sb.Append ("\nlanguage " + LocalizationManager.CurrentLanguage + " | sound " + (AudioListener.volume == 0.0f ? "muted" : "on"));
		if (gm.tile_grid.activeSelf)
			for (int r = 1; r < GameConstants.kMAX_ROW - 1; ++r) {
				sb.Append ("\n");
				for (int c = 1; c < GameConstants.kMAX_COL - 1; ++c) {
					TileInfo tile = FindTile (r, c);
					string mark = (tile == null) ? "" : tile.m_SpriteSelectIcon.gameObject.activeSelf ? "*" : tile.m_SpriteObstacleIcon.gameObject.activeSelf ? "?" : "";
					sb.Append (((tile == null) ? "." : tile.m_nNo + mark).PadLeft (4));
				}
			}
		return sb.ToString ();
	}
}
